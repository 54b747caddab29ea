using System;
using System.Data;
using System.IO;
using LANTATRA.Utils;

namespace LANTATRA.DataAccess.Sql
{
    /// <summary>
    /// Reads and rewrites the clients text file, one "ip secret" pair per line split at the first
    /// space.
    /// </summary>
    public static class FileDataAccess
    {
        #region Ip\Shared Secret manaagement
        /// <summary>
        /// Returns an empty two-column table when the file does not exist; lines with no space or
        /// an empty part are skipped.
        /// </summary>
        public static DataTable GetClientsFromFile()
        {
            DataTable dtClients = new DataTable();
            DataColumn dtColIp = new DataColumn("ip_address", typeof(String));
            DataColumn dtColSs = new DataColumn("shared_secret", typeof(String));

            dtClients.Columns.Add(dtColIp);
            dtClients.Columns.Add(dtColSs);

            //Get the clients from the file
            if (File.Exists(GlobalValues.ClientsFilePath))
            {
                using (StreamReader readFile = new StreamReader(GlobalValues.ClientsFilePath))
                {
                    string line;
                    string ipAddress;
                    string sharedSecret;
                    while ((line = readFile.ReadLine()) != null)
                    {
                        int separator = line.IndexOf(" ");
                        if (separator < 0)
                            continue;
                        ipAddress = line.Substring(0, separator).Trim();
                        sharedSecret = line.Substring(separator).Trim();
                        if ((ipAddress.Length > 0) && (sharedSecret.Length > 0))
                        {
                            dtClients.Rows.Add(new object[] { ipAddress, sharedSecret });
                        }
                    }
                }
            }

            return dtClients;
        }

        /// <summary>
        /// Returns false both for an address already in the file and for a write failure.
        /// </summary>
        public static bool AddClient(string strIP, string strSS)
        {
            if (IsIPExists(strIP))
                return false;

            try
            {
                using (StreamWriter sw = File.AppendText(GlobalValues.ClientsFilePath))
                    sw.WriteLine(strIP + " " + strSS);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Compares exactly and case-sensitively against the text before the first space.
        /// </summary>
        private static bool IsIPExists(string strCheckIP)
        {
            string filePath = GlobalValues.ClientsFilePath;

            if (File.Exists(filePath))
            {
                using (StreamReader readFile = new StreamReader(filePath))
                {
                    string line;
                    string ipAddress;
                    while ((line = readFile.ReadLine()) != null)
                    {
                        int separator = line.IndexOf(" ");
                        if (separator < 0)
                            continue;
                        ipAddress = line.Substring(0, separator).Trim();
                        if (ipAddress.Equals(strCheckIP))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The file is deleted first and every row except strIP is appended back, so the table
        /// passed in must hold the full current list or the other entries are lost. Returns false
        /// when a row could not be written back.
        /// </summary>
        public static bool RemoveClient(string strIP, DataTable clients)
        {
            bool bWritten = true;
            //Clear the file
            ClearClientsTable();
            //Add all the remaining rows
            foreach (DataRow client in clients.Rows)
            {
                if (!((string)client["ip_address"]).Equals(strIP))
                {
                    // Each row goes through the duplicate check, so repeated addresses in the
                    // table are written once; a refused row is a failure only if it is not there.
                    if (!AddClient((string)client["ip_address"], (string)client["shared_secret"]) && !IsIPExists((string)client["ip_address"]))
                        bWritten = false;
                }
            }
            return bWritten;
        }

        private static void ClearClientsTable()
        {
            string filePath = GlobalValues.ClientsFilePath;
            File.Delete(filePath);
        }
        #endregion
    }
}
