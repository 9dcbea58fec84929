/*
 * Connects to the device, sends the file named by the first argument, asks the device to send it
 * back, then prints each returned report as hex and closes.
 */
using System;
using Control.DORREVIK;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            if (clsDownLoadIntf.AttemptConnection() == 0)
            {
                Console.WriteLine("No device found.");
                return;
            }
            Console.WriteLine("Sent " + clsDownLoadIntf.ItemDownloadCMD(args[0]) + " bytes");
            Console.WriteLine("Device sends " + clsDownLoadIntf.ItemUploadCMD() + " bytes");
            byte[] report = new byte[64];
            int n;
            // Stops at the first read of zero or fewer bytes.
            while ((n = clsDownLoadIntf.listener(report)) > 0)
            {
                Console.WriteLine(BitConverter.ToString(report, 0, n));
            }
            clsDownLoadIntf.USB_Close();
        }
    }
}
