// Stand-in for RhinoCommon (Rhino's .NET API), which these machines lack: the application, the
// document, plug-ins and commands, with only the members that the plug-in calls and the stand-in
// host (stubs/Rhino) needs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Geometry;

namespace Rhino
{
    public static class RhinoApp
    {
        public static Version Version { get { return new Version(7, 0); } }

        public static void WriteLine(string message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Runs a script of Rhino commands on the active document. The stand-in knows the two that
        /// the export script uses: _SelAll, and _-Export with the quoted path after it.
        /// </summary>
        public static bool RunScript(string script, bool echo)
        {
            if (echo)
            {
                WriteLine(script);
            }
            if (script.Contains("_SelAll"))
            {
                RhinoDoc.ActiveDoc.Objects.SelectAll();
            }
            Match export = Regex.Match(script, "_-Export[^\"]*\"([^\"]+)\"");
            if (export.Success)
            {
                RhinoDoc.ActiveDoc.ExportSelected(export.Groups[1].Value);
            }
            return true;
        }
    }

    /// <summary>
    /// A document in the stand-in's plain-text format, one object a line: "units mm",
    /// "point x y z", "curve x y z x y z ..." (a polyline), "plane x y z nx ny nz" and "mesh"
    /// followed by nine numbers a triangle.
    /// </summary>
    public class RhinoDoc
    {
        internal static RhinoDoc ActiveDoc;
        private string units = "mm";

        public ObjectTable Objects { get; } = new ObjectTable();

        public string GetUnitSystemName(bool modelUnits, bool capitalize, bool singular, bool abbreviate)
        {
            return units;
        }

        internal static RhinoDoc Open(string path)
        {
            RhinoDoc doc = new RhinoDoc();
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] words = lines[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (words[0] == "units" && words.Length == 2)
                {
                    doc.units = words[1];
                    continue;
                }
                List<Point3d> pts = new List<Point3d>();
                for (int k = 1; k + 2 < words.Length; k += 3)
                {
                    pts.Add(new Point3d(Number(words[k]), Number(words[k + 1]), Number(words[k + 2])));
                }
                bool whole = pts.Count * 3 == words.Length - 1;
                if (words[0] == "point" && whole && pts.Count == 1)
                {
                    doc.Objects.Add(new RhinoObject(lines[i], ObjectType.Point, new Point(pts[0])));
                }
                else if (words[0] == "curve" && whole && pts.Count >= 2)
                {
                    doc.Objects.Add(new RhinoObject(lines[i], ObjectType.Curve, new PolylineCurve(pts)));
                }
                else if (words[0] == "plane" && whole && pts.Count == 2)
                {
                    doc.Objects.Add(new RhinoObject(lines[i], ObjectType.Surface, new Surface(pts[0], pts[1] - Point3d.Origin)));
                }
                else if (words[0] == "mesh" && whole && pts.Count > 0 && pts.Count % 3 == 0)
                {
                    doc.Objects.Add(new RhinoObject(lines[i], ObjectType.Mesh, new Mesh(pts)));
                }
                else
                {
                    throw new FormatException(string.Format("{0} line {1}: not an object of the document format: {2}", path, i + 1, lines[i]));
                }
            }
            ActiveDoc = doc;
            return doc;
        }

        private static double Number(string word)
        {
            return double.Parse(word, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The stand-in has no CAD exporters: it writes the selected objects in the document's own
        /// format, whatever the extension, and writes nothing when none is selected.
        /// </summary>
        internal void ExportSelected(string path)
        {
            List<string> lines = Objects.Items.Where(o => o.IsSelected).Select(o => o.Text).ToList();
            if (lines.Count == 0)
            {
                RhinoApp.WriteLine("Nothing to export: no object is selected");
                return;
            }
            lines.Insert(0, "units " + units);
            File.WriteAllLines(path, lines);
            RhinoApp.WriteLine(string.Format("Exported {0} objects to {1}", lines.Count - 1, path));
        }
    }
}

namespace Rhino.PlugIns
{
    public abstract class PlugIn
    {
    }
}

namespace Rhino.Commands
{
    public enum Result
    {
        Success,
        Cancel,
        Nothing,
        Failure,
    }

    public enum RunMode
    {
        Interactive,
        Scripted,
    }

    [Flags]
    public enum Style
    {
        None = 0,
        ScriptRunner = 2,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CommandStyleAttribute : Attribute
    {
        public CommandStyleAttribute(Style styles)
        {
            Styles = styles;
        }

        public Style Styles { get; private set; }
    }

    public abstract class Command
    {
        public abstract string EnglishName { get; }

        protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

        internal Result Run(RhinoDoc doc)
        {
            return RunCommand(doc, RunMode.Interactive);
        }
    }
}

namespace Rhino.Runtime
{
    internal static class HostUtils
    {
        /// <summary>
        /// Loads a plug-in assembly as Rhino does: creates its PlugIn class, then each command.
        /// </summary>
        internal static List<Command> LoadPlugIn(string path)
        {
            Assembly assembly = Assembly.LoadFrom(path);
            Type[] types = assembly.GetTypes().Where(t => !t.IsAbstract).ToArray();
            Type plugin = types.FirstOrDefault(t => t.IsSubclassOf(typeof(PlugIns.PlugIn)));
            if (plugin == null)
            {
                throw new InvalidOperationException(path + " holds no PlugIn class");
            }
            Activator.CreateInstance(plugin);
            return types.Where(t => t.IsSubclassOf(typeof(Command))).Select(t => (Command)Activator.CreateInstance(t)).ToList();
        }
    }
}
