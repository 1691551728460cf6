using System;
using System.Collections.Generic;
using System.Diagnostics;
using BufAppLogLibrary;

namespace ZenriTec
{
    /// <summary>
    /// Runs smartctl, found on PATH, for each disk and keeps what it prints.
    /// </summary>
    public class SmartToolManager {
        private const string SMART_TOOL = "smartctl";

        public List<SmartToolDriveData> driveData = new List<SmartToolDriveData>();

        /// <summary>
        /// Fills driveData with disks 1 to maxDisk in order; disk n is the device /dev/sd plus the
        /// n-th letter (disk 1 is /dev/sda). A tool that cannot be started leaves cmdResult empty.
        /// </summary>
        public void DoScan(uint maxDisk) {
            driveData.Clear();
            for (uint hddNo = 1; hddNo <= maxDisk; hddNo++) {
                SmartToolDriveData data = new SmartToolDriveData();
                data.hddNo = hddNo;
                try {
                    ProcessStartInfo startInfo = new ProcessStartInfo(SMART_TOOL, "-a /dev/sd" + (char)('a' + hddNo - 1));
                    startInfo.UseShellExecute = false;
                    startInfo.CreateNoWindow = true;
                    startInfo.RedirectStandardOutput = true;
                    using (Process process = Process.Start(startInfo)) {
                        data.cmdResult = process.StandardOutput.ReadToEnd();
                        process.WaitForExit();
                    }
                }
                catch (Exception exception) {
                    Logger.ExceptionError(exception);
                }
                driveData.Add(data);
            }
        }
    }
}
