/*
 * Draws one of four spectrum views of the shared RadarProc, chosen through SpecView, with the
 * threshold as a red line. Each repaint reads whichever arrays RadarProc published last. drawSpec
 * maps array indices to range in metres (FMCW) or to speed in m/s (FSK, Doppler bins centred on
 * zero), and it maps levels to pixels, clamped to the axis. The plain spectrum view adds a moving
 * average, and every view but FSK marks PeakIndicator levels after writing the shared peakDataSel.
 * The context menu captures the background for the spec-diff view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Spectrum window. SpecView 0: spectrum DatadSPEC with peak hold and moving average,
    /// 1: spec-diff DatadSPECCANRES, 2: moving diff DatadSPECDEF, 3: FSK spectrum DatadSPECFsk.
    /// </summary>
    public partial class FormSpec : Form
    {
        private Setparam setparam;
        private RadarProc radarProc;
        private int specView;
        private PeakIndicator peakIndicator;
        private MovingAverage movingAverage;

        public FormSpec()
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

        public int SpecView
        {
            set
            {
                // Only 0 to 3 are valid: the title lookup throws for any other value, after
                // specView has already been set.
                specView = value;
                string[] names = { "Spectrum", "Spec diff", "Moving diff", "FSK spectrum" };
                Text = names[specView];
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            drawSpec(e.Graphics, ClientSize.Width, ClientSize.Height);
        }

        internal void drawSpec(Graphics g, int w, int h)
        {
            g.Clear(Color.White);
            // The locals hold the references once, so a repaint works on one Setparam and one
            // RadarProc; nothing is drawn until both are set.
            Setparam sp = setparam;
            RadarProc rp = radarProc;
            if (sp == null || rp == null)
            {
                return;
            }
            double[] spec;
            if (specView == 1)
            {
                spec = rp.DatadSPECCANRES;
            }
            else if (specView == 2)
            {
                spec = rp.DatadSPECDEF;
            }
            else if (specView == 3)
            {
                spec = rp.getRadarProcFsk.DatadSPECFsk;
            }
            else
            {
                spec = rp.DatadSPEC;
            }
            // FMCW: N bins from 0 m; FSK: Doppler bins -512..511 shown as speed
            int bins = rp.SpecBinNum > 0 ? rp.SpecBinNum : sp.isRawNum;
            int n = specView == 3 ? spec.Length : Math.Min(bins, spec.Length);
            // Example: rangeInterval 0.5, isRawNum 256 and 1024 FFT bins give 0.125 m a bin. For
            // FSK each Doppler bin is fskSpeedCoef/3.6 m/s, and 1024 bins put xMin 512 bins below
            // zero.
            double xScale = specView == 3 ? sp.fskSpeedCoef / 3.6 : sp.rangeInterval * sp.isRawNum / bins;
            double xMin = specView == 3 ? -(n / 2) * xScale : 0;
            double xMax = xMin + n * xScale;
            double yMax = sp.levThreshMax;
            // The difference views are signed, so they span half the threshold maximum on either
            // side of zero.
            double yMin = (specView == 1 || specView == 2) ? -sp.levThreshMax / 2.0 : 0;
            if (specView == 1 || specView == 2)
            {
                yMax = sp.levThreshMax / 2.0;
            }
            int left = 40;
            int right = w - 20;
            int top = 10;
            int bottom = h - 25;
            if (n < 2 || right <= left || bottom <= top)
            {
                return;
            }
            // The level is clamped into [yMin, yMax] first. With yMin 0, yMax 100, top 10 and
            // bottom 235, a level of 50 lands at y 122.5, and a level of 150 lands on the top
            // edge.
            Func<double, float> yPos = v => (float)(bottom - (Math.Max(yMin, Math.Min(yMax, v)) - yMin) / (yMax - yMin) * (bottom - top));
            // index i of the array sits at x position of bin k (FSK: negative bins are stored above n/2)
            Func<int, float> xPos = i =>
            {
                // With n 1024, array index 600 becomes Doppler bin -424.
                int k = (specView == 3 && i >= n / 2) ? i - n : i;
                return (float)(left + (k * xScale - xMin) / (xMax - xMin) * (right - left));
            };
            Font font = SystemFonts.DefaultFont;
            g.DrawRectangle(Pens.Black, left, top, right - left, bottom - top);
            for (int i = 0; i <= 4; i++)
            {
                double xv = xMin + (xMax - xMin) * i / 4;
                float x = left + (right - left) * i / 4f;
                g.DrawString(xv.ToString("0.#"), font, Brushes.Black, x - 10, bottom + 4);
                double yv = yMin + (yMax - yMin) * i / 4;
                g.DrawString(yv.ToString("0"), font, Brushes.Black, 2, yPos(yv) - 6);
            }
            g.DrawString(specView == 3 ? "m/s" : "m", font, Brushes.Black, 2, bottom + 4);
            float yt = yPos(sp.tbThresh);
            g.DrawLine(Pens.Red, left, yt, right, yt);

            if (specView == 3)
            {
                // draw the two halves separately so the line does not jump across zero
                drawLine(g, Pens.Blue, spec, n / 2, n, xPos, yPos);
                drawLine(g, Pens.Blue, spec, 0, n / 2, xPos, yPos);
                return;
            }
            drawLine(g, Pens.Blue, spec, 0, n, xPos, yPos);
            if (specView == 0)
            {
                // a new average when the spectrum length changes (MovingAverage keeps the first length)
                if (movingAverage == null || movingAverage.ResAveData.Length != spec.Length)
                {
                    movingAverage = new MovingAverage();
                    movingAverage.setSetParam = sp;
                }
                // The average is fed on every repaint of this view, not once a frame.
                movingAverage.setAveData(spec);
                double[] ave = movingAverage.ResAveData;
                drawLine(g, Pens.Green, ave, 0, Math.Min(n, ave.Length), xPos, yPos);
            }
            // It keeps the Setparam and RadarProc it is given here, on the first repaint that gets
            // this far.
            if (peakIndicator == null)
            {
                peakIndicator = new PeakIndicator();
                peakIndicator.setSetParam = sp;
                peakIndicator.SetRadarProc = rp;
                peakIndicator.initIndList();
            }
            sp.peakDataSel = specView;
            peakIndicator.makeIndList();
            List<PeakInd> ind = peakIndicator.PeakIndList;
            // One orange tick is drawn per entry, at the x of the same index, limited to the bins
            // shown.
            for (int i = 0; i < Math.Min(n, ind.Count); i++)
            {
                float y = yPos(ind[i].lev);
                g.DrawLine(Pens.Orange, xPos(i) - 2, y, xPos(i) + 2, y);
            }
        }

        private static void drawLine(Graphics g, Pen pen, double[] d, int from, int to, Func<int, float> xPos, Func<double, float> yPos)
        {
            // Fewer than two points make no line, so short ranges are skipped rather than passed
            // to DrawLines.
            if (to - from < 2)
            {
                return;
            }
            PointF[] pts = new PointF[to - from];
            for (int i = from; i < to; i++)
            {
                pts[i - from] = new PointF(xPos(i), yPos(d[i]));
            }
            g.DrawLines(pen, pts);
        }

        private void captureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stores a copy of the current spectrum in RadarProc; from the next FMCW frame on, the
            // spec-diff view shows the spectrum minus that copy.
            radarProc.specCanCapture();
        }
    }
}
