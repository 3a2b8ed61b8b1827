// Stand-in for WMI, which Mono lacks: answers FlashDisk's queries from the file WMI_DATA names,
// a disk a line: DeviceID InterfaceType Size, then each partition's volume letter.
using System.Collections.Generic;
using System.IO;

namespace System.Management {
    class ManagementObject : Dictionary<string, object> {
    }

    class ManagementObjectCollection : List<ManagementObject> {
    }

    class ManagementObjectSearcher {
        string query;

        public ManagementObjectSearcher(string query) {
            this.query = query;
        }

        public ManagementObjectCollection Get() {
            ManagementObjectCollection result = new ManagementObjectCollection();
            // Only the text between the first two single quotes is used as a key, unlike real WMI,
            // which evaluates the whole WQL query.
            string key = query.Split('\'')[1];
            foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("WMI_DATA"))) {
                string[] f = line.Split(' ');
                ManagementObject o = new ManagementObject();
                if (query.StartsWith("SELECT") && f[1] == key) {
                    o["DeviceID"] = f[0];
                    o["Size"] = UInt64.Parse(f[2]);
                    result.Add(o);
                }
                for (int i = 3; i < f.Length; i++) {
                    o = new ManagementObject();
                    if (query.Contains("{Win32_DiskDrive.") && f[0] == key) {
                        o["DeviceID"] = f[0] + "#" + i;
                        result.Add(o);
                    } else if (query.Contains("{Win32_DiskPartition.") && f[0] + "#" + i == key) {
                        o["Caption"] = f[i];
                        result.Add(o);
                    }
                }
            }
            return result;
        }
    }
}
