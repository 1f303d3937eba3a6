/*
 * Shows a single-line text field and a scrolling log of past messages; pressing Return copies
 * non-empty text into the log through print. The log keeps at most maxLogMessages entries and
 * drops the oldest. OnGUI lays the log out in two passes, first measuring each message and then
 * drawing it.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class SimpleChat : MonoBehaviour
{
	private UnityScript.Lang.Array log;

	public int maxLogMessages;

	public bool visible;

	public string stringToEdit;

	public bool selectTextfield;

	private Vector2 scrollPos;

	private int lastLogLen;

	public GUIStyle printGUIStyle;

	public float maxLogLabelHeight;

	public SimpleChat()
	{
		log = new UnityScript.Lang.Array();
		maxLogMessages = 50;
		visible = true;
		stringToEdit = string.Empty;
		selectTextfield = true;
		scrollPos = new Vector2(0, 0);
		maxLogLabelHeight = 100f;
	}

	public virtual  void Start()
	{
		// Lets key presses still reach Input while the text field has focus, which Update needs in
		// order to see Return.
		Input.eatKeyPressOnTextFieldFocus = false;
		log.Add(string.Empty);
	}

	public virtual  void print( string message )
	{
		log.push(message);
		// With the default limit of 50, the 51st entry removes index 0, so the length settles at
		// 50. The empty entry added in Start is the first to go.
		if ( log.length > maxLogMessages )
		{
			log.RemoveAt(0);
		}
	}

	public virtual  void OnGUI()
	{
		if ( visible )
		{
			GUI.SetNextControlName( "chatWindow" );
			stringToEdit = GUI.TextField(new Rect(Screen.width * 0, Screen.height * 0.65f, Screen.width * 0.1f, Screen.height * 0.05f), stringToEdit, 50);
			// selectTextfield starts true and the first Return makes it false, so from then on the
			// field is refocused on every GUI pass.
			if ( !selectTextfield )
			{
				GUI.FocusControl( "chatWindow" );
			}
			float logWidth = 180f;
			float[] heights = new float[log.length];
			float areaHeight = 0;
			int index = 0;
			string msg;
			float h;
			System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(log);
			while ( enumerator.MoveNext() )
			{
				object o = enumerator.Current;
				if ( !( o is string ) )
				{
					o = RuntimeServices.Coerce( o, typeof( string ) );
				}
				msg = ( string )o;
				// Each height is capped at maxLogLabelHeight and measured for the 180 px label
				// width. The extra 10 per entry matches the gap the drawing pass leaves between
				// labels.
				h = Mathf.Min(maxLogLabelHeight, printGUIStyle.CalcHeight(new GUIContent(msg), logWidth));
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, msg);
				heights[index++] = h;
				areaHeight += h + 10;
			}
			if ( lastLogLen != log.length )
			{
				// Setting the scroll offset to the full content height whenever the entry count
				// changes scrolls the view to the newest message.
				scrollPos = new Vector2(0, areaHeight);
				lastLogLen = log.length;
			}
			scrollPos = GUI.BeginScrollView(new Rect(0, Screen.height - 150f - 25f, 200, 150), scrollPos, new Rect(0, 0, 180, areaHeight));
			float y = 0;
			index = 0;
			string msg2;
			System.Collections.IEnumerator enumerator2 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(log);
			while ( enumerator2.MoveNext() )
			{
				object o2 = enumerator2.Current;
				if ( !( o2 is string ) )
				{
					o2 = RuntimeServices.Coerce( o2, typeof( string ) );
				}
				msg2 = ( string )o2;
				// Reuses the first pass's heights by index, so both loops must walk the log in the
				// same order.
				h = heights[index++];
				GUI.Label(new Rect(10, y, logWidth, h), msg2, printGUIStyle);
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator2, msg2);
				y += h + 10;
			}
			GUI.EndScrollView();
		}
	}

	public virtual  void Update()
	{
		if ( Input.GetKeyDown( "return" ) )
		{
			if ( selectTextfield )
			{
				selectTextfield = !selectTextfield;
			}
			if ( stringToEdit != string.Empty )
			{
				print(Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, stringToEdit));
				stringToEdit = string.Empty;
			}
		}
	}

	public virtual  void Main()
	{
	}
}
