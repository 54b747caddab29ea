/*
 * A hidden form with no taskbar entry whose only visible part is a tray icon, with a context menu
 * for controlling the connector Windows service and opening its settings dialogs. IsRadiusRunning
 * reads the service status and repaints the status menu item and the tray icon to match. Load,
 * menu opening and each start or stop handler call it, so the display follows the latest action.
 * Starting and stopping go through ServiceController with long waits. Debug mode instead launches
 * the service's registered executable directly. The log-file item reads its path from the registry
 * through GeneralUtils.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Diagnostics;
using Microsoft.Win32;

namespace LANTATRA.Monitor
{
    public partial class frmLANTATRAMonitor : Form
    {
        public frmLANTATRAMonitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hiding on load keeps the minimized form out of sight so only the tray icon shows. The
        /// balloon timeout is in milliseconds, and the status check paints the menu before first
        /// use.
        /// </summary>
        private void frmLANTATRAMonitor_Load(object sender, EventArgs e)
        {
            this.Hide();
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.ShowBalloonTip(1000);
            IsRadiusRunning();
        }

        /// <summary>
        /// ShowDialog keeps the handler waiting until the dialog closes; the other settings items
        /// follow the same modal pattern.
        /// </summary>
        private void aboutLANTATRAMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout objFrmAbout = new frmAbout();
            objFrmAbout.ShowDialog();
        }


        private void exitLANTATRAMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tray icon is hidden first: disposing it while shown leaves its finalizer to hang
            // the exit under Mono.
            this.notifyIcon1.Visible = false;
            this.Dispose();
        }

        /// <summary>
        /// Returns true only for Running; any other status, including pending ones, paints the item
        /// red and shows the off icon. If reading Status throws, as it does when the service is not
        /// installed, it returns false without touching the item or the icon, so both keep their
        /// last state. The finally block closes the controller on every path.
        /// </summary>
        private Boolean IsRadiusRunning()
        {
            ServiceController objService = new ServiceController();
            objService.ServiceName = "WellaDorRadiusConnectorService";
            try
            {
                if (objService.Status == ServiceControllerStatus.Running)
                {
                    this.lantaTraRadiusIsToolStripMenuItem.Text = "WellaDor Radius Connector is RUNNING !";
                    this.lantaTraRadiusIsToolStripMenuItem.BackColor = Color.Green;
                    this.notifyIcon1.Icon = LANTATRA.Monitor.Properties.Resources.CATISOn;
                    return true;
                }
                else
                {
                    this.lantaTraRadiusIsToolStripMenuItem.Text = "WellaDor Radius Connector is NOT running";
                    this.lantaTraRadiusIsToolStripMenuItem.BackColor = Color.Red;
                    this.notifyIcon1.Icon = LANTATRA.Monitor.Properties.Resources.CATISOff;
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                objService.Close();
            }
        }

        /// <summary>
        /// Restarts the service, stopping it first if it is running. A failed stop is reported but
        /// the start is still tried; if the service is still running, Start then throws and a
        /// second message box appears.
        /// </summary>
        private void startLANTATRARadiusInNormalModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ServiceController objService = new ServiceController();
            objService.ServiceName = "WellaDorRadiusConnectorService";
            if (IsRadiusRunning())
            {
                try
                {
                    // 1000000 ms is 16 minutes 40 seconds; if the status is not reached by then,
                    // WaitForStatus throws a timeout exception, which the catch reports.
                    TimeSpan objTimeOutPeriod = TimeSpan.FromMilliseconds(1000000);
                    objService.Stop();
                    objService.WaitForStatus(ServiceControllerStatus.Stopped, objTimeOutPeriod);
                }
                catch (Exception eBlewUpWhileTryingToStopLANTATRARadius)
                {
                    MessageBox.Show("Could not stop the currently running LANTATRA Radius process: " + eBlewUpWhileTryingToStopLANTATRARadius.Message);
                }
            }

            try
            {
                TimeSpan objTimeOutPeriod = TimeSpan.FromMilliseconds(1000000);
                objService.Start();
                objService.WaitForStatus(ServiceControllerStatus.Running, objTimeOutPeriod);
            }
            catch (Exception eBlewUpWhileTryingToStartLANTATRARadius)
            {
                MessageBox.Show("Could not start the LANTATRA Radius process: " + eBlewUpWhileTryingToStartLANTATRARadius.Message);
            }

            // Repaints the status item and the icon so they show the result of this click.
            IsRadiusRunning();
        }

        private void addRadiusClientsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmManageRadiusClients objFrmRadiusClients = new frmManageRadiusClients();
            objFrmRadiusClients.ShowDialog();
        }

        /// <summary>
        /// Stops only a running service; when it is already stopped, or its status cannot be read,
        /// the click just refreshes the display.
        /// </summary>
        private void stopLANTATRARadiusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ServiceController objService = new ServiceController();
            objService.ServiceName = "WellaDorRadiusConnectorService";
            if (IsRadiusRunning())
            {
                try
                {
                    TimeSpan objTimeOutPeriod = TimeSpan.FromMilliseconds(1000000);
                    objService.Stop();
                    objService.WaitForStatus(ServiceControllerStatus.Stopped, objTimeOutPeriod);
                }
                catch (Exception eBlewUpWhileTryingToStopLANTATRARadius)
                {
                    MessageBox.Show("Could not stop the currently running LANTATRA Radius process: " + eBlewUpWhileTryingToStopLANTATRARadius.Message);
                }
            }
            IsRadiusRunning();
        }

        /// <summary>
        /// Runs the service's own executable as an ordinary process with the argument mode=debug,
        /// after stopping the service if it is running. The process is not started through the
        /// service manager, so the closing status check still reports the service as not running.
        /// </summary>
        private void startLANTATRARadiusInDebugModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ServiceController objService = new ServiceController();
            objService.ServiceName = "WellaDorRadiusConnectorService";
            if (IsRadiusRunning())
            {
                try
                {
                    TimeSpan objTimeOutPeriod = TimeSpan.FromMilliseconds(1000000);
                    objService.Stop();
                    objService.WaitForStatus(ServiceControllerStatus.Stopped, objTimeOutPeriod);
                }
                catch (Exception eBlewUpWhileTryingToStopLANTATRARadius)
                {
                    MessageBox.Show("Could not stop the currently running LANTATRA Radius process: " + eBlewUpWhileTryingToStopLANTATRARadius.Message);
                }
            }
            try
            {
                // OpenSubKey returns null when the service's registration key is missing. GetValue
                // on it then throws, and the outer catch reports that as a start failure.
                RegistryKey objKeyWindowsService = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\WellaDorRadiusConnectorService");
                String strExecutablePath = (String)objKeyWindowsService.GetValue("ImagePath", "");
                objKeyWindowsService.Close();

                // An empty or missing ImagePath skips the launch without any message.
                if (strExecutablePath.Length > 0)
                {
                    try
                    {
                        Process objLANTATRARadiusProcess = new Process();
                        objLANTATRARadiusProcess.StartInfo.FileName = strExecutablePath;
                        objLANTATRARadiusProcess.StartInfo.Arguments = "mode=debug";
                        objLANTATRARadiusProcess.Start();
                    }
                    catch (Exception eBlewUpRunningProcess)
                    {
                        MessageBox.Show("Failed to start LANTATRA Radius in debug mode: " + eBlewUpRunningProcess.Message);
                    }
                }
            }
            catch (Exception eBlewUpWhileTryingToStartLANTATRARadius)
            {
                MessageBox.Show("Could not start the LANTATRA Radius process: " + eBlewUpWhileTryingToStartLANTATRARadius.Message);
            }

            IsRadiusRunning();
        }

        private void setRadiusLogFilePathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmRadiusLogFilePath objRadiusFilePath = new frmRadiusLogFilePath();
            objRadiusFilePath.ShowDialog();
        }

        /// <summary>
        /// With UseShellExecute set, the path is opened by the program the shell associates with
        /// its extension rather than run directly. An empty registry value shows a message instead.
        /// </summary>
        private void openRadiusLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String strLogFile = GeneralUtils.GetRegKey("RadiusLogFilePath", "");
            if (strLogFile.Length > 0)
            {
                try
                {
                    ProcessStartInfo objProcessInfo = new ProcessStartInfo();
                    objProcessInfo.FileName = strLogFile;
                    objProcessInfo.UseShellExecute = true;
                    Process.Start(objProcessInfo);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Couldnot open Log File at: " + strLogFile + ". Reason: " + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Radius Log File path is empty.");
            }
        }

        private void setRadiusPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmRadiusPort objFrmRadiusPort = new frmRadiusPort();
            objFrmRadiusPort.ShowDialog();
        }

        /// <summary>
        /// Runs each time the menu opens, so the status is current when shown. File.Exists is false
        /// for an empty or inaccessible path, so the log item stays disabled until the stored path
        /// names an existing file.
        /// </summary>
        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            IsRadiusRunning();
            String strLogFile = GeneralUtils.GetRegKey("RadiusLogFilePath", "");
            if (!System.IO.File.Exists(strLogFile))
            {
                openRadiusLogFileToolStripMenuItem.Enabled = false;
            }
            else
            {
                openRadiusLogFileToolStripMenuItem.Enabled = true;
            }
        }

        private void setSiteConnection_Click(object sender, EventArgs e)
        {
            frmWellaDorConnectionDetails objFrmWellaDorConnection = new frmWellaDorConnectionDetails();
            objFrmWellaDorConnection.ShowDialog();
        }
 
    }
}
