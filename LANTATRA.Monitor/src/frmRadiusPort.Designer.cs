namespace LANTATRA.Monitor
{
    partial class frmRadiusPort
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LANTATRA.Monitor.frmRadiusPort));
            this.pbSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAuthenticationPort = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // pbSave
            // 
            this.pbSave.Location = new System.Drawing.Point(16, 81);
            this.pbSave.Name = "pbSave";
            this.pbSave.Size = new System.Drawing.Size(75, 23);
            this.pbSave.TabIndex = 0;
            this.pbSave.Text = "Save && Exit";
            this.pbSave.UseVisualStyleBackColor = true;
            this.pbSave.Click += new System.EventHandler(this.pbSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Authentication Port:";
            // 
            // txtAuthenticationPort
            // 
            this.txtAuthenticationPort.Location = new System.Drawing.Point(128, 30);
            this.txtAuthenticationPort.Name = "txtAuthenticationPort";
            this.txtAuthenticationPort.Size = new System.Drawing.Size(81, 20);
            this.txtAuthenticationPort.TabIndex = 2;
            // 
            // frmRadiusPort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 127);
            this.Controls.Add(this.txtAuthenticationPort);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRadiusPort";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "eAuth Radius Authentication Port";
            this.Load += new System.EventHandler(this.frmRadiusPort_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button pbSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAuthenticationPort;
    }
}
