/*
 * Shows whether the radar processor currently judges a target, as a large red "JUDGE ON" or grey
 * "JUDGE OFF", with the judge range window and level threshold from the settings underneath.
 * Nothing is drawn until both setparam and radarProc are set, and the state is read only at each
 * repaint, so the host must invalidate the form for it to change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Judge state: JUDGE ON (red) or OFF (grey) from radarProc.IsJudge, with the judge settings.
    /// </summary>
    public partial class FormJudge : Form
    {
        private Setparam setparam;
        private RadarProc radarProc;

        public FormJudge()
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
            bool on = rp.IsJudge;
            // The bold font is created on each paint and disposed by the using block.
            using (Font font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold))
            {
                g.DrawString(on ? "JUDGE ON" : "JUDGE OFF", font, on ? Brushes.Red : Brushes.Gray, 10, 10);
            }
            g.DrawString(string.Format("Range {0:0.0} - {1:0.0} m   Level >= {2} dB", sp.judgeRangeFrom, sp.judgeRangeTo, sp.judgeLevel),
                SystemFonts.DefaultFont, Brushes.Black, 10, 60);
        }
    }
}
