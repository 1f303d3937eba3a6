// Stand-in for Unity: the immediate-mode GUI (GUI, GUILayout), recorded per frame and answered
// from the clicks, text and slider values the stand-in player feeds; GUITexture and GUIText.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's immediate-mode GUI by recording each control that OnGUI draws and
    /// answering it from input the host queued beforehand. The host queues clicks, typed text and
    /// slider values through Click, Type and Slide. BeginFrame moves those queues into the current
    /// frame and resets the field and slider counters, and each control call then records a
    /// GUIControl and consumes any input that matches it. A click matches either by "#" plus the
    /// control's 1-based place in the frame's list, or by its text, texture name or style name.
    /// Text fields and sliders match by their 1-based order among fields or among sliders. EndFrame
    /// publishes the recorded list as LastFrame and logs any click that nothing matched.
    /// </summary>
    public class Texture : Object
    {
        /// <summary>
        /// These are plain fields that default to 64, unlike Unity, where width and height report
        /// the texture's real size.
        /// </summary>
        public int width = 64, height = 64;
        public TextureWrapMode wrapMode;
    }
    public enum TextureWrapMode { Repeat, Clamp }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        /// <summary>
        /// Empty in this stub, unlike Unity, which uploads pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
    }
    public class Font : Object { }
    public class Material : Object
    {
        public Color color = Color.white;
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class GUIStyleState { public Texture2D background; public Color textColor = Color.black; }
    public class RectOffset { public int left, right, top, bottom; public RectOffset() { } public RectOffset(int l, int r, int t, int b) { left = l; right = r; top = t; bottom = b; } }
    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
        public Font font;
        public TextAnchor alignment;
        public bool wordWrap;
        public RectOffset padding = new RectOffset(), margin = new RectOffset(), border = new RectOffset();
        public GUIStyle() { }
        /// <summary>
        /// Copies only the name, normal, font settings, alignment and wordWrap, and shares normal
        /// by reference; hover, active, focused and the offsets stay fresh. Unity copies every
        /// setting.
        /// </summary>
        public GUIStyle(GUIStyle other) { if (other != null) { name = other.name; normal = other.normal; fontSize = other.fontSize; fontStyle = other.fontStyle; font = other.font; alignment = other.alignment; wordWrap = other.wordWrap; } }
        /// <summary>
        /// Gives 20 per text line and ignores width, font and wrapping, so two lines give 40,
        /// unlike Unity, which measures the content.
        /// </summary>
        public float CalcHeight(GUIContent content, float width) { return 20f * Math.Max(1, (content.text ?? "").Split('\n').Length); }
        public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }
        public static implicit operator GUIStyle(string str) { return new GUIStyle { name = str }; }
    }
    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle box = "box", button = "button", label = "label",
            toggle = "toggle", window = "window";
        public GUIStyle[] customStyles = new GUIStyle[0];
    }
    public class GUIContent
    {
        public string text = "", tooltip = "";
        public Texture image;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
        public static GUIContent none { get { return new GUIContent(); } }
    }
    public sealed class GUILayoutOption { internal string kind; internal float value; }

    /// <summary>One control drawn in a frame, as the player's `gui` command lists it.</summary>
    public class GUIControl
    {
        public string kind, text, texture, style, value;
        public Rect rect;
        public override string ToString()
        {
            var parts = new List<string> { kind };
            if (!string.IsNullOrEmpty(text)) parts.Add("\"" + text + "\"");
            if (!string.IsNullOrEmpty(texture)) parts.Add("texture:" + texture);
            if (!string.IsNullOrEmpty(style)) parts.Add("style:" + style);
            if (value != null) parts.Add("value:" + value);
            return string.Join(" ", parts);
        }
    }

    // The stand-in calls OnGUI once a frame, as its repaint; the current event is always that one.
    public enum EventType { Repaint }
    public sealed class Event
    {
        public EventType type = EventType.Repaint;
        public static Event current { get; } = new Event();
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        internal static bool inOnGUI;
        static List<GUIControl> drawing = new List<GUIControl>();
        /// <summary>The controls drawn in the last frame.</summary>
        public static List<GUIControl> LastFrame = new List<GUIControl>();
        static List<string> clicks = new List<string>(), pendingClicks = new List<string>();
        static Dictionary<int, string> typed = new Dictionary<int, string>(), pendingTyped = new Dictionary<int, string>();
        static Dictionary<int, float> slid = new Dictionary<int, float>(), pendingSlid = new Dictionary<int, float>();
        static int fieldIndex, sliderIndex;
        static string nextName;

        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static int depth;
        public static bool enabled = true, changed;
        public static GUISkin skin = new GUISkin();

        // ---- fed by the host for the next frame ----
        public static void Click(string what) { pendingClicks.Add(what); }
        public static void Type(string text, int n) { pendingTyped[n] = text; }
        public static void Slide(float value, int n) { pendingSlid[n] = value; }

        internal static void Reset()
        {
            drawing.Clear(); LastFrame.Clear(); clicks.Clear(); pendingClicks.Clear(); typed.Clear(); pendingTyped.Clear();
            slid.Clear(); pendingSlid.Clear(); color = backgroundColor = contentColor = Color.white; depth = 0; enabled = true; skin = new GUISkin();
        }
        internal static void BeginFrame()
        {
            drawing = new List<GUIControl>();
            clicks = pendingClicks; pendingClicks = new List<string>();
            typed = pendingTyped; pendingTyped = new Dictionary<int, string>();
            slid = pendingSlid; pendingSlid = new Dictionary<int, float>();
            fieldIndex = sliderIndex = 0;
        }
        internal static void EndFrame()
        {
            LastFrame = drawing;
            foreach (string c in clicks) Engine.Log("click " + c + ": no such control drawn");
            clicks.Clear();
        }

        static GUIControl Record(string kind, Rect r, string text, Texture tex, GUIStyle style)
        {
            if (!inOnGUI) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
            var c = new GUIControl { kind = kind, rect = r, text = text, texture = tex ? tex.name : null, style = style?.name };
            drawing.Add(c);
            return c;
        }
        static bool Clicked(GUIControl c)
        {
            string index = "#" + drawing.Count;
            string hit = clicks.FirstOrDefault(k => k == index || (!string.IsNullOrEmpty(k) && !k.StartsWith("#") && (k == c.text || k == c.texture || k == c.style)));
            if (hit == null) return false;
            clicks.Remove(hit);
            if (!enabled) return false;
            Engine.Log("GUI " + c.kind + " " + new[] { c.text, c.texture, c.style }.FirstOrDefault(x => !string.IsNullOrEmpty(x)) + " clicked");
            changed = true;
            return true;
        }

        public static void Label(Rect position, string text) { Record("Label", position, text, null, null); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, null, style); }
        public static void Label(Rect position, Texture image) { Record("Label", position, null, image, null); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Record("Label", position, null, image, style); }
        public static void Label(Rect position, GUIContent content) { Record("Label", position, content.text, content.image, null); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("Label", position, content.text, content.image, style); }
        public static void Box(Rect position, string text) { Record("Box", position, text, null, null); }
        public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, null, style); }
        public static void Box(Rect position, Texture image) { Record("Box", position, null, image, null); }
        public static void Box(Rect position, Texture image, GUIStyle style) { Record("Box", position, null, image, style); }
        public static void Box(Rect position, GUIContent content) { Record("Box", position, content.text, content.image, null); }
        public static void Box(Rect position, GUIContent content, GUIStyle style) { Record("Box", position, content.text, content.image, style); }
        public static bool Button(Rect position, string text) { return Clicked(Record("Button", position, text, null, null)); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(Record("Button", position, text, null, style)); }
        public static bool Button(Rect position, Texture image) { return Clicked(Record("Button", position, null, image, null)); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked(Record("Button", position, null, image, style)); }
        public static bool Button(Rect position, GUIContent content) { return Clicked(Record("Button", position, content.text, content.image, null)); }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Clicked(Record("Button", position, content.text, content.image, style)); }
        /// <summary>
        /// One queued click makes this true for a single frame, unlike Unity, where a repeat button
        /// stays true each frame it is held.
        /// </summary>
        public static bool RepeatButton(Rect position, string text) { return Clicked(Record("RepeatButton", position, text, null, null)); }
        public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Clicked(Record("RepeatButton", position, text, null, style)); }
        public static bool RepeatButton(Rect position, Texture image) { return Clicked(Record("RepeatButton", position, null, image, null)); }
        public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return Clicked(Record("RepeatButton", position, null, image, style)); }
        public static bool Toggle(Rect position, bool value, string text) { return Toggle(position, value, text, null); }
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            GUIControl c = Record("Toggle", position, text, null, style);
            c.value = value.ToString();
            return Clicked(c) ? !value : value;
        }
        public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, null, image, null); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Record("DrawTexture", position, null, image, null); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { Record("DrawTexture", position, null, image, null); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Record("DrawTexture", position, null, image, null); }

        internal static string Field(string kind, Rect position, string text, GUIStyle style)
        {
            GUIControl c = Record(kind, position, text, null, style);
            int n = ++fieldIndex;
            if (nextName != null) { c.value = "name:" + nextName; nextName = null; }
            if (typed.TryGetValue(n, out string t)) { typed.Remove(n); changed = true; Engine.Log("GUI " + kind + " typed \"" + t + "\""); return t; }
            return text;
        }
        public static string TextField(Rect position, string text) { return Field("TextField", position, text, null); }
        /// <summary>
        /// maxLength is ignored here, unlike Unity, which limits the text to that many characters.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength) { return Field("TextField", position, text, null); }
        public static string TextField(Rect position, string text, GUIStyle style) { return Field("TextField", position, text, style); }
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return Field("TextField", position, text, style); }
        public static string TextArea(Rect position, string text) { return Field("TextArea", position, text, null); }
        public static string TextArea(Rect position, string text, GUIStyle style) { return Field("TextArea", position, text, style); }

        internal static float Slider(Rect position, float value, float leftValue, float rightValue, GUIStyle style)
        {
            GUIControl c = Record("Slider", position, null, null, style);
            c.value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            int n = ++sliderIndex;
            if (slid.TryGetValue(n, out float v)) { slid.Remove(n); changed = true; return Mathf.Clamp(v, Mathf.Min(leftValue, rightValue), Mathf.Max(leftValue, rightValue)); }
            return value;
        }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return Slider(position, value, leftValue, rightValue, null); }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) { return Slider(position, value, leftValue, rightValue, slider); }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { Record("Window", clientRect, text, null, null); func(id); return clientRect; }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { Record("Window", clientRect, text, null, style); func(id); return clientRect; }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content) { Record("Window", clientRect, content.text, content.image, null); func(id); return clientRect; }
        /// <summary>
        /// Returns the scroll position unchanged and ignores viewRect, unlike Unity, which returns
        /// the position the user scrolled to.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { Record("ScrollView", position, null, null, null); return scrollPosition; }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return BeginScrollView(position, scrollPosition, viewRect); }
        public static void EndScrollView() { }
        public static void SetNextControlName(string name) { nextName = name; }
        /// <summary>
        /// Empty here, unlike Unity, which moves keyboard focus to the named control.
        /// </summary>
        public static void FocusControl(string name) { }
    }

    public static class GUILayout
    {
        /// <summary>
        /// Every GUILayout control gets this zero rect and its options are ignored, unlike Unity,
        /// which lays each control out.
        /// </summary>
        static Rect R { get { return new Rect(0, 0, 0, 0); } }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption { kind = "Width", value = width }; }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption { kind = "Height", value = height }; }
        public static GUILayoutOption MinWidth(float width) { return new GUILayoutOption { kind = "MinWidth", value = width }; }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption { kind = "ExpandWidth" }; }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption { kind = "ExpandHeight" }; }

        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, string text) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void BeginArea(Rect screenRect, string text, GUIStyle style) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void FlexibleSpace() { }
        public static void Space(float pixels) { }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(R, text); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Label(R, text, style); }
        public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Label(R, image); }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { GUI.Label(R, content); }
        public static void Box(string text, params GUILayoutOption[] options) { GUI.Box(R, text); }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Box(R, text, style); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(R, text); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(R, text, style); }
        public static bool Button(Texture image, params GUILayoutOption[] options) { return GUI.Button(R, image); }
        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(R, image, style); }
        public static bool Button(GUIContent content, params GUILayoutOption[] options) { return GUI.Button(R, content); }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Toggle(R, value, text); }
        public static string TextField(string text, params GUILayoutOption[] options) { return GUI.Field("TextField", R, text, null); }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.Field("TextField", R, text, null); }
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Field("TextField", R, text, style); }
        public static string TextArea(string text, params GUILayoutOption[] options) { return GUI.Field("TextArea", R, text, null); }
        public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Field("TextArea", R, text, style); }
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return GUI.Slider(R, value, leftValue, rightValue, null); }
    }

    public class GUIElement : Behaviour
    {
        public bool HitTest(Vector3 screenPosition) { return ScreenRect().Contains(screenPosition); }
        public bool HitTest(Vector3 screenPosition, Camera camera) { return HitTest(screenPosition); }
        internal virtual Rect ScreenRect() { return new Rect(0, 0, 0, 0); }
        public Rect GetScreenRect() { return ScreenRect(); }
        public Rect GetScreenRect(Camera camera) { return ScreenRect(); }
    }
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public RectOffset border = new RectOffset();
        /// <summary>
        /// Ignores transform scale, which in Unity adds a screen-fraction size. For example,
        /// position 0.5, 0.5 on an 800 by 600 screen with inset -10, -10, 20, 20 gives a 20 by 20
        /// rect at 390, 290.
        /// </summary>
        internal override Rect ScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }
    /// <summary>
    /// Keeps the base zero screen rect, unlike Unity, which hit-tests the text's bounds.
    /// </summary>
    public class GUIText : GUIElement
    {
        public string text = "";
        public Color color = Color.white;
        public Material material = new Material();
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAlignment alignment;
    }
    public enum TextAlignment { Left, Center, Right }
}
