using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Runs stubs/DashboardService with a disk file of the test's own and collects what it prints.
    /// </summary>
    internal sealed class ServiceStandIn : IDisposable
    {
        public const string DISKS_XML = @"<DiskInfoCollection><Items>
<DiskInfo><DiskStatus>SS_GOOD</DiskStatus><DiskConnected>true</DiskConnected><DiskName>System disk</DiskName><SystemDrive>true</SystemDrive><DiskCapacityInGB>500</DiskCapacityInGB></DiskInfo>
<DiskInfo><DiskStatus>SS_ERROR</DiskStatus><DiskStatusDetail>SSD_BROKEN</DiskStatusDetail><DiskConnected>true</DiskConnected><DiskName>Broken disk</DiskName><DiskCapacityInGB>2000</DiskCapacityInGB></DiskInfo>
<DiskInfo><DiskStatus>SS_GOOD</DiskStatus><DiskConnected>false</DiskConnected></DiskInfo>
</Items></DiskInfoCollection>";

        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public ServiceStandIn()
        {
            string disksFile = Path.GetTempFileName();
            File.WriteAllText(disksFile, DISKS_XML);
            ProcessStartInfo startInfo = new ProcessStartInfo("mono", "DashboardService.exe " + disksFile);
            startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            process = Process.Start(startInfo);
            process.OutputDataReceived += (sender, e) => { lock (lines) { if (e.Data != null) lines.Add(e.Data); } };
            process.BeginOutputReadLine();
            WaitFor(() => Lines.Count > 0);
        }

        public List<string> Lines
        {
            get { lock (lines) { return new List<string>(lines); } }
        }

        public bool HasExited
        {
            get { return process.WaitForExit(10000); }
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            // Without a timeout this also waits for the end of the output that is read in the
            // background, which could otherwise read from a file opened after the pipe closed.
            process.WaitForExit();
            process.Dispose();
        }
    }
}
