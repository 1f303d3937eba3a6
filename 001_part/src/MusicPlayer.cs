/*
 * Plays soundClips in order, one each time m is pressed, and wraps back to the first clip after
 * the last. playNextMusic stays false until the current clip's length has passed, so presses made
 * during that time are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]


public class MusicPlayer: MonoBehaviour
{
public AudioClip[] soundClips = new AudioClip[3];
    int musicNumber;
    bool playNextMusic = true;
    public void Update()
    {
        // GetKey stays true while the key is held, so holding m plays the clips back to back.
        if (Input.GetKey("m") && playNextMusic)
            StartCoroutine(PlayTheNextMusic());
    }
    public IEnumerator PlayTheNextMusic()
    {

        playNextMusic = false;
            GetComponent<AudioSource>().clip = soundClips[musicNumber];
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        playNextMusic = true;
        musicNumber += 1;
        // With three clips, the index goes 0, 1, 2 and then wraps to 0.
        if(musicNumber == soundClips.Length)
            {
            musicNumber = 0;
        }
    }
}
