namespace LANTATRA.Monitor
{
    partial class frmManageRadiusClients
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtClientsFilePath = new System.Windows.Forms.TextBox();
            this.dgvClients = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSecret = new System.Windows.Forms.TextBox();
            this.pbAdd = new System.Windows.Forms.Button();
            this.pbRemove = new System.Windows.Forms.Button();
            this.pbClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClients)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Clients file:";
            // 
            // txtClientsFilePath
            // 
            this.txtClientsFilePath.Location = new System.Drawing.Point(100, 15);
            this.txtClientsFilePath.Name = "txtClientsFilePath";
            this.txtClientsFilePath.Size = new System.Drawing.Size(270, 20);
            this.txtClientsFilePath.TabIndex = 1;
            // 
            // dgvClients
            // 
            this.dgvClients.AllowUserToAddRows = false;
            this.dgvClients.AllowUserToDeleteRows = false;
            this.dgvClients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClients.Location = new System.Drawing.Point(16, 45);
            this.dgvClients.MultiSelect = false;
            this.dgvClients.Name = "dgvClients";
            this.dgvClients.ReadOnly = true;
            this.dgvClients.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvClients.Size = new System.Drawing.Size(354, 150);
            this.dgvClients.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 208);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "IP address:";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(100, 205);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(120, 20);
            this.txtIP.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 238);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Shared secret:";
            // 
            // txtSecret
            // 
            this.txtSecret.Location = new System.Drawing.Point(100, 235);
            this.txtSecret.Name = "txtSecret";
            this.txtSecret.Size = new System.Drawing.Size(120, 20);
            this.txtSecret.TabIndex = 6;
            // 
            // pbAdd
            // 
            this.pbAdd.Location = new System.Drawing.Point(16, 270);
            this.pbAdd.Name = "pbAdd";
            this.pbAdd.Size = new System.Drawing.Size(75, 23);
            this.pbAdd.TabIndex = 7;
            this.pbAdd.Text = "Add";
            this.pbAdd.UseVisualStyleBackColor = true;
            this.pbAdd.Click += new System.EventHandler(this.pbAdd_Click);
            // 
            // pbRemove
            // 
            this.pbRemove.Location = new System.Drawing.Point(97, 270);
            this.pbRemove.Name = "pbRemove";
            this.pbRemove.Size = new System.Drawing.Size(75, 23);
            this.pbRemove.TabIndex = 8;
            this.pbRemove.Text = "Remove";
            this.pbRemove.UseVisualStyleBackColor = true;
            this.pbRemove.Click += new System.EventHandler(this.pbRemove_Click);
            // 
            // pbClose
            // 
            this.pbClose.Location = new System.Drawing.Point(295, 270);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(75, 23);
            this.pbClose.TabIndex = 9;
            this.pbClose.Text = "Close";
            this.pbClose.UseVisualStyleBackColor = true;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            // 
            // frmManageRadiusClients
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 305);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.pbRemove);
            this.Controls.Add(this.pbAdd);
            this.Controls.Add(this.txtSecret);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvClients);
            this.Controls.Add(this.txtClientsFilePath);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmManageRadiusClients";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "eAuth Radius Connector Clients";
            this.Load += new System.EventHandler(this.frmManageRadiusClients_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClients)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtClientsFilePath;
        private System.Windows.Forms.DataGridView dgvClients;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSecret;
        private System.Windows.Forms.Button pbAdd;
        private System.Windows.Forms.Button pbRemove;
        private System.Windows.Forms.Button pbClose;
    }
}
