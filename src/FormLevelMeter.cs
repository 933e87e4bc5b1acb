/*
 * Shows the highest level among the current targets as a horizontal bar scaled from 0 to
 * levThreshMax, with a red mark at tbThresh and the value in dB below. In radarMode 1 the targets
 * come from the FSK processor's list, otherwise from the RadarProc peak list. The MDI menu item
 * flips the settings flag and raises reqReopenForm so the host can recreate the window in the
 * other mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Level of the strongest current target as a bar (0..levThreshMax dB) with the number.
    /// </summary>
    public partial class FormLevelMeter : Form
    {
        public delegate void reqReopenFormHandler();
        public event reqReopenFormHandler reqReopenForm;

        private Setparam setparam;
        private RadarProc radarProc;

        public FormLevelMeter()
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
            g.Clear(Color.White);
            Setparam sp = setparam;
            RadarProc rp = radarProc;
            if (sp == null || rp == null)
            {
                return;
            }
            bool found = false;
            double lev = 0;
            if (sp.radarMode == 1)
            {
                List<PeakFsk> list = rp.getRadarProcFsk.PeakFskList;
                foreach (PeakFsk p in list)
                {
                    // found makes the first peak taken whatever its level, so the maximum is right
                    // even when every level is negative; an empty list leaves found false and the
                    // text shows "--- dB".
                    if (!found || p.lev > lev)
                    {
                        lev = p.lev;
                    }
                    found = true;
                }
            }
            else
            {
                List<Peak> list = rp.PeakList;
                foreach (Peak p in list)
                {
                    if (!found || p.lev > lev)
                    {
                        lev = p.lev;
                    }
                    found = true;
                }
            }
            int w = ClientSize.Width - 20;
            int h = ClientSize.Height;
            if (w <= 0 || h < 60)
            {
                return;
            }
            double max = sp.levThreshMax;
            g.DrawRectangle(Pens.Black, 10, 10, w, 30);
            if (found)
            {
                // The level is clamped to 0..max so the bar stays inside the frame; with max 60,
                // lev 30 and w 280 the bar is 140 px long, orange-red once lev reaches tbThresh.
                float len = (float)(Math.Max(0, Math.Min(max, lev)) / max * w);
                g.FillRectangle(lev >= sp.tbThresh ? Brushes.OrangeRed : Brushes.SteelBlue, 10, 10, len, 30);
            }
            float xt = (float)(10 + Math.Min(max, sp.tbThresh) / max * w);
            g.DrawLine(Pens.Red, xt, 5, xt, 45);
            using (Font font = new Font(FontFamily.GenericSansSerif, 16))
            {
                g.DrawString(found ? lev.ToString("0.0") + " dB" : "--- dB", font, Brushes.Black, 10, 48);
            }
        }

        private void mdiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // setparam must already be set here; the flag is toggled before the event so the
            // handler sees the new value.
            setparam.isFormLevelMeterMdi = !setparam.isFormLevelMeterMdi;
            if (reqReopenForm != null)
            {
                reqReopenForm();
            }
        }
    }
}
