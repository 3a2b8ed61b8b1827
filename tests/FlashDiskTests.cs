/*
 * Checks FlashDisk.getList against the stubbed WMI by pointing the WMI_DATA variable at a data
 * file before each call. One test expects two drives with letter, device ID and size. The other
 * expects null, while a timer closes the first open form.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;

[TestFixture]
public class FlashDiskTests {
    [Test]
    public void ListsUsbDisksByFirstVolumeLetter() {
        Environment.SetEnvironmentVariable("WMI_DATA", "stubs/disks.txt");
        DriveItem[] drives = new FlashDisk().getList();
        Assert.AreEqual(2, drives.Length);
        Assert.AreEqual(@"\\.\PHYSICALDRIVE1", drives[0].deviceID);
        Assert.AreEqual("E:", drives[0].caption);
        Assert.AreEqual(16008609792UL, drives[0].size);
        Assert.AreEqual(@"\\.\PHYSICALDRIVE3", drives[1].deviceID);
        Assert.AreEqual("F:", drives[1].caption);
        Assert.AreEqual(64023257088UL, drives[1].size);
    }

    [Test]
    public void ShowsErrorAndReturnsNullWhenWmiFails() {
        Environment.SetEnvironmentVariable("WMI_DATA", "stubs/missing.txt");
        bool ticked = false;
        Timer timer = new Timer();
        // A Windows Forms timer ticks only while a message loop runs. So ticked becomes true only
        // if getList pumps messages, as a modal dialog does, and closing that form lets getList
        // return.
        timer.Tick += delegate {
            ticked = true;
            timer.Stop();
            Application.OpenForms[0].Close();
        };
        timer.Start();
        Assert.IsNull(new FlashDisk().getList());
        Assert.IsTrue(ticked);
    }
}
