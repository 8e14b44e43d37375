// Starts the game as Unity would, at the splash or at --scene, and plays a script's input lines.
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = "CompanyScene", prefs = null, script = null;
            int seed = 1;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--scene") scene = args[++i];
                else if (args[i] == "--prefs") prefs = args[++i];
                else if (args[i] == "--seed") seed = int.Parse(args[++i]);
                else script = args[i];
            }
            Runner runner = new Runner(Console.Out, prefs, seed);
            if (script != null) runner.RunScript(File.ReadAllLines(script), scene);
            else runner.RunUntilQuit(scene);
            return 0;
        }
    }
}
