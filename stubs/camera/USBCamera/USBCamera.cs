// Stand-in for the USB camera library USBCamera.dll, which is not available here. It is a camera
// whose every frame is a picture of the current time.
using System;
using System.Drawing;

namespace USBCamera
{
    public class UsbCamera
    {
        private int width;
        private int height;
        private int frameCount;

        public UsbCamera(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Returns a new frame; the caller owns (and disposes) it.
        /// </summary>
        public Bitmap GetFrame()
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 16))
            {
                g.Clear(Color.DarkSlateGray);
                g.DrawString(DateTime.Now.ToString("HH:mm:ss.fff"), font, Brushes.White, 10, 10);
                g.DrawString("frame " + frameCount, font, Brushes.Yellow, 10, 40);
            }
            frameCount++;
            return bmp;
        }
    }
}
