/*
 * Lists the RADIUS clients kept in the clients file and lets the user add or remove them. Loading
 * reads the saved path into GlobalValues and the text box, then fills the grid. Each add or remove
 * goes through FileDataAccess and then reloads the whole table from the file, so the grid and
 * currentTable are refreshed even when that call fails.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LANTATRA.DataAccess.Sql;
using LANTATRA.Utils;

namespace LANTATRA.Monitor
{
    public partial class frmManageRadiusClients : Form
    {
        /// <summary>
        /// Holds the table last read from the file; it backs the grid and is passed whole to
        /// RemoveClient.
        /// </summary>
        private DataTable currentTable;

        public frmManageRadiusClients()
        {
            InitializeComponent();
        }

        private void frmManageRadiusClients_Load(object sender, EventArgs e)
        {
            GlobalValues.ClientsFilePath = GeneralUtils.GetRegKey("ClientsTxtFilePath", "");
            // The path can be typed only while none is set; it is saved with the first client added.
            this.txtClientsFilePath.Text = GlobalValues.ClientsFilePath;
            this.txtClientsFilePath.ReadOnly = GlobalValues.ClientsFilePath.Length > 0;
            LoadClients();
        }

        private void LoadClients()
        {
            currentTable = FileDataAccess.GetClientsFromFile();
            this.dgvClients.DataSource = currentTable;
        }

        private void pbAdd_Click(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure. The path is saved only when
            // none was set before, and a failed save leaves GlobalValues and the text box
            // unchanged.
            if (!GeneralUtils.IsValidIP(this.txtIP.Text))
            {
                MessageBox.Show("Invalid client IP address.");
            }
            else if (this.txtSecret.Text.Length == 0)
            {
                MessageBox.Show("The shared secret is empty.");
            }
            else if (this.txtClientsFilePath.Text.Length == 0)
            {
                MessageBox.Show("The clients file path is empty.");
            }
            else if (GlobalValues.ClientsFilePath.Length == 0 && !GeneralUtils.SaveRegKey("ClientsTxtFilePath", this.txtClientsFilePath.Text))
            {
                MessageBox.Show("Could not save the clients file path. Reason: " + GeneralUtils.ErrorMsg);
            }
            else
            {
                GlobalValues.ClientsFilePath = this.txtClientsFilePath.Text;
                this.txtClientsFilePath.ReadOnly = true;
                if (!FileDataAccess.AddClient(this.txtIP.Text, this.txtSecret.Text))
                {
                    MessageBox.Show("Could not add the client; it may already exist.");
                }
                LoadClients();
            }
        }

        private void pbRemove_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when no row is current. Otherwise column 0 of that row is read as
            // the address passed to RemoveClient.
            if (this.dgvClients.CurrentRow == null)
            {
                MessageBox.Show("Select the client to remove.");
            }
            else
            {
                // RemoveClient rewrites the file from the whole table, less this address.
                if (!FileDataAccess.RemoveClient((string)this.dgvClients.CurrentRow.Cells[0].Value, currentTable))
                {
                    MessageBox.Show("Could not write every other client back to the clients file.");
                }
                LoadClients();
            }
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
    }
}
