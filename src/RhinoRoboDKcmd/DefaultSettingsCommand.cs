/*
 * Shows the settings form so that the default options used by the other RoboDK commands can be
 * edited and saved. An Options instance is loaded from the stored settings and handed to
 * FormSettings. It is written back with INI_SaveSettings only when the dialog closes with OK.
 */
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Runtime;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using ToolsRoboDK;
using RhinoRoboDKgh;

namespace RhinoRoboDKcmd
{
    [System.Runtime.InteropServices.Guid("ee81281c-4e85-4fbc-abeb-18f33971baa9")]
    public class DefaultSettingsCommand : Rhino.Commands.Command
    {
        static DefaultSettingsCommand _instance;
        public DefaultSettingsCommand()
        {
            _instance = this;
        }

        ///<summary>The only instance of this command.</summary>
        public static DefaultSettingsCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName { get { return "RoboDK_Settings"; } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            Rhino.RhinoApp.WriteLine(string.Format("The {0} command allows you to change the default settings used to set up the project in RoboDK", EnglishName));
            Options opt = new Options(CompType.UNSET);
            // A false return from loading with an empty unit name is treated as no stored settings
            // yet; the command continues with the defaults the Options constructor gave.
            if (!opt.INI_LoadSettings(""))
            {
                Rhino.RhinoApp.WriteLine("Creating default settings for the first time...");
            }

            FormSettings form = new FormSettings(opt);
            form.FormUpdateImages(Properties.Resources.icon_exe, Properties.Resources.img_splash, Properties.Resources.questionmark);
            form.BlockCommandOptions();
            form.Text = "Default RoboDK settings for Rhino commands";
            // Cancelling, or closing the dialog any other way, leaves the stored settings
            // untouched.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                opt.INI_SaveSettings();
                Rhino.RhinoApp.WriteLine("RoboDK settings updated");
            }
            else
            {
                Rhino.RhinoApp.WriteLine("RoboDK settings not updated");
            }

            return Result.Success;
        }
    }
}
