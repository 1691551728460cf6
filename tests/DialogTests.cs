using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DashboardApp;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Acts once on the first open form that fits, from the message loop of the dialog that
        /// the test is about to open.
        /// </summary>
        private static void WhenShown<T>(Action<T> act, Func<T, bool> fits = null) where T : Form
        {
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (fits == null || fits(f)));
                if (form != null)
                {
                    // The handler unhooks itself before acting, so it fires only once even when
                    // act opens another dialog whose loop raises Idle again.
                    Application.Idle -= handler;
                    act(form);
                }
            };
            Application.Idle += handler;
        }

        private static void Click(Control parent, string buttonName)
        {
            DashboardAppTests.Find<Button>(parent, buttonName).PerformClick();
        }

        /// <summary>
        /// Lays a notice file where InfoForm finds it under MONO_IOMAP=all, as README's start
        /// does: File.Exists looks PATH_HTML up as one literal name in the working folder, while
        /// reading maps its backslashes to folders.
        /// </summary>
        private static void LayHtml(string fileName, string html)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The real folder is made with slashes, so it nests as folders on disk.
            string folder = (InfoForm.PATH_HTML + @"en-US\").Replace('\\', '/');
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + fileName, html);
            // The symlink's name keeps the backslashes, so the literal-name File.Exists lookup
            // finds it.
            ProcessStartInfo ln = new ProcessStartInfo("ln", "-sf \"" + folder + fileName + "\" \""
                    + InfoForm.PATH_HTML + @"en-US\" + fileName + "\"");
            ln.UseShellExecute = false;
            Process.Start(ln).WaitForExit();
        }

        private static string UseSmartctlStandIn()
        {
            // A fresh folder per call keeps scripts from different runs apart.
            string folder = Path.Combine(Path.GetTempPath(), "smartctl-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string script = Path.Combine(folder, "smartctl");
            // The script exits 2 with no output for /dev/sdc. For any other device it prints a
            // banner, a blank line, the information header and the device it got as its second
            // argument.
            File.WriteAllText(script, "#!/bin/sh\n[ \"$2\" = /dev/sdc ] && exit 2\n"
                    + "printf 'banner\\n\\n=== START OF INFORMATION SECTION ===\\n\\nDevice: %s\\n' \"$2\"\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first makes this script win over any smartctl already on PATH.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            // The previous PATH is returned so the caller can restore it in a finally block.
            return path;
        }

        [Fact]
        public void InformationShowsANoticePerDiskInErrorWhoseButtonOpensSmart()
        {
            // The notice text is copied from the html folder beside the test assembly.
            LayHtml("disk_error.html", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "html/en-US/disk_error.html")));
            using (new ServiceStandIn())
            using (MainForm mainForm = DashboardAppTests.ShowMainForm(false))
            {
                bool bSmartShown = false;
                string funcText = null;
                WhenShown<InfoForm>(infoForm =>
                {
                    Button funcButton = DashboardAppTests.Find<Button>(infoForm, "funcButton");
                    // funcText stays null unless the button can be used, so the later assertion
                    // also checks that the button is visible and enabled.
                    funcText = funcButton.Visible && funcButton.Enabled ? funcButton.Text : null;
                    // The SmartForm handler is registered before the click, so it is already
                    // waiting when that form appears.
                    WhenShown<SmartForm>(smartForm => { bSmartShown = true; smartForm.Close(); });
                    funcButton.PerformClick();
                    infoForm.Close();
                });
                Assert.True(DashboardAppTests.Find<Button>(mainForm, "infoButton").Enabled);
                Click(mainForm, "infoButton");
                Assert.Equal("S.M.A.R.T. details", funcText);
                Assert.True(bSmartShown);
            }
        }

        [Fact]
        public void InfoFormPagesAndCountsTheFunctionButton()
        {
            // The page text "{0}-{1}" needs two parameters.
            LayHtml("params.html", "{0}-{1}");
            int nCalls = 0;
            List<InfoForm.EiDispInfo> notices = new List<InfoForm.EiDispInfo>();
            foreach (string[] listParam in new[] { new[] { "a", "b" }, new[] { "c", "d" }, new[] { "e" } })
            {
                InfoForm.EiDispInfo notice = new InfoForm.EiDispInfo();
                notice.strHtmlFileName = "params.html";
                notice.listParam.AddRange(listParam);
                notice.strButtonText = "Run";
                // Each press adds nDelegateParam, 1, to nCalls, and a notice allows nExecFuncCnt,
                // 2, presses.
                notice.eiDelegate = nParam => { nCalls += nParam; return true; };
                notice.nDelegateParam = 1;
                notice.nExecFuncCnt = 2;
                notices.Add(notice);
            }
            using (InfoForm infoForm = new InfoForm())
            {
                infoForm.Language = DashboardAppTests.OpenLanguage();
                infoForm.EiDispInfoList = notices;
                infoForm.Show();
                Button prevButton = DashboardAppTests.Find<Button>(infoForm, "prevButton");
                Button nextButton = DashboardAppTests.Find<Button>(infoForm, "nextButton");
                Button funcButton = DashboardAppTests.Find<Button>(infoForm, "funcButton");
                Assert.False(prevButton.Enabled);
                Assert.True(nextButton.Enabled);

                // Two presses use up the count; the page keeps it when paged back to.
                funcButton.PerformClick();
                funcButton.PerformClick();
                // Two presses of 1 each give 2, and the count of 2 is then used up.
                Assert.Equal(2, nCalls);
                Assert.False(funcButton.Enabled);
                nextButton.PerformClick();
                // The second notice has its own unused count, so its button is enabled again.
                Assert.True(funcButton.Enabled);
                Assert.True(prevButton.Enabled && nextButton.Enabled);
                prevButton.PerformClick();
                // Back on the first notice, its spent count still disables the button.
                Assert.False(funcButton.Enabled);

                // One parameter leaves {1} unfilled: the format fails and the page stays.
                Assert.False(infoForm.SwitchEiDispInfo(2));
                // The buttons still show the first page, which proves the page did not change.
                Assert.False(prevButton.Enabled);
                Assert.True(nextButton.Enabled);
                // Index 3 is past the three notices and also gives false.
                Assert.False(infoForm.SwitchEiDispInfo(3));
            }
        }

        [Fact]
        public void SmartShowsWhatSmartctlPrintsFromItsHeaderPerDisk()
        {
            // The previous PATH is kept here and restored in the finally block even if an
            // assertion fails.
            string path = UseSmartctlStandIn();
            try
            {
                using (new ServiceStandIn())
                using (MainForm mainForm = DashboardAppTests.ShowMainForm(false))
                {
                    string allDisks = null;
                    string secondDisk = null;
                    WhenShown<SmartForm>(smartForm =>
                    {
                        TextBox smartText = DashboardAppTests.Find<TextBox>(smartForm, "smartText");
                        allDisks = smartText.Text;
                        // Index 2 shows disk 2 alone, without the trailing blank lines.
                        DashboardAppTests.Find<ComboBox>(smartForm, "diskCombo").SelectedIndex = 2;
                        secondDisk = smartText.Text;
                        smartForm.Close();
                    });
                    Click(mainForm, "smartButton");
                    string rule = "====================================\r\n";
                    // Each disk block is a rule, a "Disk n" line and a rule, then smartctl's
                    // output from the information header on, with the banner dropped and the
                    // script's own "\n" endings kept. Three CRLFs follow each block. Disk 3, for
                    // which the script prints nothing, shows Removed, the state the disk list
                    // gives it.
                    Assert.Equal(rule + "Disk 1\r\n" + rule + "\r\n=== START OF INFORMATION SECTION ===\r\nDevice: /dev/sda\n\r\n\r\n\r\n"
                            + rule + "Disk 2\r\n" + rule + "\r\n=== START OF INFORMATION SECTION ===\r\nDevice: /dev/sdb\n\r\n\r\n\r\n"
                            + rule + "Disk 3\r\n" + rule + "\r\nRemoved\r\n\r\n\r\n", allDisks);
                    Assert.Equal(rule + "Disk 2\r\n" + rule + "\r\n=== START OF INFORMATION SECTION ===\r\nDevice: /dev/sdb\n", secondDisk);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void OptionsAreReadFromTheServiceAndSentBackOnOkOnly()
        {
            using (ServiceStandIn service = new ServiceStandIn())
            using (MainForm mainForm = DashboardAppTests.ShowMainForm(true))
            {
                WhenShown<DiskOptionForm>(optionForm =>
                {
                    DashboardAppTests.Find<CheckBox>(optionForm, "powerOffCheck").Checked = true;
                    // OK sends the two options in the order shutdown, power off, so the expected
                    // command is False True.
                    Click(optionForm, "okButton");
                });
                Click(mainForm, "optionButton");
                bool bPowerOff = false;
                WhenShown<DiskOptionForm>(optionForm =>
                {
                    bPowerOff = DashboardAppTests.Find<CheckBox>(optionForm, "powerOffCheck").Checked;
                    DashboardAppTests.Find<CheckBox>(optionForm, "powerOffCheck").Checked = false;
                    // Cancel sends nothing, so the change made just above is not sent.
                    Click(optionForm, "cancelButton");
                });
                Click(mainForm, "optionButton");

                Assert.True(bPowerOff);
                // Five lines are the first output line, the startup GET_DISK_INFO and the three
                // option commands.
                ServiceStandIn.WaitFor(() => service.Lines.Count >= 5);
                Assert.Equal(new[] { "GET_DISK_OPTION", "SET_DISK_OPTION False True", "GET_DISK_OPTION" }, service.Lines.Skip(2));
            }
            using (MainForm mainForm = DashboardAppTests.ShowMainForm(false))
            {
                // A non-admin window disables both the option and removal buttons.
                Assert.False(DashboardAppTests.Find<Button>(mainForm, "optionButton").Enabled);
                Assert.False(DashboardAppTests.Find<Button>(mainForm, "removeButton").Enabled);
            }
        }

        [Fact]
        public void RemovalSendsTheCheckedDisksAndRefusesASystemDrive()
        {
            using (ServiceStandIn service = new ServiceStandIn())
            using (MainForm mainForm = DashboardAppTests.ShowMainForm(true))
            {
                bool bMessageShown = false;
                bool bStillOpen = false;
                WhenShown<RemoveForm>(removeForm =>
                {
                    // Row 0 is the system disk, which removal refuses.
                    DashboardAppTests.Find<ListView>(removeForm, "diskListView").Items[0].Checked = true;
                    // The message box is found as any open form that is neither the removal dialog
                    // nor the main window. Its handler is registered before OK, so it is already
                    // waiting when the box appears.
                    WhenShown<Form>(messageBox => { bMessageShown = true; messageBox.Close(); },
                            form => !(form is RemoveForm) && !(form is MainForm));
                    Click(removeForm, "okButton");
                    // CheckedIndexes stays null and the dialog stays visible after the refusal.
                    bStillOpen = removeForm.Visible && removeForm.CheckedIndexes == null;
                    Click(removeForm, "cancelButton");
                });
                Click(mainForm, "removeButton");
                Assert.True(bMessageShown);
                Assert.True(bStillOpen);

                WhenShown<RemoveForm>(removeForm =>
                {
                    // Row 1, the broken disk, can be removed.
                    DashboardAppTests.Find<ListView>(removeForm, "diskListView").Items[1].Checked = true;
                    Click(removeForm, "okButton");
                });
                Click(mainForm, "removeButton");
                ServiceStandIn.WaitFor(() => service.Lines.Count >= 4);
                // REMOVE_DISK carries the 0-based index 1, and the main window then asks again for
                // the disk list.
                Assert.Equal(new[] { "GET_DISK_INFO", "REMOVE_DISK 1", "GET_DISK_INFO" }, service.Lines.Skip(1));
                Assert.Equal("Removed", DashboardAppTests.Find<ListView>(mainForm, "diskListView").Items[1].Text);
            }
        }
    }
}
