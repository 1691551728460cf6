/*
 * Runs CheckOsVer.exe under mono from the test's base directory with version prefixes as
 * arguments, and expects an exit code equal to the 1-based position of the first argument that
 * prefixes the OS version, or 0 when none does.
 */
using System;
using System.Diagnostics;
using Xunit;

namespace Tests
{
    public class CheckOsVerTests
    {
        private static int RunCheckOsVer(string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("mono", "CheckOsVer.exe " + arguments);
            startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            startInfo.UseShellExecute = false;
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void ExitCodeIsTheIndexOfTheFirstMatchingPrefix()
        {
            Version version = Environment.OSVersion.Version;
            // Major.Minor is the second argument and matches, so 2 is expected even though the
            // third, Major alone, matches too.
            Assert.Equal(2, RunCheckOsVer("999. " + version.Major + "." + version.Minor + " " + version.Major));
            Assert.Equal(0, RunCheckOsVer("999. 998."));
        }
    }
}
