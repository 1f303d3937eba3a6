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
public class Score : MonoBehaviour
{
	public Score() : base()
	{
	}

	public virtual void FreddyScore()
	{
	}

	public virtual void ChicaScore()
	{
	}

	public virtual void BonnieScore()
	{
	}

	public virtual void FoxyScore()
	{
	}

	public virtual void PlayerScore()
	{
	}

	/// <summary>
	/// Waits 2 seconds, then passes FreddyDeath on to parents. SendMessageUpwards also reaches this
	/// object, so it must be started as a coroutine to take effect.
	/// </summary>
	public virtual IEnumerator FreddyDeath()
	{
		yield return new WaitForSeconds(2);
		SendMessageUpwards("FreddyDeath");
		Debug.Log("Recieved point, now sending above");
	}

	public virtual void ChicaDeath()
	{
	}

	public virtual void BonnieDeath()
	{
	}

	public virtual void FoxyDeath()
	{
	}

	public virtual void PlayerDeath()
	{
	}

	public virtual void Update()
	{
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
		// GameObject.Find returns only active objects, so this finds an object that is already
		// active, and throws if none is named IFDEAD.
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
		// Logs every frame for as long as the flag stays true; nothing here resets it.
		if (iDestroyedEnemy == test)
		{
			Debug.Log("You Got A Kill!! Here's a Point!");
		}
	}

	public virtual void Main()
	{
	}
}
