/*
 * Shows a list of EiDispInfo entries one at a time in a dialog. Each entry names an HTML file,
 * which is read from a culture folder (with en-US as the fallback), has its parameters
 * substituted, and is rendered in a WebBrowser. Previous and Next move through the list by calling
 * SwitchEiDispInfo. SwitchEiDispInfo is also the only place that updates the current index and
 * sets which buttons are shown and enabled. The function button runs the current entry's EXE
 * and/or delegate, and counts down a use limit stored on the entry itself. Language and
 * EiDispInfoList must both be set before the form loads, because the Load handler uses both.
 */
using BufAppLogLibrary;
using LanguageXML;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DashboardApp
{
    /// <summary>
    /// インフォメーションを表示するフォームクラス
    /// </summary>
    public class InfoForm : Form
    {
        // HTMLファイルの格納パスを指定
        public const string PATH_HTML = @"C:\Program Files (x86)\PELNOTIA\WSUtil\micon\bin\html\";

        /// <summary>
        /// Entries to show, in display order. The list is assigned through EiDispInfoList, and the
        /// form works on the same entry objects, so run counts decremented here stay visible to the
        /// caller.
        /// </summary>
        private List<EiDispInfo> m_eiDispInfoList;
        /// <summary>
        /// Index of the entry currently displayed. It changes only when SwitchEiDispInfo succeeds,
        /// so a failed switch leaves the previous page and index in place.
        /// </summary>
        private int m_nEiDispInfoIdx;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button funcButton;
        private System.Windows.Forms.Button prevButton;
        private System.Windows.Forms.Button nextButton;

        /// <summary>
        /// Supplies the localized UI strings and the culture name that selects the HTML folder.
        /// </summary>
        public LanguageXML.CLanguage Language { get; set; }

        public List<EiDispInfo> EiDispInfoList
        {
            get { return m_eiDispInfoList; }
            set { m_eiDispInfoList = value; }
        }
 
        #region 各種メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InfoForm()
        {
            InitializeComponent();

            // カレントのインフォ・メッセージのインデックスを保持する変数の初期化
            m_nEiDispInfoIdx = 0;
        }

        /// <summary>
        /// インフォメーション画面ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InfoForm_Load(object sender, EventArgs e)
        {
            // Form上のフォントをロケールに対応したものに変更する
            SetItemName();

            // 初期画面の表示処理
            SwitchEiDispInfo(m_nEiDispInfoIdx);
        }

        /// <summary>
        /// フォーム上アイテムのフォント変更（ロケールの変更に伴う）
        /// </summary>
        private void SetItemName()
        {
            // タイトル
            this.Text = Language.GetLangText("INFO_TITLE");

            // ボタン
            closeButton.Text = Language.GetLangText("CLOSE");
            // The function button gets no text here. SwitchEiDispInfo sets it for each entry.
            prevButton.Text = Language.GetLangText("PREV");
            nextButton.Text = Language.GetLangText("NEXT");
        }

        #region 各種イベント
        /// <summary>
        /// 「前へ」ボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント駆動元</param>
        /// <param name="e"></param>
        private void prevButton_Click(object sender, EventArgs e)
        {
            // 画面表示を切り替える
            SwitchEiDispInfo(m_nEiDispInfoIdx - 1);
        }

        /// <summary>
        /// 「次へ」ボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント駆動元</param>
        /// <param name="e"></param>
        private void nextButton_Click(object sender, EventArgs e)
        {
            // 画面表示を切り替える
            SwitchEiDispInfo(m_nEiDispInfoIdx + 1);
        }

        /// <summary>
        /// 機能ボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント駆動元</param>
        /// <param name="e"></param>
        private void funcButton_Click(object sender, EventArgs e)
        {
            // Count < index + 1 is the same test as index >= Count. With an empty list, or an
            // index outside the list, the click does nothing.
            if (m_eiDispInfoList.Count < m_nEiDispInfoIdx + 1 || m_nEiDispInfoIdx < 0)
            {
                return;
            }

            // カーソルをくるくるにして処理中を表現
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            try
            {
                EiDispInfo eiDispInfo = m_eiDispInfoList[m_nEiDispInfoIdx];

                // パス指定がある場合は、プロセス起動を行う
                if (eiDispInfo.strExePath != "")
                {
                    // An empty path means no process. When an entry has both a path and a
                    // delegate, both run, with the process started first.
                    ExecProcess(eiDispInfo.strExePath);
                }

                // デリゲートが指定されている場合は、機能実行を行う
                if (eiDispInfo.eiDelegate != null)
                {
                    // The delegate's bool result is not used.
                    eiDispInfo.eiDelegate(eiDispInfo.nDelegateParam);
                }

                // 実行回数を制限している場合は、そのカウントを更新
                if (m_eiDispInfoList[m_nEiDispInfoIdx].nExecFuncCnt > 0)
                {
                    m_eiDispInfoList[m_nEiDispInfoIdx].nExecFuncCnt--;

                    // 実行可能回数を使い切った場合は、機能ボタンを非活性に変更する
                    if (m_eiDispInfoList[m_nEiDispInfoIdx].nExecFuncCnt == 0)
                    {
                        funcButton.Enabled = false;
                    }
                }
            }
            catch (Exception exception)
            {
                // エラー情報を設定
                BufAppLogLibrary.Logger.ExceptionError(exception);
            }

            // カーソルをくるくる停止
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion // #region 各種イベント

        /// <summary>
        /// インフォメーション画面表示を更新する
        /// </summary>
        /// <param name="nInfoIdx">情報リストインデックス</param>
        public bool SwitchEiDispInfo(int nInfoIdx)
        {
            // Becomes true only after the page is rendered and the buttons are updated. Every
            // early return and every logged exception leaves it false.
            bool bRet = false;

            try
            {
                // インデックスが指定範囲を超える場合と、負数の場合はエラー判定
                if (m_eiDispInfoList.Count < nInfoIdx + 1 || nInfoIdx < 0)
                {
                    // Returning here leaves m_nEiDispInfoIdx and the shown page unchanged, which
                    // is what keeps Previous and Next from going past either end.
                    return false;
                }

                // メッセージ情報リストから情報を取得
                EiDispInfo eiDispInfo = m_eiDispInfoList[nInfoIdx];

                // 表示メッセージを切り替える
                string szCulture = Language.GetCultureText();
                // Builds PATH_HTML, then the culture folder, then the file name. If the file is
                // missing there, the en-US folder is tried next. If it is missing in both, the
                // method returns false.
                string szPath = PATH_HTML + szCulture + @"\";
                szPath = szPath + eiDispInfo.strHtmlFileName;

                if (File.Exists(szPath) == false)
                {
                    szPath = PATH_HTML + @"en-US\";
                    szPath = szPath + eiDispInfo.strHtmlFileName;
                    if (File.Exists(szPath) == false)
                    {
                        return false;
                    }
                }

                // 表示HTMLファイルの内容から表示文字列を作成する（Shift_JISで読み込み、文字列を置き換えて表示）
                StreamReader streamReader = new StreamReader(szPath, Encoding.GetEncoding("Shift_JIS"));
                string strHtml = streamReader.ReadToEnd();
                streamReader.Close();

                // 表示文字列にパラメータがあれば、パラメータを置き換える
                if (eiDispInfo.listParam != null)
                {
                    // string.Format treats {0} to {2} in the HTML as placeholders. Any literal
                    // brace in the HTML, such as in CSS, must be doubled, or Format throws; that
                    // exception is caught below and the switch fails. A list with 0 or more than 3
                    // entries skips substitution, and the HTML is shown as read.
                    if (eiDispInfo.listParam.Count == 1)
                    {
                        strHtml = string.Format(strHtml, eiDispInfo.listParam[0]);
                    }
                    else if (eiDispInfo.listParam.Count == 2)
                    {
                        strHtml = string.Format(strHtml, eiDispInfo.listParam[0], eiDispInfo.listParam[1]);
                    }
                    else if (eiDispInfo.listParam.Count == 3)
                    {
                        strHtml = string.Format(strHtml, eiDispInfo.listParam[0], eiDispInfo.listParam[1], eiDispInfo.listParam[2]);
                    }
                }

                // The first page is loaded through DocumentText. Later switches clear the existing
                // document and write the new HTML into it.
                if (webBrowser.Document == null)
                {
                    webBrowser.DocumentText = strHtml;
                }
                else
                {
                    webBrowser.Document.OpenNew(true);
                    webBrowser.Document.Write(strHtml);
                }

                // 機能ボタン指定があれば表示する
                if (eiDispInfo.strButtonText != "")
                {
                    funcButton.Visible = true;
                    funcButton.Text = eiDispInfo.strButtonText;

                    // デリゲートが指定されている場合は、ボタンを活性化
                    if (eiDispInfo.strExePath != "" || eiDispInfo.eiDelegate != null)
                    {
                        // 実行可能回数が残っている場合は、ボタンを活性化する
                        if (eiDispInfo.nExecFuncCnt != 0)
                        {
                            funcButton.Enabled = true;
                        }
                        else
                        {
                            funcButton.Enabled = false;
                        }
                    }
                    // 指定がない場合はボタンを非活性
                    else
                    {
                        funcButton.Enabled = false;
                    }
                }
                else
                {
                    funcButton.Visible = false;
                }

                // フォーム下部の前へ・次へボタンをコントロールする
                if (m_eiDispInfoList.Count > 1)
                {
                    prevButton.Visible = true;
                    nextButton.Visible = true;

                    if (nInfoIdx == 0)
                    {
                        prevButton.Enabled = false;
                        nextButton.Enabled = true;
                    }
                    else if (nInfoIdx + 1 == m_eiDispInfoList.Count)
                    {
                        prevButton.Enabled = true;
                        nextButton.Enabled = false;
                    }
                    else
                    {
                        prevButton.Enabled = true;
                        nextButton.Enabled = true;
                    }
                }
                else
                {
                    prevButton.Visible = false;
                    nextButton.Visible = false;
                }

                // The index is stored last, so any failure above leaves the old index in force.
                m_nEiDispInfoIdx = nInfoIdx;
                bRet = true;
            }
            catch (Exception exception)
            {
                // エラー情報を設定
                BufAppLogLibrary.Logger.ExceptionError(exception);
            }

            return bRet;
        }

        /// <summary>
        /// プロセスを起動する
        /// </summary>
        /// <param name="strPath">EXEのパス</param>
        /// <returns></returns>
        private bool ExecProcess(string strPath)
        {
            // Returns true once Process.Start returns without throwing. Its only caller ignores
            // this result.
            bool bRet = false;

            try
            {
                ProcessStartInfo procInfo = new ProcessStartInfo();
                procInfo.FileName = strPath;
                procInfo.CreateNoWindow = true;
                // With shell execute on, the path can be anything the shell can open, not only an
                // executable.
                procInfo.UseShellExecute = true;
                // Process.Start can return null when no new process is created, hence the
                // null-conditional. Dispose only releases the handle and does not end the started
                // process.
                Process.Start(procInfo)?.Dispose();

                bRet = true;
            }
            catch (Exception exception)
            {
                // エラー情報を設定
                BufAppLogLibrary.Logger.ExceptionError(exception);
            }

            return bRet;
        }
        #endregion // #region 各種メソッド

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
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.closeButton = new System.Windows.Forms.Button();
            this.funcButton = new System.Windows.Forms.Button();
            this.prevButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.AllowNavigation = false;
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(12, 12);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(595, 103);
            this.webBrowser.TabIndex = 0;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.closeButton.Location = new System.Drawing.Point(507, 124);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // funcButton
            // 
            this.funcButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.funcButton.Location = new System.Drawing.Point(269, 124);
            this.funcButton.Name = "funcButton";
            this.funcButton.Size = new System.Drawing.Size(232, 23);
            this.funcButton.TabIndex = 3;
            this.funcButton.UseVisualStyleBackColor = true;
            this.funcButton.Click += new System.EventHandler(this.funcButton_Click);
            // 
            // prevButton
            // 
            this.prevButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.prevButton.Location = new System.Drawing.Point(12, 124);
            this.prevButton.Name = "prevButton";
            this.prevButton.Size = new System.Drawing.Size(94, 23);
            this.prevButton.TabIndex = 1;
            this.prevButton.Text = "前へ";
            this.prevButton.UseVisualStyleBackColor = true;
            this.prevButton.Click += new System.EventHandler(this.prevButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.nextButton.Location = new System.Drawing.Point(113, 124);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(94, 23);
            this.nextButton.TabIndex = 2;
            this.nextButton.Text = "次へ";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // InfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(619, 159);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.prevButton);
            this.Controls.Add(this.funcButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.webBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "インフォメーション";
            this.Load += new System.EventHandler(this.InfoForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// インフォメーション画面表示情報保持クラス
        /// </summary>
        public class EiDispInfo
        {
            /// <summary>
            /// Name of the HTML file, looked up inside the culture folder under PATH_HTML.
            /// </summary>
            public string strHtmlFileName;       // HTMLファイル名
            /// <summary>
            /// Values for placeholders {0} to {2} in the HTML. Only lists of 1 to 3 items are
            /// applied.
            /// </summary>
            public List<string> listParam;       // パラメータリスト
            /// <summary>
            /// An empty string hides the function button.
            /// </summary>
            public string strButtonText;         // 機能ボタンの表示文字列
            /// <summary>
            /// An empty string means no process is started.
            /// </summary>
            public string strExePath;            // プロセス起動対象のEXEパス
            public EiDelegate eiDelegate;        // デリゲート
            public int nDelegateParam;           // デリゲートに引き渡すパラメータ
            /// <summary>
            /// Remaining clicks allowed on the function button. 0 disables it, and a negative value
            /// means unlimited.
            /// </summary>
            public int nExecFuncCnt;             // 機能ボタン実行可能回数(負数は無制限)

            /// <summary>
            /// These defaults give an entry with no button, no action, no parameters and an
            /// unlimited run count, so only strHtmlFileName has to be set.
            /// </summary>
            public EiDispInfo()
            {
                listParam = new List<string>();
                strHtmlFileName = "";
                strButtonText = "";
                strExePath = "";
                eiDelegate = null;
                nDelegateParam = 0;

                // 機能ボタンの実行回数の初期値に-1を指定する
                nExecFuncCnt = -1;
            }
        }

        /// <summary>
        /// インフォメーション画面の機能ボタン押下時に呼出しを行うデリゲート定義
        /// </summary>
        /// <param name="nParam"></param>
        /// <returns></returns>
        public delegate bool EiDelegate(Int32 nParam);
    }
}
