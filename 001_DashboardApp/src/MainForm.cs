/*
 * Main window that lists the disks reported by the monitoring service over the named pipe and this
 * machine's network adapters, each in a sortable ListView. On Load it sets the texts from the
 * language file, attaches the comparers, enables the admin-only buttons, and then fills both
 * lists. The disk list kept in diskInfoCollection is shared with the S.M.A.R.T. and removal
 * dialogs. The error notices built alongside it feed InfoForm. The option and removal buttons send
 * commands to the service, and a removal reloads the disk list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using BufAppLogLibrary;
using BufNamedPipeLibrary;

namespace DashboardApp
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Must be set before Load, because SetItemName, LoadDiskInfo and LoadNetworkInfo all read
        /// texts from it.
        /// </summary>
        public LanguageXML.CLanguage Language { get; set; }

        /// <summary>
        /// Turns true once the service has answered, so that the terminate command goes only to a
        /// service that is there.
        /// </summary>
        public bool NeedTermCommand { get; private set; }

        /// <summary>
        /// Used only to enable or disable the option and removal buttons.
        /// </summary>
        private bool bAdminUser;
        /// <summary>
        /// Replaced on each LoadDiskInfo, so it is null after any load the service did not answer;
        /// every user of it checks for null.
        /// </summary>
        private DiskInfoCollection diskInfoCollection;
        /// <summary>
        /// Rebuilt on each LoadDiskInfo and handed to InfoForm as is.
        /// </summary>
        private List<InfoForm.EiDispInfo> eiDispInfoList = new List<InfoForm.EiDispInfo>();
        /// <summary>
        /// Each comparer keeps its column and order between header clicks, so the next click can
        /// continue the cycle.
        /// </summary>
        private DiskListViewItemComparer diskComparer = new DiskListViewItemComparer();
        private NetworkListViewItemComparer networkComparer = new NetworkListViewItemComparer();

        /// <summary>
        /// The images are added in index order: 0 is check or link up, and 1 is error or link down;
        /// LoadNetworkInfo sets ImageIndex by that order.
        /// </summary>
        public MainForm(bool bAdminUser, LanguageXML.CLanguage Language)
        {
            InitializeComponent();
            this.bAdminUser = bAdminUser;
            this.Language = Language;
            this.Icon = Properties.Resources.icon_WS_RZ_master;
            diskImageList.Images.Add(Properties.Resources.icon_check_small);
            diskImageList.Images.Add(Properties.Resources.icon_error_small);
            networkImageList.Images.Add(Properties.Resources.icon_link_up);
            networkImageList.Images.Add(Properties.Resources.icon_link_down);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // A key the language file lacks leaves that control's text empty.
            SetItemName();
            diskListView.ListViewItemSorter = diskComparer;
            networkListView.ListViewItemSorter = networkComparer;
            optionButton.Enabled = bAdminUser;
            removeButton.Enabled = bAdminUser;
            LoadDiskInfo();
            LoadNetworkInfo();
        }

        private void SetItemName()
        {
            this.Text = Language.GetLangText("MAIN_TITLE");
            diskLabel.Text = Language.GetLangText("DISK_LIST");
            networkLabel.Text = Language.GetLangText("NETWORK_LIST");
            infoButton.Text = Language.GetLangText("INFO_TITLE");
            smartButton.Text = Language.GetLangText("SMART_TITLE");
            optionButton.Text = Language.GetLangText("OPTION_DISK");
            removeButton.Text = Language.GetLangText("REMOVE_TITLE");
            closeButton.Text = Language.GetLangText("CLOSE");
            // Column indexes follow the order in which the designer added the columns.
            diskListView.Columns[0].Text = Language.GetLangText("STATE");
            diskListView.Columns[1].Text = Language.GetLangText("DISK");
            diskListView.Columns[2].Text = Language.GetLangText("DISK_NAME");
            diskListView.Columns[3].Text = Language.GetLangText("DISK_CAPACITY");
            networkListView.Columns[0].Text = Language.GetLangText("STATE");
            networkListView.Columns[1].Text = Language.GetLangText("NETWORK_NO");
            networkListView.Columns[2].Text = Language.GetLangText("NETWORK_NAME");
            networkListView.Columns[3].Text = Language.GetLangText("IP_ADDRESS");
            networkListView.Columns[4].Text = Language.GetLangText("SUBNET_MASK");
            networkListView.Columns[5].Text = Language.GetLangText("MAC_ADDRESS");
            networkListView.Columns[6].Text = Language.GetLangText("LINK_SPEED");
        }

        /// <summary>
        /// Asks the service for the disks and lists them with the rows RemoveForm builds, and makes
        /// one notice per disk in error. With no service answering, both stay empty.
        /// </summary>
        private void LoadDiskInfo()
        {
            // Both lists are cleared first, so a service that does not answer leaves no stale rows
            // or notices, and the info button ends disabled.
            diskListView.Items.Clear();
            eiDispInfoList.Clear();
            diskInfoCollection = DashboardCommand.GetDiskInfo();
            if (diskInfoCollection == null)
            {
                Logger.Error("No disk information from the service.");
            }
            else
            {
                // Never reset to false, so a later failed reload still lets the terminate command
                // go.
                NeedTermCommand = true;
                RemoveForm.SetDiskInfo(diskListView, Language, diskInfoCollection);
                for (int i = 0; i < diskInfoCollection.Items.Count; i++)
                {
                    if (diskInfoCollection.Items[i].DiskStatus == SystemStatus.SS_ERROR)
                    {
                        // Disk numbers are 1-based, as in the Disk column.
                        InfoForm.EiDispInfo eiDispInfo = new InfoForm.EiDispInfo();
                        eiDispInfo.strHtmlFileName = "disk_error.html";
                        // The third disk (i = 2) gives the parameter "3" and the delegate
                        // parameter 3.
                        eiDispInfo.listParam.Add((i + 1).ToString());
                        eiDispInfo.strButtonText = Language.GetLangText("SMART_TITLE");
                        eiDispInfo.eiDelegate = ShowSmartForm;
                        eiDispInfo.nDelegateParam = i + 1;
                        eiDispInfoList.Add(eiDispInfo);
                    }
                }
            }
            // The info button is usable only while at least one disk is in error.
            infoButton.Enabled = eiDispInfoList.Count > 0;
        }

        /// <summary>
        /// Opens the S.M.A.R.T. dialog over every disk the service gave; nDisk is the disk of the
        /// notice that asks for it, 0 from the main window.
        /// </summary>
        private bool ShowSmartForm(int nDisk)
        {
            using (SmartForm smartForm = new SmartForm())
            {
                smartForm.Language = Language;
                // With no disk data the dialog gets 0 disks rather than failing on null.
                smartForm.MaxDisk = diskInfoCollection == null ? 0 : (uint)diskInfoCollection.Items.Count;
                smartForm.ShowDialog(this);
            }
            return true;
        }

        private void infoButton_Click(object sender, EventArgs e)
        {
            using (InfoForm infoForm = new InfoForm())
            {
                infoForm.Language = Language;
                infoForm.EiDispInfoList = eiDispInfoList;
                infoForm.ShowDialog(this);
            }
        }

        private void smartButton_Click(object sender, EventArgs e)
        {
            ShowSmartForm(0);
        }

        /// <summary>
        /// Shows the options as the service holds them, and sends them back only on OK.
        /// </summary>
        private void optionButton_Click(object sender, EventArgs e)
        {
            bool bShutdown;
            bool bPowerOff;
            // On failure both values stay false, so the dialog then opens with both options off.
            DashboardCommand.GetDiskOption(out bShutdown, out bPowerOff);
            using (DiskOptionForm diskOptionForm = new DiskOptionForm())
            {
                diskOptionForm.Language = Language;
                diskOptionForm.bShutdown = bShutdown;
                diskOptionForm.bPowerOff = bPowerOff;
                if (diskOptionForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The service is written to only on OK; Cancel leaves its options untouched.
                    DashboardCommand.SetDiskOption(diskOptionForm.bShutdown, diskOptionForm.bPowerOff);
                }
            }
        }

        /// <summary>
        /// Sends the disks checked in the dialog to the service, then lists the disks again.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            using (RemoveForm removeForm = new RemoveForm())
            {
                removeForm.Language = Language;
                // An empty collection is passed when the service gave nothing, so the dialog never
                // receives null.
                removeForm.DiskInfoCollection = diskInfoCollection ?? new DiskInfoCollection();
                if (removeForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The list is reloaded after sending, whatever the reply, so rows and notices
                    // match the service's new state.
                    DashboardCommand.RemoveDisk(removeForm.CheckedIndexes);
                    LoadDiskInfo();
                }
            }
        }

        /// <summary>
        /// Lists this machine's network adapters, loopback left out. SubItems[0].Tag is 0 for a
        /// link up and 1 for a link down, SubItems[1].Tag the 1-based number, Tag the row index.
        /// </summary>
        private void LoadNetworkInfo()
        {
            networkListView.Items.Clear();
            // Counts only the adapters that are listed. With a loopback adapter second of three,
            // the others are numbered 1 and 2, with no gap.
            int i = 0;
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                bool bLinkUp = adapter.OperationalStatus == OperationalStatus.Up;
                // The first IPv4 address is shown. An adapter with none gets empty address and
                // mask cells.
                UnicastIPAddressInformation address = adapter.GetIPProperties().UnicastAddresses
                        .FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                // The MAC bytes become two uppercase hex digits each, joined by hyphens. Speed is
                // divided by 1,000,000 with integer division, so 1,000,000,000 shows as "1000
                // Mbps"; a link that is down or has no positive speed shows nothing.
                ListViewItem item = new ListViewItem(new string[] {
                        Language.GetLangText(bLinkUp ? "LINK_UP" : "LINK_DOWN"),
                        (i + 1).ToString(),
                        adapter.Name,
                        address == null ? "" : address.Address.ToString(),
                        address == null ? "" : address.IPv4Mask.ToString(),
                        string.Join("-", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))),
                        bLinkUp && adapter.Speed > 0 ? (adapter.Speed / 1000000) + " Mbps" : "" });
                // The status and number are stored as integers next to their display text.
                item.SubItems[0].Tag = bLinkUp ? 0 : 1;
                item.SubItems[1].Tag = i + 1;
                item.ImageIndex = bLinkUp ? 0 : 1;
                item.Tag = i;
                networkListView.Items.Add(item);
                i++;
            }
        }

        /// <summary>
        /// Below 1000 GB the capacity is shown in GB with one decimal, from there in TB with two.
        /// </summary>
        public static string GetCapacityText(double dCapacityInGB)
        {
            // 512 gives "512.0 GB", and 1500 gives "1.50 TB", after dividing by 1000.
            if (dCapacityInGB < 1000)
            {
                return dCapacityInGB.ToString("F1") + " GB";
            }
            return (dCapacityInGB / 1000).ToString("F2") + " TB";
        }

        /// <summary>
        /// Clicking the same column again cycles Ascending, Descending, None, as in RemoveForm. A
        /// new column always starts Ascending.
        /// </summary>
        private static SortOrder NextSortOrder(bool bSameColumn, SortOrder order)
        {
            // On the same column, Ascending goes to Descending, Descending to None, and None back
            // to Ascending.
            if (!bSameColumn || order == SortOrder.None)
            {
                return SortOrder.Ascending;
            }
            return order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.None;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void diskListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The order is worked out before Column is overwritten, because the same-column test
            // must compare against the previously clicked column.
            diskComparer.Order = NextSortOrder(e.Column == diskComparer.Column, diskComparer.Order);
            diskComparer.Column = e.Column;
            diskListView.Sort();
        }

        private void networkListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Same cycle as the disk list, using the network comparer's own state.
            networkComparer.Order = NextSortOrder(e.Column == networkComparer.Column, networkComparer.Order);
            networkComparer.Column = e.Column;
            networkListView.Sort();
        }
    }
}
