/*
 * Loads RADIUS client addresses and shared secrets from the clients file into the caller's
 * dictionary, logging each address with its secret masked. The result reports whether any clients
 * are present; exceptions go to the Windows event log and yield false.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using LANTATRA.Radius.Common;
using LANTATRA.DataAccess.Sql;
using LANTATRA.Utils;
using System.Data;

namespace LANTATRA.DataAccess.Sql
{
    public class RadiusDataAccess : IRadiusDataAccess
    {
        #region Constructors and Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public RadiusDataAccess()
        { }
        #endregion

        #region IRadiusDataAccess Members

        public bool GetRadiusClients(ref Dictionary<string, string> dictionary)
        {
            try
            {
                //Get Radius Clients From File
                DataTable dt = FileDataAccess.GetClientsFromFile();
                foreach (DataRow row in dt.Rows)
                {
                    // Add throws on an address repeated in the file or already in the dictionary;
                    // the catch then returns false, leaving earlier entries in the dictionary.
                    dictionary.Add((string)row["ip_address"], (string)row["shared_secret"]);
                    LogManagement.AddToLog("RADIUS Client: " + (string)row["ip_address"] + " Shared Secret: *******", false);
                }

                LogManagement.AddToLog("", false);

                // This counts the whole dictionary, so entries the caller passed in make the
                // result true even when the file is missing or empty.
                if (dictionary.Count == 0)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.EventLog.WriteEntry("LANTATRA Radius Server", "An Exception occurred in DataAccess.Sql.RadiusDataAccess.GetRadiusClients():\n\n" + e.Message, System.Diagnostics.EventLogEntryType.Error);
                return false;
            }

            return true;
        }

        #endregion
    }
}
