/*
 * Starts the RADIUS authentication server, either as a Windows service or, when given the argument
 * mode=debug, as a console process. Main first runs InitService, which reads registry settings
 * into GlobalValues, checks that the configured web service answers, and fills the assembly-name
 * and port fields. Only when that succeeds is a single RadiusAuthServer built from those fields.
 * In debug mode its protected OnStart is invoked through reflection, and the process waits on
 * standard input before stopping it; otherwise the service control manager runs it.
 */
using System;
using System.ServiceProcess;
using System.Reflection;
using Microsoft.Win32;
using System.Diagnostics;
using LANTATRA.Radius.WiseLANTATRAService;
using LANTATRA.Utils;

namespace LANTATRA.Radius
{
    static class Program
    {
        /// <summary>
        /// Set by InitService and passed to the server as the name of the data access assembly.
        /// </summary>
        private static string daAssemblyName = null;

        private static string sAuthPort = null;

        /// <summary>
        /// This default is replaced with the parsed registry value before the server is built.
        /// </summary>
        private static int authPort = 1812;

        /// <summary>
        /// Changes to "debug" when a mode=debug argument is given, and decides between console
        /// hosting and service hosting.
        /// </summary>
        private static string sRunMode = "normal";
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                // The match is exact apart from letter case; any other argument is ignored, and
                // repeating the flag changes nothing.
                if (arg.ToLower().Equals("mode=debug"))
                {
                    sRunMode = "debug";
                    GlobalValues.ApplicationMode = "debug";
                }
            }
            // These lines are logged before InitService has read the log file path from the
            // registry.
            LogManagement.AddToLog("LANTATRA Radius Debug Console started.");
            LogManagement.AddToLog("================================.", true, "");

            if (!InitService())
            {
                // Without valid settings the process ends without running any service.
                return;
            }

