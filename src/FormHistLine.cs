/*
 * Draws one line per target slot over the history list. Each list entry is one x step, each slot
 * index gets one of eight colours, and the quantity chosen by setLabel sets y. setList copies the
 * list and clears the loading flag. dispLoadingOn paints at once so its message shows before the
 * caller's long work starts. Paint first scans the list for the y range, then for each slot joins
 * consecutive non-empty points and breaks the line at gaps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// History line graph of a playback log: one quantity of each target (setLabel: 0 range,
    /// 1 level, 2 angle, 3 speed) over the entries of the list MakeFskHistoryData built.
    /// </summary>
    public partial class FormHistLine : Form
    {
        /// <summary>
        /// Slot i uses colour i mod 8, so slot 8 repeats slot 0's yellow.
        /// </summary>
        private static readonly Color[] targetColors = { Color.Yellow, Color.Cyan, Color.Lime, Color.Magenta, Color.Orange, Color.White, Color.Pink, Color.SkyBlue };

        private Setparam setparam;
        /// <summary>
        /// Selected quantity; any value outside 0..3 plots range with no unit and leaves the title
        /// unchanged.
        /// </summary>
        private int labelNum;
        private bool isLoading;
        /// <summary>
        /// Set for FMCW lists; hides the end time.
        /// </summary>
        private bool isFmcw;
        /// <summary>
        /// Count shown under the right end of the x axis.
        /// </summary>
        private int dataNum;
        private List<FskTarget[]> histList;
        private DateTime endTm;
        private bool isEndTm;

        public FormHistLine()
        {
            InitializeComponent();
        }

        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        /// <summary>
        /// n: 0 range, 1 level, 2 angle, 3 speed.
        /// </summary>
        public void setLabel(int n)
        {
            labelNum = n;
            string[] names = { "Range", "Level", "Angle", "Speed" };
            if ((0 <= n) && (n < names.Length))
            {
                Text = "History " + names[n];
            }
            Invalidate();
        }

        /// <summary>
        /// Shows "Loading..." at once, before the history is built.
        /// </summary>
        public void dispLoadingOn()
        {
            isLoading = true;
            // Refresh paints at once, unlike Invalidate, so the text appears before the caller
            // blocks while building the history.
            Refresh();
        }

        /// <summary>
        /// Time of the last record of the log, shown under the graph.
        /// </summary>
        public void FskEndTm(DateTime dt)
        {
            endTm = dt;
            isEndTm = true;
            Invalidate();
        }

        public void makeHistPicFsk(int n, List<FskTarget[]> list)
        {
            setList(n, list, false);
        }

        public void makeHistPicFmcw(int n, List<FskTarget[]> list)
        {
            setList(n, list, true);
        }

        private void setList(int n, List<FskTarget[]> list, bool fmcw)
        {
            // MakeFskHistoryData reuses its list for the next file, so a copy is kept.
            histList = new List<FskTarget[]>(list);
            dataNum = n;
            isFmcw = fmcw;
            isLoading = false;
            Invalidate();
        }

        private double targetValue(FskTarget t)
        {
            if (labelNum == 1)
            {
                return t.lev;
            }
            if (labelNum == 2)
            {
                return t.angle;
            }
            if (labelNum == 3)
            {
                return t.speed;
            }
            return t.distance;
        }

        private string unitStr()
        {
            string[] units = { "m", "dB", "deg", "m/s" };
            if ((0 <= labelNum) && (labelNum < units.Length))
            {
                return units[labelNum];
            }
            return "";
        }

        private void FormHistLine_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.Black);
            Rectangle rc = new Rectangle(55, 10, Math.Max(1, ClientSize.Width - 65), Math.Max(1, ClientSize.Height - 45));
            g.DrawRectangle(Pens.Gray, rc);
            if (isLoading)
            {
                g.DrawString("Loading...", Font, Brushes.White, rc.X + 10, rc.Y + 10);
                return;
            }
            // The end time is shown only for FSK lists.
            if (isEndTm && !isFmcw)
            {
                string s = "End " + endTm.ToString("yyyy/MM/dd HH:mm:ss");
                g.DrawString(s, Font, Brushes.White, rc.Right - g.MeasureString(s, Font).Width, rc.Bottom + 18);
            }
            List<FskTarget[]> list = histList;
            if ((list == null) || (list.Count == 0))
            {
                g.DrawString("No data", Font, Brushes.White, rc.X + 10, rc.Y + 10);
                return;
            }

            // The y scale spans the values shown (and 0).
            double min = 0;
            // Starting both limits at 0 keeps 0 inside the scale.
            double max = 0;
            foreach (FskTarget[] work in list)
            {
                foreach (FskTarget t in work)
                {
                    if (!t.isEmpty)
                    {
                        min = Math.Min(min, targetValue(t));
                        max = Math.Max(max, targetValue(t));
                    }
                }
            }
            // A span under 1 is widened to 1 so the scaling below never divides by zero; all-zero
            // values give 0..1, then 0..1.05 after the margin.
            if (max - min < 1)
            {
                max = min + 1;
            }
            // Adds 5 % headroom at the top, and at the bottom only when negatives exist, so an
            // all-positive scale still starts at 0; -10..10 becomes -11.05..11.
            max += (max - min) * 0.05;
            if (min < 0)
            {
                min -= (max - min) * 0.05;
            }

            g.DrawString(max.ToString("0.#") + unitStr(), Font, Brushes.White, 0, rc.Top);
            g.DrawString(min.ToString("0.#") + unitStr(), Font, Brushes.White, 0, rc.Bottom - Font.Height);
            g.DrawString("0", Font, Brushes.White, rc.Left, rc.Bottom + 2);
            string sNum = dataNum.ToString();
            g.DrawString(sNum, Font, Brushes.White, rc.Right - g.MeasureString(sNum, Font).Width, rc.Bottom + 2);

            // The slot count is the longest entry's length; shorter entries simply have no point
            // in the higher slots.
            int slots = 0;
            foreach (FskTarget[] work in list)
            {
                slots = Math.Max(slots, work.Length);
            }
            for (int i = 0; i < slots; i++)
            {
                Pen pen = new Pen(targetColors[i % targetColors.Length]);
                SolidBrush brush = new SolidBrush(pen.Color);
                bool isPrev = false;
                PointF prev = new PointF();
                for (int p = 0; p < list.Count; p++)
                {
                    FskTarget[] work = list[p];
                    // A missing or empty slot breaks the line, so the points on either side are
                    // not joined.
                    if ((work.Length <= i) || work[i].isEmpty)
                    {
                        isPrev = false;
                        continue;
                    }
                    // Entries are spread evenly across the width; a single entry sits at the left
                    // edge.
                    float x = rc.Left + (list.Count > 1 ? (float)p * (rc.Width - 1) / (list.Count - 1) : 0);
                    // Scaled so min is at the bottom edge and max at the top.
                    float y = rc.Bottom - (float)((targetValue(work[i]) - min) / (max - min) * rc.Height);
                    PointF pt = new PointF(x, y);
                    if (isPrev)
                    {
                        g.DrawLine(pen, prev, pt);
                    }
                    // A 3x3 dot marks each point, so a lone point between gaps still shows.
                    g.FillRectangle(brush, x - 1, y - 1, 3, 3);
                    prev = pt;
                    isPrev = true;
                }
                // Each slot creates its own pen and brush, and disposes them once its line is
                // drawn.
                pen.Dispose();
                brush.Dispose();
            }
        }

        private void FormHistLine_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
