/*
 * Lets the user edit a working copy of a component's ToolsRoboDK.Options and write it back to the
 * caller's object when OK is pressed. The constructor keeps the caller's object in OPTS_ORIG and
 * builds OPTS from it. FormUpdate pushes OPTS into the controls, and each control's change handler
 * writes its value straight back into OPTS. btnOK_Click copies OPTS into OPTS_ORIG through
 * CopyFrom; no other path does. The buttons also reach a running RoboDK through its API: start or
 * show it, load a station, open a library page.
 */
using Rhino;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace RhinoRoboDKgh
{
    /// <summary>
    /// Form to change settings
    /// </summary>
    public partial class FormSettings : Form
    {
        /// <summary>
        /// Working copy that all handlers edit; btnDefaults_Click replaces it with a fresh
        /// instance.
        /// </summary>
        ToolsRoboDK.Options OPTS;
        /// <summary>
        /// The caller's object, changed only by CopyFrom in btnOK_Click, so the caller keeps the
        /// edits.
        /// </summary>
        ToolsRoboDK.Options OPTS_ORIG;


        public FormSettings(ToolsRoboDK.Options opts)
        {
            this.OPTS_ORIG = opts;
            // Built before InitializeComponent so the later FormUpdate call in Load has values to
            // show.
            this.OPTS = new ToolsRoboDK.Options(OPTS_ORIG);
            InitializeComponent();
        }

        public void FormUpdateImages(System.Drawing.Icon icon, System.Drawing.Image splash, System.Drawing.Image imghelp)
        {
            this.Icon = icon;
            rdkPicture.Image = splash;
            // Zoom scales the image to fit the box and keeps its aspect ratio.
            rdkPicture.SizeMode = PictureBoxSizeMode.Zoom;
            btnHelp.Image = imghelp;
            btnHelp.SizeMode = PictureBoxSizeMode.Zoom;
        }

        private void FormSettings_Load(object sender, EventArgs e)
        {
            // Runs before the tooltips and title are set. Assigning control values here fires
            // their change handlers, which write the same values back into OPTS.
            FormUpdate();

            // add the tooltips to elements
            statusBarLabel.Text = "Edit settings, open RoboDK or load a new project";

            // The version comes from the running assembly, so the title and help tooltip match the
            // loaded build.
            String VERSION = "v" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Each Load appends the version once more to the current title.
            this.Text = this.Text + " (" + VERSION + ")";

            // setup tooltips

            System.Collections.Generic.List<Control> tips = new System.Collections.Generic.List<Control>();
            // Parallel to tips: entry i of this list is the tooltip for control i, so every Add to
            // one list needs a matching Add to the other.
            System.Collections.Generic.List<String> tips_txt = new System.Collections.Generic.List<String>();

            tips.Add(rdkPicture);
            tips_txt.Add("Click to open RoboDK's website (https://robodk.com/)");
            tips.Add(btnHelp);
            tips_txt.Add("RoboDK Plug-In for Rhino " + VERSION + ". Click to open RoboDK's documentation website (https://robodk.com/doc/en/)");

            tips.Add(btnDefaults);
            tips_txt.Add("Set the default parameters for this component.");

            tips.Add(btnOK);
            tips_txt.Add("Apply these settings and close this window.");

            tips.Add(btnOpenFile);
            tips_txt.Add("Open a project in RoboDK... A ne window will open.");

            tips.Add(btnLibrary);
            tips_txt.Add("Open RoboDK's online library.");
            tips.Add(btnSetRDK);
            tips_txt.Add("Set the RoboDK project (RDK file) that you want to use this component with.");

            // NameFrame
            tips.Add(lblNameFrame);
            tips_txt.Add("Set the name of the reference frame to place the path with respect to the robot.\nThe name should match the visible name in the RoboDK station tree.\nTip: for a numbered Reference frame you can use numbered reference such as 'Reference 1'");
            tips.Add(lblNameTool);
            tips_txt.Add("Set the name of the tool (TCP) to use with the robot to follow the path.\nThe name should match the visible name in the RoboDK station tree.\nTip: for a numbered Reference frame you can use a numbered tool such as 'Tool 1'");
            tips.Add(lblNameObject);
            tips_txt.Add("Set the name of the curve/points object that will be loaded in RoboDK.\nThe object in RoboDK gets overriden every time the path is recalculated.");
            tips.Add(lblNameRobot);
            tips_txt.Add("Set the name of the robot object that will be loaded in RoboDK.\nThe robot name must match the name visible from the RoboDK station tree.");
            tips.Add(lblNameProgram);
            tips_txt.Add("Set the name or the path of the program to generate.\nTip: Make sure that you select the option to generate the program and code.");
            tips.Add(lblNameRDK);
            tips_txt.Add("Set the name/path of the RoboDK project (.RDK file) to use. If the file is already loaded it will use the existing project. If the open project does not match with the file name it will open the project.");

            tips.Add(chkInvertNormals);
            tips_txt.Add("Check this option to invert the surface normals.");
            tips.Add(chkZigZag);
            tips_txt.Add("Check this option alternate the direction of movement with each pass (Zig-Zag pattern).");
            tips.Add(chkLoadPoints);
            tips_txt.Add("Check this option to create the object as points and 'Point follow project' in RoboDK. This is useful for drilling.\nUncheck this option to load the path as curves to follow.");

            tips.Add(lblPort);
            tips_txt.Add("Set the communication port to communicate with RoboDK.\nMultiple instances of RoboDK can be running at the same time and use different setups if a different port is used.\nWhen this value is set to -1 (default), the default port is used (20500).");
            tips.Add(lblRDK_ARGS);
            tips_txt.Add("Set the arguments to pass to RoboDK the first time it starts.\nFor example, to start RoboDK quietly you can set '/NOSPLASH /NOSHOW /HIDDEN'.\nPrograms can still be generated even if RoboDK is not displayed.");
            tips.Add(chkRhinoTemplate);
            tips_txt.Add("Start RoboDK with a Rhino theme.\nThis includes changing the behavior of the mouse for 3D navigation and also the background color.\nThese settings apply only when RoboDK is started with Rhino. These settings can be changed in the menu Tools-Options from RoboDK.");

            tips.Add(lblToleranceMM);
            tips_txt.Add("Set the linear accuracy (in mm) to split curves as a set of points.");
            tips.Add(lblToleranceDEG);
            tips_txt.Add("Set the angular accuracy (in deg) to split curves as a set of points.");

            tips.Add(chkObjOverride);
            tips_txt.Add("Override the object loaded previously in RoboDK if there is a name match.");

            tips.Add(cmbExportFormat);
            tips_txt.Add("Select the export format to load the part in RoboDK.");

            for (int i = 0; i < tips.Count; i++)
            {
                // A separate ToolTip component is created for each control rather than one shared
                // instance.
                ToolTip t = new ToolTip();
                t.SetToolTip(tips[i], tips_txt[i]);
            }
        }

        private void FormSettings_HelpButtonClicked()
        {
            Process.Start("https://robodk.com/doc/Plugin-Rhino.html");
        }

        /// <summary>
        /// Copies every OPTS field into its control and sets which groups are enabled from
        /// OPTS.Type. Called on Load and after defaults are restored.
        /// </summary>
        private void FormUpdate()
        {
            txtNameObject.Text = OPTS.NameObject;
            txtNameRDK.Text = OPTS.NameRDK;
            txtNameRobot.Text = OPTS.NameRobot;
            txtNameFrame.Text = OPTS.NameRef;
            txtNameTool.Text = OPTS.NameTool;
            txtNameProgram.Text = OPTS.NameProgram;

            chkZigZag.Checked = OPTS.CurveZigZag;
            chkInvertNormals.Checked = OPTS.InvertNormals;
            chkLoadPoints.Checked = OPTS.CreatePoints;

            // NumericUpDown.Value throws ArgumentOutOfRangeException if the port, scale or
            // tolerances below fall outside the control's Minimum and Maximum.
            numPort.Value = OPTS.RDK_COM;
            txtRDK_ARGS.Text = OPTS.RDK_ARGS;
            chkRhinoTemplate.Checked = OPTS.RDK_RhinoDefaults;

            // The enum's numeric value is used as the list index, so StatusUpdate's order must
            // match the five cmbUpdate items; a value past the list throws.
            cmbUpdate.SelectedIndex = (int)OPTS.UpdateLevel;

            numScale.Value = (decimal)OPTS.Scale;

            numToleranceMM.Value = (decimal)OPTS.ToleranceMM;
            numToleranceDEG.Value = (decimal)OPTS.ToleranceDEG;

            // Curve settings are enabled for curve, curve-on-surface and unset components.
            // Example: FROM_CURVE_SURF enables this group.
            groupCurve.Enabled = OPTS.Type == ToolsRoboDK.CompType.FROM_CURVE || OPTS.Type == ToolsRoboDK.CompType.FROM_CURVE_SURF || OPTS.Type == ToolsRoboDK.CompType.UNSET;
            // Polyline tolerances apply only to plain curves (or unset), so FROM_CURVE_SURF leaves
            // this group disabled.
            groupPolyline.Enabled = OPTS.Type == ToolsRoboDK.CompType.FROM_CURVE || OPTS.Type == ToolsRoboDK.CompType.UNSET;

            // Sets the box text directly; cmbExportFormat_SelectedIndexChanged reads Text, so
            // OPTS.ExportFormat follows whatever the box shows.
            this.cmbExportFormat.Text = OPTS.ExportFormat;

            this.chkObjOverride.Checked = OPTS.ObjectOverride;

            // The opposite of the curve groups: object export is enabled for every type except the
            // two curve types, UNSET included.
            this.groupObjectExport.Enabled = OPTS.Type != ToolsRoboDK.CompType.FROM_CURVE && OPTS.Type != ToolsRoboDK.CompType.FROM_CURVE_SURF;

        }

        // Special function called by the compoenent to only make certain options available
        public void BlockCommandOptions()
        {
            // Only disables the checkbox; FormUpdate never re-enables it, so the block lasts for
            // the form's lifetime.
            chkLoadPoints.Enabled = false;
        }

        // Start RoboDK
        private void btnOpenRDK_Click(object sender, EventArgs e)
        {
            // The status text is set before the possibly slow connect call.
            statusBarLabel.Text = "Starting RoboDK ...";
            double status = 0;
            String message = "";
            // A null result means connection or startup failed, and message then holds the text to
            // show.
            RoboDK RDK = ToolsRoboDK.CommonTools.new_RoboDK(this.OPTS, ref status, ref message);
            if (RDK == null)
            {
                statusBarLabel.Text = message;
                return;
            }
            // With no process handle from this call, the existing window is brought forward
            // instead; otherwise the instance was just started.
            if (RDK.PROCESS == null)
            {
                RDK.ShowRoboDK();
                statusBarLabel.Text = "RoboDK is already running. License: " + RDK.License();


            }
            else
            {  //started correctly
                statusBarLabel.Text = "RoboDK started. License: " + RDK.License();
            }
        }


        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // Gets OPTS, the working copy, so the setup dialog works from settings not yet
            // confirmed with OK.
            FormSetupRoboDK frmSetup = new FormSetupRoboDK(OPTS);
            frmSetup.Icon = this.Icon;
            frmSetup.ShowDialog(this);
            // ShowDialog does not dispose the form when it closes, so the dialog is disposed here.
            frmSetup.Dispose();

        }

        private void btnLibrary_Click(object sender, EventArgs e)
        {
            String url = "https://robodk.com/library?RDK&utm_source=RoboDKRhino&utm_medium=Plugin";
            System.Diagnostics.Process.Start(url);
        }


        // Update parameters

        private void btnOK_Click(object sender, EventArgs e)
        {
            // save parameters into previous var
            this.OPTS_ORIG.CopyFrom(this.OPTS);
            // Setting DialogResult lets a caller using ShowDialog see OK; any other close leaves
            // OPTS_ORIG unchanged.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtNameObject_TextChanged(object sender, EventArgs e)
        {
            OPTS.NameObject = txtNameObject.Text;
        }

        private void txtNameRDK_TextChanged(object sender, EventArgs e)
        {
            OPTS.NameRDK = txtNameRDK.Text;
        }

        private void txtNameRobot_TextChanged(object sender, EventArgs e)
        {
            OPTS.NameRobot = txtNameRobot.Text;
        }

        private void txtNameFrame_TextChanged(object sender, EventArgs e)
        {
            OPTS.NameRef = txtNameFrame.Text;
        }

        private void txtNameTool_TextChanged(object sender, EventArgs e)
        {
            OPTS.NameTool = txtNameTool.Text;
        }

        private void txtNameProgram_TextChanged(object sender, EventArgs e)
        {
            OPTS.NameProgram = txtNameProgram.Text;
        }

        private void chkLoadPoints_CheckedChanged(object sender, EventArgs e)
        {
            // The handlers below read the sender or control and store the value in OPTS without
            // checking it; the control's own limits are the only range check.
            OPTS.CreatePoints = ((CheckBox)sender).Checked;
        }

        private void chkZigZag_CheckedChanged(object sender, EventArgs e)
        {
            OPTS.CurveZigZag = ((CheckBox)sender).Checked;
        }

        private void chkInvertNormals_CheckedChanged(object sender, EventArgs e)
        {
            OPTS.InvertNormals = ((CheckBox)sender).Checked;
        }

        private void numScale_ValueChanged(object sender, EventArgs e)
        {
            OPTS.Scale = (double)numScale.Value;
        }

        private void numPort_ValueChanged(object sender, EventArgs e)
        {
            // The decimal is converted to int; numPort shows no decimal places, so nothing is
            // lost.
            OPTS.RDK_COM = (int)numPort.Value;
        }

        private void cmbUpdate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reverse of the mapping in FormUpdate: the list position becomes the StatusUpdate
            // value.
            OPTS.UpdateLevel = (ToolsRoboDK.StatusUpdate)cmbUpdate.SelectedIndex;
        }

        private void txtRDK_ARGS_TextChanged(object sender, EventArgs e)
        {
            OPTS.RDK_ARGS = txtRDK_ARGS.Text;
        }

        private void btnDefaults_Click(object sender, EventArgs e)
        {
            // Only Type carries over into the new defaults, so the enabled groups stay the same.
            // OPTS_ORIG still holds the old values until OK.
            OPTS = new ToolsRoboDK.Options(OPTS.Type);
            // Refreshes the controls, and through their handlers rewrites the new defaults into
            // OPTS.
            FormUpdate();
        }

        private void rdkPicture_Click(object sender, EventArgs e)
        {
            Process.Start("https://robodk.com/?RDK&utm_source=RoboDKRhino&utm_medium=Plugin");
        }

        private void numToleranceMM_ValueChanged(object sender, EventArgs e)
        {
            OPTS.ToleranceMM = (double)numToleranceMM.Value;
        }

        private void numToleranceDEG_ValueChanged(object sender, EventArgs e)
        {
            OPTS.ToleranceDEG = (double)numToleranceDEG.Value;
        }

        private void btnSetRDK_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Select a RoboDK project to load";
                openFileDialog.Filter = "RoboDK Station (*.rdk)|*.rdk|All files (*.*)|*.*";
                // FilterIndex is 1-based, so the .rdk filter is preselected.
                openFileDialog.FilterIndex = 1;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    //Get the path of specified file
                    String filePath = openFileDialog.FileName;
                    // Setting the text already fires txtNameRDK_TextChanged, which stores the
                    // path; the next line stores it again.
                    txtNameRDK.Text = filePath;
                    OPTS.NameRDK = filePath;
                    // Connects on localhost with the configured port and startup arguments from
                    // OPTS.
                    RoboDK RDK = new RoboDK("localhost", false, OPTS.RDK_COM, OPTS.RDK_ARGS, "");
                    // On failure the path is already saved in OPTS; only the station load is
                    // skipped.
                    if (!RDK.Connected())
                    {
                        statusBarLabel.Text = "Problems starting RoboDK";
                        return;
                    }
                    // A substring test against the open station's file parameter: the file is
                    // loaded only when that parameter does not contain the chosen path.
                    if (!RDK.getParam("FILE_OPENSTATION").Contains(filePath))
                    {
                        RDK.AddFile(filePath, null);
                        RDK.ShowRoboDK();
                    }
                }
            }
        }

        private void chkRhinoTemplate_CheckedChanged(object sender, EventArgs e)
        {
            OPTS.RDK_RhinoDefaults = ((CheckBox)sender).Checked;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Process.Start("https://robodk.com/doc/en/Plugin-Rhino.html?RDK&utm_source=RoboDKRhino&utm_medium=Software");
        }

        private void chkObjOverride_CheckedChanged(object sender, EventArgs e)
        {
            OPTS.ObjectOverride = ((CheckBox)sender).Checked;
        }

        private void cmbExportFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            OPTS.ExportFormat = this.cmbExportFormat.Text;
        }
    }
}
