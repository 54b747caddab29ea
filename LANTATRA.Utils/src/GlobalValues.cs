/*
 * Holds settings shared by the whole process as static string properties. Each property is a plain
 * get and set over a private field that starts with a default value. Nothing is validated or
 * converted, and there is one copy per process, so a value set anywhere is seen everywhere.
 */
namespace LANTATRA.Utils
{
    static public class GlobalValues
    {
         private static string hideotptext = "TRUE";
         public static string HideOTPText
        {
            get { return hideotptext; }
            set { hideotptext = value; }
        }

         /// <summary>
         /// Stored as a string, so callers must parse it; 1812 is the standard RADIUS
         /// authentication port.
         /// </summary>
         private static string radiusauthport = "1812";
         public static string RadiusAuthPort
         {
             get { return radiusauthport; }
             set { radiusauthport = value; }
         }

         /// <summary>
         /// When this is empty, LogManagement.AddToLog skips file logging, because it checks Length
         /// &gt; 0 first.
         /// </summary>
         private static string radiuslogfilepath = "";
         public static string RadiusLogFilePath
         {
             get { return radiuslogfilepath; }
             set { radiuslogfilepath = value; }
         }

         private static string appMode = "normal";
         public static string ApplicationMode
         {
             get { return appMode; }
             set { appMode = value; }
         }

         private static string siteid = "";
         public static string SiteID
         {
             get { return siteid; }
             set { siteid = value; }
         }

         private static string eauthserviceurl = "http://auth.example/authservice/service.asmx";
         public static string eAuthServiceURL
         {
             get { return eauthserviceurl; }
             set { eauthserviceurl = value; }
         }

         private static string clientsfilepath = "";
         public static string ClientsFilePath
         {
             get { return clientsfilepath; }
             set { clientsfilepath = value; }
         }
    }
}
