using System;
using System.IO;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Turns a seamless FSK capture (.binif: the device's FSK frames as received, 16385 bytes each
    /// starting 0x03, back to back, with possible stray bytes such as command echoes) into the
    /// FSK bin layout: the lead-in, then per frame time + info word 768 + frame.
    /// </summary>
    class FskSeamless
    {
        private const int FrameSize = 16385;

        private Setparam setparam;
        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        private DateTime startDt;
        public DateTime StartDt
        {
            set { startDt = value; }
        }

        private string binFileName;
        public string BinFileName
        {
            set { binFileName = value; }
        }

        private string makeFileName;
        public string MakeFileName
        {
            set { makeFileName = value; }
        }

        public void convBinFile()
        {
            byte[] data = File.ReadAllBytes(binFileName);
            using (FileStream fs = new FileStream(makeFileName, FileMode.Create, FileAccess.Write))
            {
                byte[] leadIn = SerialComm.fskLeadIn(setparam, startDt);
                fs.Write(leadIn, 0, leadIn.Length);
                int frameNum = 0;
                int i = 0;
                while (i + FrameSize <= data.Length)
                {
                    // A frame starts with 0x03 and is followed by the next frame's 0x03, unless no
                    // whole frame follows it; any other byte is stray and skipped.
                    if (data[i] == 0x03 && (i + 2 * FrameSize > data.Length || data[i + FrameSize] == 0x03))
                    {
                        // The device sends a frame every 100 ms, so the times are stamped from
                        // StartDt on.
                        byte[] time = BitConverter.GetBytes(startDt.AddMilliseconds(100 * frameNum).ToBinary());
                        fs.Write(time, 0, time.Length);
                        fs.Write(BitConverter.GetBytes(512 + 256), 0, 4);
                        fs.Write(data, i, FrameSize);
                        frameNum++;
                        i += FrameSize;
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }
    }
}
