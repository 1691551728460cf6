using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using BufNamedPipeLibrary;
using DashboardApp;
using LanguageXML;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class DashboardAppTests
    {
        /// <summary>
        /// Every test loads the same language file copied beside the test assembly, and the test
        /// fails at once if it cannot be opened.
        /// </summary>
        internal static CLanguage OpenLanguage()
        {
            CLanguage language = new CLanguage();
            Assert.Equal(RESULT_CODES.NO_ERROR, language.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanguageDashboardApp.xml_")));
            return language;
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// DoEvents handles the messages that Show queued before the test reads the form's
        /// controls.
        /// </summary>
        internal static MainForm ShowMainForm(bool bAdminUser)
        {
            MainForm mainForm = new MainForm(bAdminUser, OpenLanguage());
            mainForm.Show();
            Application.DoEvents();
            return mainForm;
        }

        [Fact]
        public void StartShowsTheMainWindowThenTerminatesTheService()
        {
            string logFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Contoso\WSUtil\micon\log\DashboardApp.log";
            // Deleting the log first lets the assertions below see only this run's lines.
            File.Delete(logFile);
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            using (ServiceStandIn service = new ServiceStandIn())
            {
                bool bMainFormShown = false;
                // The application's own message loop raises Idle, so this handler closes every
                // open form and lets the entry point return. Any MainForm among the closed forms
                // is recorded.
                EventHandler closeForms = (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        bMainFormShown |= form is MainForm;
                        form.Close();
                    }
                };
                Application.Idle += closeForms;
                try
                {
                    // The entry point runs on this thread and returns only after closeForms has
                    // shut its forms.
                    typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
                }
                finally
                {
                    Application.Idle -= closeForms;
                }

                Assert.True(bMainFormShown);
                Assert.True(service.HasExited);
                // Skip(1) passes over the first output line. The app asks for the disk list once
                // and sends the terminate command on exit.
                Assert.Equal(new[] { DashboardCommand.CMD_GET_DISK_INFO, DashboardCommand.CMD_TERMINATE }, service.Lines.Skip(1));
            }
            string log = File.ReadAllText(logFile);
            Assert.Contains("[NOTICE] Application launch.", log);
            Assert.Contains("[NOTICE] Application exit.", log);
            Assert.DoesNotContain("[ERROR]", log);
        }

        [Fact]
        public void MainWindowListsTheDisksFromTheService()
        {
            using (new ServiceStandIn())
            using (MainForm mainForm = ShowMainForm(false))
            {
                ListView diskListView = Find<ListView>(mainForm, "diskListView");
                Assert.True(mainForm.NeedTermCommand);
                Assert.Equal(new[] { "Normal|1|System disk|500.0 GB", "Error|2|Broken disk|2.00 TB", "Removed|3||" },
                        diskListView.Items.Cast<ListViewItem>().Select(item =>
                                string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                // The capacity Tag keeps the number in GB, 2000.0, while the text shows it as 2.00
                // TB.
                Assert.Equal(2000.0, diskListView.Items[1].SubItems[3].Tag);
            }
        }

        [Fact]
        public void MainWindowListsTheNetworkAdapters()
        {
            // Only non-loopback adapters are expected, in the order the framework lists them.
            string[] adapters = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(adapter => adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback).Select(adapter => adapter.Name).ToArray();
            using (MainForm mainForm = ShowMainForm(false))
            {
                ListView networkListView = Find<ListView>(mainForm, "networkListView");
                Assert.Equal(adapters, networkListView.Items.Cast<ListViewItem>().Select(item => item.SubItems[2].Text));
                Assert.All(networkListView.Items.Cast<ListViewItem>(), item =>
                {
                    Assert.Equal(7, item.SubItems.Count);
                    // Sub-item 1's Tag is a 1-based row number: a row Tag of 0 gives 1.
                    Assert.Equal((int)item.Tag + 1, item.SubItems[1].Tag);
                    Assert.IsType<int>(item.SubItems[0].Tag);
                });
            }
        }

        [Fact]
        public void NoServiceAnsweringGivesNothing()
        {
            // With no service on the pipe, the disk query gives null and the terminate call
            // reports failure.
            Assert.Null(DashboardCommand.GetDiskInfo());
            Assert.False(DashboardCommand.SendTerminate());
            using (MainForm mainForm = ShowMainForm(false))
            {
                Assert.False(mainForm.NeedTermCommand);
                Assert.Empty(Find<ListView>(mainForm, "diskListView").Items);
            }
        }

        [Fact]
        public void CapacityTextIsInGigabytesBelowOneThousandThenTerabytes()
        {
            // Below 1000 GB the text keeps one decimal.
            Assert.Equal("999.9 GB", MainForm.GetCapacityText(999.9));
            Assert.Equal("1.00 TB", MainForm.GetCapacityText(1000));
            // 3726.5 / 1000 = 3.7265, rounded to two decimals, gives 3.73 TB.
            Assert.Equal("3.73 TB", MainForm.GetCapacityText(3726.5));
        }

        [Fact]
        public void LanguageFallsBackToEnglishAndReportsFileErrors()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                // A culture that the file holds, ja-JP, is used as it is.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ja-JP");
                CLanguage japanese = OpenLanguage();
                Assert.Equal("ja-JP", japanese.GetCultureText());
                Assert.Equal("キャンセル", japanese.GetLangText("CANCEL"));

                // fr-FR is not in the file, so the language falls back to en-US.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fr-FR");
                CLanguage english = OpenLanguage();
                Assert.Equal("en-US", english.GetCultureText());
                Assert.Equal("Cancel", english.GetLangText("CANCEL"));
                // An unknown key gives an empty string, not an error.
                Assert.Equal("", english.GetLangText("NO_SUCH_KEY"));
            }
            finally
            {
                // The culture is put back so that later tests run with the original UI culture.
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            }

            CLanguage missing = new CLanguage();
            // After a failed open, lookups give empty strings.
            Assert.Equal(RESULT_CODES.ERROR_FILE_NOT_FOUND, missing.Open("no-such-file.xml_"));
            Assert.Equal("", missing.GetLangText("CANCEL"));
            string brokenFile = Path.GetTempFileName();
            File.WriteAllText(brokenFile, "<Language>");
            // A file that is not well-formed XML gives a read error instead of not-found.
            Assert.Equal(RESULT_CODES.ERROR_FILE_READ, missing.Open(brokenFile));
        }
    }
}
