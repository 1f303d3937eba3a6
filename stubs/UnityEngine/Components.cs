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
        public float volume = 1f, pitch = 1f, minDistance = 1f, maxDistance = 500f, panStereo, spatialBlend;
        public bool loop, mute, playOnAwake = true, ignoreListenerPause;
        float startedAt = -1f;
        public bool isPlaying { get { return startedAt >= 0 && clip && (loop || Time.time - startedAt < clip.length); } }
        public float time { get { return isPlaying ? (loop ? (Time.time - startedAt) % clip.length : Time.time - startedAt) : 0f; } set { if (startedAt >= 0) startedAt = Time.time - value; } }
        public void Play() { if (!clip) return; startedAt = Time.time; Engine.Log("Play " + clip.name + " on " + name); }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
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
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public class AnimationClip : Object { public float length = 1f; public WrapMode wrapMode; }
    public class AnimationState
    {
        public string name;
        public float speed = 1f, time, normalizedTime, weight, length = 1f;
        public bool enabled;
        public WrapMode wrapMode;
        public int layer;
        public AnimationClip clip;
    }
    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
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
        public bool IsPlaying(string name) { return isPlaying && playing == name; }
        public bool Play() { return Play(clip ? clip.name : "default"); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation, PlayMode mode) { if (playing == animation && isPlaying) return true; playing = animation; playingSince = Time.time; Engine.Log("Animation " + animation + " on " + name); return true; }
        public void CrossFade(string animation) { CrossFade(animation, 0.3f); }
        public void CrossFade(string animation, float fadeLength) { CrossFade(animation, fadeLength, PlayMode.StopSameLayer); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { if (playing == animation && isPlaying) return; playing = animation; playingSince = Time.time; Engine.Log("CrossFade " + animation + " on " + name); }
        public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
        public void Blend(string animation) { }
        public void Stop() { if (playing != null) Engine.Log("Animation stopped on " + name); playing = null; }
        public void Stop(string name) { if (playing == name) Stop(); }
        public void Rewind() { playingSince = Time.time; }
        public void Rewind(string name) { if (playing == name) playingSince = Time.time; }
        public void Sample() { }
        public void AddClip(AnimationClip c, string name) { this[name].clip = c; }
    }
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public bool applyRootMotion;
        public void SetBool(string name, bool value) { if (GetBool(name) != value || !parameters.ContainsKey(name)) Engine.Log("Animator " + this.name + " " + name + " = " + value); parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; Engine.Log("Animator " + this.name + " trigger " + name); }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void Play(string stateName) { Engine.Log("Animator " + name + " plays " + stateName); }
    }

    public class Renderer : Component
    {
        bool on = true;
        public bool enabled { get { return on; } set { on = value; } }
        public Material material = new Material();
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
        public bool isVisible { get { return on && gameObject.activeInHierarchy; } }
        public bool castShadows, receiveShadows;
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }
    public class TrailRenderer : Renderer { }
    public class MeshFilter : Component { }

    public enum LightType { Spot, Directional, Point, Area }
    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f, range = 10f, spotAngle = 30f;
        public LightType type = LightType.Point;
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, orthographicSize = 5f, aspect = 4f / 3f;
        public bool orthographic;
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); } }
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>(); } }
        /// <summary>A ray from the camera through the screen point, by its field of view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * Screen.width / Screen.height;
            float x = (position.x / Screen.width * 2f - 1f) * w, y = (position.y / Screen.height * 2f - 1f) * h;
            return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1f)));
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformPoint(position);
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * Screen.width / Screen.height;
            if (p.z == 0) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            return new Vector3((p.x / p.z / w + 1f) / 2f * Screen.width, (p.y / p.z / h + 1f) / 2f * Screen.height, p.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position) { return transform.TransformPoint(new Vector3(position.x - 0.5f, position.y - 0.5f, position.z)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z)); }
    }
    public class Skybox : Behaviour { public Material material; }
    public class Projector : Behaviour { }
    public class Flare : Object { }
    public class LensFlare : Behaviour { public float brightness = 1f; public Color color = Color.white; }
    public class Halo : Behaviour { }
}
