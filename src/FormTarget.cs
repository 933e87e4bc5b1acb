/*
 * Lists the current targets of the shared RadarProc as monospace text. makeLines builds a header
 * and one formatted line per target, and OnPaint draws the lines top-down on each repaint. View 0
 * reads the FMCW peak list; every other view reads the FSK target list, so views 1 and 2 print the
 * same columns and differ only in title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Target list. TargetView 0: FMCW PeakList, 1: FSK PeakFskList, 2: INFO (PeakFskList of the
    /// info records).
    /// </summary>
    public partial class FormTarget : Form
    {
        private Setparam setparam;
        private RadarProc radarProc;
        private int targetView;

        public FormTarget()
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

        public int TargetView
        {
            set
            {
                targetView = value;
                string[] names = { "Target", "Target (FSK)", "INFO" };
                // The title lookup throws for values outside 0 to 2.
                Text = names[targetView];
            }
        }

        /// <summary>
        /// The lines of the list: a header, then one line per target.
        /// </summary>
        internal List<string> makeLines()
        {
            List<string> lines = new List<string>();
            RadarProc rp = radarProc;
            if (targetView == 0)
            {
                lines.Add("No  Range[m]  Level[dB]  Angle[deg]");
                List<Peak> list = rp.PeakList;
                for (int i = 0; i < list.Count; i++)
                {
                    Peak p = list[i];
                    // The column widths match the header so the columns line up in the monospace
                    // font; numbering starts at 1.
                    lines.Add(string.Format("{0,2}  {1,8:0.00}  {2,9:0.0}  {3,10:0.0}",
                        i + 1, p.x, p.lev, p.phase / Math.PI * (180 / 7.2)));
                }
            }
            else
            {
                // speed is a magnitude, except from CSV playback where it is already signed
                lines.Add("No  Range[m]  Speed[m/s]  Angle[deg]  Level[dB]");
                List<PeakFsk> list = rp.getRadarProcFsk.PeakFskList;
                for (int i = 0; i < list.Count; i++)
                {
                    PeakFsk p = list[i];
                    // Speed comes out signed by direction whatever the source. A speed of 1.2 with
                    // direction -1 and a CSV speed of -1.2 both print -1.20.
                    lines.Add(string.Format("{0,2}  {1,8:0.00}  {2,10:0.00}  {3,10:0.0}  {4,9:0.0}",
                        i + 1, p.distance, Math.Abs(p.speed) * p.direction, p.angle, p.lev));
                }
            }
            return lines;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(Color.White);
            // makeLines dereferences radarProc, so nothing is listed until it is set.
            if (radarProc == null)
            {
                return;
            }
            List<string> lines = makeLines();
            // A new font is made on each repaint and disposed by the using block; rows step down
            // by its height plus 2 pixels.
            using (Font font = new Font(FontFamily.GenericMonospace, 10))
            {
                for (int i = 0; i < lines.Count; i++)
                {
                    e.Graphics.DrawString(lines[i], font, Brushes.Black, 5, 5 + i * (font.Height + 2));
                }
            }
        }
    }
}
