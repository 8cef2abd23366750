// Stand-in for the Rhino program, which these machines lack. Like Rhino it loads the plug-in
// (creating its PlugIn class and each command), opens a document of the stand-in's plain-text
// format, lists its objects numbered from 1, then runs each command named on standard input until
// the input ends. Commands that select objects read their numbers from the next line.
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.Runtime;

namespace RhinoStandIn
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: mono Rhino.exe <plug-in assembly> <document>");
                return 2;
            }
            List<Command> commands = HostUtils.LoadPlugIn(args[0]);
            RhinoDoc doc = RhinoDoc.Open(args[1]);
            RhinoApp.WriteLine("Commands: " + string.Join(", ", commands.ConvertAll(c => c.EnglishName)));
            for (int i = 0; i < doc.Objects.Items.Count; i++)
            {
                RhinoApp.WriteLine(string.Format("{0}: {1}", i + 1, doc.Objects.Items[i].Text));
            }
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string name = line.Trim();
                if (name.Length == 0)
                {
                    continue;
                }
                Command command = commands.Find(c => string.Equals(c.EnglishName, name, StringComparison.OrdinalIgnoreCase));
                if (command == null)
                {
                    RhinoApp.WriteLine("Unknown command: " + name);
                    continue;
                }
                try
                {
                    RhinoApp.WriteLine(string.Format("{0}: {1}", command.EnglishName, command.Run(doc)));
                }
                catch (Exception e)
                {
                    RhinoApp.WriteLine(string.Format("{0} failed: {1}", command.EnglishName, e));
                }
            }
            return 0;
        }
    }
}
