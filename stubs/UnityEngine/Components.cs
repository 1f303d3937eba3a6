// Stand-in for Unity: the built-in components the scripts use. Audio, animation and rendering keep
// their state and log what is played; nothing is drawn or heard. Physics: raycasts against the
// colliders' bounds, a camera's screen rays, the character controller's moves, bodies' velocities.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { public float length = 1f; public int samples, frequency = 44100, channels = 1; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, maxDistance = 500f;
        public bool loop, playOnAwake = true;
        float startedAt = -1f;
        public bool isPlaying { get { return startedAt >= 0 && clip && (loop || Time.time - startedAt < clip.length); } }
        public float time { get { return isPlaying ? (loop ? (Time.time - startedAt) % clip.length : Time.time - startedAt) : 0f; } set { if (startedAt >= 0) startedAt = Time.time - value; } }
        public void Play() { if (!clip) return; startedAt = Time.time; Engine.Log("Play " + clip.name + " on " + name); }
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
        public void PlayOneShot(AudioClip c, float volumeScale) { Engine.Log("PlayOneShot " + (c ? c.name : "null") + " on " + name); }
        public void Stop() { if (startedAt >= 0) Engine.Log("Stop " + (clip ? clip.name : "") + " on " + name); startedAt = -1f; }
        public void Pause() { startedAt = -1f; }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { Engine.Log("PlayClipAtPoint " + (c ? c.name : "null")); }
    }
    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
        static AudioListener() { Engine.OnReset += () => { volume = 1f; pause = false; }; }
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public class AnimationClip : Object { public float length = 1f; public WrapMode wrapMode; }
    public class AnimationState
    {
        public string name;
        public float speed = 1f, time, length = 1f;
        public bool enabled;
        public WrapMode wrapMode;
        public int layer;
    }
    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        float playingSince;
        public AnimationState this[string name]
        {
            get { if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name }; return s; }
        }
        public System.Collections.IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
        public bool isPlaying { get { return playing != null && (this[playing].wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop || Time.time - playingSince < this[playing].length); } }
        public bool Play() { return Play(clip ? clip.name : "default"); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation, PlayMode mode) { if (playing == animation && isPlaying) return true; playing = animation; playingSince = Time.time; Engine.Log("Animation " + animation + " on " + name); return true; }
        public void CrossFade(string animation) { CrossFade(animation, 0.3f); }
        public void CrossFade(string animation, float fadeLength) { CrossFade(animation, fadeLength, PlayMode.StopSameLayer); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { if (playing == animation && isPlaying) return; playing = animation; playingSince = Time.time; Engine.Log("CrossFade " + animation + " on " + name); }
        public void Stop() { if (playing != null) Engine.Log("Animation stopped on " + name); playing = null; }
        public void Stop(string name) { if (playing == name) Stop(); }
        public void Rewind() { playingSince = Time.time; }
        public void Rewind(string name) { if (playing == name) playingSince = Time.time; }
    }
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public void SetBool(string name, bool value) { if (GetBool(name) != value || !parameters.ContainsKey(name)) Engine.Log("Animator " + this.name + " " + name + " = " + value); parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void Play(string stateName) { Engine.Log("Animator " + name + " plays " + stateName); }
    }

    public class Renderer : Component
    {
        bool on = true;
        public bool enabled { get { return on; } set { on = value; } }
        public Material material = new Material();
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }

    public enum LightType { Spot, Directional, Point, Area }
    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f, range = 10f;
        public LightType type = LightType.Point;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, depth;
        public Color backgroundColor = Color.black;
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); } }
        public static Camera current { get { return main; } }
        /// <summary>A ray from the camera through the screen point, by its field of view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * Screen.width / Screen.height;
            float x = (position.x / Screen.width * 2f - 1f) * w, y = (position.y / Screen.height * 2f - 1f) * h;
            return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1f)));
        }
    }
}
