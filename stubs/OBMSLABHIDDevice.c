/* Stand-in for OBMSLABHIDDevice.dll and its USB HID device, holding up to 16 MiB: the folder
   "device" is the device, a download of type T writes device/T and UploadCMD(T) sends it back. */
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>

static int connected;
static unsigned char held[1 << 24], sent[1 << 24];
static int heldlen, sentlen, sentpos;

int AttemptConnection(void)
{
    struct stat st;
    connected = stat("device", &st) == 0 && S_ISDIR(st.st_mode);
    return connected;
}

void USB_Close(void)
{
    connected = 0;
}

static int readfile(const char *name, unsigned char *buf)
{
    FILE *f = fopen(name, "rb");
    int n;
    if (!f)
        return -1;
    n = fread(buf, 1, sizeof held, f);
    fclose(f);
    return n;
}

int Transferfile(const char *filename)
{
    int n = readfile(filename, held);
    heldlen = n < 0 ? 0 : n;
    return n;
}

int TransmitToDevice(unsigned char *data, int n)
{
    if (!connected)
        return -1;
    memcpy(held, data, n);
    return heldlen = n;
}

int DownloadDATA(int length, unsigned char type)
{
    char name[16];
    FILE *f;
    if (!connected)
        return -1;
    if (length > heldlen)
        length = heldlen;
    sprintf(name, "device/%d", type);
    if (!(f = fopen(name, "wb")))
        return -1;
    fwrite(held, 1, length, f);
    fclose(f);
    return length;
}

int DownloadDATABILL(int length) { return DownloadDATA(length, 1); }
int DownloadDATAMACHINE(int length) { return DownloadDATA(length, 6); }
int DownloadDATACOMPANY(int length) { return DownloadDATA(length, 7); }

int DownloadCMD(const char *filename, unsigned char type)
{
    int n = connected ? Transferfile(filename) : -1;
    return n < 0 ? n : DownloadDATA(n, type);
}

int BillDataDownloadCMD(const char *filename) { return DownloadCMD(filename, 1); }
int LotDownloadCMD(const char *filename) { return DownloadCMD(filename, 2); }
int IndexDownloadCMD(const char *filename) { return DownloadCMD(filename, 3); }
int ItemDownloadCMD(const char *filename) { return DownloadCMD(filename, 4); }
int FIREDownloadCMD(const char *filename) { return DownloadCMD(filename, 5); }

int DownloadCMD_Only(unsigned char length, unsigned char type)
{
    if (!connected)
        return -1;
    sent[0] = type;
    sent[1] = length;
    sentpos = 0;
    return sentlen = 2;
}

int UploadCMD(unsigned char type)
{
    char name[16];
    int n;
    if (!connected)
        return -1;
    sprintf(name, "device/%d", type);
    n = readfile(name, sent);
    sentpos = 0;
    return sentlen = n < 0 ? 0 : n;
}

int ItemUploadCMD(void) { return UploadCMD(4); }

static int report(unsigned char *data)
{
    int n = sentlen - sentpos < 64 ? sentlen - sentpos : 64;
    memcpy(data, sent + sentpos, n);
    sentpos += n;
    return n;
}

int Listener(unsigned char *data) { return report(data); }
int Listener2(unsigned char *data) { return report(data); }
int ListenerPOS(unsigned char *data, int serialpos) { return report(data + serialpos); }
int ListenerUSBCMD(unsigned char *data) { return report(data); }
int Listener747(unsigned char *data) { return report(data); }
