/*
 * Draws a horizontal bar chart of one per-target quantity, chosen by setLabel, and reads the
 * current targets from RadarProc at each repaint. OnPaint picks the FSK or FMCW list from
 * setparam.radarMode and turns each target into one value. It then sets an axis range and unit for
 * the chosen quantity and passes everything to the static drawBars. The context menu toggles one
 * of the Mdi flags in Setparam and raises reqReopenForm so the owner can rebuild the window.
 * Nothing beyond the base painting appears until setSetParam and SetRadarProc are assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Bar graph of one quantity per target: range, level or angle (setLabel 0, 1, 2). FSK targets
    /// when radarMode is 1, FMCW peaks when 0. Painted from radarProc at every repaint.
    /// </summary>
    public partial class FormRange : Form
    {
        public delegate void reqReopenFormHandler();
        public event reqReopenFormHandler reqReopenForm;

        private Setparam setparam;
        private RadarProc radarProc;
        private int labelNum;

        public FormRange()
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

        /// <summary>
        /// 0 range, 1 level, 2 angle.
        /// </summary>
        public void setLabel(int n)
        {
            labelNum = n;
            // An n outside 0..2 throws IndexOutOfRangeException here, after labelNum has already
            // been stored.
            string[] names = { "Range", "Level", "Angle" };
            Text = names[n];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Setparam sp = setparam;
            RadarProc rp = radarProc;
            if (sp == null || rp == null)
            {
                return;
            }
            List<double> values = new List<double>();
            if (sp.radarMode == 1)
            {
                List<PeakFsk> list = rp.getRadarProcFsk.PeakFskList;
                foreach (PeakFsk p in list)
                {
                    values.Add(labelNum == 0 ? p.distance : (labelNum == 1 ? p.lev : p.angle));
                }
            }
            else
            {
                List<Peak> list = rp.PeakList;
                foreach (Peak p in list)
                {
                    // For FMCW angle, the phase in radians is divided by π and multiplied by 180 /
                    // 7.2 = 25. For example, a phase of π/2 gives 12.5 degrees.
                    values.Add(labelNum == 0 ? p.x : (labelNum == 1 ? p.lev : p.phase / Math.PI * (180 / 7.2)));
                }
            }
            double max;
            double min;
            string unit;
            if (labelNum == 0)
            {
                // FMCW: N bins of rangeInterval; FSK: the unambiguous range c / (2 * fsk_width)
                max = sp.radarMode == 1 ? 3e8 / (2.0 * sp.fsk_width * 1000) : sp.isRawNum * sp.rangeInterval;
                // For example, fsk_width 500 in FSK mode gives max = 3e8 / (2 × 500000) = 300.
                // With isXMinus set, the axis becomes symmetric, here -300..300.
                min = sp.isXMinus ? -max : 0;
                unit = "m";
            }
            else if (labelNum == 1)
            {
                max = sp.levThreshMax;
                min = 0;
                unit = "dB";
            }
            else
            {
                max = 90;
                min = -90;
                unit = "deg";
            }
            drawBars(e.Graphics, ClientRectangle, values, min, max, unit);
        }

        /// <summary>
        /// One horizontal bar per target from zero to its value on an axis min..max, with the value
        /// written beside it. Also used by FormSpeed.
        /// </summary>
        internal static void drawBars(Graphics g, Rectangle rc, List<double> values, double min, double max, string unit)
        {
            g.Clear(Color.White);
            int left = 40;
            int right = rc.Width - 20;
            int top = 10;
            int bottom = rc.Height - 25;
            // If the client area is too small for the margins, only the white background is drawn.
            if (right <= left || bottom <= top)
            {
                return;
            }
            Font font = SystemFonts.DefaultFont;
            // xPos clamps v into min..max and then maps it linearly onto left..right, so
            // out-of-range values sit at an edge. For example, min -90, max 90, left 40 and right
            // 340 place 0 at 40 + 90 / 180 × 300 = 190.
            Func<double, float> xPos = v => (float)(left + (Math.Max(min, Math.Min(max, v)) - min) / (max - min) * (right - left));
            float x0 = xPos(0);
            g.DrawLine(Pens.Black, left, bottom, right, bottom);
            g.DrawLine(Pens.Gray, x0, top, x0, bottom);
            // Five ticks at quarter steps, so an axis of 0..20 is labelled 0, 5, 10, 15 and 20.
            for (int i = 0; i <= 4; i++)
            {
                double v = min + (max - min) * i / 4;
                float x = xPos(v);
                g.DrawLine(Pens.Black, x, bottom, x, bottom + 4);
                g.DrawString(v.ToString("0.#"), font, Brushes.Black, x - 10, bottom + 6);
            }
            g.DrawString(unit, font, Brushes.Black, 2, bottom + 6);
            // Rows share the plot height but are capped at 30 px. For example, 100 px with 5
            // targets gives 20 px rows. Max(1, …) keeps an empty list from dividing by zero.
            int rowh = Math.Min(30, (bottom - top) / Math.Max(1, values.Count));
            for (int i = 0; i < values.Count; i++)
            {
                float y = top + i * rowh;
                float x = xPos(values[i]);
                // Each bar grows from the zero line x0 in either direction and is at least 2 px
                // wide, so a value near zero still shows.
                g.FillRectangle(Brushes.SteelBlue, Math.Min(x0, x), y + 2, Math.Max(2, Math.Abs(x - x0)), rowh - 4);
                g.DrawString((i + 1).ToString(), font, Brushes.Black, 5, y + 2);
                g.DrawString(values[i].ToString("0.00") + " " + unit, font, Brushes.Black, Math.Max(x0, x) + 4, y + 2);
            }
        }

        /// <summary>
        /// Flips docked/floating for the FSK windows and lets Form1 reopen this window.
        /// </summary>
        private void mdiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (reqReopenForm == null)
            {
                return;
            }
            // labelNum selects which of the three flags is flipped. No flag changes unless
            // something is subscribed to reqReopenForm.
            if (labelNum == 0)
            {
                setparam.isFormFskRangeMdi = !setparam.isFormFskRangeMdi;
            }
            else if (labelNum == 1)
            {
                setparam.isFormFskLevelMdi = !setparam.isFormFskLevelMdi;
            }
            else
            {
                setparam.isFormFskAngleMdi = !setparam.isFormFskAngleMdi;
            }
            reqReopenForm();
        }
    }
}
