/*
 * Clicks the tray monitor's service menu items through reflection and checks the status text and
 * what the RADIUS server does. The shared setup starts the eAuthService web server, writes
 * settings with one client, and registers the server's exe as the service's ImagePath, which
 * ServiceController uses to start the service.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANTATRA.Monitor;
using Microsoft.Win32;
using Xunit;

namespace LANTATRA.Tests
{
    /// <summary>
    /// The tray menu's service items, through the service control manager stand-in, on the server
    /// registered as the service's ImagePath.
    /// </summary>
    public class MonitorServiceTests
    {
        private static ToolStripMenuItem Item(frmLANTATRAMonitor monitor, string name)
        {
            // The menu items are private instance fields of the form, so they are read by name
            // through reflection; a misspelt name makes GetField return null and the call throws.
            return (ToolStripMenuItem)typeof(frmLANTATRAMonitor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(monitor);
        }

        private static Programs RegisteredService()
        {
            Programs programs = new Programs();
            programs.StartStandIn();
            programs.WriteSettings("127.0.0.1 testing123\n");
            // The key name has to be the service name the monitor asks ServiceController about.
            TestRegistry.Set(@"SYSTEM\CurrentControlSet\Services\WellaDorRadiusConnectorService", "ImagePath", Path.Combine(Programs.Bin, "LANTATRA.Radius.exe"));
            return programs;
        }

        private static string Log(Programs programs)
        {
            string log = Path.Combine(programs.Folder, "radius.log");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        [Fact]
        public void StartItemRunsTheServiceThatAnswersAndStopItemStopsIt()
        {
            using (Programs programs = RegisteredService())
            {
                frmLANTATRAMonitor monitor = new frmLANTATRAMonitor();
                ToolStripMenuItem status = Item(monitor, "lantaTraRadiusIsToolStripMenuItem");
                Item(monitor, "startLANTATRARadiusInNormalModeToolStripMenuItem").PerformClick();
                // The status item is updated as part of handling the click.
                Assert.Equal("WellaDor Radius Connector is RUNNING !", status.Text);

                byte[] reply = null;
                // Code 1 is Access-Request, with id 5 and a zero authenticator. User bob with
                // 654321 is in the users file and testing123 is the client's secret. The request
                // is retried until a reply arrives, because the service needs time to bind its
                // port.
                Programs.WaitFor(() => (reply = programs.Send(Programs.Request(1, 5, new byte[16], "testing123", "bob", "654321"))) != null);
                Item(monitor, "stopLANTATRARadiusToolStripMenuItem").PerformClick();
                Assert.Equal("WellaDor Radius Connector is NOT running", status.Text);
                // In RADIUS, code 2 is Access-Accept.
                Assert.Equal(2, reply[0]);

                Item(monitor, "exitLANTATRAMonitorToolStripMenuItem").PerformClick();
                // The exit item closes and disposes the form.
                Assert.True(monitor.IsDisposed);
            }
        }

        [Fact]
        public void StopItemWithNoServiceRegisteredLeavesTheMonitorRunning()
        {
            // Passing false makes the delete a no-op when the key is absent; with no key,
            // ServiceController.Status throws for the service, and the test checks that the
            // monitor survives.
            Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\WellaDorRadiusConnectorService", false);
            frmLANTATRAMonitor monitor = new frmLANTATRAMonitor();
            Item(monitor, "stopLANTATRARadiusToolStripMenuItem").PerformClick();
            Item(monitor, "exitLANTATRAMonitorToolStripMenuItem").PerformClick();
            Assert.True(monitor.IsDisposed);
        }

        [Fact]
        public void DebugStartItemRunsTheRegisteredServerInDebugMode()
        {
            using (Programs programs = RegisteredService())
            {
                frmLANTATRAMonitor monitor = new frmLANTATRAMonitor();
                Item(monitor, "startLANTATRARadiusInDebugModeToolStripMenuItem").PerformClick();
                // Debug mode writes this line to the configured log file.
                Programs.WaitFor(() => Log(programs).Contains("Entering Debug mode."));
                // The menu has no way to stop the debug-mode server, so child processes of the
                // test run whose command line matches it are killed directly.
                Process.Start("pkill", "-P " + Process.GetCurrentProcess().Id + " -f \"LANTATRA.Radius.exe mode=debug\"").WaitForExit();
                Item(monitor, "exitLANTATRAMonitorToolStripMenuItem").PerformClick();

                Assert.Contains("Entering Debug mode.", Log(programs));
            }
        }
    }
}
