/*
 * Drives the plug-in's Rhino commands end to end: each test writes a station and settings through
 * Host, runs Rhino on a document of one object per line with typed command input, then checks the
 * printed messages and the station tree that ShowRoboDK prints. Typed input alternates a command
 * name with the object numbers it selects, so one input can run a command twice with different
 * selections. The commands read what Save wrote, so Save has to come before Rhino.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RhinoRoboDKgh;
using Xunit;

namespace Tests
{
    /// <summary>The commands, typed in the Rhino stand-in.</summary>
    public class CommandTests : Host
    {
        /// <summary>
        /// Two polylines and a plane; the object numbers 1, 2 and 3 in the typed selections refer
        /// to them in this order.
        /// </summary>
        const string Curves = "curve 0 0 0 300 0 0 300 50 0\ncurve 0 0 20 100 0 20\nplane 0 0 -5 0 0 1\n";

        /// <summary>
        /// Path in the temporary folder where LoadPart and AutoSetup write the exported part, as
        /// the file entries in the tree show.
        /// </summary>
        static string Exported(string name)
        {
            return Path.Combine(Path.GetTempPath(), name + ".obj");
        }

        [Fact]
        public void Curve2RobotSendsTheSelectedCurvesAsACurveFollowProject()
        {
            string station = Station(2000);
            Save(o => o.NameRDK = station);
            // The first run selects both curves and the plane; the second selects only the plane,
            // so it finds no curves. The 7 moves are the 5 plus 2 curve points listed in the tree.
            string output = Rhino(Curves, "RoboDK_Curve2Robot\n1 2 3\nRoboDK_Curve2Robot\n3\n");
            Assert.Contains("finished: Project 'RhinoPart Settings' updated: robot 'Arm' reaches 7 of 7 path points", output);
            Assert.Contains("  frame 'Base'\n    robot 'Arm', reach 2000 mm\n    frame 'Reference Rhino' at (500 500 0)\n"
                + "      object 'RhinoPart', curve of 5 points with normals, curve of 2 points with normals", Tree());
            Assert.Contains("machining project 'RhinoPart Settings', robot 'Arm', object 'RhinoPart', frame 'Reference Rhino', program 'RhinoPart Settings'\n"
                + "    program 'RhinoPart Settings', 7 moves", Tree());
            Assert.Contains("RoboDK Command RoboDK_Curve2Robot finished: No curves selected!", output);
        }

        [Fact]
        public void Curve2RobotCantUpdateARobotThatDoesNotReachTheStart()
        {
            // The same curves against a 500 mm reach instead of 2000 fail at the first point.
            string station = Station(500);
            Save(o => o.NameRDK = station);
            Assert.Contains("finished: Can't simulate or generate programs because the robot can't reach the start point", Rhino(Curves, "RoboDK_Curve2Robot\n1\n"));
        }

        [Fact]
        public void Points2RobotTakesTheNormalsOfAMeshAloneAndInvertsThemOnce()
        {
            string station = Station(2000), program = Path.Combine(Dir, "points.txt");
            // InvertNormals and UPDATE_GENERATE make the command write the program file, whose
            // MoveL lines are read back below.
            Save(o => { o.NameRDK = station; o.InvertNormals = true; o.UpdateLevel = ToolsRoboDK.StatusUpdate.UPDATE_GENERATE; o.NameProgram = program; });
            string output = Rhino("point 10 20 0\npoint 30 20 0\nmesh 0 0 0 100 0 0 0 100 0\n", "RoboDK_Points2Robot\n1 2 3\nRoboDK_Points2Robot\n3\n");
            Assert.Contains("finished: Program 'RhinoPart Settings' generated: " + program, output);
            // Each point is shifted by the reference frame at (500 500 0): 10+500=510 and
            // 20+500=520. The mesh triangle faces +Z, and one inversion gives 0 0 -1.
            Assert.Equal(new[] { "MoveL 510 520 0 0 0 -1", "MoveL 530 520 0 0 0 -1" }, File.ReadAllLines(program));
            Assert.Contains("RoboDK Command RoboDK_Points2Robot finished: No points selected!", output);
        }

        [Fact]
        public void LoadPartExportsTheDocumentScaledToMillimetresOrFailsOnAnEmptyOne()
        {
            // With inch units the export is scaled by 25.4; the station has no robot, so the
            // reference frame sits at (1000 0 0).
            string output = Rhino("units in\ncurve 0 0 0 1 0 0\n", "RoboDK_LoadPart\n");
            Assert.Contains("RoboDK Command RoboDK_LoadPart finished: File loaded successfully", output);
            Assert.Contains("  frame 'Reference Rhino' at (1000 0 0)\n    object 'RhinoPart', file " + Exported("RhinoPart") + ", scaled by 25.4 25.4 25.4", Tree());
            Assert.Equal("units in\ncurve 0 0 0 1 0 0\n", File.ReadAllText(Exported("RhinoPart")));

            // An empty document exports nothing, which the command reports as a failure.
            output = Rhino("", "RoboDK_LoadPart\n");
            Assert.Contains("RoboDK Command RoboDK_LoadPart did not generate a 3D part: " + Exported("RhinoPart"), output);
            Assert.Contains("RoboDK_LoadPart: Failure", output);
        }

        [Fact]
        public void LoadPartReplacesTheOldPartInItsFrameOnlyWhenOverrideIsOn()
        {
            Rhino("curve 0 0 0 10 0 0\n", "RoboDK_LoadPart\n");
            // Moving the part into another frame checks that the override replaces it where it now
            // is, not under the reference frame.
            Rdk.getItem("RhinoPart", RoboDK.ITEM_TYPE_OBJECT).setParent(Rdk.AddFrame("Fixture", null));
            Rhino("curve 0 0 0 10 0 0\n", "RoboDK_LoadPart\n");
            Assert.Contains("  frame 'Fixture'\n    object 'RhinoPart'", Tree());
            Assert.Single(Regex.Matches(Tree(), "object 'RhinoPart'"));

            Save(o => o.ObjectOverride = false);
            Rhino("curve 0 0 0 10 0 0\n", "RoboDK_LoadPart\n");
            // With ObjectOverride off, the third load adds a second RhinoPart beside the first.
            Assert.Equal(2, Regex.Matches(Tree(), "object 'RhinoPart'").Count);
        }

        [Fact]
        public void AutoSetupJoinsTheCurvesAndPointsToThePart()
        {
            string station = Station(3000);
            Save(o => o.NameRDK = station);
            // One curve, one point and a plane are selected; the curve and the point both end up
            // on the one exported object.
            string output = Rhino("curve 0 0 0 100 0 0\npoint 50 50 0\nplane 0 0 0 0 0 1\n", "RoboDK_AutoSetup\n1 2 3\n");
            Assert.Contains("Selected: 1 Points, 1 Curves, 1 Surfaces, 0 Meshes", output);
            Assert.Contains("object 'RhinoProject', file " + Exported("RhinoProject") + ", curve of 2 points with normals, point set of 1 points with normals", Tree());
            Assert.Contains("machining project 'RhinoProject Settings', robot 'Arm', object 'RhinoProject'", Tree());
        }

        [Fact]
        public void SettingsSavesTheDialogOnOkOnlyAndTheCommandsLoadIt()
        {
            string station = Station(2000), shown = null;
            bool images = false;
            // Registered before the command runs, since the dialog blocks until it is closed; the
            // handler fills in the station and clicks OK.
            OnShown<FormSettings>(f =>
            {
                images = Find<PictureBox>(f, "rdkPicture").Image != null && Find<PictureBox>(f, "btnHelp").Image != null;
                Find<TextBox>(f, "txtNameRDK").Text = station;
                Find<Button>(f, "btnOK").PerformClick();
            });
            string output = Rhino("", "RoboDK_Settings\n");
            Assert.Contains("Creating default settings for the first time...\n", output);
            Assert.Contains("RoboDK settings updated", output);
            Assert.True(images);
            string saved = File.ReadAllText(IniPath);
            Assert.Contains("NameRDK=" + station, saved);

            // The second dialog is closed without OK after clearing the name, so the file must
            // stay as saved and the field must have shown the saved station.
            OnShown<FormSettings>(f =>
            {
                shown = Find<TextBox>(f, "txtNameRDK").Text;
                Find<TextBox>(f, "txtNameRDK").Text = "";
                f.Close();
            });
            output = Rhino("", "RoboDK_Settings\n");
            Assert.DoesNotContain("Creating default settings", output);
            Assert.Contains("RoboDK settings not updated", output);
            Assert.Equal(station, shown);
            Assert.Equal(saved, File.ReadAllText(IniPath));
            // The command picks up the station from the saved settings.
            Assert.Contains("robot 'Arm' reaches", Rhino(Curves, "RoboDK_Curve2Robot\n1\n"));
        }
    }
}
