/*
 * Plays AdColony video ads on request, turning off the AudioSource on Audio while an ad shows and
 * turning it back on when AdColony reports the video finished. ADCVideoZone only pairs a zone id
 * with a zone type.
 */
using UnityEngine;

public class ADCInterstantial : MonoBehaviour
{
    public GameObject Audio;
    void Awake() { Initialize(); }
    public void Initialize()
    {
        // The finish callback is set before Configure, so it is in place for any ad shown
        // afterwards.
        AdColony.OnVideoFinished = OnVideoFinished;
        AdColony.Configure("version:1.0,store:google", "YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID");
    }
    public void PlayAVideo(string zoneID)
    {
      // With no video ready for the zone, audio is left as is and only a console line is printed.
      if ( AdColony.IsVideoAvailable(zoneID))
        {
            Audio.GetComponent<AudioSource>().enabled = false;
            AdColony.ShowVideoAd(zoneID);
        }
      else
      {
          print("it didnt  msfng");
      }
    }
    void OnVideoFinished(bool ad_was_shown)
    {
        // Runs whatever ad_was_shown says, so audio comes back after every finished callback.
        Audio.GetComponent<AudioSource>().enabled = true;
    }
}

public class ADCVideoZone
{
    public ADCVideoZoneType zoneType;
    public string zoneId = string.Empty;
    public ADCVideoZone (string newZoneId, ADCVideoZoneType newVideoZoneType)
    {
        zoneId = newZoneId;
        zoneType = newVideoZoneType;

    }

}
