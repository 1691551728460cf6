/*
 * Edits two on/off options in a modal dialog. The caller sets Language, bShutdown and bPowerOff
 * before showing it. Load translates the captions and copies the two flags into the check boxes.
 * OK copies the boxes back into the flags and closes the dialog with DialogResult.OK. Cancel
 * closes it and leaves the flags as they were.
 */
using System;
using System.Windows.Forms;

namespace DashboardApp
{
    public partial class DiskOptionForm : Form
    {
        public LanguageXML.CLanguage Language { get; set; }

        public bool bShutdown { get; set; }
        public bool bPowerOff { get; set; }

        public DiskOptionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SetItemName reads Language directly, so Language must be assigned before the form is
        /// shown.
        /// </summary>
        private void DiskOptionForm_Load(object sender, EventArgs e)
        {
            SetItemName();

            shutdownCheck.Checked = bShutdown;
            powerOffCheck.Checked = bPowerOff;
        }

        private void SetItemName()
        {
            this.Text = Language.GetLangText("OPTION_DISK");
            shutdownCheck.Text = Language.GetLangText("FORCE_SHUTDOWN");
            powerOffCheck.Text = Language.GetLangText("HDD_POWEROFF");
            okButton.Text = Language.GetLangText("OK");
            cancelButton.Text = Language.GetLangText("CANCEL");
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A prompt appears only when shutdown goes from off to on. If the user declines, the
            // box is cleared and the dialog stays open with both flags unchanged.
            if (shutdownCheck.Checked && !bShutdown)
            {
                if (DialogResult.Yes != MessageBox.Show(Language.GetLangText("SHUTDOWN_CHECK"), this.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    this.shutdownCheck.Checked = false;
                    return;
                }
            }
            bShutdown = shutdownCheck.Checked;
            bPowerOff = powerOffCheck.Checked;

            DialogResult = DialogResult.OK;
        }
    }
}
