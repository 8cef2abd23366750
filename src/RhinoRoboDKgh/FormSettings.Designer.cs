using System.Drawing;

namespace RhinoRoboDKgh
{
    partial class FormSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbUpdate = new System.Windows.Forms.ComboBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupNames = new System.Windows.Forms.GroupBox();
            this.chkObjOverride = new System.Windows.Forms.CheckBox();
            this.btnSetRDK = new System.Windows.Forms.Button();
            this.txtNameProgram = new System.Windows.Forms.TextBox();
            this.txtNameTool = new System.Windows.Forms.TextBox();
            this.txtNameFrame = new System.Windows.Forms.TextBox();
            this.txtNameRobot = new System.Windows.Forms.TextBox();
            this.lblNameProgram = new System.Windows.Forms.Label();
            this.lblNameTool = new System.Windows.Forms.Label();
            this.lblNameFrame = new System.Windows.Forms.Label();
            this.lblNameRobot = new System.Windows.Forms.Label();
            this.txtNameRDK = new System.Windows.Forms.TextBox();
            this.lblNameRDK = new System.Windows.Forms.Label();
            this.lblNameObject = new System.Windows.Forms.Label();
            this.txtNameObject = new System.Windows.Forms.TextBox();
            this.chkZigZag = new System.Windows.Forms.CheckBox();
            this.rdkPicture = new System.Windows.Forms.PictureBox();
            this.txtRDK_ARGS = new System.Windows.Forms.TextBox();
            this.chkLoadPoints = new System.Windows.Forms.CheckBox();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.lblRDK_ARGS = new System.Windows.Forms.Label();
            this.numScale = new System.Windows.Forms.NumericUpDown();
            this.lblScale = new System.Windows.Forms.Label();
            this.groupAdvanced = new System.Windows.Forms.GroupBox();
            this.chkRhinoTemplate = new System.Windows.Forms.CheckBox();
            this.btnOpenRDK = new System.Windows.Forms.Button();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.btnLibrary = new System.Windows.Forms.Button();
            this.btnDefaults = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusBarLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupCurve = new System.Windows.Forms.GroupBox();
            this.chkInvertNormals = new System.Windows.Forms.CheckBox();
            this.groupProgUpdate = new System.Windows.Forms.GroupBox();
            this.groupPolyline = new System.Windows.Forms.GroupBox();
            this.numToleranceDEG = new System.Windows.Forms.NumericUpDown();
            this.lblToleranceDEG = new System.Windows.Forms.Label();
            this.numToleranceMM = new System.Windows.Forms.NumericUpDown();
            this.lblToleranceMM = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.PictureBox();
            this.groupObjectExport = new System.Windows.Forms.GroupBox();
            this.lblExportFormat = new System.Windows.Forms.Label();
            this.cmbExportFormat = new System.Windows.Forms.ComboBox();
            this.groupNames.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdkPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScale)).BeginInit();
            this.groupAdvanced.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.groupCurve.SuspendLayout();
            this.groupProgUpdate.SuspendLayout();
            this.groupPolyline.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numToleranceDEG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numToleranceMM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
            this.groupObjectExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbUpdate
            // 
            this.cmbUpdate.Items.AddRange(new object[] {
            "No Program Update",
            "Update Program",
            "Update & Simulate Program",
            "Update & Generate Program",
            "Update, Generate & Transfer Program"});
            this.cmbUpdate.Location = new System.Drawing.Point(6, 19);
            this.cmbUpdate.Name = "cmbUpdate";
            this.cmbUpdate.Size = new System.Drawing.Size(256, 21);
            this.cmbUpdate.TabIndex = 0;
            this.cmbUpdate.SelectedIndexChanged += new System.EventHandler(this.cmbUpdate_SelectedIndexChanged);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(6, 46);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(101, 13);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Communication Port";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(463, 377);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupNames
            // 
            this.groupNames.Controls.Add(this.chkObjOverride);
            this.groupNames.Controls.Add(this.btnSetRDK);
            this.groupNames.Controls.Add(this.txtNameProgram);
            this.groupNames.Controls.Add(this.txtNameTool);
            this.groupNames.Controls.Add(this.txtNameFrame);
            this.groupNames.Controls.Add(this.txtNameRobot);
            this.groupNames.Controls.Add(this.lblNameProgram);
            this.groupNames.Controls.Add(this.lblNameTool);
            this.groupNames.Controls.Add(this.lblNameFrame);
            this.groupNames.Controls.Add(this.lblNameRobot);
            this.groupNames.Controls.Add(this.txtNameRDK);
            this.groupNames.Controls.Add(this.lblNameRDK);
            this.groupNames.Controls.Add(this.lblNameObject);
            this.groupNames.Controls.Add(this.txtNameObject);
            this.groupNames.Location = new System.Drawing.Point(12, 12);
            this.groupNames.Name = "groupNames";
            this.groupNames.Size = new System.Drawing.Size(268, 168);
            this.groupNames.TabIndex = 5;
            this.groupNames.TabStop = false;
            this.groupNames.Text = "Item Names in RoboDK";
            // 
            // chkObjOverride
            // 
            this.chkObjOverride.AutoSize = true;
            this.chkObjOverride.Location = new System.Drawing.Point(198, 24);
            this.chkObjOverride.Margin = new System.Windows.Forms.Padding(2);
            this.chkObjOverride.Name = "chkObjOverride";
            this.chkObjOverride.Size = new System.Drawing.Size(66, 17);
            this.chkObjOverride.TabIndex = 21;
            this.chkObjOverride.Text = "Override";
            this.chkObjOverride.UseVisualStyleBackColor = true;
            this.chkObjOverride.CheckedChanged += new System.EventHandler(this.chkObjOverride_CheckedChanged);
            // 
            // btnSetRDK
            // 
            this.btnSetRDK.Location = new System.Drawing.Point(198, 46);
            this.btnSetRDK.Name = "btnSetRDK";
            this.btnSetRDK.Size = new System.Drawing.Size(37, 20);
            this.btnSetRDK.TabIndex = 20;
            this.btnSetRDK.Text = "Set";
            this.btnSetRDK.UseVisualStyleBackColor = true;
            this.btnSetRDK.Click += new System.EventHandler(this.btnSetRDK_Click);
            // 
            // txtNameProgram
            // 
            this.txtNameProgram.Location = new System.Drawing.Point(99, 138);
            this.txtNameProgram.Name = "txtNameProgram";
            this.txtNameProgram.Size = new System.Drawing.Size(95, 20);
            this.txtNameProgram.TabIndex = 17;
            this.txtNameProgram.TextChanged += new System.EventHandler(this.txtNameProgram_TextChanged);
            // 
            // txtNameTool
            // 
            this.txtNameTool.Location = new System.Drawing.Point(99, 115);
            this.txtNameTool.Name = "txtNameTool";
            this.txtNameTool.Size = new System.Drawing.Size(95, 20);
            this.txtNameTool.TabIndex = 16;
            this.txtNameTool.TextChanged += new System.EventHandler(this.txtNameTool_TextChanged);
            // 
            // txtNameFrame
            // 
            this.txtNameFrame.Location = new System.Drawing.Point(99, 92);
            this.txtNameFrame.Name = "txtNameFrame";
            this.txtNameFrame.Size = new System.Drawing.Size(95, 20);
            this.txtNameFrame.TabIndex = 15;
            this.txtNameFrame.TextChanged += new System.EventHandler(this.txtNameFrame_TextChanged);
            // 
            // txtNameRobot
            // 
            this.txtNameRobot.Location = new System.Drawing.Point(99, 69);
            this.txtNameRobot.Name = "txtNameRobot";
            this.txtNameRobot.Size = new System.Drawing.Size(95, 20);
            this.txtNameRobot.TabIndex = 14;
            this.txtNameRobot.TextChanged += new System.EventHandler(this.txtNameRobot_TextChanged);
            // 
            // lblNameProgram
            // 
            this.lblNameProgram.AutoSize = true;
            this.lblNameProgram.Location = new System.Drawing.Point(6, 141);
            this.lblNameProgram.Name = "lblNameProgram";
            this.lblNameProgram.Size = new System.Drawing.Size(77, 13);
            this.lblNameProgram.TabIndex = 13;
            this.lblNameProgram.Text = "Program Name";
            // 
            // lblNameTool
            // 
            this.lblNameTool.AutoSize = true;
            this.lblNameTool.Location = new System.Drawing.Point(6, 118);
            this.lblNameTool.Name = "lblNameTool";
            this.lblNameTool.Size = new System.Drawing.Size(59, 13);
            this.lblNameTool.TabIndex = 12;
            this.lblNameTool.Text = "Tool Name";
            // 
            // lblNameFrame
            // 
            this.lblNameFrame.AutoSize = true;
            this.lblNameFrame.Location = new System.Drawing.Point(6, 95);
            this.lblNameFrame.Name = "lblNameFrame";
            this.lblNameFrame.Size = new System.Drawing.Size(88, 13);
            this.lblNameFrame.TabIndex = 11;
            this.lblNameFrame.Text = "Reference Name";
            // 
            // lblNameRobot
            // 
            this.lblNameRobot.AutoSize = true;
            this.lblNameRobot.Location = new System.Drawing.Point(6, 72);
            this.lblNameRobot.Name = "lblNameRobot";
            this.lblNameRobot.Size = new System.Drawing.Size(67, 13);
            this.lblNameRobot.TabIndex = 10;
            this.lblNameRobot.Text = "Robot Name";
            // 
            // txtNameRDK
            // 
            this.txtNameRDK.Location = new System.Drawing.Point(99, 46);
            this.txtNameRDK.Name = "txtNameRDK";
            this.txtNameRDK.Size = new System.Drawing.Size(95, 20);
            this.txtNameRDK.TabIndex = 9;
            this.txtNameRDK.TextChanged += new System.EventHandler(this.txtNameRDK_TextChanged);
            // 
            // lblNameRDK
            // 
            this.lblNameRDK.AutoSize = true;
            this.lblNameRDK.Location = new System.Drawing.Point(6, 50);
            this.lblNameRDK.Name = "lblNameRDK";
            this.lblNameRDK.Size = new System.Drawing.Size(71, 13);
            this.lblNameRDK.TabIndex = 8;
            this.lblNameRDK.Text = "Project Name";
            // 
            // lblNameObject
            // 
            this.lblNameObject.AutoSize = true;
            this.lblNameObject.Location = new System.Drawing.Point(8, 26);
            this.lblNameObject.Name = "lblNameObject";
            this.lblNameObject.Size = new System.Drawing.Size(69, 13);
            this.lblNameObject.TabIndex = 7;
            this.lblNameObject.Text = "Object Name";
            // 
            // txtNameObject
            // 
            this.txtNameObject.Location = new System.Drawing.Point(99, 23);
            this.txtNameObject.Name = "txtNameObject";
            this.txtNameObject.Size = new System.Drawing.Size(95, 20);
            this.txtNameObject.TabIndex = 0;
            this.txtNameObject.TextChanged += new System.EventHandler(this.txtNameObject_TextChanged);
            // 
            // chkZigZag
            // 
            this.chkZigZag.AutoSize = true;
            this.chkZigZag.Location = new System.Drawing.Point(6, 41);
            this.chkZigZag.Name = "chkZigZag";
            this.chkZigZag.Size = new System.Drawing.Size(149, 17);
            this.chkZigZag.TabIndex = 6;
            this.chkZigZag.Text = "Alternate Curve Directions";
            this.chkZigZag.UseVisualStyleBackColor = true;
            this.chkZigZag.CheckedChanged += new System.EventHandler(this.chkZigZag_CheckedChanged);
            // 
            // rdkPicture
            // 
            this.rdkPicture.Location = new System.Drawing.Point(388, 7);
            this.rdkPicture.Name = "rdkPicture";
            this.rdkPicture.Size = new System.Drawing.Size(166, 49);
            this.rdkPicture.TabIndex = 7;
            this.rdkPicture.TabStop = false;
            this.rdkPicture.Click += new System.EventHandler(this.rdkPicture_Click);
            // 
            // txtRDK_ARGS
            // 
            this.txtRDK_ARGS.Location = new System.Drawing.Point(123, 66);
            this.txtRDK_ARGS.Name = "txtRDK_ARGS";
            this.txtRDK_ARGS.Size = new System.Drawing.Size(139, 20);
            this.txtRDK_ARGS.TabIndex = 10;
            this.txtRDK_ARGS.TextChanged += new System.EventHandler(this.txtRDK_ARGS_TextChanged);
            // 
            // chkLoadPoints
            // 
            this.chkLoadPoints.AutoSize = true;
            this.chkLoadPoints.Location = new System.Drawing.Point(6, 19);
            this.chkLoadPoints.Name = "chkLoadPoints";
            this.chkLoadPoints.Size = new System.Drawing.Size(121, 17);
            this.chkLoadPoints.TabIndex = 11;
            this.chkLoadPoints.Text = "Load Path as Points";
            this.chkLoadPoints.UseVisualStyleBackColor = true;
            this.chkLoadPoints.CheckedChanged += new System.EventHandler(this.chkLoadPoints_CheckedChanged);
            // 
            // numPort
            // 
            this.numPort.Location = new System.Drawing.Point(157, 44);
            this.numPort.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numPort.Name = "numPort";
            this.numPort.Size = new System.Drawing.Size(105, 20);
            this.numPort.TabIndex = 12;
            this.numPort.ValueChanged += new System.EventHandler(this.numPort_ValueChanged);
            // 
            // lblRDK_ARGS
            // 
            this.lblRDK_ARGS.AutoSize = true;
            this.lblRDK_ARGS.Location = new System.Drawing.Point(6, 69);
            this.lblRDK_ARGS.Name = "lblRDK_ARGS";
            this.lblRDK_ARGS.Size = new System.Drawing.Size(80, 13);
            this.lblRDK_ARGS.TabIndex = 13;
            this.lblRDK_ARGS.Text = "Startup Options";
            // 
            // numScale
            // 
            this.numScale.DecimalPlaces = 6;
            this.numScale.Location = new System.Drawing.Point(124, 88);
            this.numScale.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numScale.Name = "numScale";
            this.numScale.Size = new System.Drawing.Size(94, 20);
            this.numScale.TabIndex = 14;
            this.numScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numScale.ValueChanged += new System.EventHandler(this.numScale_ValueChanged);
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.Location = new System.Drawing.Point(6, 90);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(93, 13);
            this.lblScale.TabIndex = 10;
            this.lblScale.Text = "Scale Path/Points";
            // 
            // groupAdvanced
            // 
            this.groupAdvanced.Controls.Add(this.chkRhinoTemplate);
            this.groupAdvanced.Controls.Add(this.txtRDK_ARGS);
            this.groupAdvanced.Controls.Add(this.lblPort);
            this.groupAdvanced.Controls.Add(this.numPort);
            this.groupAdvanced.Controls.Add(this.lblRDK_ARGS);
            this.groupAdvanced.Location = new System.Drawing.Point(286, 84);
            this.groupAdvanced.Name = "groupAdvanced";
            this.groupAdvanced.Size = new System.Drawing.Size(268, 96);
            this.groupAdvanced.TabIndex = 15;
            this.groupAdvanced.TabStop = false;
            this.groupAdvanced.Text = "RoboDK API Settings";
            // 
            // chkRhinoTemplate
            // 
            this.chkRhinoTemplate.AutoSize = true;
            this.chkRhinoTemplate.Location = new System.Drawing.Point(9, 22);
            this.chkRhinoTemplate.Name = "chkRhinoTemplate";
            this.chkRhinoTemplate.Size = new System.Drawing.Size(163, 17);
            this.chkRhinoTemplate.TabIndex = 15;
            this.chkRhinoTemplate.Text = "Use Rhino theme in RoboDK";
            this.chkRhinoTemplate.UseVisualStyleBackColor = true;
            this.chkRhinoTemplate.CheckedChanged += new System.EventHandler(this.chkRhinoTemplate_CheckedChanged);
            // 
            // btnOpenRDK
            // 
            this.btnOpenRDK.Location = new System.Drawing.Point(55, 377);
            this.btnOpenRDK.Name = "btnOpenRDK";
            this.btnOpenRDK.Size = new System.Drawing.Size(94, 23);
            this.btnOpenRDK.TabIndex = 16;
            this.btnOpenRDK.Text = "Open RoboDK";
            this.btnOpenRDK.UseVisualStyleBackColor = true;
            this.btnOpenRDK.Click += new System.EventHandler(this.btnOpenRDK_Click);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(153, 377);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(94, 23);
            this.btnOpenFile.TabIndex = 17;
            this.btnOpenFile.Text = "Load Project...";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // btnLibrary
            // 
            this.btnLibrary.Location = new System.Drawing.Point(251, 377);
            this.btnLibrary.Name = "btnLibrary";
            this.btnLibrary.Size = new System.Drawing.Size(94, 23);
            this.btnLibrary.TabIndex = 18;
            this.btnLibrary.Text = "Open Library";
            this.btnLibrary.UseVisualStyleBackColor = true;
            this.btnLibrary.Click += new System.EventHandler(this.btnLibrary_Click);
            // 
            // btnDefaults
            // 
            this.btnDefaults.Location = new System.Drawing.Point(366, 377);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(94, 23);
            this.btnDefaults.TabIndex = 19;
            this.btnDefaults.Text = "Set Defaults";
            this.btnDefaults.UseVisualStyleBackColor = true;
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // statusBar
            // 
            this.statusBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarLabel});
            this.statusBar.Location = new System.Drawing.Point(0, 420);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(567, 22);
            this.statusBar.TabIndex = 20;
            this.statusBar.Text = "statusStrip1";
            // 
            // statusBarLabel
            // 
            this.statusBarLabel.Name = "statusBarLabel";
            this.statusBarLabel.Size = new System.Drawing.Size(183, 17);
            this.statusBarLabel.Text = "RoboDK settings for Rhino plugin";
            // 
            // groupCurve
            // 
            this.groupCurve.Controls.Add(this.chkInvertNormals);
            this.groupCurve.Controls.Add(this.chkLoadPoints);
            this.groupCurve.Controls.Add(this.chkZigZag);
            this.groupCurve.Controls.Add(this.numScale);
            this.groupCurve.Controls.Add(this.lblScale);
            this.groupCurve.Location = new System.Drawing.Point(12, 186);
            this.groupCurve.Name = "groupCurve";
            this.groupCurve.Size = new System.Drawing.Size(268, 115);
            this.groupCurve.TabIndex = 21;
            this.groupCurve.TabStop = false;
            this.groupCurve.Text = "Curve/Points Settings";
            // 
            // chkInvertNormals
            // 
            this.chkInvertNormals.AutoSize = true;
            this.chkInvertNormals.Location = new System.Drawing.Point(6, 64);
            this.chkInvertNormals.Name = "chkInvertNormals";
            this.chkInvertNormals.Size = new System.Drawing.Size(94, 17);
            this.chkInvertNormals.TabIndex = 15;
            this.chkInvertNormals.Text = "Invert Normals";
            this.chkInvertNormals.UseVisualStyleBackColor = true;
            this.chkInvertNormals.CheckedChanged += new System.EventHandler(this.chkInvertNormals_CheckedChanged);
            // 
            // groupProgUpdate
            // 
            this.groupProgUpdate.Controls.Add(this.cmbUpdate);
            this.groupProgUpdate.Location = new System.Drawing.Point(12, 307);
            this.groupProgUpdate.Name = "groupProgUpdate";
            this.groupProgUpdate.Size = new System.Drawing.Size(268, 55);
            this.groupProgUpdate.TabIndex = 22;
            this.groupProgUpdate.TabStop = false;
            this.groupProgUpdate.Text = "Program Update Level";
            // 
            // groupPolyline
            // 
            this.groupPolyline.Controls.Add(this.numToleranceDEG);
            this.groupPolyline.Controls.Add(this.lblToleranceDEG);
            this.groupPolyline.Controls.Add(this.numToleranceMM);
            this.groupPolyline.Controls.Add(this.lblToleranceMM);
            this.groupPolyline.Location = new System.Drawing.Point(286, 186);
            this.groupPolyline.Name = "groupPolyline";
            this.groupPolyline.Size = new System.Drawing.Size(268, 76);
            this.groupPolyline.TabIndex = 22;
            this.groupPolyline.TabStop = false;
            this.groupPolyline.Text = "Polyline Curve Settings";
            // 
            // numToleranceDEG
            // 
            this.numToleranceDEG.DecimalPlaces = 6;
            this.numToleranceDEG.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numToleranceDEG.Location = new System.Drawing.Point(168, 40);
            this.numToleranceDEG.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numToleranceDEG.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numToleranceDEG.Name = "numToleranceDEG";
            this.numToleranceDEG.Size = new System.Drawing.Size(94, 20);
            this.numToleranceDEG.TabIndex = 16;
            this.numToleranceDEG.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numToleranceDEG.ValueChanged += new System.EventHandler(this.numToleranceDEG_ValueChanged);
            // 
            // lblToleranceDEG
            // 
            this.lblToleranceDEG.AutoSize = true;
            this.lblToleranceDEG.Location = new System.Drawing.Point(6, 45);
            this.lblToleranceDEG.Name = "lblToleranceDEG";
            this.lblToleranceDEG.Size = new System.Drawing.Size(112, 13);
            this.lblToleranceDEG.TabIndex = 15;
            this.lblToleranceDEG.Text = "Angle Tolerance (deg)";
            // 
            // numToleranceMM
            // 
            this.numToleranceMM.DecimalPlaces = 6;
            this.numToleranceMM.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numToleranceMM.Location = new System.Drawing.Point(168, 18);
            this.numToleranceMM.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numToleranceMM.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numToleranceMM.Name = "numToleranceMM";
            this.numToleranceMM.Size = new System.Drawing.Size(94, 20);
            this.numToleranceMM.TabIndex = 14;
            this.numToleranceMM.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numToleranceMM.ValueChanged += new System.EventHandler(this.numToleranceMM_ValueChanged);
            // 
            // lblToleranceMM
            // 
            this.lblToleranceMM.AutoSize = true;
            this.lblToleranceMM.Location = new System.Drawing.Point(6, 23);
            this.lblToleranceMM.Name = "lblToleranceMM";
            this.lblToleranceMM.Size = new System.Drawing.Size(112, 13);
            this.lblToleranceMM.TabIndex = 10;
            this.lblToleranceMM.Text = "Linear Tolerance (mm)";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(6, 368);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(43, 41);
            this.btnHelp.TabIndex = 24;
            this.btnHelp.TabStop = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // groupObjectExport
            // 
            this.groupObjectExport.Controls.Add(this.lblExportFormat);
            this.groupObjectExport.Controls.Add(this.cmbExportFormat);
            this.groupObjectExport.Location = new System.Drawing.Point(286, 269);
            this.groupObjectExport.Margin = new System.Windows.Forms.Padding(2);
            this.groupObjectExport.Name = "groupObjectExport";
            this.groupObjectExport.Padding = new System.Windows.Forms.Padding(2);
            this.groupObjectExport.Size = new System.Drawing.Size(268, 60);
            this.groupObjectExport.TabIndex = 25;
            this.groupObjectExport.TabStop = false;
            this.groupObjectExport.Text = "Object Export Options";
            // 
            // lblExportFormat
            // 
            this.lblExportFormat.AutoSize = true;
            this.lblExportFormat.Location = new System.Drawing.Point(8, 27);
            this.lblExportFormat.Name = "lblExportFormat";
            this.lblExportFormat.Size = new System.Drawing.Size(72, 13);
            this.lblExportFormat.TabIndex = 17;
            this.lblExportFormat.Text = "Export Format";
            // 
            // cmbExportFormat
            // 
            this.cmbExportFormat.FormattingEnabled = true;
            this.cmbExportFormat.Items.AddRange(new object[] {
            "ply",
            "obj",
            "stp",
            "igs",
            "stl"});
            this.cmbExportFormat.Location = new System.Drawing.Point(170, 24);
            this.cmbExportFormat.Margin = new System.Windows.Forms.Padding(2);
            this.cmbExportFormat.Name = "cmbExportFormat";
            this.cmbExportFormat.Size = new System.Drawing.Size(92, 21);
            this.cmbExportFormat.TabIndex = 0;
            this.cmbExportFormat.SelectedIndexChanged += new System.EventHandler(this.cmbExportFormat_SelectedIndexChanged);
            // 
            // FormSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 442);
            this.Controls.Add(this.groupObjectExport);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.groupPolyline);
            this.Controls.Add(this.groupProgUpdate);
            this.Controls.Add(this.groupCurve);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnDefaults);
            this.Controls.Add(this.btnLibrary);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.btnOpenRDK);
            this.Controls.Add(this.groupAdvanced);
            this.Controls.Add(this.rdkPicture);
            this.Controls.Add(this.groupNames);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(699, 499);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(579, 461);
            this.Name = "FormSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings for this RoboDK Component";
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.groupNames.ResumeLayout(false);
            this.groupNames.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdkPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScale)).EndInit();
            this.groupAdvanced.ResumeLayout(false);
            this.groupAdvanced.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.groupCurve.ResumeLayout(false);
            this.groupCurve.PerformLayout();
            this.groupProgUpdate.ResumeLayout(false);
            this.groupPolyline.ResumeLayout(false);
            this.groupPolyline.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numToleranceDEG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numToleranceMM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
            this.groupObjectExport.ResumeLayout(false);
            this.groupObjectExport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ComboBox cmbUpdate;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupNames;
        private System.Windows.Forms.Label lblNameObject;
        private System.Windows.Forms.TextBox txtNameObject;
        private System.Windows.Forms.CheckBox chkZigZag;
        private System.Windows.Forms.PictureBox rdkPicture;
        private System.Windows.Forms.TextBox txtNameRDK;
        private System.Windows.Forms.Label lblNameRDK;
        private System.Windows.Forms.TextBox txtRDK_ARGS;
        private System.Windows.Forms.CheckBox chkLoadPoints;
        private System.Windows.Forms.Label lblNameFrame;
        private System.Windows.Forms.Label lblNameRobot;
        private System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.Label lblRDK_ARGS;
        private System.Windows.Forms.NumericUpDown numScale;
        private System.Windows.Forms.Label lblScale;
        private System.Windows.Forms.GroupBox groupAdvanced;
        private System.Windows.Forms.Button btnOpenRDK;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.Button btnLibrary;
        private System.Windows.Forms.TextBox txtNameProgram;
        private System.Windows.Forms.TextBox txtNameTool;
        private System.Windows.Forms.TextBox txtNameFrame;
        private System.Windows.Forms.TextBox txtNameRobot;
        private System.Windows.Forms.Label lblNameProgram;
        private System.Windows.Forms.Label lblNameTool;
        private System.Windows.Forms.Button btnDefaults;
        private System.Windows.Forms.Button btnSetRDK;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.GroupBox groupCurve;
        private System.Windows.Forms.GroupBox groupProgUpdate;
        private System.Windows.Forms.GroupBox groupPolyline;
        private System.Windows.Forms.NumericUpDown numToleranceMM;
        private System.Windows.Forms.Label lblToleranceMM;
        private System.Windows.Forms.NumericUpDown numToleranceDEG;
        private System.Windows.Forms.Label lblToleranceDEG;
        private System.Windows.Forms.CheckBox chkRhinoTemplate;
        private System.Windows.Forms.ToolStripStatusLabel statusBarLabel;
        private System.Windows.Forms.CheckBox chkInvertNormals;
        private System.Windows.Forms.PictureBox btnHelp;
        private System.Windows.Forms.CheckBox chkObjOverride;
        private System.Windows.Forms.GroupBox groupObjectExport;
        private System.Windows.Forms.Label lblExportFormat;
        private System.Windows.Forms.ComboBox cmbExportFormat;

    }
}
