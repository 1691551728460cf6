/*
 * Holds per-drive tool results as plain data. SmartToolDriveData keeps the drive number, a good
 * flag, messages, bus, sector size, the command result and a list of SmartToolItem rows. Each row
 * has an id, a name, numeric value/worst/thresh and several text fields. Both constructors start
 * every field at zero or empty, and none at null.
 */
using System.Collections.Generic;

namespace ZenriTec
{
    public class SmartToolDriveData {
        public List<SmartToolItem> items;
        public uint hddNo;
        public bool isGood;
        public string eventLogMessage;
        public int scsiBus;
        public uint sectorSize;
        public string cmdResult;

        public SmartToolDriveData() {
            // Starts empty so callers can add rows without a null check.
            this.items = new List<SmartToolItem>();
            this.hddNo = 0;
            // A new drive record counts as good until something clears this flag.
            this.isGood = true;
            this.eventLogMessage = "";
            this.scsiBus = 0;
            this.sectorSize = 0;
            this.cmdResult = "";
        }
    }

    public class SmartToolItem {
        public int id;
        public string name;
        public string flag;
        public int value;
        public int worst;
        public int thresh;
        public string type;
        public string updated;
        public string whenfailed;
        public string rawvalue;

        public SmartToolItem() {
            this.id = 0;
            this.name = "";
            this.flag = "";
            this.value = 0;
            this.worst = 0;
            this.thresh = 0;
            this.type = "";
            this.updated = "";
            this.whenfailed = "";
            this.rawvalue = "";
        }
    }
}
