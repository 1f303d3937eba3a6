using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs player commands on a fresh engine, as `stubs/Player` does, and keeps the log.</summary>
    public static class Play
    {
        public static List<string> Run(string script)
        {
            Engine.Output = null;
            new Player.Runner().Run(script);
            return Engine.Lines;
        }
        public static Player.Runner Start(string script)
        {
            Engine.Output = null;
            var runner = new Player.Runner();
            runner.Run(script);
            return runner;
        }
        public static T Get<T>(string name) where T : Component { return Player.Runner.Obj(name).GetComponent<T>(); }
        public static bool Logged(string line) { return Engine.Lines.Contains(line); }
    }
}
