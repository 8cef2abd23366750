using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the plug-in as the Rhino stand-in does, with a fresh temporary folder as the
    /// application-data folder, on a station of the RoboDK stand-in emptied first.
    /// </summary>
    public abstract class Host
    {
        protected readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rhinorobodk-" + Guid.NewGuid())).FullName;
        protected readonly RoboDK Rdk = new RoboDK("localhost", false, -1, "", "");

        protected Host()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            Reset();
        }

        protected void Reset()
        {
            foreach (int type in new[] { RoboDK.ITEM_TYPE_ROBOT, RoboDK.ITEM_TYPE_FRAME, RoboDK.ITEM_TYPE_TOOL, RoboDK.ITEM_TYPE_OBJECT, RoboDK.ITEM_TYPE_MACHINING })
            {
                for (RoboDK.Item item = Rdk.getItem("", type); item.Valid(); item = Rdk.getItem("", type))
                {
                    item.Delete();
                }
            }
            Rdk.Command("FILE_OPENSTATION", "");
        }

        protected string IniPath
        {
            get { return Path.Combine(Dir, @"RoboDK\Plugin-Rhino.ini"); }
        }

        protected string Write(string name, string text)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A station whose robot, on a base frame, reaches that far.</summary>
        protected string Station(double reach)
        {
            return Write("cell.rdk", "frame, Base,\nrobot, Arm, Base, " + reach + "\n");
        }

        /// <summary>Saves settings as RoboDK_Settings does, starting from the defaults.</summary>
        protected static void Save(Action<ToolsRoboDK.Options> change)
        {
            ToolsRoboDK.Options opt = new ToolsRoboDK.Options(ToolsRoboDK.CompType.UNSET);
            change(opt);
            opt.INI_SaveSettings();
        }

        /// <summary>What the action printed.</summary>
        protected static string Output(Action act)
        {
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                act();
            }
            finally
            {
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        /// <summary>Starts the Rhino stand-in on the document and types the input; gives what it printed.</summary>
        protected string Rhino(string document, string input)
        {
            string doc = Write("doc.txt", document);
            Console.SetIn(new StringReader(input));
            return Output(() => RhinoStandIn.Program.Main(new[] { typeof(RhinoRoboDKcmd.RhinoRoboDKcmd).Assembly.Location, doc }));
        }

        /// <summary>What the station holds, as ShowRoboDK prints it.</summary>
        protected string Tree()
        {
            return Output(Rdk.ShowRoboDK);
        }

        /// <summary>Acts on the next form that matches, once it is shown.</summary>
        protected static void OnShown(Func<Form, bool> match, Action<Form> act)
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    Application.Idle -= idle;
                    act(form);
                }
            };
            Application.Idle += idle;
        }

        protected static void OnShown<T>(Action<T> act) where T : Form
        {
            OnShown(f => f is T, f => act((T)f));
        }

        protected static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        protected static string Status(Form form)
        {
            return Find<StatusStrip>(form, "statusBar").Items[0].Text;
        }
    }
}
