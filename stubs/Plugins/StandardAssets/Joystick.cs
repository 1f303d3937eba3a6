// Stand-in for the Joystick script of Unity's mobile standard assets (a touch pad drawn as a
// GUITexture): a finger that touches down on the pad moves `position` from -1 to 1 on each axis,
// measured from the pad's centre, until it lifts.
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
    public Vector2 position;
    int finger = -1;

    public bool IsFingerDown() { return finger != -1; }

    public void Disable()
    {
        enabled = false;
        finger = -1;
        position = Vector2.zero;
    }

    void Update()
    {
        GUITexture pad = GetComponent<GUITexture>();
        bool held = false;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.fingerId == finger && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) { finger = -1; continue; }
            if (finger == -1 && touch.phase == TouchPhase.Began && pad.HitTest(touch.position)) finger = touch.fingerId;
            if (touch.fingerId != finger) continue;
            Rect r = pad.GetScreenRect();
            position = new Vector2(Mathf.Clamp((touch.position.x - r.center.x) / (r.width / 2f), -1f, 1f),
                Mathf.Clamp((touch.position.y - r.center.y) / (r.height / 2f), -1f, 1f));
            held = true;
        }
        if (!held)
        {
            finger = -1;
            position = Vector2.zero;
        }
    }
}
