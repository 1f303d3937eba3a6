using UnityEngine;

public class Power : MonoBehaviour {
public static float power = 100f;
	// Use this for initialization
	void Start () {
		power = 100f;
	}
	
	// Update is called once per frame
	void Update () {
		// At 0.06 per second a full 100 takes about 1667 seconds, near 28 minutes, to drain.
		power -= Time.deltaTime*.06f;
 
		
		// Power is static, shared with the buttons and lights that drain it; Start refills it.
		if(power <= 0)
		{
		Application.LoadLevel ("blackout");
		}		
	}
	void OnGUI()
	{

		GUI.Label (new Rect(10, Screen.height - 32, 100, 20), power.ToString("F1")); 
	} 
}
