/*
 * Exposes functions exported by the native OBMSLABHIDDevice.dll to managed code as static P/Invoke
 * declarations, so callers invoke them on the class without creating an instance. The class holds
 * no fields, so each call passes straight through and returns the native integer result unchanged.
 */
using System;
using System.Runtime.InteropServices;



namespace Control.DORREVIK
{
    /// <summary>
    /// The DLL is loaded on the first call to any method here, so a missing file or export shows up
    /// then as DllNotFoundException or EntryPointNotFoundException.
    /// </summary>
    public class clsDownLoadIntf
    {
        // LIB Method for USB Communication 
        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "AttemptConnection")]
        public static extern int AttemptConnection();

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "USB_Close")]
        public static extern void USB_Close();

        /// <summary>
        /// With no CharSet given, the filename is marshaled as a null-terminated ANSI string, so
        /// characters outside the system code page may not arrive intact.
        /// </summary>
        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "BillDataDownloadCMD")]
        public static extern int BillDataDownloadCMD(String filename);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "LotDownloadCMD")]
        public static extern int LotDownloadCMD(String filename);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "IndexDownloadCMD")]
        public static extern int IndexDownloadCMD(String filename);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "ItemDownloadCMD")]
        public static extern int ItemDownloadCMD(String filename);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "FIREDownloadCMD")]
        public static extern int FIREDownloadCMD(String filename);

        /// <summary>
        /// CMD_TYPE crosses as a single unsigned byte, so only values 0 to 255 can be sent.
        /// </summary>
        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "DownloadCMD")]
        public static extern int DownloadCMD(String filename,byte CMD_TYPE);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "DownloadCMD_Only")]
        public static extern int DownloadCMD_Only(byte CMD_LEN, byte CMD_TYPE);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "ItemUploadCMD")]
        public static extern int ItemUploadCMD();

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "UploadCMD")]
        public static extern int UploadCMD(byte CMD_TYPE);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "DownloadDATABILL")]
        public static extern int DownloadDATABILL(int length);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "DownloadDATAMACHINE")]
        public static extern int DownloadDATAMACHINE(int length);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "DownloadDATACOMPANY")]
        public static extern int DownloadDATACOMPANY(int length);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "DownloadDATA")]
        public static extern int DownloadDATA(int length, byte CMD_TYPE);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "Transferfile")]
        public static extern int Transferfile(String filename);

        /// <summary>
        /// The byte array is pinned and passed as a pointer, so the native function's writes land
        /// in the caller's array; no length goes with it, so the caller must size it beforehand.
        /// EntryPoint binds the export, so the C# name can change but that string cannot.
        /// </summary>
        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "Listener")]
        public static extern int listener(byte[] data);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "Listener2")]
        public static extern int listener2(byte[] data);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "ListenerPOS")]
        public static extern int ListenerPOS(byte[] data,int serialpos);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "ListenerUSBCMD")]
        public static extern int ListenerUSBCMD(byte[] data);

        /// <summary>
        /// Here a count travels with the array; keep nBytesCount no larger than data.Length.
        /// </summary>
        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "TransmitToDevice")]
        public static extern int TransmitToDevice(byte[] data,int nBytesCount);

        [DllImport("OBMSLABHIDDevice.dll", EntryPoint = "Listener747")]
        public static extern int Listener747(byte[] data);
    }

}
