/*
 * Tracks a player's hit points, plays pain and death effects, and draws the owner's health readout
 * and a fading damage overlay. Damage arrives locally through PlayerDamage or over the network
 * through NetworkPlayerDamage. Both set a two-second timer that Update counts down into the
 * overlay's alpha. At zero hit points, Die disables the player's scripts and renderers, spawns
 * replacements, waits 4.5 seconds, then sends "killme" and destroys the object. In the networked
 * path, the killer's machine also runs killedme, which adds score and announces the kill through
 * the Chat object.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class PlayerDamageNew : MonoBehaviour
{
	public Texture damageTexture;
	
	public int hitPoints = 100;
	
	private int maxHitPoints;
	
	public AudioClip painSound;
	
	public AudioClip die;
	
	public Transform deadReplacement;
	
	public GUISkin mySkin;
	
	public Transform networkreplacement;
	
	public GameObject explShake;
	
	private GameObject radar;
	
	private float time;
	
	private float alpha;
	
	private	bool callFunction;
	
	private GameObject spawnmgr;
	
	private	Masterserverlist connection;
	
	private string playerName = string.Empty;
	
	public virtual void Start ()
	{
		connection = GameObject.Find ("MasterServer").GetComponent (typeof (Masterserverlist)) as Masterserverlist;
		playerName = connection.PlayerName;
		// The inspector value becomes the cap that Medic clamps to.
		maxHitPoints = hitPoints;
		alpha = 0;
	}
	
	public virtual void Update ()
	{
		if (GetComponent<NetworkView>().isMine)
		{
			if (!(time <= 0))
			{
				time -= Time.deltaTime;
			}
		
			// The alpha follows the remaining time, so the overlay fades as the timer runs out.
			// The last decrement can leave time slightly below zero.
			alpha = time;
		}
	}
	
	public virtual void PlayerDamage (int damage)
	{	
		// A dead player ignores further damage, so this path starts Die at most once.
		if (!(hitPoints > 0))
			return;
		
		hitPoints -= damage;
		// The volume scale is the inverse of the source volume, e.g. a source volume of 0.5 gives
		// a scale of 2.
		GetComponent<AudioSource>().PlayOneShot (painSound, 1.0f / GetComponent<AudioSource>().volume);
		time = 2;

		if (!(hitPoints > 0))
			StartCoroutine (Die());
	}
	
	public virtual void Medic (int medic)
	{
		// Example: max 100, hit points 90, medic 25 gives 115, which is clamped to 100.
		hitPoints += medic;
		if (hitPoints > maxHitPoints)
			hitPoints = maxHitPoints;
	}
	
	public virtual System.Collections.IEnumerator Die ()
	{
		// The flag stops a second death sequence if both damage paths reach zero.
		if (callFunction) yield break;
		
		callFunction = true;
		
		if (die && deadReplacement) 
		{
			AudioSource.PlayClipAtPoint (die, transform.position);
		}
		
		// This also disables this script. The coroutine keeps running, because disabling a
		// MonoBehaviour does not stop its coroutines.
		var coms = GetComponentsInChildren (typeof (MonoBehaviour));
		
		foreach (MonoBehaviour b in coms)
		{
			if (b)
				b.enabled = false;
		}
		
		var gos = GetComponentsInChildren (typeof (Renderer));
		
		foreach (Renderer b in gos)
		{
			b.enabled = false;
		}
		
		if (radar != null)
		{
			radar = GameObject.FindWithTag ("Radar");
			radar.gameObject.SetActiveRecursively (false);
		}
		
		GetComponent<NetworkView>().RPC ("AfterPlayerDeath", RPCMode.All);
		
		// Only the owner spawns the replacements, so one networked copy is created.
		if (GetComponent<NetworkView>().isMine)
		{
			Instantiate (deadReplacement, transform.position, transform.rotation);
			Network.Instantiate (networkreplacement, transform.position, transform.rotation, 0);
		}
		
		yield return new WaitForSeconds (4.5f);
		
		GetComponent<NetworkView>().RPC ("killme", RPCMode.All);
		
		Destroy (gameObject);
	}
	
	public virtual void OnGUI ()
	{
		if (GetComponent<NetworkView>().isMine)
		{
			GUI.skin = mySkin;
			// The skin must define at least one custom style.
			var hitstyle = mySkin.customStyles[0];
		
			GUI.Label (new Rect (40, Screen.height - 50, 60, 60), " Health: ");
			GUI.Label (new Rect (100, Screen.height - 50, 60, 60), string.Empty + hitPoints, hitstyle); 
		
			GUI.color = new Color (1, 1, 1, alpha);
			var rect = new Rect (0, 0, Screen.width, Screen.height);
			GUI.DrawTexture (rect, damageTexture);
		}
	}
	
	[RPC]
	public virtual void NetworkPlayerDamage (int damage, NetworkPlayer killer, string killername)
	{
		if (!(hitPoints > 0))
			return;
		
		hitPoints -= damage;
		GetComponent<AudioSource>().PlayOneShot (painSound, 1.0f / GetComponent<AudioSource>().volume);
		time = 2;
		
		if (!(hitPoints > 0))
		{
			// The RPC targets only the killer's NetworkPlayer, so the score is added on the
			// killer's machine.
			GetComponent<NetworkView>().RPC ("killedme", killer, killername, playerName);  
			StartCoroutine (Die ());
		}
	}
	
	[RPC]
	public virtual void killedme (string killername, string myname)
	{
		var gm = GameObject.Find ("ScoreManager");
		ScoreManager gmm = null;
		
		var kms = GameObject.Find ("Chat");
		
		gmm = gm.GetComponent (typeof (ScoreManager)) as ScoreManager;
		// Each kill is worth 100 points.
		gmm.addScore (100);
		
		kms.GetComponent<NetworkView>().RPC ("TellKillEveryone", RPCMode.All, killername, myname);
			
	}
	
	public virtual void Main ()
	{
	}
}
