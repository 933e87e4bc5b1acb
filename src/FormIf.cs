/*
 * Draws the radar processor's IF samples DatadIF1I and DatadIF1Q as blue and red polylines over a
 * fixed x range. The host supplies the settings and processor through the write-only properties,
 * and IsFsk also retitles the window. setXScale chooses the x length from the mode and repaints;
 * it runs on Load, so the settings must be assigned before the form loads unless IsFsk is true.
 * OnPaint reads both arrays at every repaint, so the plot shows whatever the processor holds when
 * the form is invalidated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Line graph of the IF samples DatadIF1I (blue) and DatadIF1Q (red).
    /// </summary>
    public partial class FormIf : Form
    {
        private Setparam setparam;
        private RadarProc radarProc;
        private bool isFsk;
        private int xLen = 256;

        public FormIf()
        {
            InitializeComponent();
        }

        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        public RadarProc SetRadarProc
        {
            set { radarProc = value; }
        }

        public bool IsFsk
        {
            set
            {
                isFsk = value;
                Text = isFsk ? "IF (FSK)" : "IF";
            }
        }

        /// <summary>
        /// Length of the x axis: 1024 samples for FSK, GuiFftDataSize in IF raw mode, else isRawNum.
        /// </summary>
        public void setXScale()
        {
            if (isFsk)
            {
                xLen = 1024;
            }
            else if (setparam.isIfRawMode)
            {
                xLen = setparam.GuiFftDataSize;
            }
            else
            {
                xLen = setparam.isRawNum;
            }
            Invalidate();
        }

        private void FormIf_Load(object sender, EventArgs e)
        {
            setXScale();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            RadarProc rp = radarProc;
            if (rp == null)
            {
                return;
            }
            double[] di = rp.DatadIF1I;
            double[] dq = rp.DatadIF1Q;
            // The point count is capped by xLen and by the shorter of the two arrays, so arrays of
            // different lengths never index past either end.
            int n = Math.Min(xLen, Math.Min(di.Length, dq.Length));
            int left = 50;
            int right = ClientSize.Width - 10;
            int top = 10;
            int bottom = ClientSize.Height - 25;
            // DrawLines needs at least two points, and a client area shrunk below the margins
            // leaves no plot box.
            if (n < 2 || right <= left || bottom <= top)
            {
                return;
            }
            // y scale follows the largest sample so small and full-scale signals both show
            double amp = 1;
            // amp starts at 1, so all-zero data never divides by zero; samples peaking at 300 give
            // amp 300 and the top edge is labelled 300.
            for (int i = 0; i < n; i++)
            {
                amp = Math.Max(amp, Math.Max(Math.Abs(di[i]), Math.Abs(dq[i])));
            }
            Font font = SystemFonts.DefaultFont;
            float ymid = (top + bottom) / 2f;
            g.DrawRectangle(Pens.Black, left, top, right - left, bottom - top);
            g.DrawLine(Pens.LightGray, left, ymid, right, ymid);
            g.DrawString(amp.ToString("0"), font, Brushes.Black, 2, top);
            g.DrawString((-amp).ToString("0"), font, Brushes.Black, 2, bottom - 12);
            g.DrawString("0", font, Brushes.Black, left, bottom + 4);
            g.DrawString(xLen.ToString(), font, Brushes.Black, right - 30, bottom + 4);
            PointF[] pi = new PointF[n];
            PointF[] pq = new PointF[n];
            for (int i = 0; i < n; i++)
            {
                // x is spaced by xLen rather than n, so with xLen 1024 and only 256 samples the
                // trace covers just the left quarter of the box.
                float x = left + (float)i * (right - left) / xLen;
                // Each sample divided by amp lies in -1..1; times half the box height and
                // subtracted from ymid, positive values go up because screen y grows downward.
                pi[i] = new PointF(x, ymid - (float)(di[i] / amp * (bottom - top) / 2));
                pq[i] = new PointF(x, ymid - (float)(dq[i] / amp * (bottom - top) / 2));
            }
            g.DrawLines(Pens.Blue, pi);
            g.DrawLines(Pens.Red, pq);
        }
    }
}
