/*
 * Shows S.M.A.R.T. output for each disk in a read-only text box. On load, the form localizes its
 * text and fills a combo box with an "all disks" entry plus one entry per disk up to MaxDisk. It
 * then runs a single scan and caches one trimmed text block per drive in lstSmartInfo. Changing
 * the combo selection re-renders either every cached block or a single one from that cache,
 * without scanning again. Language and MaxDisk must be set before the form is shown.
 */
using BufAppLogLibrary;
using ZenriTec;
using LanguageXML;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DashboardApp
{
    /// <summary>
    /// S.M.A.R.T.詳細表示を行うフォームクラス
    /// </summary>
    public class SmartForm : Form
    {
        /// <summary>
        /// Marker where the wanted part of each drive's output begins. Text before it is cut off.
        /// </summary>
        private const string SMART_HEADER = "=== START OF INFORMATION SECTION ===";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox diskCombo;
        private System.Windows.Forms.TextBox smartText;
        private System.Windows.Forms.Button closeButton;

        public LanguageXML.CLanguage Language { get; set; }
        /// <summary>
        /// Number of disks to offer and scan. With 0, only the "all" entry is added and no scan
        /// runs.
        /// </summary>
        public UInt32 MaxDisk { get; set; }

        /// <summary>
        /// Cached display text per drive, where index i holds disk i + 1.
        /// </summary>
        private List<string> lstSmartInfo = new List<string>();
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SmartForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.diskCombo = new System.Windows.Forms.ComboBox();
            this.smartText = new System.Windows.Forms.TextBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // diskCombo
            // 
            this.diskCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.diskCombo.FormattingEnabled = true;
            this.diskCombo.Location = new System.Drawing.Point(13, 13);
            this.diskCombo.Name = "diskCombo";
            this.diskCombo.Size = new System.Drawing.Size(184, 20);
            this.diskCombo.TabIndex = 0;
            this.diskCombo.SelectedIndexChanged += new System.EventHandler(this.diskCombo_SelectedIndexChanged);
            // 
            // smartText
            // 
            this.smartText.BackColor = System.Drawing.Color.White;
            this.smartText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.smartText.Location = new System.Drawing.Point(12, 39);
            this.smartText.Multiline = true;
            this.smartText.Name = "smartText";
            this.smartText.ReadOnly = true;
            this.smartText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.smartText.Size = new System.Drawing.Size(760, 482);
            this.smartText.TabIndex = 1;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(632, 527);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(140, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // SmartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.smartText);
            this.Controls.Add(this.diskCombo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmartForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "S.M.A.R.T. 詳細";
            this.Load += new System.EventHandler(this.SmartForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// フォームロード時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmartForm_Load(object sender, EventArgs e)
        {
            // The scan runs synchronously inside Load, so the wait cursor covers it.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                // 文字列のローカライズを行う
                Text = Language.GetLangText("SMART_TITLE");
                closeButton.Text = Language.GetLangText("CLOSE");

                // ドライブ選択コンボボックスのローカライズを行う
                diskCombo.Items.Add(Language.GetLangText("DISK_ALL"));
                // Example: with MaxDisk 2, the combo holds the "all" text, then the DISK text
                // followed by 1, then the DISK text followed by 2. Combo index n therefore maps to
                // disk n.
                for (int i = 1; i <= MaxDisk; i++)
                {
                    diskCombo.Items.Add(Language.GetLangText("DISK") + i.ToString());
                }
                // Setting the index raises SelectedIndexChanged while lstSmartInfo is still empty,
                // which briefly renders empty text. The SetSmartInfo(0) call after the scan
                // redraws it with data.
                diskCombo.SelectedIndex = 0;

                if (MaxDisk > 0)
                {
                    // スマートツールの情報を取得する
                    SmartToolManager smartToolManager = new SmartToolManager();
                    smartToolManager.DoScan(MaxDisk);

                    // 取得したスマートの情報を整形して、リストに入れる
                    for (int i = 0; i < smartToolManager.driveData.Count; i++)
                    {
                        // A drive with an empty result shows the localized REMOVE text instead.
                        string strData = Language.GetLangText("REMOVE");

                        if (smartToolManager.driveData[i].cmdResult != "")
                        {
                            // Each pair of line feeds becomes one CRLF, so "a\n\nb" becomes
                            // "a\r\nb". Single line feeds are left as they are.
                            strData = smartToolManager.driveData[i].cmdResult.Replace("\n\n", "\r\n");

                            //  スマートサマリーの実行結果には、大本体、統合NAS、BOOT、DOWNLOADの4種類の結果が含まれている場合があるのでSMART_HEADERから始まる文字列の部分だけ取り出す
                            int nIdx = strData.IndexOf(SMART_HEADER);
                            // If the marker is absent, the whole result is kept.
                            if (nIdx >= 0)
                            {
                                strData = strData.Substring(nIdx);
                            }
                        }

                        // One entry is added for each drive the scan returned, which need not
                        // equal MaxDisk. SetSmartInfo checks the index against this count.
                        lstSmartInfo.Add(strData);
                    }
                }

                // スマート情報のテキストフィールドに表示する
                SetSmartInfo(0);
            }
            catch (Exception exception)
            {
                // エラー情報を設定
                BufAppLogLibrary.Logger.ExceptionError(exception);
            }

            Cursor.Current =System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// ドライブ選択のコンボボックス変更を感知して、スマート情報テキストフィールドの表示を切り替える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void diskCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSmartInfo(diskCombo.SelectedIndex);
        }

        /// <summary>
        /// スマート情報の取得
        /// </summary>
        /// <param name="nIdx">ディスク番号0:全ディスク　1~:各ディスク</param>
        /// <returns></returns>
        private bool SetSmartInfo(int nIdx)
        {
            bool bRet = false;

            string strText = "";

            string strDiskOrg = Language.GetLangText("DISK");
            string strDiskParam = "====================================\r\n";
            string strDiskParam2 = "{0}\r\n";
            // The localized DISK text is joined into a format string, so the result has a "{0}"
            // slot for the disk number. Example with "Disk ": a line of equals signs, "Disk 1",
            // another line of equals signs, then a blank line. Braces in the localized text would
            // be read as format items.
            string strDisk = strDiskParam + strDiskOrg + strDiskParam2 + strDiskParam + "\r\n";

            // Index 0 lists every cached drive in order, each under its own banner and followed by
            // three line breaks.
            if (nIdx == 0)
            {
                for (int i = 0; i < lstSmartInfo.Count; i++)
                {
                    strText += string.Format(strDisk, (i + 1).ToString());

                    if (lstSmartInfo[i] != null)
                    {
                        strText += lstSmartInfo[i];
                    }

                    strText += "\r\n\r\n\r\n";
                }
            }
            else
            {
                // nIdx is 1-based here. A disk beyond the cached count leaves the text box empty.
                if (nIdx <= lstSmartInfo.Count)
                {
                    strText += string.Format(strDisk, nIdx.ToString());

                    if (lstSmartInfo[nIdx - 1] != null)
                    {
                        strText += lstSmartInfo[nIdx - 1];
                    }
                }
            }

            smartText.Text = strText;

            return bRet;
        }
    }
}
