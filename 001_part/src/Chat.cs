/*
 * Shows an in-game chat window while connected to a network session. Update turns key presses into
 * flags (T opens the text box, Return requests a send), and OnGUI acts on those flags: it sends
 * the typed text to every peer by RPC and then resets all chat state. Every received message, kill
 * notice or join notice is prepended to one shared log string, so the newest entry is shown first.
 * The player name is read once in Start from a Masterserverlist component on the object named
 * "MasterServer", which must exist by then.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class Chat : MonoBehaviour
{
	public string playerName = string.Empty;
	
	private string messageToSend = string.Empty;
	
	private object communication;
	
	private	bool showTextBox;
	
	private	bool sendMessage;
	
	public	bool unlockCursor;
	
	private	Rect windowsRect;
	
	public	int windowLeft = 100;
	
	public int windowTop;
	
	public int windowWidth = 300;
	
	public int windowHeight = 140;
	
	private int padding = 20;
	
	private int textFieldHeight = 30;
	
	private Vector2 scrollPosition;
	
	private bool istyping;
	
	private GUIStyle myStyle = new GUIStyle ();
	
	private Masterserverlist CommGO;
	
	public virtual void Awake ()
	{
		
	}
	
	public virtual void Start ()
	{
		CommGO = GameObject.Find ("MasterServer").GetComponent (typeof (Masterserverlist)) as Masterserverlist;
		playerName = CommGO.PlayerName;
	}
	
	public virtual void Update ()
	{
		var x = true;
		if (Network.peerType != NetworkPeerType.Disconnected) {
			// T only opens a closed box; the box stays open until OnGUI handles a send.
			if ((Input.GetKeyDown (KeyCode.T)) && !showTextBox) {
				showTextBox = true;
			}
			// Return only raises a flag; the send and the closing of the box happen on the next
			// OnGUI pass.
			if ((Input.GetKeyDown (KeyCode.Return)) && showTextBox == x) {
				sendMessage = true;
			}
		}
	}
	
	public virtual void CommLogWindow (int windowID)
	{
		// The scroll view is sized from the public fields minus padding, e.g. 300x140 with padding
		// 20 gives 280x120.
		scrollPosition = GUILayout.BeginScrollView (scrollPosition, GUILayout.Width (windowWidth - padding), GUILayout.Height (windowHeight - padding - 0));
		GUILayout.Label (string.Empty + communication, myStyle);
		GUILayout.EndScrollView ();
	}
	
	public virtual void OnGUI ()
	{
		var x = true;
		if (Network.peerType != NetworkPeerType.Disconnected) {
			// The window spans the right quarter of the screen and a fifth of its height;
			// windowLeft and windowTop are not used here.
			var windowRect = new Rect (Screen.width * 0.75f, Screen.height * 0.001f, Screen.width * 0.25f, Screen.height / 5);
			windowRect = GUI.Window (5, windowRect, CommLogWindow, "Chat");
			GUILayout.BeginArea (new Rect (Screen.width * 0.75f, Screen.height * 0.001f, Screen.width * 0.25f, Screen.height / 5));
			if (showTextBox == x) {
				unlockCursor = true;
				Cursor.visible = false;
				GUI.SetNextControlName ("MyTextField");
				// show our text field
				messageToSend = GUILayout.TextField (messageToSend, GUILayout.Width (windowWidth));
				// Focusing on every pass keeps keystrokes going into the field while it is open.
				GUI.FocusControl ("MyTextField");
				if (sendMessage == x) {
					// An empty message is not sent, but the box is still closed and reset below.
					if (messageToSend != string.Empty) {
						if (Network.isClient == x) {
							GetComponent<NetworkView>().RPC ("SendMessageToEveryone", RPCMode.All, messageToSend, playerName);
						}
						if (Network.isServer == x) {
							GetComponent<NetworkView>().RPC ("SendMessageToEveryone", RPCMode.All, messageToSend, string.Empty + "[Server]" + playerName);
						}
					}
					sendMessage = false;
					showTextBox = false;
					unlockCursor = false;
					messageToSend = string.Empty;
					Cursor.visible = true;
				}
			}
			GUILayout.EndArea ();
		}
	}
	
	[RPC]
	public virtual void SendMessageToEveryone (string message, string pName)
	{
		// Two newlines put a blank line between entries. On the first call, communication is null,
		// and string concatenation treats it as empty.
		communication = (((((pName + ": ") + message) + "\n") + "\n") + communication) as string;
	}
	
	[RPC]
	public virtual void TellKillEveryone (string killer, string pName)
	{
		communication = (((((killer + " killed ") + pName) + "\n") + "\n") + communication) as string;
	}

	public virtual void OnConnectedToServer ()
	{
		// AllBuffered makes peers that join later also receive this join notice.
		GetComponent<NetworkView>().RPC ("TellJoin", RPCMode.AllBuffered, playerName);
	}
	
	[RPC]
	public virtual void TellJoin (string pName)
	{
		communication = ((((pName + " Joined.") + "\n") + "\n") + communication) as string;
	}
	
	[RPC]
	public virtual void TellLeave ()
	{
		communication = ((((playerName + " Left.") + "\n") + "\n") + communication) as string;
	}
	
	public virtual void Main ()
	{
	}
}
