/*
 * Runs the monitor's main form on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace LANTATRA.Monitor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmLANTATRAMonitor());
        }
    }
}
