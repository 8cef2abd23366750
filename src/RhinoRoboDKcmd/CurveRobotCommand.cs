/*
 * Sends one or more selected curves to RoboDK as targets, using any surfaces and meshes picked
 * alongside them as an optional source of normals. The picked objects are sorted into curve,
 * surface and mesh lists. CommonTools.Curves_2_Mat converts the curves, together with the surfaces
 * and meshes, into a list of Mat targets. Those targets are passed to CommonTools.Mat_2_RoboDK
 * with options loaded for the document's units.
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


namespace RhinoRoboDKcmd
{
    [System.Runtime.InteropServices.Guid("d9169525-b789-4219-a61f-cdcd2f0beefb")]
    public class CurveRobotCommand : Rhino.Commands.Command
    {
        static CurveRobotCommand _instance;
        public CurveRobotCommand()
        {
            _instance = this;
        }

        ///<summary>The only instance of this command.</summary>
        public static CurveRobotCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName { get { return "RoboDK_Curve2Robot"; } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            Options opt = new Options(CompType.FROM_CURVE);
            opt.INI_LoadSettings(doc.GetUnitSystemName(true, true, true, true));

            Rhino.RhinoApp.WriteLine(string.Format("The {0} command allows you to load one or more curves in RoboDK as one object", EnglishName));


            // Select one or more curves
            Rhino.DocObjects.ObjRef[] objrefs;
            // Curves are needed for any output, but surfaces and meshes are optional. The false
            // argument rejects an empty selection, and a cancel or other non-Success result is
            // returned as is.
            Result res = Rhino.Input.RhinoGet.GetMultipleObjects("Select one or more curves that define the robot path. You can also select one or more surfaces and meshes to extract the surface normals (optional)", false, Rhino.DocObjects.ObjectType.Curve | Rhino.DocObjects.ObjectType.Surface | Rhino.DocObjects.ObjectType.Mesh, out objrefs);
            if (res != Rhino.Commands.Result.Success) { return res; }




            List<Rhino.Geometry.Curve> list_curves = new List<Rhino.Geometry.Curve>();
            List<Rhino.Geometry.Surface> list_surfaces = new List<Rhino.Geometry.Surface>();
            List<Rhino.Geometry.Mesh> list_meshes = new List<Rhino.Geometry.Mesh>();
            // Each object goes into the first list whose getter returns non-null, with curve
            // checked before surface and surface before mesh.
            foreach (Rhino.DocObjects.ObjRef objref in objrefs)
            {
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

            Rhino.RhinoApp.WriteLine(string.Format("Selected: {0} Curves, {1} Surfaces and {2} Meshes", list_curves.Count, list_surfaces.Count, list_meshes.Count));
            // With only surfaces or meshes picked there is nothing to convert, so the command
            // stops here yet still reports Success.
            if (list_curves.Count == 0)
            {
                Rhino.RhinoApp.WriteLine(string.Format("RoboDK Command {0} finished: No curves selected!", EnglishName));
                return Rhino.Commands.Result.Success;
            }

            // Get all curves into a list of targets
            List<Mat> targets = new List<Mat>();
            CommonTools.Curves_2_Mat(opt, list_curves, list_surfaces, list_meshes, targets);

            // Add curves to RoboDK
            double generationTime = -1;
            string strProblem = "Unknown problem";
            // The return value is not checked. The printed line shows whatever Mat_2_RoboDK leaves
            // in strProblem, or the initial text if it leaves it unchanged.
            CommonTools.Mat_2_RoboDK(opt, targets, ref generationTime, ref strProblem, true);

            Rhino.RhinoApp.WriteLine(string.Format("RoboDK Command {0} finished: {1}", EnglishName, strProblem));
            return Rhino.Commands.Result.Success;
        }
    }
}
