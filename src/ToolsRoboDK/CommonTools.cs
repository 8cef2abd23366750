/*
 * Turns Rhino geometry into RoboDK items and, depending on the options, a simulated or generated
 * robot program. Points, curves and normals are packed into Mat columns: rows 0–2 hold the scaled
 * position and rows 3–5 the normal. Points_2_Mat and Curves_2_Mat build these columns, and
 * Calculate_Normal finds the normals against the given surfaces and meshes. Mat_2_RoboDK sends the
 * matrices as a points or curve object, Part_2_RoboDK loads a file exported with SavePartCommand,
 * and NC_2_RoboDK loads an NC file. Each RoboDK call opens its own connection through new_RoboDK
 * and falls back to RDK_Get_RobotReference for a frame, and Mat_2_RoboDK and NC_2_RoboDK finish in
 * UpdateProgram.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.IO;

namespace ToolsRoboDK
{
    public class CommonTools
    {
        /// <summary>
        /// Return codes of NC_2_RoboDK, Mat_2_RoboDK and UpdateProgram: error, a stop that only
        /// sets a message (missing project file, no robot, unreachable start point), and success.
        /// </summary>
        public const int STATUS_ERROR = -1;
        public const int STATUS_NEUTRAL = 0;
        public const int STATUS_OK = 1;

        // Generate a Rhino command that exports all geometry to a file in the temporary folder
        public static string SavePartCommand(ref string path, Options OPTS)
        {
            // path comes in as a bare name and goes back out through ref as the full temp-folder
            // path with its extension, so the caller can load the same file after Rhino runs the
            // command.
            string tmp_path = System.IO.Path.GetTempPath();
            path = System.IO.Path.Combine(tmp_path, path);

            string cmd = "";
            // Any ExportFormat other than ply, obj, igs or stp, including the empty string, falls
            // through to binary STL. Each command selects everything, runs the scripted export to
            // the quoted path, answers that format's option prompts and closes with two Enter
            // presses.
            if (OPTS.ExportFormat == "ply")
            {
                path = path + ".ply";
                cmd = string.Format("_SelAll\n_-Export S=Yes G=Yes a=No e=Yes\n\"{0}\"\ne=Binary x=Yes p=Yes o=No\n_Enter _Enter", path);
            }
            else if (OPTS.ExportFormat == "obj")
            {
                path = path + ".obj";
                cmd = string.Format("_SelAll\n_-Export S=Yes G=Yes a=No e=Yes\n\"{0}\"\nG=Mesh E=CRLF x=ExportObjectsAsOBJGroups p=No o=Yes C=No r=No Y=No W=Yes V=Unmodified i=16\n_Enter _Enter", path);
            }
            else if (OPTS.ExportFormat == "igs")
            {
                path = path + ".igs";
                cmd = string.Format("_SelAll\n_-Export S=Yes G=Yes a=No e=Yes\n\"{0}\"\n_Enter _Enter", path);
            }
            else if (OPTS.ExportFormat == "stp")
            {
                path = path + ".stp";
                cmd = string.Format("_SelAll\n_-Export S=Yes G=Yes a=No e=Yes\n\"{0}\"\n_Enter _Enter", path);
            }
            else
            {
                path = path + ".stl";
                cmd = string.Format("_SelAll\n_-Export S=Yes G=Yes a=No e=Yes\n\"{0}\"\ne=Binary x=Yes\n_Enter _Enter", path);
            }
            // Removes any existing file at the final path before the command is run; File.Delete
            // does nothing when the file is absent.
            File.Delete(path);
            return cmd;
        }

        /// <summary>
        /// Converts a list of list of Rhino points and a list of normals into a list of  Mat
        /// </summary>
        /// <param name="opts"></param>
        /// <param name="in_point_list_list"></param>
        /// <param name="in_normal_list_list"></param>
        /// <param name="list_mat"></param>
        public static void Points_2_Mat(Options opts, List<List<Point3d>> in_point_list_list, List<List<Vector3d>> in_normal_list_list, List<Mat> list_mat)
        {
            // Point and normal lists are paired by index, and the loop stops at the shorter outer
            // list, so extra lists on either side are dropped. With CurveZigZag on, odd-indexed
            // lists (1, 3, ...) are written in reverse column order.
            for (int i = 0; i < Math.Min(in_point_list_list.Count, in_normal_list_list.Count); i++)
            {
                var in_point_list = in_point_list_list[i];
                var in_normal_list = in_normal_list_list[i];
                Points_2_Mat(opts, in_point_list, in_normal_list, list_mat, opts.CurveZigZag && (i % 2 == 1));
            }
            return;
        }

        /// <summary>
        /// Converts a list of Rhino points and a list of normals into a Mat, intelligently handling options and non-valid inputs
        /// </summary>
        /// <param name="opts"></param>
        /// <param name="in_point_list"></param>
        /// <param name="in_normal_list"></param>
        /// <param name="list_mat"></param>
        /// <param name="alternate_order"></param>
        public static void Points_2_Mat(Options opts, List<Point3d> in_point_list, List<Vector3d> in_normal_list, List<Mat> list_mat, bool alternate_order = false)
        {
            // A single normal is shared by every point, so the point count is trimmed to the
            // normal count only when there are two or more normals. E.g. 5 points with 3 normals
            // give 3 columns; 5 points with 1 normal give 5.
            int num_pts = in_point_list.Count;
            int num_normals = in_normal_list.Count;
            if (num_normals > 1)
            {
                num_pts = Math.Min(num_pts, num_normals);
            }


            // Six rows (position plus normal) when any normal is given, otherwise three position
            // rows only; one column per point.
            Mat program_mat_i = new Mat(num_normals > 0 ? 6 : 3, num_pts);

            //Handle alternate order
            int istart = 0;
            int istop = num_pts;
            int step = 1;
            // Reversal changes only the write column k, while j still reads the inputs from the
            // start. E.g. with 3 points, input 0 goes to column 2, input 1 to column 1 and input 2
            // to column 0.
            if (alternate_order)
            {
                istart = num_pts - 1;
                istop = -1;
                step = -1;
            }

            int k = istart;
            int j = 0;
            while (k != istop)
            {
                //Process points
                Point3d pt_ik = in_point_list[j];
                // Positions are multiplied by Scale; the normals below are stored unscaled.
                program_mat_i[0, k] = opts.Scale * pt_ik[0];
                program_mat_i[1, k] = opts.Scale * pt_ik[1];
                program_mat_i[2, k] = opts.Scale * pt_ik[2];

                // Process normals
                if (num_normals > 1)
                {
                    Vector3d normal_ji = in_normal_list[j];
                    if (opts.InvertNormals)
                    {
                        // InvertNormals flips the direction of each written normal.
                        normal_ji = -1 * normal_ji;
                    }
                    program_mat_i[3, k] = normal_ji[0];
                    program_mat_i[4, k] = normal_ji[1];
                    program_mat_i[5, k] = normal_ji[2];
                }
                else if (num_normals == 1)
                {
                    // With one normal, the vector at index 0 fills every column.
                    Vector3d normal_ji = in_normal_list[0];
                    if (opts.InvertNormals)
                    {
                        normal_ji = -1 * normal_ji;
                    }
                    program_mat_i[3, k] = normal_ji[0];
                    program_mat_i[4, k] = normal_ji[1];
                    program_mat_i[5, k] = normal_ji[2];
                }

                //Increase index
                k = k + step;
                j = j + 1;
            }
            // The matrix is appended to the caller's list; nothing is cleared, so repeated calls
            // accumulate matrices.
            list_mat.Add(program_mat_i);
        }

        // pti_normal as an output value 
        public static double Calculate_Normal(Point3d pti, List<Surface> in_surface_list, List<Mesh> in_mesh_list, double units_2_mm, out Vector3d pti_normal)
        {
            // Defaults to +Z, which is kept when no surface or mesh yields a closest point.
            pti_normal = new Vector3d(0, 0, 1);
            // A new distance must be below dist_max to become the single nearest candidate.
            // dist_min is the upper edge of a band just beyond that candidate, and normals inside
            // the band are added on. Both start at 1e9, so the first hit closer than that replaces
            // the default normal.
            double dist_min = 1e9;
            double dist_max = 1e9;
            foreach (Surface surface in in_surface_list)
            {
                double closest_u, closest_v;
                bool is_ok = surface.ClosestPoint(pti, out closest_u, out closest_v);
                if (!is_ok)
                {
                    continue;
                }
                Point3d point_srf = surface.PointAt(closest_u, closest_v);
                // units_2_mm converts the distance to mm (callers pass Options.Scale), so the
                // 0.001 offsets below are in mm.
                double dist = units_2_mm * point_srf.DistanceTo(pti);
                if (dist < dist_max)
                {
                    pti_normal = surface.NormalAt(closest_u, closest_v);
                    // E.g. a hit at 10 mm sets dist_max = 8.999 and dist_min = 11.001. A later hit
                    // under 8.999 replaces the normal, one between 8.999 and 11.001 is added to
                    // it, and anything farther is ignored.
                    dist_max = 0.9 * dist - 0.001; // very close to the surface (0.001 MM ~ add machining error deviation)
                    dist_min = 1.1 * dist + 0.001; // bit larger than previous value
                }
                else if (dist < dist_min)
                {
                    // close to the surface
                    pti_normal += surface.NormalAt(closest_u, closest_v);
                }
            }

            // Meshes use the same thresholds and continue from the state the surfaces left, so
            // surfaces and meshes compete together for the nearest hit.
            foreach (Mesh mesh in in_mesh_list)
            {
                Point3d point_srf;
                Vector3d mesh_normal;
                // Mesh.ClosestPoint returns a face index, negative when no closest point is found;
                // those meshes are skipped.
                int status = mesh.ClosestPoint(pti, out point_srf, out mesh_normal, 0);
                if (status < 0)
                    continue;

                double dist = units_2_mm * point_srf.DistanceTo(pti);
                if (dist < dist_max)
                {
                    pti_normal = mesh_normal;
                    dist_max = 0.9 * dist - 0.001; // very close to the surface (0.001 MM ~ add machining error deviation)
                    dist_min = 1.1 * dist + 0.001; // bit larger than previous value
                }
                else if (dist < dist_min)
                {
                    // close to the surface
                    pti_normal += mesh_normal;
                }
            }


            // Returns the band edge, 1.1 × nearest distance + 0.001 (11.001 for a 10 mm hit), or
            // 1e9 when nothing was hit; the callers in this file use only the out normal.
            return dist_min;
        }

        /// <summary>
        /// Samples each curve into a polyline and writes one Mat per curve with the same row layout
        /// as Points_2_Mat, appending to list_mat and returning 1. Null curves are skipped but
        /// still count in i, so the zigzag parity follows the original curve index.
        /// </summary>
        public static int Curves_2_Mat(Options opts, List<Curve> in_curve_list, List<Surface> in_surface_list, List<Mesh> in_mesh_list, List<Mat> list_mat, List<Mesh> in_mat_list = null)
        {
            // Normals are computed only when surfaces or meshes are given; otherwise each Mat has
            // three rows.
            bool has_normal = in_surface_list.Count > 0 || (in_mesh_list != null && in_mesh_list.Count > 0);
            for (int i = 0; i < in_curve_list.Count; i++)
            {
                var crv = in_curve_list[i];
                if (crv == null)
                {
                    continue;
                }
                // we can get the list of points to estimate the curvature
                PolylineCurve pts = crv.ToPolyline(0, 0, opts.ToleranceDEG * Math.PI / 180, 0.2, 0, opts.ToleranceMM, 0.1, 100, true);
                int npts = pts.PointCount;
                Mat program_mat = new Mat(has_normal ? 6 : 3, npts);

                //Handle alternate order
                int istart = 0;
                int istop = npts;
                int step = 1;
                // Same rule as Points_2_Mat: odd-indexed curves are written last point first.
                if (opts.CurveZigZag && (i % 2 == 1))
                {
                    istart = npts - 1;
                    istop = -1;
                    step = -1;
                }

                //Process each point
                int k = istart;
                int j = 0;
                while (k != istop)
                {
                    Point3d pt_ijk = pts.Point(j);
                    program_mat[0, k] = opts.Scale * pt_ijk[0];
                    program_mat[1, k] = opts.Scale * pt_ijk[1];
                    program_mat[2, k] = opts.Scale * pt_ijk[2];
                    if (has_normal)
                    {
                        Vector3d normal_ijk;
                        // The normal is looked up at the unscaled sample point, because surfaces
                        // and meshes are in model units; only the stored position is scaled.
                        Calculate_Normal(pt_ijk, in_surface_list, in_mesh_list, opts.Scale, out normal_ijk);
                        if (opts.InvertNormals)
                        {
                            normal_ijk = -1 * normal_ijk;
                        }
                        program_mat[3, k] = normal_ijk[0];
                        program_mat[4, k] = normal_ijk[1];
                        program_mat[5, k] = normal_ijk[2];
                    }
                    //Increase index
                    k = k + step;
                    j = j + 1;
                }
                list_mat.Add(program_mat);
            }

            return 1;
        }

        /// <summary>
        /// Gives one normal per point through Calculate_Normal, or an empty list when neither
        /// surfaces nor meshes are given; Points_2_Mat then writes three-row matrices.
        /// </summary>
        public static List<Vector3d> Point_Normals(List<Point3d> point_list, List<Surface> surf_list, List<Mesh> mesh_list, Options Opts)
        {
            List<Vector3d> normal_list = new List<Vector3d>();

            // Normals come from the surfaces and the meshes: without either there are none.
            if (surf_list.Count == 0 && mesh_list.Count == 0)
            {
                //No normals. Return empty list
                return normal_list;
            }

            //Make program list and points
            foreach (Point3d pti in point_list)
            {
                Vector3d pti_normal;
                // Points_2_Mat inverts the normals when InvertNormals is on.
                Calculate_Normal(pti, surf_list, mesh_list, Opts.Scale, out pti_normal);
                normal_list.Add(pti_normal);
            }
            return normal_list;
        }

        /// <summary>
        /// Returns null with message set when RoboDK is not installed or the API connection fails;
        /// status is not changed here.
        /// </summary>
        public static RoboDK new_RoboDK(Options opt, ref double status, ref string message)
        {
            if (!RoboDK.RoboDKInstallFound())
            {
                message = "RoboDK install not found. Download and install RoboDK from RoboDK's website (https://robodk.com/download)";
                // Opens the RoboDK download page in the default browser in addition to setting the
                // message.
                System.Diagnostics.Process.Start("https://robodk.com/download?RDK&utm_source=RoboDKRhino&utm_medium=Plugin");
                return null;
            }

            // /RHINODEFAULTS or /ROBODKDEFAULTS, chosen by RDK_RhinoDefaults, is prepended to the
            // extra start arguments.
            string strargs = opt.RDK_ARGS;
            if (opt.RDK_RhinoDefaults)
            {
                strargs = "/RHINODEFAULTS " + strargs;
            }
            else {
                strargs = "/ROBODKDEFAULTS " + strargs;
            }

            // Connects to a local RoboDK on port RDK_COM, where -1 keeps the API's default port;
            // the arguments are used if RoboDK has to be started.
            RoboDK RDK = new RoboDK("localhost", false, opt.RDK_COM, strargs, "");
            if (!RDK.Connected())
            {
                message = "Can't connect to the RoboDK API. Did you properly install RoboDK?";
                return null;
            }
            return RDK;
        }

        /// <summary>
        /// Loads a file as an object named after its file name. When ObjectOverride is set, this
        /// replaces any object of the same name, and the new object stays under the old parent if
        /// that parent was a frame.
        /// </summary>
        public static RoboDK.Item Part_2_RoboDK(Options opt, string file, ref double status, ref string message, bool show_robodk = false)
        {
            RoboDK RDK = new_RoboDK(opt, ref status, ref message);
            if (RDK == null)
            {
                return null;
            }

            // E.g. a temp path ending in RhinoPart.obj gives the name RhinoPart.
            var name_part = Path.GetFileNameWithoutExtension(file);
            var item_old = RDK.getItem(name_part, RoboDK.ITEM_TYPE_OBJECT);
            RoboDK.Item parent_old = null;
            // The parent is read before Delete, because the deleted item can no longer be queried.
            if (opt.ObjectOverride && item_old.Valid())
            {
                parent_old = item_old.Parent();
                item_old.Delete();
            }

            // Falls back to the robot reference when there was no old object, ObjectOverride is
            // off, or the old parent was not a frame.
            if (parent_old == null || parent_old.Type() != RoboDK.ITEM_TYPE_FRAME)
            {
                parent_old = RDK_Get_RobotReference(opt, RDK);
            }


            // For STEP and IGES files, two RoboDK import commands are set to 0 before loading. The
            // test is a case-insensitive suffix match, so both short and long extensions count.
            if (file.EndsWith("stp", StringComparison.CurrentCultureIgnoreCase) || file.EndsWith("step", StringComparison.CurrentCultureIgnoreCase) || file.EndsWith("igs", StringComparison.CurrentCultureIgnoreCase) || file.EndsWith("iges", StringComparison.CurrentCultureIgnoreCase))
            {
                RDK.Command("ImportCurvesAndPointsRead", "0");
                RDK.Command("ImportCurvesAndPointsExtract", "0");
            }

            RoboDK.Item new_item = RDK.AddFile(file, parent_old);
            if (!new_item.Valid())
            {
                message = "Failed to load file: " + file;
                return null;
            }
            message = "File loaded successfully";
            // A Scale of 1 skips the call; any other value scales all three axes equally.
            if (opt.Scale != 1)
            {
                var xyz = new double[] { opt.Scale, opt.Scale, opt.Scale };
                new_item.Scale(xyz);
            }
            if (show_robodk)
            {
                RDK.ShowRoboDK();
            }
            return new_item;
        }

        /// <summary>
        /// Treats null as invalid, which covers the reference and tool left null when their names
        /// are empty.
        /// </summary>
        public static bool ItemValid(RoboDK.Item itm)
        {
            return itm != null && itm.Valid();
        }

        /// <summary>
        /// Finds or creates the frame that new objects are placed under, in this order: a frame
        /// named NameRef (or "Reference Rhino" when empty), the frame linked to the named robot, a
        /// new frame under the robot's parent frame at 500,500 mm, and finally a new station-level
        /// frame 1000 mm along X.
        /// </summary>
        public static RoboDK.Item RDK_Get_RobotReference(Options opt, RoboDK rdk)
        {
            RoboDK.Item itm_ref = null;

            //Search some standard names for a reference
            string robot_ref_name = opt.NameRef.Length > 0 ? opt.NameRef : "Reference Rhino";
            itm_ref = rdk.getItem(robot_ref_name, RoboDK.ITEM_TYPE_FRAME);
            if (itm_ref.Valid())
            {
                return itm_ref;
            }


            // search the robot to see if it has already a valid reference
            RoboDK.Item itm_robot_search = rdk.getItem(opt.NameRobot, RoboDK.ITEM_TYPE_ROBOT);
            if (itm_robot_search.Valid())
            {
                // Asks the robot for the frame it is linked to; an invalid result means it has
                // none.
                itm_ref = itm_robot_search.getLink(RoboDK.ITEM_TYPE_FRAME);
                if (itm_ref.Valid())
                {
                    return itm_ref;
                }

                // The robot doesn't have a reference. Check if the parent is a reference
                RoboDK.Item parent = itm_robot_search.Parent();
                if (parent.Type() == RoboDK.ITEM_TYPE_FRAME && !itm_ref.Valid() && parent.Valid())
                {
                    itm_ref = rdk.AddFrame(robot_ref_name, parent);
                    // Mat.transl is a pure translation, applied relative to the robot's parent
                    // frame.
                    itm_ref.setPose(Mat.transl(500, 500, 0));
                }
            }
            else
            {
                itm_ref = rdk.getItem(robot_ref_name, RoboDK.ITEM_TYPE_FRAME);
                if (itm_ref.Valid())
                {
                    return itm_ref;
                }
            }
            // The reference doesn't exist
            if (itm_ref == null || !itm_ref.Valid())
            {
                // Create a new robot reference and set the position 1000 mm in front of the robot base
                itm_ref = rdk.AddFrame(robot_ref_name, null);
                // A null parent places the new frame at the station root.
                itm_ref.setPose(Mat.transl(1000, 0, 0));
            }
            return itm_ref;
        }

        /// <summary>
        /// Returns true without doing anything when no project path is given or the station already
        /// open matches it. Returns false with a message when the file is missing or fails to load.
        /// </summary>
        internal static bool RDK_LoadProject(RoboDK rdk, string rdk_project_file, ref string message)
        {

            //Load a RoboDK project if a path is provided
            if (rdk_project_file.Length == 0)
            {
                return true;
            }

            //Load RDK project
            var current_path = rdk.getParam("FILE_OPENSTATION");
            // The test is a substring match against the open station's file path.
            if (!current_path.Contains(rdk_project_file))
            {
                //The project is not currently open
                if (!File.Exists(rdk_project_file))
                {
                    //The specified file does not exist
                    message = "The RoboDK project file does not exist (" + rdk_project_file + "). Load this project or do not specify a RoboDK project to use the currently open project in RoboDK.";
                    return false;
                }

                var new_proj = rdk.AddFile(rdk_project_file, null);
                if (!new_proj.Valid())
                {
                    message = "The RoboDK file (RDK) is not valid. Ignore the RoboDK station parameter or provide the path of a valid file.";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends an NC file to a machining project. itm_mill stays null, so UpdateProgram finds or
        /// creates the "&lt;NameObject&gt; Settings" project. Any result from UpdateProgram other
        /// than STATUS_OK, including its neutral cases, becomes STATUS_ERROR here.
        /// </summary>
        public static int NC_2_RoboDK(Options opt, string file, ref double status, ref string message, bool show_robodk = false)
        {
            RoboDK rdk = new_RoboDK(opt, ref status, ref message);
            if (rdk == null)
            {
                return STATUS_ERROR;
            }
            if (!RDK_LoadProject(rdk, opt.NameRDK, ref message))
            {
                return STATUS_NEUTRAL;
            }
            RoboDK.Item itm_object = rdk.getItem(opt.NameObject, RoboDK.ITEM_TYPE_OBJECT);
            RoboDK.Item itm_robot = rdk.getItem(opt.NameRobot, RoboDK.ITEM_TYPE_ROBOT);
            RoboDK.Item itm_ref = opt.NameRef.Length == 0 ? null : rdk.getItem(opt.NameRef, RoboDK.ITEM_TYPE_FRAME);
            RoboDK.Item itm_tool = opt.NameTool.Length == 0 ? null : rdk.getItem(opt.NameTool, RoboDK.ITEM_TYPE_TOOL);
            RoboDK.Item itm_mill = null;

            if (!ItemValid(itm_ref))
            {
                itm_ref = RDK_Get_RobotReference(opt, rdk);
            }

            int status_taskbar = UpdateProgram(opt, rdk, itm_robot, itm_ref, itm_tool, itm_object, file, itm_mill, ref status, ref message);
            if (status_taskbar != STATUS_OK)
            {
                return STATUS_ERROR;
            }

            if (show_robodk)
            {
                rdk.ShowRoboDK();
            }
            return STATUS_OK;
        }

        public static int Mat_2_RoboDK(Options opt, List<Mat> list_mat, ref double status, ref string message, bool show_robodk = false, RoboDK.Item object_join = null)
        {
            RoboDK rdk = new_RoboDK(opt, ref status, ref message);
            if (rdk == null)
            {
                return STATUS_ERROR;
            }
            if (!RDK_LoadProject(rdk, opt.NameRDK, ref message))
            {
                return STATUS_NEUTRAL;
            }

            // boolreplace is passed as the add-to-existing flag: with object_join, every Mat goes
            // into that object and no new object is created or renamed.
            bool boolreplace = false;
            if (object_join != null)
            {
                boolreplace = true;
            }

            RoboDK.Item itm_object = object_join != null ? object_join : rdk.getItem(opt.NameObject, RoboDK.ITEM_TYPE_OBJECT);
            RoboDK.Item itm_robot = rdk.getItem(opt.NameRobot, RoboDK.ITEM_TYPE_ROBOT);
            RoboDK.Item itm_ref = opt.NameRef.Length == 0 ? null : rdk.getItem(opt.NameRef, RoboDK.ITEM_TYPE_FRAME);
            RoboDK.Item itm_tool = opt.NameTool.Length == 0 ? null : rdk.getItem(opt.NameTool, RoboDK.ITEM_TYPE_TOOL);
            RoboDK.Item itm_mill = null;
            // A machining project already linked to the object supplies the reference and tool
            // when none was named.
            if (itm_object.Valid())
            {
                //If the user specified an existing path it will load settings from that project
                itm_mill = itm_object.getLink(RoboDK.ITEM_TYPE_MACHINING);
                if (itm_mill.Valid())
                {
                    // Overwritte values
                    if (itm_ref == null || !itm_ref.Valid())
                    {
                        itm_ref = itm_mill.getLink(RoboDK.ITEM_TYPE_FRAME);
                    }
                    if (itm_tool == null || !itm_tool.Valid())
                    {
                        itm_tool = itm_mill.getLink(RoboDK.ITEM_TYPE_TOOL);
                    }
                }
                else
                {
                    itm_mill = null;
                }
                if (!ItemValid(itm_ref))
                {
                    // Auto determine itm_ref
                    RoboDK.Item parent_old = itm_object.Parent();
                    // Otherwise the old object's parent frame becomes the reference, so the
                    // recreated object goes back under the same frame.
                    if (parent_old.Type() == RoboDK.ITEM_TYPE_FRAME)
                    {
                        itm_ref = parent_old;
                    }
                }
                if (!boolreplace)
                {
                    // Without object_join, the old object is deleted and itm_object set to null,
                    // so the first AddPoints or AddCurve creates a fresh one.
                    itm_object.Delete();
                    itm_object = null;
                }
            }

            //Open default reference for points and curves
            if (!boolreplace && !ItemValid(itm_ref))
            {
                itm_ref = RDK_Get_RobotReference(opt, rdk);
            }

            //Create the object independent as points or curve
            //This section is used to call the functions AddPoints and AddCurve
            foreach (Mat mat_i in list_mat)
            {
                // The first Mat creates the object, and boolreplace then turns true, so each later
                // Mat is added to that same object. The result is one object holding all curves or
                // point sets. The last argument 0 requests no projection.
                if (opt.CreatePoints)
                {
                    itm_object = rdk.AddPoints(mat_i, itm_object, boolreplace, 0);
                }
                else
                {
                    itm_object = rdk.AddCurve(mat_i, itm_object, boolreplace, 0);
                }

                // Naming and parenting happen once, only for a newly created object.
                if (!boolreplace && itm_object != null)
                {
                    itm_object.setName(opt.NameObject);
                    if (itm_ref != null)
                    {
                        itm_object.setParent(itm_ref);
                    }
                    boolreplace = true;
                }
            }

            // E.g. an empty list_mat without object_join leaves itm_object null, or invalid when
            // no object of that name existed.
            if (itm_object == null || !itm_object.Valid())
            {
                //No curves or points were added
                status = STATUS_ERROR;
                message = "No suitable geometry found";
                return STATUS_ERROR;
            }

            // The empty NC path makes the machining project follow item_object's geometry instead
            // of a file.
            int status_taskbar = UpdateProgram(opt, rdk, itm_robot, itm_ref, itm_tool, itm_object, "", itm_mill, ref status, ref message);
            if (status_taskbar != STATUS_OK)
            {
                return STATUS_ERROR;
            }

            if (show_robodk)
            {
                // Zooms to fit all items before bringing the RoboDK window forward.
                rdk.FitAll();
                rdk.ShowRoboDK();
            }
            return STATUS_OK;
        }

        private static int UpdateProgram(Options opt, RoboDK rdk, RoboDK.Item item_robot, RoboDK.Item item_ref, RoboDK.Item item_tool, RoboDK.Item item_object, string file_nc, RoboDK.Item item_mill, ref double prog_status, ref string message)
        {
            // Below the program level, the object and frame are placed but no project is updated.
            if (opt.UpdateLevel >= StatusUpdate.UPDATE_PROGRAM)
            {
                // When no project came from the object's links, one named after the object is
                // looked up or created for the robot; e.g. NameObject RhinoCrv gives "RhinoCrv
                // Settings".
                if (!ItemValid(item_mill))
                {
                    //Make a program automatically if it doesn't exist or generate it selected to do so
                    string nameprog = opt.NameObject + " Settings";
                    item_mill = rdk.getItem(nameprog, RoboDK.ITEM_TYPE_MACHINING);
                    // The robot check runs after the lookup, so a missing robot stops here even
                    // when the project already exists.
                    if (!ItemValid(item_robot))
                    {
                        message = "There are no robots available in the RoboDK station. Load a robot first by selecting File->Open. If you specify a robot name make sure it exists in the RoboDK station and the name matches the robot name.";
                        return STATUS_NEUTRAL;
                    }
                    if (!item_mill.Valid())
                    {
                        item_mill = rdk.AddMachiningProject(nameprog, item_robot);
                    }
                }
                //Make sure the item is valid
                if (!item_mill.Valid())
                {
                    message = "Unknown problems adding a curve follow project in RoboDK.";
                    return STATUS_ERROR;
                }

                RoboDK.Item item_program = null;

                //Update the program source code
                item_mill.setMachiningParameters(file_nc, item_object, "");
                // Reference and tool are applied only when valid; otherwise the project keeps its
                // current ones.
                if (item_ref != null && item_ref.Valid())
                {
                    item_mill.setPoseFrame(item_ref);
                }
                if (item_tool != null && item_tool.Valid())
                {
                    item_mill.setPoseTool(item_tool);
                }
                // Update runs collision checking only when CheckCollisions is set, with a 3600 s
                // timeout; the -1 steps leave step sizes to RoboDK's settings. The result is the
                // fraction of the path reached, negative on failure.
                prog_status = item_mill.Update(opt.CheckCollisions ? 1 : 0, 3600, null, -1.0, -1.0);
                // The status message is captured before the result is checked, then replaced below
                // on failure.
                message = rdk.LAST_STATUS_MESSAGE;

                if (prog_status >= 0)
                {
                    //Do not download the program if there are errors in the simulation
                    item_program = item_mill.getLink(RoboDK.ITEM_TYPE_PROGRAM);
                }

                //percent of successfully path reached: >0 if success or <0 if problems
                if (prog_status > 0)
                {
                    // E.g. 0.85 becomes 85 (percent). A result of 0 or below returns
                    // STATUS_NEUTRAL before item_program is used, which also covers a failed
                    // update where no program was linked.
                    prog_status = 100.0 * prog_status;
                }
                if (prog_status <= 0)
                {
                    message = "Can't simulate or generate programs because the robot can't reach the start point";
                    return STATUS_NEUTRAL;
                }

                //Update the NC program source code
                if (opt.UpdateLevel == StatusUpdate.UPDATE_SIMULATE)
                {
                    //UPDATE_SIMULATE only runs the simulation so, no need to check the program here
                    item_program.RunProgram();
                }
                else if (opt.UpdateLevel == StatusUpdate.UPDATE_GENERATE)
                {
                    // UPDATE_GENERATE make a program
                    if (prog_status > 0)
                    {
                        // NameProgram names the output; run mode 3 here and 4 under UPDATE_SEND is
                        // the only difference between the two levels.
                        item_program.MakeProgram(opt.NameProgram, 3);
                    }
                    message = rdk.LAST_STATUS_MESSAGE;
                }
                else if (opt.UpdateLevel == StatusUpdate.UPDATE_SEND)
                {
                    // UPDATE_SEND make a program and display it
                    if (prog_status > 0)
                    {
                        item_program.MakeProgram(opt.NameProgram, 4);
                    }
                    message = rdk.LAST_STATUS_MESSAGE;
                }
            } else
            {
                // Levels below UPDATE_PROGRAM still return STATUS_OK after placing the object, and
                // leave checking and program generation to the user in RoboDK.
                message = "Success! Update the project in RoboDK (Ctrl+U) to check if the program is feasible. Then, generate programs (F6).";
            }
            return STATUS_OK;
        }
    }
}
