// Stand-in for the movie library AForge.Video.VFW.dll, which is not available here. The "AVI"
// file it writes and reads is its own plain format: for each frame a 4-byte little-endian length
// followed by that many bytes of PNG.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace AForge.Video.VFW
{
    public class AVIWriter
    {
        private FileStream fs;

        public void Open(string fileName)
        {
            Close();
            fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
        }

        public void AddFrame(Bitmap frame)
        {
            if (fs == null)
            {
                return;
            }
            byte[] png;
            using (MemoryStream ms = new MemoryStream())
            {
                frame.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            fs.Write(BitConverter.GetBytes(png.Length), 0, 4);
            fs.Write(png, 0, png.Length);
            fs.Flush();
        }

        public void Close()
        {
            if (fs != null)
            {
                fs.Close();
                fs = null;
            }
        }
    }

    public class AVIReader
    {
        private FileStream fs;
        private List<long> offsets = new List<long>();

        public int Length
        {
            get { return offsets.Count; }
        }

        public void Open(string fileName)
        {
            Close();
            fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] len = new byte[4];
            long pos = 0;
            while (pos + 4 <= fs.Length)
            {
                fs.Position = pos;
                fs.Read(len, 0, 4);
                int n = BitConverter.ToInt32(len, 0);
                if (n <= 0 || pos + 4 + n > fs.Length)
                {
                    break;
                }
                offsets.Add(pos);
                pos += 4 + n;
            }
        }

        /// <summary>
        /// Returns frame n (0 = first) as a new Bitmap, or null when there is no such frame.
        /// </summary>
        public Bitmap GetFrame(int n)
        {
            if (fs == null || n < 0 || n >= offsets.Count)
            {
                return null;
            }
            byte[] len = new byte[4];
            fs.Position = offsets[n];
            fs.Read(len, 0, 4);
            byte[] png = new byte[BitConverter.ToInt32(len, 0)];
            fs.Read(png, 0, png.Length);
            using (MemoryStream ms = new MemoryStream(png))
            using (Bitmap bmp = new Bitmap(ms))
            {
                return new Bitmap(bmp);
            }
        }

        public void Close()
        {
            if (fs != null)
            {
                fs.Close();
                fs = null;
            }
            offsets.Clear();
        }
    }
}
