// STAND-IN for the Windows service control manager, which this machine lacks (Mono's
// ServiceController throws NotImplementedException on Linux). Compiled into the monitor only when
// not building on Windows, with only what the monitor calls. Start runs the exe registered as
// ImagePath under HKLM\SYSTEM\CurrentControlSet\Services\<ServiceName> under Debian's mono-service
// with a lock file in the temporary folder; Status is Running while the lock file's process lives,
// and throws for a service that is not registered, as the real one does;
// Stop sends that process SIGTERM, which mono-service turns into OnStop.
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        public string ServiceName { get; set; }

        private string LockFile
        {
            get { return Path.Combine(Path.GetTempPath(), ServiceName + ".lock"); }
        }

        private Process ServiceProcess
        {
            get
            {
                try
                {
                    Process process = Process.GetProcessById(int.Parse(File.ReadAllText(LockFile).Trim()));
                    return process.HasExited ? null : process;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>The registered executable, "" without one, or null when the service is not registered.</summary>
        private string ImagePath
        {
            get
            {
                using (RegistryKey service = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + ServiceName))
                    return service == null ? null : (string)service.GetValue("ImagePath", "");
            }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                if (ImagePath == null)
                    throw new InvalidOperationException("Service " + ServiceName + " was not found on this computer.");
                return ServiceProcess != null ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        public void Start()
        {
            string exe = ImagePath;
            if (string.IsNullOrEmpty(exe))
                throw new InvalidOperationException("Service " + ServiceName + " is not registered.");
            // A lock left by a process that is gone would block mono-service.
            if (ServiceProcess == null)
                File.Delete(LockFile);
            ProcessStartInfo info = new ProcessStartInfo("mono-service", "-l:\"" + LockFile + "\" -d:\"" + Path.GetDirectoryName(exe)
                + "\" -n:" + ServiceName + " \"" + exe + "\"");
            info.UseShellExecute = false;
            Process.Start(info).WaitForExit();
        }

        public void Stop()
        {
            Process process = ServiceProcess;
            if (process != null)
                Process.Start("kill", "-TERM " + process.Id).WaitForExit();
        }

        /// <summary>Holds no handle between calls, so there is nothing to release.</summary>
        public void Close()
        {
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now > end)
                    throw new System.ServiceProcess.TimeoutException("Timeout waiting for service " + ServiceName + " to be " + desiredStatus + ".");
                Thread.Sleep(250);
            }
        }
    }
}
