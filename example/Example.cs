/*
 * Prints each drive FlashDisk lists as caption, device ID and size.
 */
using System;

class Example {
    static void Main() {
        foreach (DriveItem drive in new FlashDisk().getList()) {
            Console.WriteLine(drive.caption + " " + drive.deviceID + " " + drive.size);
        }
    }
}
