/*
 * Plays a list of clips through one AudioSource. Start clamps the starting index and steps one
 * track on. Update advances on the "Music" button or when a track ends, using a random step when
 * RandomMusic is set. OnGUI shows the track's name for its first TimeToShow seconds.
 */
using UnityEngine;

[System.Serializable]
public class Music : MonoBehaviour
{
	public AudioClip[] Musics;
	public bool Play;
	public bool RandomMusic;
	public int currentM;	
	public AudioClip mMusic;
	public AudioClip mNextMusic;
	public AudioSource MusicP;

	public int TimeFor;
	public int TimeIn;
	public string CurrentMusicName = "Music";
	public bool ShowName = true;
	public int TimeToShow = 3;
	public GUISkin guiSkin;
	public int Word;
	public Texture MusicTex; 
	public void Start()
	{
		MusicP.clip = mMusic;
		if(Play)
			MusicP.Play();
		
		// Musics must hold at least one clip, and the index is clamped to the last one before it
		// is read.
		if (currentM >= Musics.Length)
				currentM = Musics.Length-1; 
		SelectMusic(Musics[currentM]);
		SwitchMusic(1);
		if(Play)
		MusicP.Play();
    }	
				
	public void Update () 
	{	
	TimeIn = (int)MusicP.clip.length; 
	TimeFor = (int)MusicP.time;
	if(Play)
	{
		if(MusicP.time <= TimeToShow)
		ShowName = true;
		else
		ShowName = false;
	 	if(Input.GetButtonDown("Music"))
	 	if(RandomMusic)
	 	SwitchMusic(Random.Range(0,Musics.Length));
	 	else
		SwitchMusic(1);
			
		MusicP.clip = mMusic;
		if(TimeFor == 0 && !MusicP.isPlaying)
		if(RandomMusic)
	 	SwitchMusic(Random.Range(0,Musics.Length));
	 	else
		SwitchMusic(1);
		CurrentMusicName = (mMusic.name);
		Word = (mMusic.name.Length);
	}
	else
	{
	 	MusicP.Stop();
	 	ShowName = false;
	 }
	 }
		
	public void SwitchMusic(int iDir)
	{  
    if(Musics.Length < 2) return;
	
	// Moves iDir tracks on, so a random step of 0 to Length-1 picks any track.
	currentM += iDir;
	// Wraps past either end: with 3 tracks, index 2 plus a step of 2 gives 4, then 1.
	if (currentM < 0) 
		currentM = Musics.Length-1; 
	else if (currentM >= Musics.Length) 
		currentM -= Musics.Length;
		
	SelectMusic(Musics[currentM]);
	
	MusicP.clip = mMusic;
		
	MusicP.Play();

	}
			
	public void SelectMusic(AudioClip Music)
	{
		if(mMusic)
			mNextMusic = mMusic;
		
		
		mMusic = Music;
	}	
	
	public void OnGUI()
	{
	if(ShowName)
	{
	GUI.skin = guiSkin;
	// The box is 10 pixels wide per name character, so a 12-letter name gets 120.
	GUI.Box(new Rect( Screen.width/3, Screen.height-30, Word*10,20), CurrentMusicName);
	GUI.DrawTexture(new Rect(Screen.width/3, Screen.height-90, 100,80), MusicTex);
	}
	}
	}
