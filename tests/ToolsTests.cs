/*
 * Calls the CommonTools conversions directly and checks the matrices and the station they produce:
 * points, curves and normals become Mat columns of x y z, followed by three normal rows when there
 * is a normal, and Mat_2_RoboDK sends those matrices to the station as an object and a machining
 * project. Settings loading, unit scaling and the choice of the robot's reference frame are tested
 * through Options and the same station tree that Host prints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Rhino.Geometry;
using ToolsRoboDK;
using Xunit;

namespace Tests
{
    /// <summary>The calls of ToolsRoboDK and the rules that the commands rest on.</summary>
    public class ToolsTests : Host
    {
        /// <summary>
        /// Three points on the X axis and two unit normals, so scaled, reversed or inverted columns
        /// can be told apart by their first and last values.
        /// </summary>
        static readonly Point3d A = new Point3d(1, 0, 0), B = new Point3d(2, 0, 0), C = new Point3d(3, 0, 0);
        static readonly Vector3d Up = new Vector3d(0, 0, 1), Side = new Vector3d(0, 1, 0);

        static Options Curve()
        {
            return new Options(CompType.FROM_CURVE);
        }

        /// <summary>
        /// Reads the first rows of one column; rows is 6 for matrices with normals and 3 for those
        /// without.
        /// </summary>
        static double[] Column(Mat mat, int col, int rows)
        {
            double[] values = new double[rows];
            for (int row = 0; row < rows; row++)
            {
                values[row] = mat[row, col];
            }
            return values;
        }

        /// <summary>
        /// Packs each triple into a column: value i goes to row i % 3 of column i / 3, so
        /// Targets(0,0,0,10,0,0) gives a 3 by 2 matrix with columns (0,0,0) and (10,0,0).
        /// </summary>
        static Mat Targets(params double[] xyz)
        {
            Mat mat = new Mat(3, xyz.Length / 3);
            for (int i = 0; i < xyz.Length; i++)
            {
                mat[i % 3, i / 3] = xyz[i];
            }
            return mat;
        }

        /// <summary>
        /// Calls Mat_2_RoboDK with a status of -1 and an empty message; join, when given, is the
        /// object the targets go to instead of the named one.
        /// </summary>
        int Send(Options opt, List<Mat> mats, out string message, RoboDK.Item join = null)
        {
            double status = -1;
            message = "";
            return CommonTools.Mat_2_RoboDK(opt, mats, ref status, ref message, false, join);
        }

        [Fact]
        public void NcProgramBecomesTheMachiningProjectsPath()
        {
            Options opt = new Options(CompType.FROM_FILE);
            opt.NameRDK = Station(2000);
            // The program mixes parenthesised and semicolon comments with the moves and ends in
            // M30.
            string nc = Write("part.nc", "G0 X0 Y0 Z50 (start)\nG1 Z0\nG1 X100 ; cut\nG2 X0 Y100\nG01 Y50\nM30\n");
            double status = -1;
            string message = "";
            Assert.Equal(CommonTools.STATUS_OK, CommonTools.NC_2_RoboDK(opt, nc, ref status, ref message));
            Assert.Equal("Project 'RhinoPath Settings' updated: robot 'Arm' reaches 4 of 4 path points", message);
            // status comes back as 100 after the update.
            Assert.Equal(100, status);
            Assert.Contains("machining project 'RhinoPath Settings', file " + nc + ", robot 'Arm', frame 'Reference Rhino', program 'RhinoPath Settings'\n    program 'RhinoPath Settings', 4 moves", Tree());
        }

        [Fact]
        public void PointListsBecomeOneMatrixEachReversedEveryOtherOne()
        {
            List<Mat> mats = new List<Mat>();
            // Three point lists but only two normal lists: two matrices result.
            CommonTools.Points_2_Mat(Curve(), new List<List<Point3d>> { new List<Point3d> { A, B }, new List<Point3d> { A, C }, new List<Point3d> { B } },
                new List<List<Vector3d>> { new List<Vector3d> { Up }, new List<Vector3d> { Up, Side } }, mats);
            Assert.Equal(2, mats.Count);
            Assert.Equal(new double[] { 1, 0, 0, 0, 0, 1 }, Column(mats[0], 0, 6));
            // The second list comes out reversed: C with Side first, then A with Up, each normal
            // staying with its point.
            Assert.Equal(new double[] { 3, 0, 0, 0, 1, 0 }, Column(mats[1], 0, 6));
            Assert.Equal(new double[] { 1, 0, 0, 0, 0, 1 }, Column(mats[1], 1, 6));
        }

        [Fact]
        public void PointsShareOneNormalOrTakeAsManyAsThereAreAndNeedNoneAtAll()
        {
            Options opt = Curve();
            opt.Scale = 2;
            opt.InvertNormals = true;
            List<Mat> mats = new List<Mat>();
            List<Point3d> points = new List<Point3d> { A, B, C };
            // Scale 2 and InvertNormals apply to every column: C becomes (6,0,0) with normal
            // (0,0,-1).
            CommonTools.Points_2_Mat(opt, points, new List<Vector3d> { Up }, mats);
            // Two normals for three points keep only two points, and the true argument reverses
            // them: B as (4,0,0) with -Side, then A as (2,0,0) with -Up.
            CommonTools.Points_2_Mat(opt, points, new List<Vector3d> { Up, Side }, mats, true);
            // Without normals the matrix has three rows only, which the out-of-range read at row 3
            // confirms.
            CommonTools.Points_2_Mat(opt, points, new List<Vector3d>(), mats);
            Assert.Equal(new double[] { 6, 0, 0, 0, 0, -1 }, Column(mats[0], 2, 6));
            Assert.Equal(new double[] { 4, 0, 0, 0, -1, 0 }, Column(mats[1], 0, 6));
            Assert.Equal(new double[] { 2, 0, 0, 0, 0, -1 }, Column(mats[1], 1, 6));
            Assert.Throws<IndexOutOfRangeException>(() => mats[1][0, 2]);
            Assert.Equal(new double[] { 6, 0, 0 }, Column(mats[2], 2, 3));
            Assert.Throws<IndexOutOfRangeException>(() => mats[2][3, 0]);
        }

        [Fact]
        public void NormalIsTheNearestSurfacesOrTheSumOfThoseNearlyAsNear()
        {
            Surface far = new Surface(new Point3d(50, 0, 0), new Vector3d(1, 0, 0)), near = new Surface(new Point3d(0, 0, -10), Up), close = new Surface(new Point3d(0, 10.5, 0), Side);
            Mesh nearest = new Mesh(new[] { new Point3d(0, 0, 5), new Point3d(0, 1, 5), new Point3d(1, 0, 5) });
            Vector3d normal;
            // The surface at z -10 is nearer than the one at x 50, so its Up normal wins.
            CommonTools.Calculate_Normal(Point3d.Origin, new List<Surface> { far, near }, new List<Mesh>(), 1, out normal);
            Assert.Equal(Up, normal);
            // The surface 10.5 from the origin lies within the tolerance of 1 of the one at 10, so
            // their normals are summed to (0,1,1).
            Assert.Equal(11.001, CommonTools.Calculate_Normal(Point3d.Origin, new List<Surface> { near, close }, new List<Mesh>(), 1, out normal), 9);
            Assert.Equal(new Vector3d(0, 1, 1), normal);
            // The mesh triangle at z 5 is nearer than the surface at z -10; its edges in vertex
            // order, (0,1,0) x (1,0,0), give (0,0,-1).
            CommonTools.Calculate_Normal(Point3d.Origin, new List<Surface> { near }, new List<Mesh> { nearest }, 1, out normal);
            Assert.Equal(new Vector3d(0, 0, -1), normal);
            // With nothing to measure against, the distance is 1e9 and the normal stays Up.
            Assert.Equal(1e9, CommonTools.Calculate_Normal(Point3d.Origin, new List<Surface>(), new List<Mesh>(), 1, out normal));
            Assert.Equal(Up, normal);
        }

        [Fact]
        public void CurvesZigZagAndHaveNormalRowsOnlyWithSurfacesOrMeshes()
        {
            Options opt = Curve();
            opt.InvertNormals = true;
            List<Curve> curves = new List<Curve> { new PolylineCurve(new[] { A, B }), new PolylineCurve(new[] { A, C }) };
            List<Mat> mats = new List<Mat>();
            // With a surface and InvertNormals, columns carry normals (0,0,-1); zig-zag reverses
            // the second curve so it starts at C.
            CommonTools.Curves_2_Mat(opt, curves, new List<Surface> { new Surface(Point3d.Origin, Up) }, new List<Mesh>(), mats);
            opt.CurveZigZag = false;
            // Without surfaces or meshes and with zig-zag off, this call adds mats[2] and mats[3]
            // of three rows, and the second curve keeps its start at A.
            CommonTools.Curves_2_Mat(opt, curves, new List<Surface>(), new List<Mesh>(), mats);
            Assert.Equal(new double[] { 1, 0, 0, 0, 0, -1 }, Column(mats[0], 0, 6));
            Assert.Equal(new double[] { 3, 0, 0, 0, 0, -1 }, Column(mats[1], 0, 6));
            Assert.Equal(new double[] { 1, 0, 0 }, Column(mats[3], 0, 3));
            Assert.Throws<IndexOutOfRangeException>(() => mats[3][3, 0]);
        }

        [Fact]
        public void UnitScaleAppliesWhetherOrNotSettingsWereSaved()
        {
            // With no settings file, INI_LoadSettings returns false and Scale is the unit's
            // millimetre factor, such as 25.4 for in or 304.8 for ft.
            foreach (KeyValuePair<string, double> unit in new Dictionary<string, double> { { "mm", 1 }, { "m", 1000 }, { "µm", 0.001 }, { "in", 25.4 }, { "ft", 304.8 }, { "cm", 10 }, { "dm", 100 }, { "mil", 0.0254 }, { "yd", 1 } })
            {
                Options opt = Curve();
                Assert.False(opt.INI_LoadSettings(unit.Key));
                Assert.Equal(unit.Value, opt.Scale, 9);
            }
            Save(o => o.Scale = 2);
            Options saved = Curve();
            // A saved scale multiplies the unit's factor: 2 x 10 for cm gives 20.
            Assert.True(saved.INI_LoadSettings("cm"));
            Assert.Equal(20, saved.Scale, 9);
        }

        [Fact]
        public void SettingsReadOnlyWhatWasWrittenAndKeepDefaultsForEmptyValues()
        {
            Directory.CreateDirectory(Dir);
            // Spaces around = are accepted, an empty NameRobot keeps the value set beforehand, and
            // UpdateLevel=1 maps to UPDATE_PROGRAM.
            File.WriteAllText(IniPath, "[Plugin-Rhino]\nCurveZigZag=True\nInvertNormals = true\nNameRobot=\nToleranceMM=0.5\nUpdateLevel=1\n");
            Options opt = Curve();
            opt.NameRobot = "Arm";
            Assert.True(opt.INI_LoadSettings(""));
            Assert.False(opt.CurveZigZag);
            Assert.True(opt.InvertNormals);
            Assert.Equal("Arm", opt.NameRobot);
            Assert.Equal(0.5, opt.ToleranceMM);
            Assert.Equal(StatusUpdate.UPDATE_PROGRAM, opt.UpdateLevel);
            File.WriteAllText(IniPath, "[Plugin-Rhino]\nRDK_COM=port\n");
            // A non-numeric RDK_COM value makes loading throw.
            Assert.Throws<FormatException>(() => Curve().INI_LoadSettings(""));
        }

        [Fact]
        public void MatsReplaceTheNamedObjectOrJoinTheGivenOneAndNeedGeometry()
        {
            Options opt = Curve();
            opt.NameRDK = Station(2000);
            string message;
            Send(opt, new List<Mat> { Targets(0, 0, 0, 10, 0, 0) }, out message);
            // The second send replaces the first's single two-point curve with two one-point
            // curves, and the project follows with 2 moves.
            Send(opt, new List<Mat> { Targets(0, 0, 0), Targets(5, 0, 0) }, out message);
            Assert.Contains("    frame 'Reference Rhino' at (500 500 0)\n      object 'RhinoCrv', curve of 1 points, curve of 1 points, machining project 'RhinoCrv Settings'\n"
                + "  machining project 'RhinoCrv Settings', robot 'Arm', object 'RhinoCrv', frame 'Reference Rhino', program 'RhinoCrv Settings'\n    program 'RhinoCrv Settings', 2 moves\n", Tree());

            RoboDK.Item part = Rdk.AddFile(Write("part.stl", "solid"), null);
            // Joining adds the curve to the given part and leaves the single RhinoCrv as it was.
            Assert.Equal(CommonTools.STATUS_OK, Send(opt, new List<Mat> { Targets(1, 2, 3) }, out message, part));
            Assert.Contains("object 'part', file " + Path.Combine(Dir, "part.stl") + ", curve of 1 points", Tree());
            Assert.Single(Regex.Matches(Tree(), "object 'RhinoCrv'"));

            opt.NameObject = "Empty";
            // An empty list under a new object name has nothing to send.
            Assert.Equal(CommonTools.STATUS_ERROR, Send(opt, new List<Mat>(), out message));
            Assert.Equal("No suitable geometry found", message);
        }

        [Fact]
        public void UpdateGoesAsFarAsItsLevelAndNeedsARobot()
        {
            Options opt = Curve();
            opt.NameRDK = Station(2000);
            List<Mat> mats = new List<Mat> { Targets(0, 0, 0) };
            string message = null;
            // Enum.GetValues lists the levels in ascending value order, which the comparisons
            // below rely on: only levels from UPDATE_GENERATE up write a program file.
            foreach (StatusUpdate level in Enum.GetValues(typeof(StatusUpdate)))
            {
                opt.UpdateLevel = level;
                opt.NameProgram = Path.Combine(Dir, level + ".txt");
                string printed = Output(() => Assert.Equal(CommonTools.STATUS_OK, Send(opt, mats, out message)));
                Assert.Equal(level >= StatusUpdate.UPDATE_GENERATE, File.Exists(opt.NameProgram));
                Assert.Equal(level != StatusUpdate.NO_UPDATE, Rdk.getItem("RhinoCrv Settings", RoboDK.ITEM_TYPE_MACHINING).Valid());
                Assert.Equal(level == StatusUpdate.UPDATE_SIMULATE, printed.Contains("Simulated program 'RhinoCrv Settings': 1 moves"));
                if (level == StatusUpdate.NO_UPDATE)
                {
                    Assert.StartsWith("Success! Update the project in RoboDK", message);
                }
                else if (level == StatusUpdate.UPDATE_PROGRAM)
                {
                    Assert.Equal("Project 'RhinoCrv Settings' updated: robot 'Arm' reaches 1 of 1 path points", message);
                }
                else if (level == StatusUpdate.UPDATE_SEND)
                {
                    Assert.Equal("Program 'RhinoCrv Settings' generated: " + opt.NameProgram + "; sent to the robot (the stand-in has no robot connected)", message);
                }
            }

            opt.NameObject = "Lost";
            opt.NameRobot = "Ghost";
            // Names that match no object or robot in the station end in an error.
            Assert.Equal(CommonTools.STATUS_ERROR, Send(opt, mats, out message));
            Assert.StartsWith("There are no robots available in the RoboDK station.", message);
        }

        [Fact]
        public void RobotReferenceIsTheNamedFrameElseANewOneBesideTheRobotOrInFrontOfIt()
        {
            Options opt = Curve();
            // Called twice on an empty station: the second call reuses the frame, so only one
            // Reference Rhino exists, at (1000 0 0).
            CommonTools.RDK_Get_RobotReference(opt, Rdk);
            CommonTools.RDK_Get_RobotReference(opt, Rdk);
            Assert.Equal("RoboDK station:\n  frame 'Reference Rhino' at (1000 0 0)\n", Tree());

            Reset();
            Rdk.AddFile(Station(1000), null);
            // With the robot on frame Base, the new frame goes under Base at (500 500 0).
            CommonTools.RDK_Get_RobotReference(opt, Rdk);
            Assert.Contains("  frame 'Base'\n    robot 'Arm', reach 1000 mm\n    frame 'Reference Rhino' at (500 500 0)\n", Tree());

            Reset();
            Rdk.AddFile(Write("top.rdk", "robot, Arm, , 1000\n"), null);
            opt.NameRef = "Fixture";
            // A robot with no parent frame and a NameRef of Fixture give a top-level Fixture at
            // (1000 0 0).
            CommonTools.RDK_Get_RobotReference(opt, Rdk);
            Assert.Contains("\n  frame 'Fixture' at (1000 0 0)\n", Tree());
        }

        [Fact]
        public void StationSettingLoadsOnceAndRejectsMissingOrInvalidFiles()
        {
            Options opt = Curve();
            string message;
            opt.NameRDK = Path.Combine(Dir, "missing.rdk");
            // A missing or invalid station file ends neutral rather than in error, with a message
            // naming the problem.
            Assert.Equal(CommonTools.STATUS_NEUTRAL, Send(opt, new List<Mat> { Targets(0, 0, 0) }, out message));
            Assert.StartsWith("The RoboDK project file does not exist (" + opt.NameRDK + ")", message);
            opt.NameRDK = Write("bad.rdk", "robot, Arm\n");
            Assert.Equal(CommonTools.STATUS_NEUTRAL, Send(opt, new List<Mat> { Targets(0, 0, 0) }, out message));
            Assert.StartsWith("The RoboDK file (RDK) is not valid.", message);
            opt.NameRDK = Station(2000);
            // Sending twice with the same station loads it once, so only one Arm is in the tree.
            Send(opt, new List<Mat> { Targets(0, 0, 0) }, out message);
            Send(opt, new List<Mat> { Targets(0, 0, 0) }, out message);
            Assert.Single(Regex.Matches(Tree(), "robot 'Arm', reach"));
        }
    }
}
