using System;
using System.IO;
using System.IO.Pipes;
using System.Xml.Serialization;
using BufAppLogLibrary;

namespace BufNamedPipeLibrary
{
    /// <summary>
    /// ディスク監視サービスへのコマンド送信クラス。
    /// Each command is one connection: the command goes as one line, and the service answers and
    /// closes. A service that does not answer within the connect timeout gives null or false.
    /// </summary>
    public static class DashboardCommand
    {
        public const string PIPE_NAME = "ContosoDiskMonitorService";
        public const string CMD_GET_DISK_INFO = "GET_DISK_INFO";
        public const string CMD_REMOVE_DISK = "REMOVE_DISK";
        public const string CMD_GET_DISK_OPTION = "GET_DISK_OPTION";
        public const string CMD_SET_DISK_OPTION = "SET_DISK_OPTION";
        public const string CMD_TERMINATE = "TERMINATE";
        public const string REPLY_OK = "OK";

        private const int CONNECT_TIMEOUT = 1000;

        public static bool SendTerminate()
        {
            return SendCommand(CMD_TERMINATE) == REPLY_OK;
        }

        /// <summary>
        /// The reply is the DiskInfoCollection as XML.
        /// </summary>
        public static DiskInfoCollection GetDiskInfo()
        {
            string strReply = SendCommand(CMD_GET_DISK_INFO);
            if (strReply == null)
            {
                return null;
            }
            return (DiskInfoCollection)new XmlSerializer(typeof(DiskInfoCollection)).Deserialize(new StringReader(strReply));
        }

        /// <summary>
        /// Indexes are 0-based collection indexes, sent comma-separated.
        /// </summary>
        public static bool RemoveDisk(int[] diskIndexes)
        {
            return SendCommand(CMD_REMOVE_DISK + " " + string.Join(",", diskIndexes)) == REPLY_OK;
        }

        /// <summary>
        /// The reply is the two options as "True False" (force shutdown, power off).
        /// </summary>
        public static bool GetDiskOption(out bool bShutdown, out bool bPowerOff)
        {
            bShutdown = false;
            bPowerOff = false;
            string strReply = SendCommand(CMD_GET_DISK_OPTION);
            if (strReply == null)
            {
                return false;
            }
            string[] options = strReply.Split(' ');
            bShutdown = bool.Parse(options[0]);
            bPowerOff = bool.Parse(options[1]);
            return true;
        }

        public static bool SetDiskOption(bool bShutdown, bool bPowerOff)
        {
            return SendCommand(CMD_SET_DISK_OPTION + " " + bShutdown + " " + bPowerOff) == REPLY_OK;
        }

        private static string SendCommand(string strCommand)
        {
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", PIPE_NAME, PipeDirection.InOut))
                {
                    pipe.Connect(CONNECT_TIMEOUT);
                    StreamWriter writer = new StreamWriter(pipe);
                    writer.WriteLine(strCommand);
                    writer.Flush();
                    return new StreamReader(pipe).ReadToEnd();
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Command " + strCommand + " failed: " + exception.Message);
                return null;
            }
        }
    }
}
