/*
 * Tests for the clients-file data access, the RADIUS client lookup and the logger. Each test
 * points a global path on GlobalValues at a new temporary folder, writes the input file directly,
 * and then checks both the method results and the file's contents afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANTATRA.DataAccess.Sql;
using LANTATRA.Utils;
using Xunit;

namespace LANTATRA.Tests
{
    public class DataAndUtilsTests
    {
        /// <summary>
        /// Joins the address and secret of each row with a space, so the table can be compared with
        /// lines of the clients file.
        /// </summary>
        private static string[] ClientsIn(System.Data.DataTable table)
        {
            return table.Rows.Cast<System.Data.DataRow>().Select(r => r["ip_address"] + " " + r["shared_secret"]).ToArray();
        }

        [Fact]
        public void ClientsFileListsAddsRefusesAnAddressAlreadyThereAndRemoves()
        {
            GlobalValues.ClientsFilePath = Path.Combine(TestRegistry.NewFolder(), "clients.txt");
            // The secret on the first line contains a space and is expected back whole. The second
            // line has no secret and is expected to be left out of the table.
            File.WriteAllText(GlobalValues.ClientsFilePath, "10.0.0.1 first secret\nno-secret-line\n");

            Assert.Equal(new[] { "10.0.0.1 first secret" }, ClientsIn(FileDataAccess.GetClientsFromFile()));
            Assert.True(FileDataAccess.AddClient("10.0.0.2", "second"));
            // A second client with an address that is already listed is refused, even though its
            // secret is different.
            Assert.False(FileDataAccess.AddClient("10.0.0.1", "other"));
            Assert.Equal(new[] { "10.0.0.1 first secret", "10.0.0.2 second" }, ClientsIn(FileDataAccess.GetClientsFromFile()));

            // RemoveClient takes the current table and rewrites the file from it, so the line
            // without a secret does not come back.
            Assert.True(FileDataAccess.RemoveClient("10.0.0.1", FileDataAccess.GetClientsFromFile()));
            Assert.Equal(new[] { "10.0.0.2 second" }, File.ReadAllLines(GlobalValues.ClientsFilePath));
        }

        [Fact]
        public void GetRadiusClientsFillsTheTableAndIsFalseWithoutClients()
        {
            GlobalValues.ClientsFilePath = Path.Combine(TestRegistry.NewFolder(), "clients.txt");
            File.WriteAllText(GlobalValues.ClientsFilePath, "127.0.0.1 testing123\n");
            Dictionary<string, string> clients = new Dictionary<string, string>();

            // Returns true and fills the dictionary, keyed by address, with each client's secret.
            Assert.True(new RadiusDataAccess().GetRadiusClients(ref clients));
            Assert.Equal("testing123", clients["127.0.0.1"]);

            File.WriteAllText(GlobalValues.ClientsFilePath, "");
            clients.Clear();
            // An empty clients file gives false.
            Assert.False(new RadiusDataAccess().GetRadiusClients(ref clients));
        }

        [Fact]
        public void LogGoesToTheFileWhenAPathIsSetAndFileOnlyStaysOffTheConsole()
        {
            StringWriter console = new StringWriter();
            TextWriter saved = System.Console.Out;
            System.Console.SetOut(console);
            try
            {
                // An empty path means the message goes to the console only.
                GlobalValues.RadiusLogFilePath = "";
                LogManagement.AddToLog("console only");
                GlobalValues.RadiusLogFilePath = Path.Combine(TestRegistry.NewFolder(), "radius.log");
                LogManagement.AddToLog("both", true);
                LogManagement.AddToLog("file only", false, "FILEONLY");
            }
            finally
            {
                System.Console.SetOut(saved);
            }
            string log = File.ReadAllText(GlobalValues.RadiusLogFilePath);
            // Reset so that later tests do not log into this folder.
            GlobalValues.RadiusLogFilePath = "";
            // The expected console output is both messages followed by one empty line; the
            // file-only message does not appear.
            Assert.Equal("console only\nboth\n\n", console.ToString().Replace("\r", ""));
            // Each message follows a prefix and a space on its line in the log file.
            Assert.Contains(" both", log);
            Assert.Contains(" file only", log);
            Assert.DoesNotContain("console only", log);
        }
    }
}
