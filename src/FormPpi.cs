/*
 * Draws the current targets on a polar grid, with the radar at the bottom centre, or at the centre
 * when isXMinus. The full range comes from the FSK width in radarMode 1, otherwise from isRawNum
 * times rangeInterval; four rings split it into quarters and spokes mark -90 to 90 degrees in
 * 30-degree steps. Targets from either mode are first gathered into (range, angle, level) triples
 * so one drawing loop serves both. The MDI menu item toggles the settings flag and raises
 * reqReopenForm for the host.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Plan position view: each target as a point at its range and angle, the radar at the bottom
    /// centre (at the centre when isXMinus, so negative ranges show behind it).
    /// </summary>
    public partial class FormPpi : Form
    {
        public delegate void reqReopenFormHandler();
        public event reqReopenFormHandler reqReopenForm;

        private Setparam setparam;
        private RadarProc radarProc;

        public FormPpi()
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

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(Color.Black);
            Setparam sp = setparam;
            RadarProc rp = radarProc;
            if (sp == null || rp == null)
            {
                return;
            }
            // targets as (range m, angle deg, level dB)
            List<double[]> targets = new List<double[]>();
            double max;
            if (sp.radarMode == 1)
            {
                // max is 3e8 / (2 * fsk_width * 1000); with fsk_width 250 that is 3e8 / 500000 =
                // 600 m.
                max = 3e8 / (2.0 * sp.fsk_width * 1000);
                List<PeakFsk> list = rp.getRadarProcFsk.PeakFskList;
                foreach (PeakFsk p in list)
                {
                    targets.Add(new double[] { p.distance, p.angle, p.lev });
                }
            }
            else
            {
                max = sp.isRawNum * sp.rangeInterval;
                List<Peak> list = rp.PeakList;
                foreach (Peak p in list)
                {
                    // The angle is phase / pi * 25 degrees, so a phase of pi plots at 25 degrees.
                    targets.Add(new double[] { p.x, p.phase / Math.PI * (180 / 7.2), p.lev });
                }
            }
            int w = ClientSize.Width;
            int h = ClientSize.Height;
            float cx = w / 2f;
            float cy = sp.isXMinus ? h / 2f : h - 20;
            // The radius fits the smaller of half the width and the height above the radar, less a
            // 10 px margin; with isXMinus full circles are drawn, otherwise half-circle arcs from
            // 180 to 360 degrees, the upper half.
            float rad = Math.Min(w / 2f - 10, (sp.isXMinus ? h / 2f : h - 20) - 10);
            if (rad <= 0)
            {
                return;
            }
            Font font = SystemFonts.DefaultFont;
            for (int i = 1; i <= 4; i++)
            {
                float r = rad * i / 4;
                if (sp.isXMinus)
                {
                    g.DrawEllipse(Pens.DarkGreen, cx - r, cy - r, 2 * r, 2 * r);
                }
                else
                {
                    g.DrawArc(Pens.DarkGreen, cx - r, cy - r, 2 * r, 2 * r, 180, 180);
                }
                g.DrawString((max * i / 4).ToString("0.#") + " m", font, Brushes.Green, cx + 2, cy - r);
            }
            for (int a = -90; a <= 90; a += 30)
            {
                double t = a * Math.PI / 180;
                g.DrawLine(Pens.DarkGreen, cx, cy, cx + (float)(rad * Math.Sin(t)), cy - (float)(rad * Math.Cos(t)));
            }
            foreach (double[] t in targets)
            {
                // Angle 0 points straight up and positive angles lean right, since x adds sin and
                // y subtracts cos; range is not clamped, so a negative range plots on the opposite
                // side of the radar.
                double r = t[0] / max * rad;
                double th = t[1] * Math.PI / 180;
                float x = cx + (float)(r * Math.Sin(th));
                float y = cy - (float)(r * Math.Cos(th));
                g.FillEllipse(Brushes.Yellow, x - 4, y - 4, 8, 8);
                g.DrawString(t[0].ToString("0.0") + "m " + t[1].ToString("0") + "deg", font, Brushes.White, x + 6, y - 6);
            }
        }

        private void mdiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the level meter: setparam must be set, and the flag flips before
            // reqReopenForm is raised.
            setparam.isFormPpiMdi = !setparam.isFormPpiMdi;
            if (reqReopenForm != null)
            {
                reqReopenForm();
            }
        }
    }
}
