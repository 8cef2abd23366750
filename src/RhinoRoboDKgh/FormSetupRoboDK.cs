using System;
using System.Windows.Forms;

namespace RhinoRoboDKgh
{
    /// <summary>
    /// Form to load a project (RDK file) into RoboDK
    /// </summary>
    public partial class FormSetupRoboDK : Form
    {
        /// <summary>
        /// The settings dialog's working options: they give the port and the startup arguments
        /// used to connect. The project path is not stored in them.
        /// </summary>
        ToolsRoboDK.Options OPTS;

        public FormSetupRoboDK(ToolsRoboDK.Options opts)
        {
            this.OPTS = opts;
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Select a RoboDK project to load";
                openFileDialog.Filter = "RoboDK Station (*.rdk)|*.rdk|All files (*.*)|*.*";
                openFileDialog.FilterIndex = 1;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    txtPath.Text = openFileDialog.FileName;
                }
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            String filePath = txtPath.Text;
            if (filePath.Length == 0)
            {
                statusBarLabel.Text = "Select the RoboDK project to load first";
                return;
            }
            double status = 0;
            String message = "";
            RoboDK RDK = ToolsRoboDK.CommonTools.new_RoboDK(OPTS, ref status, ref message);
            // The project is loaded unless RoboDK has it open already.
            if (RDK == null || !ToolsRoboDK.CommonTools.RDK_LoadProject(RDK, filePath, ref message))
            {
                statusBarLabel.Text = message;
                return;
            }
            RDK.ShowRoboDK();
            statusBarLabel.Text = "Project loaded in RoboDK: " + filePath;
        }
    }
}
