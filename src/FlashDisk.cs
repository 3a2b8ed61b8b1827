using System;
using System.Management;
using System.Windows.Forms;

class DriveItem {
            public string deviceID;
            public string caption;
            public string serialNo;
            public UInt64 size;
}
class FlashDisk {
    public DriveItem[] getList() {
        DriveItem[] driveList = null;
        int driveCnt = 0;
        try {
            ManagementObjectCollection q1 = new ManagementObjectSearcher("SELECT Caption, DeviceID, Size" + " FROM Win32_DiskDrive" + " WHERE InterfaceType='USB'").Get();

            // Sized for every USB drive, so entries beyond driveCnt stay null when drives without
            // a volume are skipped; callers must stop at the first null.
            driveList = new DriveItem[q1.Count];

            foreach (ManagementObject o1 in q1) {
                string partLetter = "";

                foreach (ManagementObject o2 in new ManagementObjectSearcher
                          ("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + o1["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get()) {
                    foreach (ManagementObject o3 in new ManagementObjectSearcher
                              ("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + o2["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition").Get()) {
                        // The break leaves only the volume loop, so the partition loop keeps going
                        // and a later partition with a volume replaces this letter.
                        partLetter = o3["Caption"].ToString();
                        break;
                    }
                }
                               
                if (partLetter != "") {
                    driveList[driveCnt] = new DriveItem();
                    driveList[driveCnt].deviceID = o1["DeviceID"].ToString();
                    driveList[driveCnt].caption = partLetter;
                    driveList[driveCnt].size = (UInt64)o1["Size"];
                    driveCnt++;
                }
            }
        } catch (Exception ex) {
            MessageBox.Show("Chyba při čtení seznamu médií: " + ex.Message);
        }
        return driveList;
    }
}
