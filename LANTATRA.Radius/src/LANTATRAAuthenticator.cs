using System;
using LANTATRA.Radius.WiseLANTATRAService;
using LANTATRA.Utils;

namespace LANTATRA.Radius
{
	/// <summary>
	/// This class is used to verify the users name and password to be authenticated correctly against the the WellaDorService.
	/// The class has a static property ErrorMsg which can be used to retreive the error message if deny happened.
	/// </summary>
	public static class LANTATRAAuthenticator 
	{
        ///<summary>
        ///Returns the last error message
        ///</summary>
        public static string ErrorMsg
        {
            get
            {
                return _errmsg;
            }

        }

        private static string m_ADPW = "";
        private static string m_Otp = "";

        private static string _errmsg = "";

        ///<summary>
        ///Authenticate the user request
        ///</summary>
        public static bool Authenticate(string strUserName, string strUserPassword, string strRemoteAddress)
        {

            _errmsg = "";

            //Create an Service object for connecting to WellaDor sevice.
            var webService = new Service();

            // Get the current Url and Check
            if (!webService.Url.Equals(GlobalValues.eAuthServiceURL))
            {
                webService.Url = GlobalValues.eAuthServiceURL;
            }

            //Authenticate the Identity against WellaDor Service
            if (!webService.AuthenticateIdentity(GlobalValues.SiteID, strUserName, strUserPassword))
            {
                //Adding a log information for Authentication
                LogManagement.AddToLog("eAuth Authentication failed. ", false, "");

                //Return false to bridge for deny.
                return false;
            }

            //Adding a log information for Authentication
            LogManagement.AddToLog("eAuth Authentication finished successfully.", false, "");

            //Return true to bridge fro allow.
            return true;
        }

        /// <summary>
        ///To prevent DataBase Injection Attack 
        /// </summary>
        private static bool ValidID(string id)
        {
            //there are known danger charater code and word that should be checked in data
            //until value is not vaild after checking, return false

            string dangerChar = "#!$^%&*()+={}[]\"\\;:'";
            for (int i = 0; i < dangerChar.Length; i++)
            {
                if (id.IndexOf(dangerChar.Substring(i, 1)) >= 0)
                {
                    return false;
                    //returns false because find the danger character
                }
            }

            // SQL keywords are not allowed.
            string[] dangerWord = { "root", "select", "where", "delete", "insert", "update", "execute" };

            for (int i = 0; i < dangerWord.GetLength(0); i++)
            {
                if (id.ToUpper().IndexOf(dangerWord[i].ToUpper()) >= 0)
                {
                    return false;
                    //reurn false because find the danger word
                }
            }

            return true;
            //return true because that id is ok
        }

        /// <summary>
        ///Check account for eAuth OTP 
        /// </summary>
        private static bool ValidOTP(string otp)
        {
            //OTP(One Time Password) is only allowed to have capital aplhabet and number

            string AvailChar = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";
            for (int i = 0; i < otp.Length; i++)
            {
                if (AvailChar.IndexOf(otp.Substring(i, 1).ToUpper()) < 0)
                {
                    return false;
                    //returns false because find the danger character
                }
            }

            return true;
            //return true because that id is ok
        }




    }
}
