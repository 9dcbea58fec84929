/*
 * Tests the download interface against a device expected to be present only while a folder named
 * device exists. Each test after the first calls Connect itself rather than relying on earlier
 * tests.
 */
using System;
using System.IO;
using Control.DORREVIK;
using Xunit;

namespace Tests
{
    // One class, so that tests of the shared native state never run in parallel.
    public class DownLoadIntfTests
    {
        static void Connect()
        {
            Directory.CreateDirectory("device");
            Assert.Equal(1, clsDownLoadIntf.AttemptConnection());
        }

        [Fact]
        public void ConnectsOnlyWhileTheDeviceIsThere()
        {
            if (Directory.Exists("device"))
            {
                Directory.Delete("device", true);
            }
            Assert.Equal(0, clsDownLoadIntf.AttemptConnection());
            // Without a connection, sending is expected to fail with -1.
            Assert.Equal(-1, clsDownLoadIntf.TransmitToDevice(new byte[1], 1));
            Connect();
            clsDownLoadIntf.USB_Close();
            // Closing ends the connection, so a later command fails again.
            Assert.Equal(-1, clsDownLoadIntf.ItemUploadCMD());
        }

        [Fact]
        public void ItemFileComesBackOverTwoReports()
        {
            Connect();
            byte[] items = new byte[100];
            new Random(1).NextBytes(items);
            File.WriteAllBytes("items.bin", items);
            Assert.Equal(100, clsDownLoadIntf.ItemDownloadCMD("items.bin"));
            // A missing file gives -1 and leaves the 100 bytes from items.bin pending for the
            // upload below.
            Assert.Equal(-1, clsDownLoadIntf.ItemDownloadCMD("missing.bin"));
            Assert.Equal(100, clsDownLoadIntf.ItemUploadCMD());
            byte[] got = new byte[128];
            // 100 bytes come as a full 64-byte report, then 36 written at offset 64, then 0 when
            // none remain.
            Assert.Equal(64, clsDownLoadIntf.listener(got));
            Assert.Equal(36, clsDownLoadIntf.ListenerPOS(got, 64));
            Assert.Equal(0, clsDownLoadIntf.listener(got));
            Array.Resize(ref got, 100);
            Assert.Equal(items, got);
        }

        [Fact]
        public void TransmittedBillBytesComeBack()
        {
            Connect();
            Assert.Equal(5, clsDownLoadIntf.TransmitToDevice(new byte[] { 1, 2, 3, 4, 5 }, 5));
            // Only 3 of 5 sent bytes are requested, so byte four stays 0.
            Assert.Equal(3, clsDownLoadIntf.DownloadDATABILL(3));
            Assert.Equal(3, clsDownLoadIntf.UploadCMD(1));
            byte[] got = new byte[64];
            Assert.Equal(3, clsDownLoadIntf.listener2(got));
            Assert.Equal(new byte[] { 1, 2, 3, 0 }, got[..4]);
        }

        [Fact]
        public void BareCommandIsAnsweredWithTypeThenLength()
        {
            Connect();
            Assert.Equal(2, clsDownLoadIntf.DownloadCMD_Only(7, 9));
            byte[] got = new byte[64];
            Assert.Equal(2, clsDownLoadIntf.ListenerUSBCMD(got));
            // The reply puts the second argument first, so 7 and 9 come back as 9 then 7.
            Assert.Equal(new byte[] { 9, 7 }, got[..2]);
        }
    }
}
