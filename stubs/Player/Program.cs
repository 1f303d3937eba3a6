// Stand-in for the Unity player: starts the game's scripts from a command file named on the
// command line, or from the commands on standard input.
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var runner = new Runner();
            if (args.Length > 0)
            {
                using (var file = new StreamReader(args[0])) runner.Run(file);
            }
            else runner.Run(Console.In);
            return 0;
        }
    }
}
