/*
 * Drives an output through the D2XX library in ftd2xx.dll: portOpen opens the first device that
 * accepts, then sets its bit mode and 19200 baud; portOut writes single bytes to it and portClose
 * releases it. The handle is kept in ftHandlebuf, where 0 means no device is open.
 */
using System;
using System.Runtime.InteropServices;

namespace PSR_STD_GUI2
{
    class PortOut
    {
        //DLL関数
        [DllImport("ftd2xx.dll")]
        private static extern unsafe uint FT_Open(short DeviceNumber, uint* ftHandle);

        [DllImport("ftd2xx.dll")]
        private static extern uint FT_Close(uint ftHandle);

        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetBitMode(uint ftHandle, byte Mask, byte Mode);

        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetBaudRate(uint ftHandle, uint BaudRate);

        [DllImport("ftd2xx.dll")]
        private static extern unsafe uint FT_Write(uint ftHandle, [MarshalAs(UnmanagedType.LPArray)] byte[] bdata, uint BufferSize, uint* BytesWriten);
        [DllImport("ftd2xx.dll")]
        private static extern unsafe uint FT_ListDevices(void* pArg1, string pArg2, uint Flags);


        // D2XX_FT_OPEN ftHandleの値がLONG宣言なのでuintで宣言する。

        private bool isPortOutOpen=false;
        public bool IsPortOutOpen
        {
            set { isPortOutOpen = value; }
            get { return isPortOutOpen; }
        }

        private uint ftHandlebuf = 0;

        //D2XX_FT_OPEN
        public unsafe void portOpen()
        {
            // A nonzero handle means a device is already open, so repeated calls keep it.
            if (ftHandlebuf != 0)
            {
                return;
            }
            isPortOutOpen = false;

            uint hd;
            uint num;
            FT_ListDevices(&num, null, 0x80000000);
            // num, as filled by FT_ListDevices, bounds the loop; a return of 0 from FT_Open is
            // taken as success.
            for (int i = 0; i < num; i++)
            {
                uint errs = FT_Open((short)i, &hd);
                if (errs == 0)
                {
                    FT_SetBitMode(hd, 1, 1);
                    FT_SetBaudRate(hd, 19200);
                    ftHandlebuf = hd;
                    isPortOutOpen = true;
                    return;
                }
            }
        }

        //D2XX_FT_CLOSE 
        public void portClose()
        {
            FT_Close(ftHandlebuf);
            // Clearing the handle lets portOpen open a device again.
            ftHandlebuf = 0;
        }

        //D2XX_FT_WRITEA
        public unsafe void portOut(byte data)
        {
            byte[] abdata = new byte[1];
            abdata[0] = data;
            uint BytesWriten;
            // Each call sends one byte to the open handle.
            FT_Write(ftHandlebuf, abdata, 1, &BytesWriten);
        }



    }
}
