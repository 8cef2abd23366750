/*
 * Sends selected points to RoboDK as targets, with normals taken from any surfaces and meshes
 * picked with them. The picked objects are sorted into point, surface and mesh lists.
 * CommonTools.Point_Normals computes a list of normals for the points, and
 * CommonTools.Points_2_Mat pairs points and normals into Mat targets. CommonTools.Mat_2_RoboDK
 * then sends those targets.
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
    [System.Runtime.InteropServices.Guid("9bf23248-f9f5-4589-887f-4001995037ba")]
    public class PointsRobotCommand : Rhino.Commands.Command
    {
        static PointsRobotCommand _instance;
        public PointsRobotCommand()
        {
            _instance = this;
        }

        ///<summary>The only instance of this command.</summary>
        public static PointsRobotCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName { get { return "RoboDK_Points2Robot"; } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            Options opt = new Options(CompType.FROM_CURVE);
            opt.INI_LoadSettings(doc.GetUnitSystemName(true, true, true, true));
            // CreatePoints is forced on after the stored settings are loaded, so a stored value
            // cannot turn it off for this command.
            opt.CreatePoints = true;

            // Select one or more points
            Rhino.DocObjects.ObjRef[] objrefs;
            Result res = Rhino.Input.RhinoGet.GetMultipleObjects("Select one or more points that define the robot path. You can also select one or more surfaces and meshes to extract the surface normals (optional)", false, Rhino.DocObjects.ObjectType.Point | Rhino.DocObjects.ObjectType.Surface | Rhino.DocObjects.ObjectType.Mesh, out objrefs);
            if (res != Rhino.Commands.Result.Success) { return res; }


            List<Rhino.Geometry.Point3d> list_points = new List<Rhino.Geometry.Point3d>();
            List<Rhino.Geometry.Surface> list_surfaces = new List<Rhino.Geometry.Surface>();
            List<Rhino.Geometry.Mesh> list_meshes = new List<Rhino.Geometry.Mesh>();
            // Each object goes into the first list whose getter returns non-null, with point
            // checked before surface and surface before mesh.
            foreach (Rhino.DocObjects.ObjRef objref in objrefs)
            {
                Rhino.Geometry.Point point = objref.Point();
                if (point != null)
                {
                    list_points.Add(point.Location); continue;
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

            Rhino.RhinoApp.WriteLine(string.Format("Selected: {0} Points and {1} Surfaces", list_points.Count, list_surfaces.Count));
            // When only surfaces or meshes were picked, nothing is computed or sent and the
            // command still returns Success.
            if (list_points.Count == 0)
            {
                Rhino.RhinoApp.WriteLine(string.Format("RoboDK Command {0} finished: No points selected!", EnglishName));
                return Rhino.Commands.Result.Success;
            }

            // Calculate normals  
            List<Vector3d> normals = CommonTools.Point_Normals(list_points, list_surfaces, list_meshes, opt);

            List<Mat> targets = new List<Mat>();
            CommonTools.Points_2_Mat(opt, list_points, normals, targets);

            // Add points to RoboDK
            double generationTime = -1;
            string strProblem = "Unknown problem";
            // The result of Mat_2_RoboDK is not checked; the printed line carries whatever
            // strProblem holds afterwards.
            CommonTools.Mat_2_RoboDK(opt, targets, ref generationTime,  ref strProblem, true);

            Rhino.RhinoApp.WriteLine(string.Format("RoboDK Command {0} finished: {1}", EnglishName, strProblem));
            return Rhino.Commands.Result.Success;
        }

    }
}
