namespace LANTATRA.Monitor
{
    partial class frmLANTATRAMonitor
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLANTATRAMonitor));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.aboutLANTATRAMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitLANTATRAMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lantaTraRadiusIsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startLANTATRARadiusInNormalModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startLANTATRARadiusInDebugModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopLANTATRARadiusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addRadiusClientsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRadiusPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRadiusLogFilePathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openRadiusLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSiteConnection = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutLANTATRAMonitorToolStripMenuItem,
            this.exitLANTATRAMonitorToolStripMenuItem,
            this.toolStripSeparator1,
            this.lantaTraRadiusIsToolStripMenuItem,
            this.startLANTATRARadiusInNormalModeToolStripMenuItem,
            this.startLANTATRARadiusInDebugModeToolStripMenuItem,
            this.stopLANTATRARadiusToolStripMenuItem,
            this.toolStripSeparator2,
            this.addRadiusClientsToolStripMenuItem,
            this.setRadiusPortToolStripMenuItem,
            this.setRadiusLogFilePathToolStripMenuItem,
            this.openRadiusLogFileToolStripMenuItem,
            this.setSiteConnection});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(332, 280);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
            // 
            // aboutLANTATRAMonitorToolStripMenuItem
            // 
            this.aboutLANTATRAMonitorToolStripMenuItem.Name = "aboutLANTATRAMonitorToolStripMenuItem";
            this.aboutLANTATRAMonitorToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.aboutLANTATRAMonitorToolStripMenuItem.Text = "About eAuthentication Monitor";
            this.aboutLANTATRAMonitorToolStripMenuItem.Click += new System.EventHandler(this.aboutLANTATRAMonitorToolStripMenuItem_Click);
            // 
            // exitLANTATRAMonitorToolStripMenuItem
            // 
            this.exitLANTATRAMonitorToolStripMenuItem.Name = "exitLANTATRAMonitorToolStripMenuItem";
            this.exitLANTATRAMonitorToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.exitLANTATRAMonitorToolStripMenuItem.Text = "Exit eAuthentication Monitor";
            this.exitLANTATRAMonitorToolStripMenuItem.Click += new System.EventHandler(this.exitLANTATRAMonitorToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(328, 6);
            // 
            // lantaTraRadiusIsToolStripMenuItem
            // 
            this.lantaTraRadiusIsToolStripMenuItem.Name = "lantaTraRadiusIsToolStripMenuItem";
            this.lantaTraRadiusIsToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.lantaTraRadiusIsToolStripMenuItem.Text = "eAuth Radius Connector is:";
            // 
            // startLANTATRARadiusInNormalModeToolStripMenuItem
            // 
            this.startLANTATRARadiusInNormalModeToolStripMenuItem.Name = "startLANTATRARadiusInNormalModeToolStripMenuItem";
            this.startLANTATRARadiusInNormalModeToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.startLANTATRARadiusInNormalModeToolStripMenuItem.Text = "Start eAuth Radius Connector service in Normal mode";
            this.startLANTATRARadiusInNormalModeToolStripMenuItem.Click += new System.EventHandler(this.startLANTATRARadiusInNormalModeToolStripMenuItem_Click);
            // 
            // startLANTATRARadiusInDebugModeToolStripMenuItem
            // 
            this.startLANTATRARadiusInDebugModeToolStripMenuItem.Name = "startLANTATRARadiusInDebugModeToolStripMenuItem";
            this.startLANTATRARadiusInDebugModeToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.startLANTATRARadiusInDebugModeToolStripMenuItem.Text = "Start eAuth Radius Connector in Debug Mode";
            this.startLANTATRARadiusInDebugModeToolStripMenuItem.Click += new System.EventHandler(this.startLANTATRARadiusInDebugModeToolStripMenuItem_Click);
            // 
            // stopLANTATRARadiusToolStripMenuItem
            // 
            this.stopLANTATRARadiusToolStripMenuItem.Name = "stopLANTATRARadiusToolStripMenuItem";
            this.stopLANTATRARadiusToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.stopLANTATRARadiusToolStripMenuItem.Text = "Stop eAuth Radius Connector service";
            this.stopLANTATRARadiusToolStripMenuItem.Click += new System.EventHandler(this.stopLANTATRARadiusToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(328, 6);
            // 
            // addRadiusClientsToolStripMenuItem
            // 
            this.addRadiusClientsToolStripMenuItem.Name = "addRadiusClientsToolStripMenuItem";
            this.addRadiusClientsToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.addRadiusClientsToolStripMenuItem.Text = "Manage eAuth Radius Connector Clients";
            this.addRadiusClientsToolStripMenuItem.Click += new System.EventHandler(this.addRadiusClientsToolStripMenuItem_Click);
            // 
            // setRadiusPortToolStripMenuItem
            // 
            this.setRadiusPortToolStripMenuItem.Name = "setRadiusPortToolStripMenuItem";
            this.setRadiusPortToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.setRadiusPortToolStripMenuItem.Text = "Set Radius port";
            this.setRadiusPortToolStripMenuItem.Click += new System.EventHandler(this.setRadiusPortToolStripMenuItem_Click);
            // 
            // setRadiusLogFilePathToolStripMenuItem
            // 
            this.setRadiusLogFilePathToolStripMenuItem.Name = "setRadiusLogFilePathToolStripMenuItem";
            this.setRadiusLogFilePathToolStripMenuItem.ShowShortcutKeys = false;
            this.setRadiusLogFilePathToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.setRadiusLogFilePathToolStripMenuItem.Text = "Set eAuth Radius Connector Log file path";
            this.setRadiusLogFilePathToolStripMenuItem.Click += new System.EventHandler(this.setRadiusLogFilePathToolStripMenuItem_Click);
            // 
            // openRadiusLogFileToolStripMenuItem
            // 
            this.openRadiusLogFileToolStripMenuItem.Name = "openRadiusLogFileToolStripMenuItem";
            this.openRadiusLogFileToolStripMenuItem.Size = new System.Drawing.Size(331, 22);
            this.openRadiusLogFileToolStripMenuItem.Text = "Open eAuth Radius Connector Log File";
            this.openRadiusLogFileToolStripMenuItem.Click += new System.EventHandler(this.openRadiusLogFileToolStripMenuItem_Click);
            // 
            // setSiteConnection
            // 
            this.setSiteConnection.Name = "setSiteConnection";
            this.setSiteConnection.Size = new System.Drawing.Size(331, 22);
            this.setSiteConnection.Text = "Set eAuthentication Connection";
            this.setSiteConnection.Click += new System.EventHandler(this.setSiteConnection_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipText = "LANTATRARadius  Monitor is Started";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "eAuthentication Monitor";
            this.notifyIcon1.Visible = true;
            // 
            // frmLANTATRAMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLANTATRAMonitor";
            this.ShowInTaskbar = false;
            this.Text = "LANTATRA Monitor - hidden";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.frmLANTATRAMonitor_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem aboutLANTATRAMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem lantaTraRadiusIsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startLANTATRARadiusInNormalModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startLANTATRARadiusInDebugModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem addRadiusClientsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setRadiusPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setRadiusLogFilePathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openRadiusLogFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitLANTATRAMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopLANTATRARadiusToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem setSiteConnection;
    }
}
