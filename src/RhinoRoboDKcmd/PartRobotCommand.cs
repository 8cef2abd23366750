/*
 * Exports the current Rhino geometry through a scripted save and loads the resulting file into
 * RoboDK as a part. The save command text comes from CommonTools.SavePartCommand, and the file it
 * names is checked on disk. CommonTools.Part_2_RoboDK then loads that file with settings for the
 * document's units.
 */
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Runtime;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using System.IO;
using ToolsRoboDK;

namespace RhinoRoboDKcmd
{
    [System.Runtime.InteropServices.Guid("275ae4b3-d829-43f4-8659-f48ce1a6a7e4")]
    [CommandStyle(Style.ScriptRunner)]
    public class PartRobotCommand : Rhino.Commands.Command
    {
        static PartRobotCommand _instance;
        public PartRobotCommand()
        {
            _instance = this;
        }

        ///<summary>The only instance of this command.</summary>
        public static PartRobotCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName { get { return "RoboDK_LoadPart"; } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            Options opt = new Options(CompType.FROM_CURVE);
            opt.INI_LoadSettings(doc.GetUnitSystemName(true, true, true, true));
            Rhino.RhinoApp.WriteLine(string.Format("The {0} command allows you to load the 3D geometry from Rhino into RoboDK", EnglishName));



            // Save the 3D model
            string name_model = "RhinoPart";
            // name_model starts as RhinoPart and is passed by ref, so the value tested on disk
            // below is whatever SavePartCommand leaves in it.
            Rhino.RhinoApp.RunScript(CommonTools.SavePartCommand(ref name_model, opt), true);

            if (!File.Exists(name_model))
            {
                Rhino.RhinoApp.WriteLine(string.Format("RoboDK Command {0} did not generate a 3D part: {1}", EnglishName, name_model));
                Rhino.RhinoApp.WriteLine(string.Format("Did you select a part?"));
                Rhino.RhinoApp.WriteLine(string.Format("Select Settings-Export format-Choose the format to use to export a 3D model"));
                // Without the exported file there is nothing to load, so this command fails here
                // rather than continuing.
                return Result.Failure;
            }

            // Now save it in RoboDK
            double generationTime = -1;
            string strProblem = "Unknown Problem";
            // The returned item is not used; the outcome is only reported through strProblem.
            CommonTools.Part_2_RoboDK(opt, name_model, ref generationTime, ref strProblem, true);

            Rhino.RhinoApp.WriteLine(string.Format("RoboDK Command {0} finished: {1}", EnglishName, strProblem));
            return Rhino.Commands.Result.Success;
        }
    }
}
