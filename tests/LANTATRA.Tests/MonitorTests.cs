/*
 * Opens each monitor dialog, fills its text boxes by control name, clicks its buttons, and checks
 * what was stored in the registry, in GlobalValues and in the clients file. The helpers Open, Find
 * and Click share one convention: controls are found by name anywhere in the form's control tree.
 * The folder field gives each test instance a fresh temporary folder, which also redirects the
 * registry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LANTATRA.Monitor;
using LANTATRA.Utils;
using Microsoft.Win32;
using Xunit;

namespace LANTATRA.Tests
{
    /// <summary>
    /// Drives the monitor's dialogs as a user would (text in, button clicked) and checks what
    /// reaches HKLM\Software\SyvaVex\Settings and the clients file. No path here shows a MessageBox.
    /// </summary>
    public class MonitorTests
    {
        /// <summary>
        /// Settings key under HKLM that the dialogs and GeneralUtils write to.
        /// </summary>
        const string Settings = @"Software\SyvaVex\Settings";

        // Touching TestRegistry first points the registry at a temp folder.
        readonly string folder = TestRegistry.NewFolder();

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers as well, because the second argument is true, and takes
            // the first match; a name that is not present throws an index error.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The arguments are name and text pairs, so an odd count fails on the missing text. The
        /// form is shown first so its controls exist before text is set.
        /// </summary>
        static Form Open(Form form, params string[] namesAndTexts)
        {
            form.Show();
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                Find<TextBox>(form, namesAndTexts[i]).Text = namesAndTexts[i + 1];
            return form;
        }

        static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        [Fact]
        public void AboutShowsNameAndVersionAndCloses()
        {
            Form form = Open(new frmAbout());
            Version version = typeof(frmAbout).Assembly.GetName().Version;
            // The product label combines the assembly name with the full four-part version.
            Assert.Equal("LANTATRA.Monitor version " + version, Find<Label>(form, "lblProduct").Text);
            Click(form, "pbOK");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void RadiusPortIsSaved()
        {
            Form form = Open(new frmRadiusPort(), "txtAuthenticationPort", "1645");
            Click(form, "pbSave");
            Assert.True(form.IsDisposed);
            // Saving writes the registry value and also updates GlobalValues, so running code sees
            // the new port without a reload.
            Assert.Equal("1645", TestRegistry.Get(Settings, "RadiusAuthPort"));
            Assert.Equal("1645", GlobalValues.RadiusAuthPort);
        }

        [Fact]
        public void LogFilePathIsSaved()
        {
            string log = Path.Combine(folder, "radius.log");
            Form form = Open(new frmRadiusLogFilePath(), "txtLogFilePath", log);
            Click(form, "pbSave");
            Assert.True(form.IsDisposed);
            Assert.Equal(log, TestRegistry.Get(Settings, "RadiusLogFilePath"));
            Assert.Equal(log, GlobalValues.RadiusLogFilePath);
        }

        [Fact]
        public void ConnectionIsSaved()
        {
            string url = "http://127.0.0.1:8089/service.asmx";
            // One Save stores both the service URL and the site id.
            Form form = Open(new frmWellaDorConnectionDetails(), "txtServiceURL", url, "txtSiteID", "SITE42");
            Click(form, "pbSave");
            Assert.True(form.IsDisposed);
            Assert.Equal(url, TestRegistry.Get(Settings, "eAuthServiceURL"));
            Assert.Equal("SITE42", TestRegistry.Get(Settings, "eAuthSiteID"));
            Assert.Equal(url, GlobalValues.eAuthServiceURL);
            Assert.Equal("SITE42", GlobalValues.SiteID);
        }

        [Fact]
        public void ClientsAreAddedAndRemovedInTheClientsFile()
        {
            // No path set yet: the dialog takes the typed one and saves it with the first client.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Settings))
                key.DeleteValue("ClientsTxtFilePath", false);
            string file = Path.Combine(folder, "clients.txt");
            // Setting the file path text box is what provides the path, because the registry value
            // was removed above.
            Form form = Open(new frmManageRadiusClients(), "txtClientsFilePath", file,
                "txtIP", "10.0.0.7", "txtSecret", "s3cret");
            Click(form, "pbAdd");
            // Calling Open again on the form that is already shown only refills the address and
            // secret boxes.
            Open(form, "txtIP", "10.0.0.8", "txtSecret", "other");
            Click(form, "pbAdd");
            DataGridView grid = Find<DataGridView>(form, "dgvClients");
            // The path typed into the dialog was saved once the first client was added.
            Assert.Equal(file, TestRegistry.Get(Settings, "ClientsTxtFilePath"));
            Assert.Equal(new[] { "10.0.0.7 s3cret", "10.0.0.8 other" }, File.ReadAllLines(file));
            Assert.Equal(2, grid.Rows.Count);

            // Remove acts on the row that has the current cell, here the first client.
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Click(form, "pbRemove");
            Assert.Equal(new[] { "10.0.0.8 other" }, File.ReadAllLines(file));
            // After the removal the grid is reloaded, so the remaining client moves to row 0.
            Assert.Equal("10.0.0.8", grid.Rows[0].Cells[0].Value);
            Assert.Equal(1, grid.Rows.Count);
            Click(form, "pbClose");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void GeneralUtilsRules()
        {
            Assert.True(GeneralUtils.IsNumeric("1812"));
            // Empty input, a minus sign and letters are all rejected.
            Assert.False(GeneralUtils.IsNumeric(""));
            Assert.False(GeneralUtils.IsNumeric("-1"));
            Assert.False(GeneralUtils.IsNumeric("18a"));

            Assert.True(GeneralUtils.IsValidIP("192.168.0.1"));
            Assert.False(GeneralUtils.IsValidIP(""));
            // Three octets are not accepted, and neither is a host name.
            Assert.False(GeneralUtils.IsValidIP("1.2.3"));
            Assert.False(GeneralUtils.IsValidIP("host.example"));

            // A unique value name keeps this test from reading a value left over from earlier
            // runs.
            string name = "Test" + Guid.NewGuid().ToString("N");
            // A value that does not exist returns the default that was passed in.
            Assert.Equal("default", GeneralUtils.GetRegKey(name, "default"));
            Assert.True(GeneralUtils.SaveRegKey(name, "value"));
            // ErrorMsg is empty after a successful save.
            Assert.Equal("", GeneralUtils.ErrorMsg);
            Assert.Equal("value", GeneralUtils.GetRegKey(name, "default"));
            // SaveRegKey writes under the Settings key.
            Assert.Equal("value", TestRegistry.Get(Settings, name));
        }
    }
}
