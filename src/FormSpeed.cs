/*
 * Passes the signed speed of each FSK target of the shared RadarProc to FormRange.drawBars, with a
 * range symmetric about zero. The context menu flips the shared MDI flag and asks the owner,
 * through reqReopenForm, to reopen the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Bar graph of the signed speed (speed * direction) of each FSK target.
    /// </summary>
    public partial class FormSpeed : Form
    {
        public delegate void reqReopenFormHandler();
        public event reqReopenFormHandler reqReopenForm;

        private Setparam setparam;
        private RadarProc radarProc;
        private Form formParent;

        public FormSpeed()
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

        public Form FormParent
        {
            set { formParent = value; }
        }

        /// <summary>
        /// Only 3 (speed) is used for this window.
        /// </summary>
        public void setLabel(int n)
        {
            Text = "Speed";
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
            List<PeakFsk> list = rp.getRadarProcFsk.PeakFskList;
            // The axis spans at least ±5 m/s and widens to the next whole number. Targets at 3.2
            // and -7.4 m/s give ±8.
            double max = 5;
            foreach (PeakFsk p in list)
            {
                // speed is a magnitude, except from CSV playback where it is already signed
                double v = Math.Abs(p.speed) * p.direction;
                values.Add(v);
                max = Math.Max(max, Math.Ceiling(Math.Abs(v)));
            }
            FormRange.drawBars(e.Graphics, ClientRectangle, values, -max, max, "m/s");
        }

        private void mdiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The MDI flag is flipped only when a subscriber is there to reopen the window, so a
            // click with no listener changes nothing.
            if (reqReopenForm == null)
            {
                return;
            }
            setparam.isFormFskSpeedMdi = !setparam.isFormFskSpeedMdi;
            reqReopenForm();
        }
    }
}
