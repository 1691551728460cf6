// Stand-in for the disk-monitoring service, a host this machine lacks. It answers
// DashboardCommand over the named pipe from a DiskInfoCollection XML file given at its start,
// marks removed disks as disconnected, keeps the two disk options, prints every command it gets
// and exits on the terminate command.
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Xml.Serialization;
using BufNamedPipeLibrary;

namespace DashboardService
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: DashboardService.exe DISKS.xml");
                return 1;
            }
            XmlSerializer serializer = new XmlSerializer(typeof(DiskInfoCollection));
            DiskInfoCollection disks;
            using (StreamReader file = new StreamReader(args[0]))
            {
                disks = (DiskInfoCollection)serializer.Deserialize(file);
            }
            bool bShutdown = false;
            bool bPowerOff = false;
            Console.WriteLine("Listening on " + DashboardCommand.PIPE_NAME);

            // The next instance is opened before the current one closes, so that a client that
            // connects in between is not refused.
            NamedPipeServerStream pipe = new NamedPipeServerStream(DashboardCommand.PIPE_NAME, PipeDirection.InOut,
                    NamedPipeServerStream.MaxAllowedServerInstances);
            while (true)
            {
                pipe.WaitForConnection();
                NamedPipeServerStream next = new NamedPipeServerStream(DashboardCommand.PIPE_NAME, PipeDirection.InOut,
                        NamedPipeServerStream.MaxAllowedServerInstances);
                string command = new StreamReader(pipe).ReadLine() ?? "";
                Console.WriteLine(command);
                string[] words = command.Split(' ');
                string reply = DashboardCommand.REPLY_OK;
                switch (words[0])
                {
                    case DashboardCommand.CMD_GET_DISK_INFO:
                        StringWriter xml = new StringWriter();
                        serializer.Serialize(xml, disks);
                        reply = xml.ToString();
                        break;
                    case DashboardCommand.CMD_REMOVE_DISK:
                        foreach (int index in words[1].Split(',').Select(int.Parse))
                        {
                            disks.Items[index].DiskConnected = false;
                        }
                        break;
                    case DashboardCommand.CMD_GET_DISK_OPTION:
                        reply = bShutdown + " " + bPowerOff;
                        break;
                    case DashboardCommand.CMD_SET_DISK_OPTION:
                        bShutdown = bool.Parse(words[1]);
                        bPowerOff = bool.Parse(words[2]);
                        break;
                    case DashboardCommand.CMD_TERMINATE:
                        break;
                    default:
                        reply = "UNKNOWN";
                        break;
                }
                StreamWriter writer = new StreamWriter(pipe);
                writer.Write(reply);
                writer.Flush();
                pipe.Dispose();
                if (words[0] == DashboardCommand.CMD_TERMINATE)
                {
                    return 0;
                }
                pipe = next;
            }
        }
    }
}
