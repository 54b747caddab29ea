/*
 * Edits the Radius log file path: loading shows the value saved under "RadiusLogFilePath", and
 * saving writes it back, then copies it into GlobalValues and disposes the form.
 */
using System;
using System.Windows.Forms;

namespace LANTATRA.Monitor
{
    public partial class frmRadiusLogFilePath : Form
    {
        public frmRadiusLogFilePath()
        {
            InitializeComponent();
        }

        private void frmRadiusLogFilePath_Load(object sender, EventArgs e)
        {
            this.txtLogFilePath.Text = GeneralUtils.GetRegKey("RadiusLogFilePath", "");
        }

        private void pbSave_Click(object sender, EventArgs e)
        {
            // An empty path is saved too: the server then logs to the console only.
            if (!GeneralUtils.SaveRegKey("RadiusLogFilePath", this.txtLogFilePath.Text))
            {
                MessageBox.Show("Could not save the Radius log file path. Reason: " + GeneralUtils.ErrorMsg);
            }
            else
            {
                // The global copy is set only after the save succeeds, so a failed save keeps the
                // running value and leaves the form open.
                LANTATRA.Utils.GlobalValues.RadiusLogFilePath = this.txtLogFilePath.Text;
                this.Dispose();
            }
        }
    }
}
