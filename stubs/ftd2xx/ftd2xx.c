/*
 * Stand-in for the FTDI D2XX library (libftd2xx.so), used instead of a real FTDI device.
 * It offers one device. FT_Write appends each written byte as one text line to the file named
 * by the environment variable FTD2XX_LOG ("1" / "0" for those values, else the decimal byte).
 * When FTD2XX_NONE is set, FT_ListDevices reports no device.
 * Build: gcc -shared -fPIC -o stubs/ftd2xx/libftd2xx.so stubs/ftd2xx/ftd2xx.c
 */
#include <stdio.h>
#include <stdlib.h>

#define FT_OK 0
#define FT_INVALID_HANDLE 1
#define FT_DEVICE_NOT_FOUND 2
#define FT_DEVICE_NOT_OPENED 3
#define FT_LIST_NUMBER_ONLY 0x80000000u

/* The program keeps handles as 32-bit values, so the handle is a small number; 0 is "closed". */
static unsigned int openHandle = 0;

static int deviceCount(void)
{
    return getenv("FTD2XX_NONE") ? 0 : 1;
}

unsigned int FT_ListDevices(void *pArg1, void *pArg2, unsigned int flags)
{
    if ((flags & FT_LIST_NUMBER_ONLY) && pArg1 != NULL)
    {
        *(unsigned int *)pArg1 = (unsigned int)deviceCount();
        return FT_OK;
    }
    return FT_DEVICE_NOT_FOUND;
}

unsigned int FT_Open(int deviceNumber, unsigned int *pHandle)
{
    if ((short)deviceNumber != 0 || deviceCount() == 0 || pHandle == NULL)
    {
        return FT_DEVICE_NOT_FOUND;
    }
    if (openHandle != 0)
    {
        /* Like the real device, it can be opened by one user at a time. */
        return FT_DEVICE_NOT_OPENED;
    }
    openHandle = 1;
    *pHandle = openHandle;
    return FT_OK;
}

unsigned int FT_Close(unsigned int handle)
{
    if (handle == 0 || handle != openHandle)
    {
        return FT_INVALID_HANDLE;
    }
    openHandle = 0;
    return FT_OK;
}

unsigned int FT_SetBitMode(unsigned int handle, unsigned char mask, unsigned char mode)
{
    return (handle != 0 && handle == openHandle) ? FT_OK : FT_INVALID_HANDLE;
}

unsigned int FT_SetBaudRate(unsigned int handle, unsigned int baudRate)
{
    return (handle != 0 && handle == openHandle) ? FT_OK : FT_INVALID_HANDLE;
}

unsigned int FT_Write(unsigned int handle, const unsigned char *buf, unsigned int size, unsigned int *written)
{
    unsigned int i;
    const char *name;
    FILE *f;

    if (written != NULL)
    {
        *written = 0;
    }
    if (handle == 0 || handle != openHandle)
    {
        return FT_INVALID_HANDLE;
    }
    name = getenv("FTD2XX_LOG");
    f = name ? fopen(name, "a") : NULL;
    for (i = 0; i < size; i++)
    {
        if (f != NULL)
        {
            fprintf(f, "%u\n", (unsigned int)buf[i]);
        }
    }
    if (f != NULL)
    {
        fclose(f);
    }
    if (written != NULL)
    {
        *written = size;
    }
    return FT_OK;
}
