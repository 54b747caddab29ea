/*
 * Edits the service URL and site ID of the authentication connection: loading reads both saved
 * values, and saving writes both, then copies them into GlobalValues and disposes the form.
 */
using System;
using System.Windows.Forms;

namespace LANTATRA.Monitor
{
    public partial class frmWellaDorConnectionDetails : Form
    {
        public frmWellaDorConnectionDetails()
        {
            InitializeComponent();
        }

        private void frmWellaDorConnectionDetails_Load(object sender, EventArgs e)
        {
            this.txtServiceURL.Text = GeneralUtils.GetRegKey("eAuthServiceURL", "");
            this.txtSiteID.Text = GeneralUtils.GetRegKey("eAuthSiteID", "");
        }

        private void pbSave_Click(object sender, EventArgs e)
        {
            // The || stops at the first failed save, so the site ID is not written when the URL
            // fails. If only the site ID fails, the new URL stays saved while GlobalValues keeps
            // both old values.
            if (!GeneralUtils.SaveRegKey("eAuthServiceURL", this.txtServiceURL.Text)
                || !GeneralUtils.SaveRegKey("eAuthSiteID", this.txtSiteID.Text))
            {
                MessageBox.Show("Could not save the eAuthentication connection. Reason: " + GeneralUtils.ErrorMsg);
            }
            else
            {
                LANTATRA.Utils.GlobalValues.eAuthServiceURL = this.txtServiceURL.Text;
                LANTATRA.Utils.GlobalValues.SiteID = this.txtSiteID.Text;
                this.Dispose();
            }
        }
    }
}
