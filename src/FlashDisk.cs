/*
 * Lists USB-attached disk drives through WMI, walking each disk to its partitions and then to
 * their logical disks, and returns the device ID, first volume caption and size of each disk that
 * has a mounted volume.
 */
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
            ManagementObjectCollection disks = new ManagementObjectSearcher("SELECT Caption, DeviceID, Size" + " FROM Win32_DiskDrive" + " WHERE InterfaceType='USB'").Get();

            // Sized for all USB disks; the resize below trims slots left empty by disks with no
            // volume, e.g. 3 disks with 2 mounted gives length 2.
            driveList = new DriveItem[disks.Count];

            foreach (ManagementObject disk in disks) {
                string partLetter = "";

                foreach (ManagementObject partition in new ManagementObjectSearcher
                          ("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + disk["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get()) {
                    foreach (ManagementObject volume in new ManagementObjectSearcher
                              ("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition").Get()) {
                        partLetter = volume["Caption"].ToString();
                        break;
                    }
                    // Keeps only the first partition that yields a volume.
                    if (partLetter != "") break;
                }
                               
                if (partLetter != "") {
                    driveList[driveCnt] = new DriveItem();
                    driveList[driveCnt].deviceID = disk["DeviceID"].ToString();
                    driveList[driveCnt].caption = partLetter;
                    driveList[driveCnt].size = (UInt64)disk["Size"];
                    driveCnt++;
                }
            }
            Array.Resize(ref driveList, driveCnt);
        } catch (Exception ex) {
            // If the search itself fails this returns null; a later failure returns the untrimmed
            // array with null entries.
            MessageBox.Show("Chyba při čtení seznamu médií: " + ex.Message);
        }
        return driveList;
    }
}
