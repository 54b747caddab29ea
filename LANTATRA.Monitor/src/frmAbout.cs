/*
 * Shows the about dialog: on load, the label reads the name and version of the assembly that holds
 * this form, and OK closes the dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace LANTATRA.Monitor
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            AssemblyName objName = typeof(frmAbout).Assembly.GetName();
            this.lblProduct.Text = objName.Name + " version " + objName.Version;
        }

        private void pbOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