            // Built only after InitService, so it gets the parsed port and the assembly name set
            // there.
            ServiceBase[] radiusServices = new ServiceBase[]
			{ 
				new RadiusAuthServer(authPort, daAssemblyName)
			};
            if (sRunMode.Equals("debug"))
            {
                LogManagement.AddToLog("Entering Debug mode.");
                // get the OnStart method on ServiceBase to call
                // for each service that we want to startup.
                Type st = typeof(ServiceBase);
                // OnStart is protected on ServiceBase, so it is looked up as a non-public instance
                // method and called with the command-line arguments, as the service control
                // manager would call it.
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                // the OnStart method takes a string[]
                MethodInfo onStartMethod = st.GetMethod("OnStart", flags);

                // iterate over all services created (for this process)
                foreach (ServiceBase sb in radiusServices)
                {
                    onStartMethod.Invoke(sb, new object[] { args });
                }
                // We are running in debug mode if we get here.

                // Provide a way to shutdown the services in this process
                // when running in debug mode from the console.
                string txt = string.Empty;
                LogManagement.AddToLog("");

                Console.WriteLine("Type 'Q' and press Enter, to stop the application: ");
                // The end of standard input stops the services as 'q' does.
                while (txt != null && txt.ToLower() != "q")
                {
                    txt = Console.ReadLine();
                }

                // Attempt to stop the service processes.
                foreach (ServiceBase sb in radiusServices)
                {
                    // Stop goes through the normal ServiceBase stop path, which calls each
                    // service's OnStop.
                    sb.Stop();
                }
            }
            else // Start the services in normal mode
            {
                // Blocks until the service control manager stops the listed services.
                ServiceBase.Run(radiusServices);
            }

        }
        /// <summary>
        /// Returns false on any failure, after writing to the event log and the application log.
        /// The first try block covers every registry read and the web service call, so a missing
        /// key or an unreachable service both stop startup.
        /// </summary>
        static bool InitService()
        {
            try
            {
                // OpenSubKey returns null when the key is missing; the GetValue call below then
                // throws, and the catch below handles it.
                RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(@"Software\SyvaVex\Settings");
                // The log file path is set before this method logs anything else.
                GlobalValues.RadiusLogFilePath = (string)hklmKey.GetValue("RadiusLogFilePath", "");
                LogManagement.AddToLog("LANTATRA Radius Debug Console started.", false, "FILEONLY");
                LogManagement.AddToLog("=================================", true, "FILEONLY");

                 
                
                LogManagement.AddToLog("LANTATRA Radius Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                LogManagement.AddToLog("Radius Log File Path: " + GlobalValues.RadiusLogFilePath);
                GlobalValues.HideOTPText = (string)hklmKey.GetValue("HideOTPText", "TRUE");
                LogManagement.AddToLog("Hide OTP Text: " + GlobalValues.HideOTPText);
                // The port stays a string here and is parsed into authPort only at the end of this
                // method; its default is 1812.
                GlobalValues.RadiusAuthPort = (string)hklmKey.GetValue("RadiusAuthPort", "1812");
                LogManagement.AddToLog("Radius Auth Port: " + GlobalValues.RadiusAuthPort);
                GlobalValues.ClientsFilePath = (string)hklmKey.GetValue("ClientsTxtFilePath", "");
                LogManagement.AddToLog("Clients Txt File Path: " + GlobalValues.ClientsFilePath);
                GlobalValues.eAuthServiceURL = (string)hklmKey.GetValue("eAuthServiceURL", "");
                LogManagement.AddToLog("eAuth Service URL: " + GlobalValues.eAuthServiceURL);
                GlobalValues.SiteID = (string)hklmKey.GetValue("eAuthSiteID", "");
                LogManagement.AddToLog("eAuth Site ID: " + GlobalValues.SiteID);

                LANTATRA.Radius.WiseLANTATRAService.Service webService = new LANTATRA.Radius.WiseLANTATRAService.Service();

                // Any configured URL that differs from the proxy's current one replaces it,
                // including an empty one.
                if (!webService.Url.Equals(GlobalValues.eAuthServiceURL))
                    webService.Url = GlobalValues.eAuthServiceURL;

                // This call checks that the web service answers. An exception here is reported
                // with the registry error message and stops startup.
                string serverTime = webService.getServerTime();
                LogManagement.AddToLog("eAuth Server Time query: " + serverTime);
            }
            catch (Exception e)
            {
                EventLog.WriteEntry("LANTATRA Radius", "Could not read Registry parameters. Error: " + e.Message, EventLogEntryType.Error);
                LogManagement.AddToLog("Could not read Registry parameters. Error: " + e.Message);
                return false;
            }

            try
            {
                // The data access assembly name is fixed in code rather than read from settings.
                daAssemblyName = "LANTATRA.DataAccess.Sql";
                sAuthPort = GlobalValues.RadiusAuthPort;
            }
            catch (Exception e)
            {
                EventLog.WriteEntry("LANTATRA Radius", "An Exception occurred while reading application settings:\n\n" + e.Message, EventLogEntryType.Error);
                LogManagement.AddToLog("An Exception occurred while reading application settings:\n\n" + e.Message, false, "SYS");
                return false;
            }

            if (daAssemblyName == null || daAssemblyName == "")
            {
                EventLog.WriteEntry("LANTATRA Radius", "DataAccessAssemblyName property must be defined in config.", EventLogEntryType.Error);
                LogManagement.AddToLog("DataAccessAssemblyName property must be defined in config.", false, "SYS");
                return false;
            }

            // Because || short-circuits, null or empty text skips TryParse and fails without
            // changing authPort. A non-numeric value such as "18a2" also fails, while "1812" sets
            // authPort to 1812.
            if (sAuthPort == null || sAuthPort == "" || !int.TryParse(sAuthPort, out authPort))
            {
                EventLog.WriteEntry("LANTATRA Radius", "RadiusAuthPort property must be defined in config.", EventLogEntryType.Error);
                LogManagement.AddToLog("RadiusAuthPort property must be defined in config.", false, "SYS");
                return false;
            }

            return true;
        }
    }
}
