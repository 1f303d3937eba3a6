// Stand-in for Unity: the UnityScript runtime that converted UnityScript files call
// (UnityScript.Lang.Array and UnityRuntimeServices, Boo.Lang.Runtime.RuntimeServices), and the
// UnityEngine.UI namespace a script names.
using System;
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : ArrayList
    {
        public int length { get { return Count; } }
        public void push(object value) { Add(value); }
    }
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }
        /// <summary>
        /// Empty in this stub, while UnityScript's runtime writes the loop variable's new value
        /// back into the iterated collection.
        /// </summary>
        public static void Update(IEnumerator e, object newValue) { }
    }
}

namespace Boo.Lang
{
    public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) { return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType); }
        public static string op_Addition(string a, string b) { return a + b; }
    }
}

namespace UnityEngine.UI
{
    public class Text : UnityEngine.Behaviour { public string text = ""; public UnityEngine.Color color = UnityEngine.Color.white; }
}
