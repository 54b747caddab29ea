/*
 * Dialog for the RADIUS authentication port. On load it shows the stored value, or 1812 when none
 * is saved. Save validates the text, writes it to the registry, copies it into the shared global
 * settings and closes.
 */
using System;
using System.Windows.Forms;

namespace LANTATRA.Monitor
{
    public partial class frmRadiusPort : Form
    {
        public frmRadiusPort()
        {
            InitializeComponent();
        }

        private void frmRadiusPort_Load(object sender, EventArgs e)
        {
            this.txtAuthenticationPort.Text = GeneralUtils.GetRegKey("RadiusAuthPort", "1812");
        }

        private void pbSave_Click(object sender, EventArgs e)
        {
            // Only digits for a port from 1 to 65535 are accepted; the value is saved as text.
            int port;
            // For example, "0" fails the lower bound and "65536" exceeds MaxPort (65535). " 80"
            // and "+80" fail IsNumeric even though TryParse alone would accept them.
            bool bCheck = (this.txtAuthenticationPort.Text.Length > 0) && GeneralUtils.IsNumeric(this.txtAuthenticationPort.Text)
                && int.TryParse(this.txtAuthenticationPort.Text, out port) && port > 0 && port <= System.Net.IPEndPoint.MaxPort;
            if (!bCheck)    // invalid port
            {
                MessageBox.Show("Invalid Radius Port number.");
            }
            else
            {
                // save the port
                bCheck = GeneralUtils.SaveRegKey("RadiusAuthPort", this.txtAuthenticationPort.Text);
                if (!bCheck)
                {
                    MessageBox.Show("Could not save the Radius port. Reason: " + GeneralUtils.ErrorMsg);
                }
                else
                {
                    // update the Global Values
                    LANTATRA.Utils.GlobalValues.RadiusAuthPort = this.txtAuthenticationPort.Text;
                    // The global value is updated only after a successful save; on either failure
                    // the dialog stays open for correction.
                    this.Dispose();
                }
            }
        }
    }
}
