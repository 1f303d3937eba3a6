using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs player commands on a fresh engine, as `stubs/Player` does, and keeps the log.</summary>
    public static class Play
    {
        // The game's static fields as a new process has them: each run starts from these, as the
        // player does, whatever the run before it changed.
        static readonly List<(FieldInfo field, object value)> statics = typeof(LevelManager).Assembly.GetTypes()
            .Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => (f, f.GetValue(null))).ToList();

        public static List<string> Run(string script)
        {
            Start(script);
            return Engine.Lines;
        }
        public static Player.Runner Start(string script)
        {
            foreach (var (field, value) in statics) field.SetValue(null, value);
            Engine.Output = null;
            var runner = new Player.Runner();
            runner.Run(script);
            return runner;
        }
        public static T Get<T>(string name) where T : Component { return Player.Runner.Obj(name).GetComponent<T>(); }
        public static bool Logged(string line) { return Engine.Lines.Contains(line); }
    }
}
