/*
 * Keeps string settings as named values under one fixed key in the local machine registry hive,
 * and checks text before it is saved. SaveRegKey records any failure message in static state that
 * ErrorMsg exposes until the next save clears it. The two checks are regular-expression tests.
 */
using System;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace LANTATRA.Monitor
{
    /// <summary>
    /// Reads and writes string settings under HKLM\Software\SyvaVex\Settings and keeps the message
    /// of the last failed save.
    /// </summary>
    static public class GeneralUtils
    {
        private static String _errmsg = "";

        static public String ErrorMsg
        {
            get { return _errmsg; }
        }

        static public String GetRegKey(String strKeyName, String strDefaultValue)
        {
            // The default is returned only when the value name is missing; a stored value that is
            // not a string makes the cast throw.
            using (RegistryKey objKey = Registry.LocalMachine.CreateSubKey("Software\\SyvaVex\\Settings", RegistryKeyPermissionCheck.Default))
                return (String) objKey.GetValue(strKeyName, strDefaultValue);
        }

        static public Boolean SaveRegKey(String strKeyName, String strValue)
        {
            _errmsg = "";
            // Opening the key is outside the try, so only a failing SetValue is turned into false
            // with a message.
            RegistryKey objKey = Registry.LocalMachine.CreateSubKey("Software\\SyvaVex\\Settings", RegistryKeyPermissionCheck.Default);
            try
            {
                objKey.SetValue(strKeyName, strValue);

                return true;
            }
            catch (Exception e)
            {
                _errmsg = e.Message;
                return false;
            }
            finally
            {
                objKey.Close();
            }
        }

        static public Boolean IsNumeric(String strTextEntry)
        {
            Regex objNonNumeric = new Regex("[^0-9]");
            return !objNonNumeric.IsMatch(strTextEntry) && strTextEntry != "";
        }

        static public Boolean IsValidIP(String addr)
        {
            // The whole text: four parts of one to three digits, each from 0 to 255
            String pattern = @"^((25[0-5]|2[0-4]\d|[01]?\d\d?)\.){3}(25[0-5]|2[0-4]\d|[01]?\d\d?)$";

            Regex objRegEx = new Regex(pattern);
            bool isValid = false;
            if (addr == "")
            {
                isValid = false;
            }
            else
            {
                isValid = objRegEx.IsMatch(addr);
            }
            return isValid;
        }
    }
}
