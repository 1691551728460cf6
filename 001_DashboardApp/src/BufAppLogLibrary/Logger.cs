using System;
using System.IO;
using SettingFileLibrary;

namespace BufAppLogLibrary
{
    /// <summary>
    /// アプリケーションログ出力クラス
    /// </summary>
    public class Logger
    {
        private const string LOG_FILE_NAME = "DashboardApp.log";

        private static readonly Logger instance = new Logger();
        private ErrorLogLevel m_logLevel = ErrorLogLevel.Undefined;
        private string m_strDirectory = "";

        public static Logger Instance
        {
            get { return instance; }
        }

        public void SetLogLevel(ErrorLogLevel logLevel)
        {
            m_logLevel = logLevel;
        }

        /// <summary>
        /// The folder is joined to the file name as given, so it must end with a separator. Until
        /// it is set, the log goes to the working folder.
        /// </summary>
        public void SetDirectory(string strDirectory)
        {
            m_strDirectory = strDirectory;
        }

        public static void Notice(string strMessage)
        {
            instance.Write(ErrorLogLevel.Notice, strMessage);
        }

        public static void Error(string strMessage)
        {
            instance.Write(ErrorLogLevel.Error, strMessage);
        }

        public static void ExceptionError(Exception exception)
        {
            instance.Write(ErrorLogLevel.Error, exception.ToString());
        }

        /// <summary>
        /// A level is written when it is at or below the set level; Undefined writes every level.
        /// A failure to write is ignored, so logging never stops the caller.
        /// </summary>
        private void Write(ErrorLogLevel level, string strMessage)
        {
            if (m_logLevel != ErrorLogLevel.Undefined && level > m_logLevel)
            {
                return;
            }

            lock (this)
            {
                try
                {
                    if (m_strDirectory != "")
                    {
                        Directory.CreateDirectory(m_strDirectory);
                    }
                    File.AppendAllText(m_strDirectory + LOG_FILE_NAME, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff")
                            + " [" + level.ToString().ToUpper() + "] " + strMessage + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
