/*
 * Shows a check-box list of disks so the user can pick which ones to remove. The caller sets
 * Language and DiskInfoCollection. Load translates the captions and fills one row per disk through
 * SetDiskInfo, which MainForm also uses. Each row's Tag is its zero-based index into
 * DiskInfoCollection.Items, and the check handler and OK use it to look up the DiskInfo. Column
 * clicks sort the rows through one shared comparer. OK refuses any selection that includes a
 * system drive; otherwise it stores the checked indexes and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BufAppLogLibrary;
using BufNamedPipeLibrary;

namespace DashboardApp
{
    public partial class RemoveForm : Form
    {
        public LanguageXML.CLanguage Language { get; set; }
        /// <summary>
        /// Zero-based indexes into DiskInfoCollection.Items, listed in the current display order.
        /// Set only when OK is accepted.
        /// </summary>
        public int[] CheckedIndexes;
        public DiskInfoCollection DiskInfoCollection { get; set; }
        /// <summary>
        /// One instance for the form's whole life. Column clicks change its Column and Order, and
        /// Sort then uses them.
        /// </summary>
        private DiskListViewItemComparer diskComparer = new DiskListViewItemComparer();

        public RemoveForm()
        {
            InitializeComponent();
        }

        private void RemoveForm_Load(object sender, EventArgs e)
        {
            SetItemName();
            SetDiskInfo(diskListView, Language, DiskInfoCollection);
        }

        private void SetItemName()
        {
            this.Text = Language.GetLangText("REMOVE_TITLE");
            captionLabel.Text = Language.GetLangText("REMOVE_CAPTION");
            okButton.Text = Language.GetLangText("OK");
            cancelButton.Text = Language.GetLangText("CANCEL");
            diskListView.Columns[0].Text = Language.GetLangText("STATE");
            diskListView.Columns[1].Text = Language.GetLangText("DISK");
            diskListView.Columns[2].Text = Language.GetLangText("DISK_NAME");
            diskListView.Columns[3].Text = Language.GetLangText("DISK_CAPACITY");
            diskListView.ListViewItemSorter = diskComparer;
        }

        /// <summary>
        /// Builds one row per disk in collection order. SubItems[0].Tag holds a state code: 0
        /// normal, 1 powered on, 2 powered off, 3 removed while good, 4 error, 5 removed while in
        /// error, 6 any other status. MainForm fills its disk list with this too.
        /// </summary>
        internal static void SetDiskInfo(ListView diskListView, LanguageXML.CLanguage Language, DiskInfoCollection diskInfoCollection)
        {
            // The disk column shows i + 1 as text and also keeps it as an int Tag. item.Tag stores
            // the zero-based i and is assigned last.
            for (int i = 0; i < diskInfoCollection.Items.Count; i++)
            {
                DiskInfo diskInfo = diskInfoCollection.Items[i];
                // All four sub-items are created up front so that SubItems[0] to [3] can be filled
                // by index.
                ListViewItem item = new ListViewItem(new string[] { "", "", "", "" });
                diskListView.Items.Add(item);
                item.SubItems[1].Text = (i + 1).ToString();
                item.SubItems[1].Tag = (i + 1);
                // Only SS_GOOD and SS_ERROR disks get state text and an icon. Any other status
                // gives a blank row with code 6, grayed only when the disk is disconnected.
                if (diskInfo.DiskStatus == SystemStatus.SS_GOOD || diskInfo.DiskStatus == SystemStatus.SS_ERROR)
                {
                    if (diskInfo.DiskConnected)
                    {
                        if (diskInfo.DiskStatus == SystemStatus.SS_GOOD)
                        {
                            // For a connected good disk, a non-empty name means normal. An empty
                            // name falls back to the power flag: for example, name "" and
                            // DiskPowerOn false gives POWEROFF, Tag 2 and icon 0.
                            if (!String.IsNullOrEmpty(diskInfo.DiskName))
                            {
                                item.SubItems[0].Text = Language.GetLangText("NORMAL");
                                item.SubItems[0].Tag = 0;
                            }
                            else if (diskInfo.DiskPowerOn)
                            {
                                item.SubItems[0].Text = Language.GetLangText("POWERON");
                                item.SubItems[0].Tag = 1;
                            }
                            else
                            {
                                item.SubItems[0].Text = Language.GetLangText("POWEROFF");
                                item.SubItems[0].Tag = 2;
                            }
                        }
                        else
                        {
                            item.SubItems[0].Text = Language.GetLangText("ERROR");
                            item.SubItems[0].Tag = 4;
                        }
                        item.SubItems[2].Text = diskInfo.DiskName;
                        // The formatted text is for display, and the raw DiskCapacityInGB goes
                        // into the Tag next to it.
                        item.SubItems[3].Text = MainForm.GetCapacityText(diskInfo.DiskCapacityInGB);
                        item.SubItems[3].Tag = diskInfo.DiskCapacityInGB;
                    }
                    else
                    {
                        item.SubItems[0].Text = Language.GetLangText("REMOVE");
                        item.SubItems[2].Text = "";
                        item.SubItems[3].Text = "";
                        // Disconnected disks keep -1.0 as their capacity Tag. Status-6 rows set no
                        // capacity Tag at all.
                        item.SubItems[3].Tag = -1.0;
                        if (diskInfo.DiskStatus == SystemStatus.SS_GOOD)
                        {
                            item.SubItems[0].Tag = 3;
                        }
                        else
                        {
                            item.SubItems[0].Tag = 5;
                        }
                        item.BackColor = Color.FromArgb(255, 174, 174, 174);
                    }
                    // The icon follows the status even for a disconnected disk: 0 for good, 1 for
                    // error.
                    if (diskInfo.DiskStatus == SystemStatus.SS_GOOD)
                    {
                        item.ImageIndex = 0;
                    }
                    else
                    {
                        item.ImageIndex = 1;
                    }
                }
                else
                {
                    item.ImageIndex = -1;
                    item.SubItems[0].Text = "";
                    item.SubItems[0].Tag = 6;
                    item.SubItems[2].Text = "";
                    item.SubItems[3].Text = "";
                    if (!diskInfo.DiskConnected)
                    {
                        item.BackColor = Color.FromArgb(255, 174, 174, 174);
                    }
                }
                item.Tag = i;
            }
        }

        private void DiskListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the same column cycles None, Ascending, Descending, None. A new column
            // always starts at Ascending; for example, two clicks on the capacity column give
            // Descending.
            if (e.Column == diskComparer.Column)
            {
                if (diskComparer.Order == SortOrder.None)
                    diskComparer.Order = SortOrder.Ascending;
                else if (diskComparer.Order == SortOrder.Ascending)
                    diskComparer.Order = SortOrder.Descending;
                else
                    diskComparer.Order = SortOrder.None;
            }
            else
            {
                diskComparer.Column = e.Column;
                diskComparer.Order = SortOrder.Ascending;
            }
            // BeginUpdate/EndUpdate hold off repainting until the sort is done.
            diskListView.BeginUpdate();
            diskListView.Sort();
            diskListView.EndUpdate();
        }

        private void DiskListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Rows without a Tag are skipped; SetDiskInfo sets item.Tag only after the row is
            // already in the list.
            if (e.Item.Tag == null)
            {
                return;
            }
            int diskIndex = (int)e.Item.Tag;
            // A disconnected disk cannot stay checked, so its check is undone at once.
            if (!DiskInfoCollection.Items[diskIndex].DiskConnected && e.Item.Checked)
            {
                e.Item.Checked = false;
            }
            // OK is enabled exactly when at least one row is checked; the whole list is rescanned
            // on every change.
            foreach (ListViewItem item in diskListView.Items)
            {
                if (item.Checked)
                {
                    okButton.Enabled = true;
                    return;
                }
            }
            okButton.Enabled = false;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            List<int> checkedIndexes = new List<int>();
            List<int> systemDrives = new List<int>();
            List<int> systemErrorDrives = new List<int>();

            foreach (ListViewItem item in diskListView.Items)
            {
                if (item.Checked)
                {
                    int diskIndex = (int)item.Tag;
                    DiskInfo diskInfo = DiskInfoCollection.Items[diskIndex];
                    // System drives are collected by their 1-based disk number for the warning
                    // text. Broken SSD system drives go to their own list.
                    if (diskInfo.SystemDrive)
                    {
                        if (diskInfo.DiskStatus == SystemStatus.SS_ERROR
                                && diskInfo.DiskStatusDetail == DiskStatusDetail.SSD_BROKEN)
                        {
                            systemErrorDrives.Add(diskIndex + 1);
                        }
                        else
                        {
                            systemDrives.Add(diskIndex + 1);
                        }
                    }
                    checkedIndexes.Add(diskIndex);
                }
            }
            // The broken-drive warning takes precedence and names only the first such disk. For
            // example, if disk 2 (system, SSD_BROKEN) and disk 4 are checked, the message shows 2.
            // With either warning the dialog stays open and CheckedIndexes is untouched.
            if (systemErrorDrives.Count > 0)
            {
                // Literal backslash-n pairs in the language text are turned into real line breaks.
                MessageBox.Show(String.Format(Language.GetLangText("RAID_ERROR_SYSTEM_DRIVE"), systemErrorDrives[0]).Replace("\\n", "\n"),
                        "Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (systemDrives.Count > 0)
            {
                MessageBox.Show(Language.GetLangText("RAID_SYSTEM_DRIVE").Replace("\\n", "\n"), "Dashboard",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            CheckedIndexes = checkedIndexes.ToArray();
            DialogResult = DialogResult.OK;
        }

    }
}
