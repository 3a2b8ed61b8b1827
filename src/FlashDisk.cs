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

            driveList = new DriveItem[q1.Count];

            foreach (ManagementObject o1 in q1) {
                string partLetter = "";

                foreach (ManagementObject o2 in new ManagementObjectSearcher
                          ("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + o1["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get()) {
                    foreach (ManagementObject o3 in new ManagementObjectSearcher
                              ("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + o2["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition").Get()) {
                        partLetter = o3["Caption"].ToString();
                        break;
                    }
                    if (partLetter != "") break;
                }
                               
                if (partLetter != "") {
                    driveList[driveCnt] = new DriveItem();
                    driveList[driveCnt].deviceID = o1["DeviceID"].ToString();
                    driveList[driveCnt].caption = partLetter;
                    driveList[driveCnt].size = (UInt64)o1["Size"];
                    driveCnt++;
                }
            }
            Array.Resize(ref driveList, driveCnt);
        } catch (Exception ex) {
            MessageBox.Show("Chyba při čtení seznamu médií: " + ex.Message);
        }
        return driveList;
    }
}
