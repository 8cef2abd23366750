/*
 * Clicks the settings dialog's buttons and reads its controls: Dialog opens FormSettings on
 * default options, lets a test act on it once it is shown, and returns the status line before
 * closing it. Buttons that open further dialogs are handled by registering another OnShown handler
 * inside the first, which works because Host's idle handler unregisters itself before it acts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RhinoRoboDKgh;
using ToolsRoboDK;
using Xunit;

namespace Tests
{
    /// <summary>The buttons of the settings dialog, clicked in the dialog.</summary>
    public class FormTests : Host
    {
        /// <summary>Shows the dialog on default options and acts in it; gives its status line.</summary>
        static string Dialog(Action<FormSettings> act)
        {
            // Set inside the idle handler and read after ShowDialog returns, since the modal loop
            // blocks until Close.
            string status = null;
            OnShown<FormSettings>(f =>
            {
                act(f);
                status = Status(f);
                f.Close();
            });
            // Output captures what the dialog prints so it stays off the test's console.
            Output(() => new FormSettings(new Options(CompType.UNSET)).ShowDialog());
            return status;
        }

        [Fact]
        public void OpenRoboDKConnectsAndShowsTheLicenceOrTheProblem()
        {
            Assert.Contains("License: none (RoboDK stand-in)", Dialog(f => Find<Button>(f, "btnOpenRDK").PerformClick()));
            Assert.Equal("Can't connect to the RoboDK API. Did you properly install RoboDK?", Dialog(f =>
            {
                // 70000 is above the highest TCP port, 65535, so no connection can be made.
                Find<NumericUpDown>(f, "numPort").Value = 70000;
                Find<Button>(f, "btnOpenRDK").PerformClick();
            }));
        }

        [Fact]
        public void SetKeepsTheChosenStationAndLoadsIt()
        {
            string station = Station(1000), name = null;
            Dialog(f =>
            {
                // Must be registered before btnSetRDK is clicked, because the file dialog it opens
                // blocks until Open is pressed.
                OnShown(d => d.GetType().Name == "DialogForm", d =>
                {
                    d.ActiveControl.Text = station;
                    d.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                });
                Find<Button>(f, "btnSetRDK").PerformClick();
                name = Find<TextBox>(f, "txtNameRDK").Text;
            });
            Assert.Equal(station, name);
            Assert.Equal(station, Rdk.getParam("FILE_OPENSTATION"));
            Assert.True(Rdk.getItem("Arm", RoboDK.ITEM_TYPE_ROBOT).Valid());
        }

        [Fact]
        public void LoadProjectOpensAFormThatLoadsAStationOrSaysWhyNot()
        {
            string station = Station(1000);
            List<string> statuses = new List<string>();
            Dialog(f =>
            {
                OnShown<FormSetupRoboDK>(s =>
                {
                    // An empty path, a file that doesn't exist, then the station, each giving its
                    // own status.
                    foreach (string path in new[] { "", station + ".old", station })
                    {
                        Find<TextBox>(s, "txtPath").Text = path;
                        Find<Button>(s, "btnLoad").PerformClick();
                        statuses.Add(Status(s));
                    }
                    s.Close();
                });
                Find<Button>(f, "btnOpenFile").PerformClick();
            });
            Assert.Equal("Select the RoboDK project to load first", statuses[0]);
            Assert.StartsWith("The RoboDK project file does not exist (" + station + ".old)", statuses[1]);
            Assert.Equal("Project loaded in RoboDK: " + station, statuses[2]);
            Assert.True(Rdk.getItem("Arm", RoboDK.ITEM_TYPE_ROBOT).Valid());
        }

        [Fact]
        public void SetDefaultsPutsTheDefaultsBack()
        {
            string name = null;
            bool zigzag = false;
            Dialog(f =>
            {
                // Both fields are moved away from their defaults so the button has something to
                // put back.
                Find<TextBox>(f, "txtNameObject").Text = "Mine";
                Find<CheckBox>(f, "chkZigZag").Checked = false;
                Find<Button>(f, "btnDefaults").PerformClick();
                name = Find<TextBox>(f, "txtNameObject").Text;
                zigzag = Find<CheckBox>(f, "chkZigZag").Checked;
            });
            Assert.Equal("RhinoPart", name);
            Assert.True(zigzag);
        }

        /// <summary>The tooltips set on a control, which Mono's ToolTip keeps as its MouseEnter handlers.</summary>
        static string Tips(Control control)
        {
            // Reads the control's non-public event list by reflection, keyed by Control's static
            // MouseEnterEvent field.
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
            Delegate handlers = events[typeof(Control).GetField("MouseEnterEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)];
            // Each handler whose target is a ToolTip gives one text; several are joined with |, so
            // a second tooltip on the same label shows up as a |.
            return handlers == null ? "" : string.Join("|", handlers.GetInvocationList().Select(h => h.Target).OfType<ToolTip>().Select(t => t.GetToolTip(control)));
        }

        [Fact]
        public void RobotAndObjectNameLabelsEachHaveTheirOwnTooltip()
        {
            string robot = null, obj = null;
            Dialog(f =>
            {
                robot = Tips(Find<Label>(f, "lblNameRobot"));
                obj = Tips(Find<Label>(f, "lblNameObject"));
            });
            Assert.StartsWith("Set the name of the robot object", robot);
            Assert.StartsWith("Set the name of the curve/points object", obj);
            // A | would mean the label carries a second tooltip.
            Assert.DoesNotContain("|", obj);
        }
    }
}
