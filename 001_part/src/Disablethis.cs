/*
 * Three small scene behaviours: one hides an assigned object when asked, one sets the object named
 * "IFDEAD" active at start, and one logs a message while a flag is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Disablethis : MonoBehaviour
{
	public GameObject canv;
	
	public Disablethis() : base()
	{
	}

	public virtual void Disablethishit()
	{
		canv.active = false;
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class IFDEAD : MonoBehaviour
{
	public IFDEAD() : base()
	{
	}

	public virtual void Start()
	{
		GameObject.Find("IFDEAD").active = true;
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class PlayerScore : MonoBehaviour
{
	public bool iDestroyedEnemy;
	
	public PlayerScore() : base()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		bool test = true;
		// Logs on every frame, not once, for as long as iDestroyedEnemy stays true.
		if (iDestroyedEnemy == test)
		{
			Debug.Log("You Got A Kill!! Here's a Point!");
		}
	}

	public virtual void Main()
	{
	}
}
