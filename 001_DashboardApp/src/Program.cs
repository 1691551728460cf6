/*
 * Sets up logging and loads the language file. Next it checks whether the current user belongs to
 * the local Administrators group and is not a guest. It then runs MainForm only if a machine-wide
 * named mutex can be taken; otherwise it shows a notice. Any exception from the membership lookup,
 * the mutex or the form loop is logged and shown with its whole inner-exception chain. The
 * language file is closed on both the normal and the caught-failure path.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Principal;
using System.DirectoryServices.AccountManagement;
using System.Threading;
using BufAppLogLibrary;

namespace DashboardApp
{
    static class Program
    {
        private static Mutex MultiLaunchGuard { get; set; }

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Logger.Instance.SetLogLevel(SettingFileLibrary.ErrorLogLevel.Undefined);
            // Log files go under the current user's Personal folder.
            Logger.Instance.SetDirectory(
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Contoso\WSUtil\micon\log" + @"\");
            Logger.Notice("Application launch.");

            LanguageXML.CLanguage Language = new LanguageXML.CLanguage();
            // A failed open is only logged, and startup continues with the same language object.
            if (Language.Open("LanguageDashboardApp.xml_") != RESULT_CODES.NO_ERROR)
            {
                Logger.Error("Language file open failed.");
            }

            // Passed to MainForm. It becomes true only when both checks below pass.
            bool bAdminUser = false;
            try
            {
                PrincipalContext pcAdmin = new PrincipalContext(ContextType.Machine, null);
                UserPrincipal userPrincipal = UserPrincipal.Current;
                GroupPrincipal groupPrincipal = GroupPrincipal.FindByIdentity(pcAdmin, "Administrators");
                WindowsPrincipal windowsPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                // Group membership alone is not enough: an account that also holds the Guest role
                // stays non-admin.
                if (userPrincipal.IsMemberOf(groupPrincipal))
                {
                    if (!windowsPrincipal.IsInRole(WindowsBuiltInRole.Guest))
                    {
                        bAdminUser = true;
                    }
                }

                // This runs after the group lookup, so an exception there stops the launch before
                // the mutex is tried.
                if (MultiLaunchCheck())
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    MainForm mainForm = new MainForm(bAdminUser, Language);
                    Application.Run(mainForm);
                    // Application.Run returns when the main form closes. The form's
                    // NeedTermCommand flag then decides whether a terminate command is sent.
                    if (mainForm.NeedTermCommand)
                    {
                        BufNamedPipeLibrary.DashboardCommand.SendTerminate();
                    }
                }
                else
                {
                    MessageBox.Show(Language.GetLangText("MULTI_LAUNCH"), "Dashboard", MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                Logger.ExceptionError(ex);
                string msg = String.Empty;
                // Walks from the outermost exception inward and puts each message on its own line.
                for (Exception ex2 = ex; ex2 != null; ex2 = ex2.InnerException)
                {
                    msg += ex2.Message + Environment.NewLine;
                }
                MessageBox.Show(msg, "Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Language.Close();
            Logger.Notice("Application exit.");
        }

        /// <summary>
        /// 多重起動防止処理
        /// </summary>
        /// <returns>多重起動なしならtrue、多重起動時ならfalse</returns>
        private static bool MultiLaunchCheck()
        {
            // Returns true only when the mutex was created and taken by this process.
            bool result = true;
            try
            {
                // The Global\ prefix makes the mutex visible across all sessions on the machine,
                // so a second launch from another session is blocked as well.
                string name = @"Global\ContosoDashboardApplication";
                // The mutex is kept in a static property so it stays reachable while the
                // application runs.
                MultiLaunchGuard = new Mutex(false, name);
            }
            catch
            {
                result = false;
            }

            // WaitOne(0) tries to take the mutex without waiting. False means another process
            // holds it. A failure to create the mutex is also treated as already running.
            if (result && !MultiLaunchGuard.WaitOne(0, false))
            {
                result = false;
            }

            if (!result)
            {
                Logger.Notice("The application has already been started.");
            }
            return result;
        }
    }
}
