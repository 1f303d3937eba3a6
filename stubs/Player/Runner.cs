// Stand-in for the Unity player: it does the host's part. It reads commands that build the scene
// (objects, scripts, fields, prefabs, levels), feeds the input, runs frames of the engine
// stand-in's loop and prints the log. The commands are listed in README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Player
{
    public class Runner
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly Dictionary<string, List<string>> levels = new Dictionary<string, List<string>>();
        List<string> recording;
        string recordingName;

        static Runner()
        {
            foreach (string name in new[] { "Assembly-CSharp", "Assembly-CSharp-firstpass" })
                try { Assembly.Load(name); } catch (Exception) { }
        }

        /// <summary>A new run: the engine is reset and the scene is being built.</summary>
        public Runner()
        {
            Engine.Reset();
            Engine.Loading = true;
            Engine.BuildLevel = BuildLevel;
        }

        public void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null) Execute(line);
        }
        public void Run(string script) { Run(new StringReader(script)); }

        /// <summary>
        /// Unlike the Unity player, which loads a built scene, a level here is made by replaying
        /// the commands recorded between "level" and "end". An unrecorded name returns false.
        /// </summary>
        bool BuildLevel(string name)
        {
            if (!levels.TryGetValue(name, out List<string> lines)) return false;
            Engine.Loading = true;
            foreach (string l in lines) Execute(l);
            Engine.FinishLoading();
            return true;
        }

        public static List<string> Split(string line)
        {
            var parts = new List<string>();
            var cur = new StringBuilder();
            bool quoted = false, any = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (ch == '"') { quoted = !quoted; any = true; continue; }
                // `#` starts a comment, except in `#N` (the N-th control of click, type and slider)
                if (!quoted && ch == '#' && (any || i + 1 == line.Length || !char.IsDigit(line[i + 1]))) break;
                if (!quoted && char.IsWhiteSpace(ch)) { if (any) parts.Add(cur.ToString()); cur.Clear(); any = false; continue; }
                cur.Append(ch); any = true;
            }
            if (any) parts.Add(cur.ToString());
            return parts;
        }

        public void Execute(string line)
        {
            List<string> a = Split(line);
            if (a.Count == 0) return;
            string cmd = a[0];
            if (recording != null)
            {
                if (cmd == "end") { levels[recordingName] = recording; recording = null; }
                else recording.Add(line);
                return;
            }
            try { Do(cmd, a); }
            catch (Exception ex) { Engine.Log("player: " + line.Trim() + ": " + (ex is TargetInvocationException t ? t.InnerException : ex).Message); }
        }

        void Do(string cmd, List<string> a)
        {
            string Arg(int i) { return i < a.Count ? a[i] : null; }
            switch (cmd)
            {
                case "pref":
                    if (int.TryParse(a[2], NumberStyles.Integer, Inv, out int iv)) PlayerPrefs.SetInt(a[1], iv);
                    else if (float.TryParse(a[2], NumberStyles.Float, Inv, out float fv)) PlayerPrefs.SetFloat(a[1], fv);
                    else PlayerPrefs.SetString(a[1], a[2]);
                    break;
                case "scene": Application.loadedLevelName = a[1]; break;
                case "object":
                {
                    var go = new GameObject(a[1]);
                    for (int i = 2; i < a.Count; i++)
                    {
                        if (a[i] == "in") go.transform.SetParent(Obj(a[++i]).transform, false);
                        else if (a[i] == "tag") go.tag = a[++i];
                        else if (a[i] == "layer") go.layer = int.Parse(a[++i], Inv);
                        else if (a[i] == "inactive") go.SetActive(false);
                    }
                    break;
                }
                case "add":
                {
                    Type t = Engine.FindType(a[2]) ?? throw new ArgumentException("no type " + a[2]);
                    Engine.AddComponent(Obj(a[1]), t, Arg(3) != "disabled");
                    break;
                }
                case "set":
                {
                    GameObject go = Obj(a[1]);
                    int dot = a[2].LastIndexOf('.');
                    string typeName = a[2].Substring(0, dot), member = a[2].Substring(dot + 1);
                    object target = typeName == "GameObject" ? go : (object)go.GetComponent(typeName) ?? throw new ArgumentException(a[1] + " has no " + typeName);
                    SetMember(target, member, a.Count > 3 ? a[3] : "");
                    break;
                }
                case "prefab": Engine.MakePrefab(Obj(a[1])); break;
                case "remote":
                    foreach (Component c in Obj(a[1]).GetComponentsInChildren<Component>(true)) c.GetType().GetMethod("SetRemote")?.Invoke(c, null);
                    break;
                case "level": recording = new List<string>(); recordingName = a[1]; break;
                case "frames": Frames(int.Parse(a[1], Inv)); break;
                case "seconds": Frames((int)Math.Round(float.Parse(a[1], Inv) / Engine.Step)); break;
                case "click": GUI.Click(a[1]); break;
                case "type": GUI.Type(a[1], Index(Arg(2))); break;
                case "slider": GUI.Slide(float.Parse(a[1], Inv), Index(Arg(2))); break;
                case "key": Input.FeedKey(Input.KeyByName(a[1]), Arg(2)); break;
                case "button": Input.FeedButton(a[1], Arg(2)); break;
                case "axis": Input.FeedAxis(a[1], float.Parse(a[2], Inv)); break;
                case "accel": Input.acceleration = (Vector3)Parse(typeof(Vector3), a[1]); break;
                case "mouse": Input.FeedMouse(new Vector3(float.Parse(a[1], Inv), float.Parse(a[2], Inv), 0), Arg(3) ?? "move"); break;
                case "touch":
                {
                    TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), Arg(3) ?? "began", true);
                    Input.FeedTouch(new Vector2(float.Parse(a[1], Inv), float.Parse(a[2], Inv)), phase);
                    break;
                }
                case "screen": Screen.width = int.Parse(a[1], Inv); Screen.height = int.Parse(a[2], Inv); break;
                case "send":
                    Loaded();
                    if (a.Count > 3) Obj(a[1]).SendMessage(a[2], Value(a[3])); else Obj(a[1]).SendMessage(a[2]);
                    break;
                case "rpc":
                {
                    // An RPC another peer sends to the object's NetworkView; player:N is that NetworkPlayer.
                    Loaded();
                    NetworkView view = Obj(a[1]).GetComponent<NetworkView>() ?? throw new ArgumentException(a[1] + " has no NetworkView");
                    view.RPC(a[2], RPCMode.All, a.Skip(3).Select(s => s.StartsWith("player:") ? new NetworkPlayer(int.Parse(s.Substring(7), Inv)) : Value(s)).ToArray());
                    break;
                }
                case "trigger":
                {
                    Loaded();
                    Collider other = Obj(a[2]).GetComponent<Collider>() ?? throw new ArgumentException(a[2] + " has no collider");
                    string phase = Arg(3) ?? "enter";
                    Engine.Send(Obj(a[1]), "OnTrigger" + char.ToUpper(phase[0]) + phase.Substring(1), other, true);
                    break;
                }
                case "collide":
                    Loaded();
                    Engine.Send(Obj(a[1]), "OnCollisionEnter", new Collision(Obj(a[2]).GetComponent<Collider>()), true);
                    break;
                case "hit":
                    Loaded();
                    Engine.Send(Obj(a[1]), "OnControllerColliderHit", new ControllerColliderHit(Obj(a[1]).GetComponent<CharacterController>(), Obj(a[2]).GetComponent<Collider>()), true);
                    break;
                case "show": Show(Arg(1)); break;
                case "gui":
                    for (int i = 0; i < GUI.LastFrame.Count; i++) Engine.Log("#" + (i + 1) + " " + GUI.LastFrame[i]);
                    break;
                default: throw new ArgumentException("unknown command");
            }
        }

        static int Index(string s) { return s == null ? 1 : int.Parse(s.TrimStart('#'), Inv); }

        void Loaded() { if (Engine.Loading) Engine.FinishLoading(); }
        void Frames(int n)
        {
            Loaded();
            for (int i = 0; i < n; i++) Engine.Frame();
        }

        /// <summary>The object of that name: an active one first, else any (inactive objects and prefabs too).</summary>
        public static GameObject Obj(string name)
        {
            return Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy)
                ?? Engine.AllObjects().LastOrDefault(g => g.name == name)
                ?? throw new ArgumentException("no object " + name);
        }

        static object Value(string s)
        {
            if (int.TryParse(s, NumberStyles.Integer, Inv, out int i)) return i;
            if (float.TryParse(s, NumberStyles.Float, Inv, out float f)) return f;
            if (s == "true" || s == "false") return s == "true";
            return s;
        }

        static void SetMember(object target, string member, string value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, Parse(f.FieldType, value)); return; }
                PropertyInfo p = t.GetProperty(member, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(target, Parse(p.PropertyType, value)); return; }
            }
            throw new ArgumentException(target.GetType().Name + " has no member " + member);
        }

        /// <summary>A command's value as the member's type: numbers, true/false, text, @OBJ, @OBJ:TYPE, asset:NAME, x,y,z, or a,b,c for arrays.</summary>
        public static object Parse(Type type, string s)
        {
            if (type.IsArray)
            {
                Type e = type.GetElementType();
                string[] items = s.Length == 0 ? new string[0] : SplitList(s, e);
                Array arr = Array.CreateInstance(e, items.Length);
                for (int i = 0; i < items.Length; i++) arr.SetValue(Parse(e, items[i]), i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type e = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(type);
                foreach (string item in s.Length == 0 ? new string[0] : SplitList(s, e)) list.Add(Parse(e, item));
                return list;
            }
            if (s == "null") return null;
            if (s.StartsWith("@"))
            {
                string[] parts = s.Substring(1).Split(':');
                GameObject go = Obj(parts[0]);
                if (parts.Length > 1) return go.GetComponent(parts[1]);
                if (type == typeof(GameObject) || type == typeof(Object) || type == typeof(object)) return go;
                return go.GetComponent(type);
            }
            if (s.StartsWith("asset:"))
            {
                string name = s.Substring(6);
                // An asset here is a new empty object carrying only the name, unlike the Unity
                // player, which loads the asset's content.
                if (type == typeof(GUIStyle)) return new GUIStyle { name = name };
                Type make = type == typeof(Texture) || type == typeof(Object) ? typeof(Texture2D) : type;
                var asset = (Object)Activator.CreateInstance(make);
                asset.name = name;
                if (asset is GUISkin skin) skin.customStyles = new[] { new GUIStyle { name = name } };
                return asset;
            }
            if (type == typeof(string)) return s;
            if (type == typeof(int)) return int.Parse(s, Inv);
            if (type == typeof(float)) return float.Parse(s, Inv);
            if (type == typeof(double)) return double.Parse(s, Inv);
            if (type == typeof(bool)) return bool.Parse(s);
            if (type.IsEnum) return Enum.Parse(type, s, true);
            float[] n = s.Split(',').Select(x => float.Parse(x, Inv)).ToArray();
            if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
            if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (type == typeof(Quaternion)) return Quaternion.Euler(n[0], n[1], n[2]);
            if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
            if (type == typeof(Rect)) return new Rect(n[0], n[1], n[2], n[3]);
            if (type == typeof(Particle)) return new Particle { position = new Vector3(n[0], n[1], n[2]), energy = n[3] };
            throw new ArgumentException("can't set a " + type.Name + " from " + s);
        }
        static string[] SplitList(string s, Type e)
        {
            // Vectors in an array are separated by ';', everything else by ','.
            return e == typeof(Vector3) || e == typeof(Vector2) || e == typeof(Color) || e == typeof(Rect) || e == typeof(Particle) ? s.Split(';') : s.Split(',');
        }

        void Show(string name)
        {
            IEnumerable<GameObject> list = name == null ? Engine.AllObjects() : Engine.AllObjects().Where(g => g.name == name);
            foreach (GameObject go in list)
            {
                Vector3 p = go.transform.position;
                Engine.Log(go.name + (go.activeInHierarchy ? " active" : " inactive") + " tag " + go.tag + " layer " + go.layer
                    + " at " + string.Format(Inv, "({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z)
                    + (go.transform.parent != null ? " in " + go.transform.parent.name : ""));
                foreach (Component c in go.GetComponents<Component>())
                {
                    if (c is Transform) continue;
                    string state = c is Behaviour b ? (b.enabled ? "" : " (disabled)") : c is Renderer r ? (r.enabled ? "" : " (disabled)") : c is Collider col ? (col.enabled ? "" : " (disabled)") : "";
                    var fields = new List<string>();
                    foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (f.DeclaringType.Assembly == typeof(Object).Assembly && !(c.GetType().Assembly == typeof(Object).Assembly)) continue;
                        fields.Add(f.Name + "=" + Format(f.GetValue(c)));
                    }
                    Engine.Log("  " + c.GetType().Name + state + (fields.Count > 0 ? " " + string.Join(" ", fields) : ""));
                }
            }
        }
        static string Format(object v)
        {
            switch (v)
            {
                case null: return "null";
                case Object o: return o ? o.name : "null";
                case string s: return "\"" + s + "\"";
                case float f: return f.ToString("0.###", Inv);
                case GUIStyle st: return "style:" + st.name;
                case Array arr: return "[" + string.Join(",", arr.Cast<object>().Select(Format)) + "]";
                case IFormattable fm: return fm.ToString(null, Inv);
                default: return v.ToString();
            }
        }
    }
}
