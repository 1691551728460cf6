using System.Collections.Generic;

namespace BufNamedPipeLibrary
{
    /// <summary>
    /// ディスクの状態
    /// </summary>
    public enum SystemStatus
    {
        SS_GOOD,
        SS_ERROR,
        SS_UNKNOWN
    }

    /// <summary>
    /// ディスクの状態の詳細
    /// </summary>
    public enum DiskStatusDetail
    {
        SSD_NONE,
        SSD_BROKEN
    }

    /// <summary>
    /// ディスク1台分の情報。A disk's position in DiskInfoCollection.Items is its index.
    /// </summary>
    public class DiskInfo
    {
        public SystemStatus DiskStatus { get; set; }
        public DiskStatusDetail DiskStatusDetail { get; set; }
        public bool DiskConnected { get; set; }
        public bool DiskPowerOn { get; set; }
        public string DiskName { get; set; }
        public bool SystemDrive { get; set; }
        public double DiskCapacityInGB { get; set; }
    }

    /// <summary>
    /// サービスから受け取るディスク情報の一覧 (XML serialized)
    /// </summary>
    public class DiskInfoCollection
    {
        public List<DiskInfo> Items { get; set; }

        public DiskInfoCollection()
        {
            Items = new List<DiskInfo>();
        }
    }
}
