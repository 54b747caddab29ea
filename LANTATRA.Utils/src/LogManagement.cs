/*
 * Writes log messages to a file, the console, or both; the two shorter AddToLog overloads forward
 * with no blank line and an empty log type.
 */
using System;
using System.IO;

namespace LANTATRA.Utils
{
    static public class LogManagement
    {
        static public void AddToLog(string strMessage)
        {
            AddToLog(strMessage, false, "");
        }

        static public void AddToLog(string strMessage, bool addLineAfter)
        {
            AddToLog(strMessage, addLineAfter, "");
        }

        static public void AddToLog(string strMessage,bool addLineAfter,string logType)
        {
            if (GlobalValues.RadiusLogFilePath.Length > 0)
            {
                //we have a valid value  
                AddLineToLogFile(strMessage);
                if (addLineAfter)
                    AddLineToLogFile("");
            }

            // Only the exact, case-sensitive value FILEONLY hides console output, and the file
            // write above ignores logType.
            if (!logType.Equals("FILEONLY"))
            {
                System.Console.WriteLine(strMessage);
                if (addLineAfter)
                    System.Console.WriteLine("");
            }
        }

        static private void AddLineToLogFile(string strMessage)
        {
            try
            {
                // The file is opened and closed for each line, and each line is prefixed with the
                // local short date and time; any exception is swallowed, so a failed write never
                // reaches the caller.
                using (StreamWriter w = File.AppendText(GlobalValues.RadiusLogFilePath))
                    w.WriteLine(DateTime.Now.ToShortDateString() + " "
                                            + DateTime.Now.ToShortTimeString() + " " + strMessage);
            }
            catch
            {
                //do nothing
            }

        }

   
    }
}
