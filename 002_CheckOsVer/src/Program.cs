/*
 * Reads the Version string of the first Win32_OperatingSystem instance through WMI and returns, as
 * the exit code, the 1-based index of the first argument that prefixes it, or 0 if none does.
 * Defining TRACE keeps the Trace.WriteLine logging of version and result compiled in.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.Management;
using System.Reflection;

namespace CheckOsVer
{
    class Program
    {
        static int Main(string[] args)
        {
            int nRet = 0;
            string strVersion = "";

            ManagementClass ms = new ManagementClass("Win32_OperatingSystem");
            ManagementObjectCollection instances = ms.GetInstances();
            // Only the first instance is read; the loop breaks after it.
            foreach (ManagementObject instance in instances)
            {
                strVersion = instance["Version"].ToString();
                instance.Dispose();
                break;
            }
            instances.Dispose();
            ms.Dispose();
            Trace.WriteLine(MethodBase.GetCurrentMethod().Name + "() strVersion = " + strVersion);

            if (strVersion == "")
                return nRet; // OSのバージョンが取得できない

            for (int nCounter = 0; nCounter < args.Length; nCounter++)
            {
                // Example: version "10.0.19045" with arguments "6.1" "10.0" returns 2.
                if (strVersion.StartsWith(args[nCounter]))
                {
                    nRet = nCounter + 1;
                    break;
                }
            }
            Trace.WriteLine(MethodBase.GetCurrentMethod().Name + "() nRet = " + nRet);

            return nRet;
        }
    }
}
