// Stand-in for the System.Management assembly (Windows WMI), which this machine lacks and whose
// Mono build throws NotImplementedException. Only what CheckOsVer calls: the instances of
// Win32_OperatingSystem, whose "Version" is the running OS's version.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> instances = new List<ManagementObject>();
            // Only Win32_OperatingSystem yields an instance here, and that instance carries only a
            // Version property, built as Major.Minor.Build with a negative Build shown as 0, while
            // WMI gives the full property set.
            if (className == "Win32_OperatingSystem")
            {
                Version version = Environment.OSVersion.Version;
                ManagementObject os = new ManagementObject();
                os.Properties["Version"] = version.Major + "." + version.Minor + "." + Math.Max(version.Build, 0);
                instances.Add(os);
            }
            return new ManagementObjectCollection(instances);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> instances;

        internal ManagementObjectCollection(List<ManagementObject> instances)
        {
            this.instances = instances;
        }

        public IEnumerator GetEnumerator()
        {
            return instances.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return Properties[propertyName]; }
        }

        public void Dispose()
        {
        }
    }
}
