/*
 * Collects a mixed selection of points, curves, surfaces and meshes and uses it to set up a RoboDK
 * project in one pass. The selection is split into four geometry lists, and the model is exported
 * through a Rhino script and loaded as a part. Curves and then points are each turned into lists
 * of Mat targets and sent to RoboDK, referencing the loaded part when it came back as a valid
 * object. One Options instance, the generation time and the problem text are shared by all three
 * stages, so settings changed by one stage carry into the next, and the final message shows
 * whatever problem text the last stage left.
 */
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Runtime;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using ToolsRoboDK;
using System.IO;

namespace RhinoRoboDKcmd
{
    /// <summary>
    /// ScriptRunner is the Rhino command style needed by a command that calls RhinoApp.RunScript,
    /// which this command does to export the part.
    /// </summary>
    [System.Runtime.InteropServices.Guid("ac83c516-2c27-4585-bf49-b6379e03558e")]
    [CommandStyle(Style.ScriptRunner)]
    public class AutoRobotCommand : Rhino.Commands.Command
    {
        static AutoRobotCommand _instance;
        public AutoRobotCommand()
        {
            _instance = this;
        }

        ///<summary>The only instance of this command.</summary>
        public static AutoRobotCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName { get { return "RoboDK_AutoSetup"; } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            Options opt = new Options(CompType.FROM_CURVE);
            // Settings are loaded for the document's unit system name, so the options follow the
            // units of the open model.
            opt.INI_LoadSettings(doc.GetUnitSystemName(true, true, true, true));
            opt.NameObject = "RhinoProject"; // Set our default name of the project object

            Rhino.RhinoApp.WriteLine(string.Format("The {0} command allows you to load the 3D geometry and quickly set up your project from Rhino to RoboDK", EnglishName));


            // Select objects
            Rhino.DocObjects.ObjRef[] objrefs;                                                                                                             // Point                // Curve                   // Surface                 // Mesh
            // The false argument means an empty selection is not accepted; any result other than
            // Success, such as a cancel, is returned unchanged.
            Result res = Rhino.Input.RhinoGet.GetMultipleObjects("Select all the points, curves, and surfaces/meshes to set up your project in RoboDK", false, Rhino.DocObjects.ObjectType.Point | Rhino.DocObjects.ObjectType.Curve | Rhino.DocObjects.ObjectType.Surface | Rhino.DocObjects.ObjectType.Mesh, out objrefs);
            if (res != Rhino.Commands.Result.Success) { return res; }


            List<Rhino.Geometry.Point3d> list_points = new List<Rhino.Geometry.Point3d>();
            List<Rhino.Geometry.Curve> list_curves = new List<Rhino.Geometry.Curve>();
            List<Rhino.Geometry.Surface> list_surfaces = new List<Rhino.Geometry.Surface>();
            List<Rhino.Geometry.Mesh> list_meshes = new List<Rhino.Geometry.Mesh>();
            // Each object lands in the first list whose getter returns non-null, checked as point,
            // curve, surface, then mesh, so no object is counted twice.
            foreach (Rhino.DocObjects.ObjRef objref in objrefs)
            {
                Rhino.Geometry.Point point = objref.Point();
                if (point != null)
                {
                    list_points.Add(point.Location); continue;
                }

                Rhino.Geometry.Curve curve = objref.Curve();
                if (curve != null)
                {
                    list_curves.Add(curve); continue;
                }

                Rhino.Geometry.Surface surface = objref.Surface();
                if (surface != null)
                {
                    list_surfaces.Add(surface); continue;
                }

                Rhino.Geometry.Mesh mesh = objref.Mesh();
                if (mesh != null)
                {
                    list_meshes.Add(mesh); continue;
                }
            }
            doc.Objects.UnselectAll();

            Rhino.RhinoApp.WriteLine(string.Format("Selected: {0} Points, {1} Curves, {2} Surfaces, {3} Meshes", list_points.Count, list_curves.Count, list_surfaces.Count, list_meshes.Count));



            // First let's setup the part
            Rhino.RhinoApp.WriteLine("Loading the part in RoboDK...");

            // Save the 3D model using the command line in Rhino
            string name_model = opt.NameObject;
            double generationTime = -1;
            string strProblem = "Unknown Problem";
            RoboDK.Item trackedItem = null;

            // Save temp file
            Rhino.RhinoApp.RunScript(CommonTools.SavePartCommand(ref name_model, opt), true);
            // SavePartCommand may rewrite name_model through ref, and the resulting value is
            // tested as a file path. A missing file only prints hints: the command goes on with
            // trackedItem left null, so curves and points are still sent.
            if (!File.Exists(name_model))
            {
                Rhino.RhinoApp.WriteLine(string.Format("RoboDK Command {0} did not generate a 3D part: {1}", EnglishName, name_model));
                Rhino.RhinoApp.WriteLine(string.Format("Did you select a part?"));
                Rhino.RhinoApp.WriteLine(string.Format("Select Settings-Export format-Choose the format to use to export a 3D model"));
            }
            else
            { 
                trackedItem = CommonTools.Part_2_RoboDK(opt, name_model, ref generationTime, ref strProblem, true);
                // Only a valid item of object type is kept as the reference for the curve and
                // point targets; anything else is treated as no part.
                if (trackedItem == null || !trackedItem.Valid() || trackedItem.Type() != RoboDK.ITEM_TYPE_OBJECT)
                {
                    // we can't track this one
                    trackedItem = null;
                }
            }


            // Let's now setup the curves
            if (list_curves.Count > 0)
            {
                // Get all curves into a list of targets
                List<Mat> targets = new List<Mat>();
                CommonTools.Curves_2_Mat(opt, list_curves, list_surfaces, list_meshes, targets);
                // CreatePoints is switched off for the curve stage and on again for the point
                // stage because both stages share the same Options instance.
                opt.CreatePoints = false; // Don't create points as we want to trace the curves
                // A return value other than 1 is reported as an incomplete curve project, but the
                // command still continues to the points.
                if (CommonTools.Mat_2_RoboDK(opt, targets, ref generationTime, ref strProblem, true, trackedItem) != 1)
                {
                    Rhino.RhinoApp.WriteLine(string.Format("Setting up 'Curve follow project' not completed: {0}", strProblem));
                }
                // Because opt is reused, the point stage runs with StatusUpdate.NO_UPDATE whenever
                // curves were processed first.
                opt.UpdateLevel = StatusUpdate.NO_UPDATE;
            }


            // Let's now setup the points
            if (list_points.Count > 0)
            {
                // Calculate normals  
                List<Vector3d> normals = CommonTools.Point_Normals(list_points, list_surfaces, list_meshes, opt);

                // Prepare points
                List<Mat> targets = new List<Mat>();
                CommonTools.Points_2_Mat(opt, list_points, normals, targets);


                opt.CreatePoints = true; // Create points as we want to trace the points
                if (CommonTools.Mat_2_RoboDK(opt, targets, ref generationTime, ref strProblem, false, trackedItem) != 1)
                {
                    Rhino.RhinoApp.WriteLine(string.Format("Setting up 'Point follow project' not completed: {0}", strProblem));
                }
            }

            Rhino.RhinoApp.WriteLine(string.Format("RoboDK Command {0} finished: {1}", EnglishName, strProblem));
            // Success is returned even when the part or a stage failed; the outcome is only
            // reported through strProblem on the command line.
            return Rhino.Commands.Result.Success;
        }


    }
}
