/*
 * Turns a stretch of the playback log into a colour picture. makeHistPic moves serialComm.PbCount
 * across up to 200 records and lets readPbData fill radarProc's peak lists for each one. It sorts
 * each peak's range or angle into one of 100 rows, keeping the highest level per cell, then
 * restores PbCount and stores a small bitmap. Paint stretches that bitmap over picRect, labels the
 * axes and draws a white line at the current PbCount. A left click maps x back to a record, writes
 * it to setparam.pbstartpos and raises setPbStartPosition. The setters must run before Load or
 * makeHistPic, since both read setparam and serialComm.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Histogram of a playback log: level (colour) over record (x) and range or angle (y).
    /// MyNum 0: FMCW range (PeakList), 1: FSK range, 2: FSK angle (PeakFskList).
    /// </summary>
    public partial class Form3dHist : Form
    {
        public delegate void reqReopenFormHandler();
        /// <summary>
        /// Raised by the MDI menu item right after isForm3dHistMdi is toggled; with no handler
        /// attached the menu item does nothing.
        /// </summary>
        public event reqReopenFormHandler reqReopenForm;
        public delegate void setPbStartPositionHandler();
        /// <summary>
        /// Raised after a click has written the clicked record to setparam.pbstartpos.
        /// </summary>
        public event setPbStartPositionHandler setPbStartPosition;

        // At most this many records (columns) are read for one picture.
        private const int MaxColumns = 200;
        /// <summary>
        /// Number of bins the range yMin..yMax is split into, and the height of histBmp in pixels.
        /// </summary>
        private const int Rows = 100;

        private Setparam setparam;
        private RadarProc radarProc;
        private SerialComm serialComm;
        private Trim trim;
        private Form formParent;
        private int myNum;
        /// <summary>
        /// Record count last passed to makeHistPic; the last record pictured is datanum - 1.
        /// </summary>
        private int datanum;
        private int xHistStart;

        /// <summary>
        /// One pixel per column and bin; null means nothing to draw, and Paint then shows "No
        /// data".
        /// </summary>
        private Bitmap histBmp;
        // Record of the first and last column of histBmp.
        private int histFirst;
        private int histLast;
        /// <summary>
        /// Y range of the current picture, set by makeHistPic and used by setCell and the Paint
        /// labels.
        /// </summary>
        private double yMin;
        private double yMax;

        public Form3dHist()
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

        public SerialComm setSerialComm
        {
            set { serialComm = value; }
        }

        public Trim setTrim
        {
            set { trim = value; }
        }

        public Form FormParent
        {
            set { formParent = value; }
        }

        public int MyNum
        {
            set { myNum = value; }
        }

        public int Datanum
        {
            set { datanum = value; }
        }

        /// <summary>
        /// First record of the x axis.
        /// </summary>
        public int XHistStart
        {
            set { xHistStart = value; }
        }

        /// <summary>
        /// Clears the picture and sets the title and the y scale for MyNum.
        /// </summary>
        public void initHistData()
        {
            histBmp = null;
            if (myNum == 1)
            {
                Text = "Histogram FSK Range";
            }
            else if (myNum == 2)
            {
                Text = "Histogram FSK Angle";
            }
            else
            {
                Text = "Histogram Range";
            }
            // Shows the stored MDI choice as the menu item's tick.
            mDIToolStripMenuItem.Checked = setparam.isForm3dHistMdi;
            Invalidate();
        }

        private void Form3dHist_Load(object sender, EventArgs e)
        {
            // A window opened after a file was chosen draws that file at once (Form1 sets
            // Datanum before Show).
            if ((datanum > 0) && !serialComm.Is_pb)
            {
                makeHistPic(datanum);
            }
        }

        /// <summary>
        /// Builds the picture from records XHistStart (or the first playable record) to n - 1 of
        /// the playback log, within the trim range when the window is given one, reading each
        /// through serialComm.readPbData. PbCount is restored.
        /// </summary>
        public void makeHistPic(int n)
        {
            datanum = n;
            histBmp = null;
            // Starts at the later of XHistStart and the playback start position; XHistStart 0 and
            // pbstartpos 30 give first 30.
            int first = Math.Max(xHistStart, setparam.pbstartpos);
            int last = n - 1;
            // A trim range can only narrow both ends further.
            if (trim != null)
            {
                first = Math.Max(first, trim.Startpos);
                last = Math.Min(last, trim.Endpos);
            }
            // An empty range, such as n = 0 giving last = -1, leaves histBmp null so Paint shows
            // "No data".
            if (last < first)
            {
                Invalidate();
                return;
            }
            if (myNum == 2)
            {
                yMin = -90;
                yMax = 90;
            }
            else if (myNum == 1)
            {
                yMin = 0;
                // FSK range scale is 3e8 / (2 * fsk_width * 1000); fsk_width 150 gives yMax 1000.
                yMax = 3e8 / (2.0 * setparam.fsk_width * 1000);
            }
            else
            {
                yMin = 0;
                // FMCW range scale is the raw bin count times the range step.
                yMax = setparam.isRawNum * setparam.rangeInterval;
            }

            // Long ranges are sampled rather than read in full: 1000 records give 200 columns,
            // each reading one record chosen by colToRecord.
            int cols = Math.Min(last - first + 1, MaxColumns);
            // Level of each cell, NaN where no target is.
            double[,] cell = new double[cols, Rows];
            for (int c = 0; c < cols; c++)
            {
                for (int r = 0; r < Rows; r++)
                {
                    cell[c, r] = double.NaN;
                }
            }

            // readPbData reads at PbCount, so the playback position is saved here and put back
            // after the loop, leaving the player where it was.
            int pbCountBk = serialComm.PbCount;
            for (int c = 0; c < cols; c++)
            {
                serialComm.PbCount = colToRecord(c, first, last, cols);
                // A negative result stops reading; the remaining columns stay NaN and draw black.
                if (serialComm.readPbData(false, true, 1) < 0)
                {
                    break;
                }
                if (myNum == 0)
                {
                    foreach (Peak p in radarProc.PeakList)
                    {
                        setCell(cell, c, p.x, p.lev);
                    }
                }
                else
                {
                    foreach (PeakFsk p in radarProc.getRadarProcFsk.PeakFskList)
                    {
                        // FSK peaks are binned by angle for MyNum 2 and by distance for MyNum 1.
                        setCell(cell, c, myNum == 2 ? p.angle : p.distance, p.lev);
                    }
                }
            }
            serialComm.PbCount = pbCountBk;

            // One pixel per cell; Paint scales it up to the window.
            Bitmap bmp = new Bitmap(cols, Rows);
            for (int c = 0; c < cols; c++)
            {
                for (int r = 0; r < Rows; r++)
                {
                    // Row 0 is the bottom of the picture.
                    bmp.SetPixel(c, Rows - 1 - r, levColor(cell[c, r]));
                }
            }
            // The range and bitmap are stored only once the picture is complete; histLast is the
            // last record even when columns were sampled.
            histFirst = first;
            histLast = last;
            histBmp = bmp;
            Invalidate();
        }

        /// <summary>
        /// Spreads cols columns evenly from first to last, both ends included: first 0, last 999,
        /// cols 200 map column 1 to 5 and column 199 to 999. The long cast keeps c * (last - first)
        /// from overflowing int.
        /// </summary>
        private int colToRecord(int c, int first, int last, int cols)
        {
            // A single column takes the first record and avoids dividing by zero.
            if (cols <= 1)
            {
                return first;
            }
            return first + (int)((long)c * (last - first) / (cols - 1));
        }

        private void setCell(double[,] cell, int c, double y, double lev)
        {
            // Bin index from the value's place in yMin..yMax: angle 45 on -90..90 gives 135 / 180
            // * 100 = 75. A value at yMax gives 100 and is dropped below.
            int r = (int)((y - yMin) / (yMax - yMin) * Rows);
            if ((r < 0) || (Rows <= r))
            {
                return;
            }
            // The strongest peak in a cell wins; the first peak replaces NaN.
            if (double.IsNaN(cell[c, r]) || (cell[c, r] < lev))
            {
                cell[c, r] = lev;
            }
        }

        // Black for no target; blue (tbThresh) to red (levThreshMax) for the level.
        private Color levColor(double lev)
        {
            if (double.IsNaN(lev))
            {
                return Color.Black;
            }
            // Level as a fraction of tbThresh..levThreshMax, clamped to 0..1, with the divisor
            // kept at least 1; tbThresh 10, levThreshMax 50 and level 30 give t 0.5.
            double t = (lev - setparam.tbThresh) / Math.Max(1, setparam.levThreshMax - setparam.tbThresh);
            t = Math.Max(0, Math.Min(1, t));
            // The lower half fades from blue to green, the upper half from green to red; t 0.25
            // gives (0, 127, 127).
            if (t < 0.5)
            {
                return Color.FromArgb(0, (int)(255 * t * 2), (int)(255 * (1 - t * 2)));
            }
            return Color.FromArgb((int)(255 * (t - 0.5) * 2), (int)(255 * (1 - (t - 0.5) * 2)), 0);
        }

        /// <summary>
        /// Marks serialComm.PbCount; the line is drawn when the window paints.
        /// </summary>
        public void bmpLine()
        {
            // Only repaints; Paint reads PbCount itself, so the line follows whatever position is
            // current.
            Invalidate();
        }

        private Rectangle picRect()
        {
            // Leaves 50 px on the left for the y labels and room below for the record numbers;
            // Max(1, ...) keeps the rectangle non-empty in a tiny window.
            return new Rectangle(50, 10, Math.Max(1, ClientSize.Width - 60), Math.Max(1, ClientSize.Height - 40));
        }

        private void Form3dHist_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.FromArgb(64, 64, 64));
            Bitmap bmp = histBmp;
            Rectangle rc = picRect();
            if (bmp == null)
            {
                g.DrawString("No data", Font, Brushes.White, rc.X, rc.Y);
                return;
            }
            // Nearest-neighbour scaling with a half-pixel offset keeps each cell a sharp block
            // aligned to the rectangle.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.DrawImage(bmp, rc);
            g.DrawRectangle(Pens.Gray, rc);

            string unit = myNum == 2 ? "deg" : "m";
            // The y range is labelled at the top and bottom, and the first and last record under
            // the left and right edges.
            g.DrawString(yMax.ToString("0.#") + unit, Font, Brushes.White, 0, rc.Top);
            g.DrawString(yMin.ToString("0.#") + unit, Font, Brushes.White, 0, rc.Bottom - Font.Height);
            g.DrawString(histFirst.ToString(), Font, Brushes.White, rc.Left, rc.Bottom + 4);
            string sLast = histLast.ToString();
            g.DrawString(sLast, Font, Brushes.White, rc.Right - g.MeasureString(sLast, Font).Width, rc.Bottom + 4);

            // Playback position.
            int pb = serialComm.PbCount;
            // The position line is drawn only while PbCount is inside the pictured range.
            if ((histFirst <= pb) && (pb <= histLast))
            {
                int x = rc.Left + recordToX(pb, rc);
                g.DrawLine(Pens.White, x, rc.Top, x, rc.Bottom);
            }
        }

        private int recordToX(int rec, Rectangle rc)
        {
            // A one-record picture puts every record at the left edge.
            if (histLast <= histFirst)
            {
                return 0;
            }
            // Linear map from histFirst at x 0 to histLast at Width - 1; range 100..300 on width
            // 401 puts record 200 at x 200.
            return (int)((long)(rec - histFirst) * (rc.Width - 1) / (histLast - histFirst));
        }

        private void Form3dHist_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void Form3dHist_MouseClick(object sender, MouseEventArgs e)
        {
            Rectangle rc = picRect();
            // Only left clicks inside the picture, while a bitmap exists, move the start position.
            if ((e.Button != MouseButtons.Left) || (histBmp == null) || !rc.Contains(e.Location))
            {
                return;
            }
            int rec = histFirst;
            if ((histLast > histFirst) && (rc.Width > 1))
            {
                // Inverse of recordToX, rounded to the nearest record: offset 200 on width 401
                // over range 100..300 gives record 200.
                rec = histFirst + (int)Math.Round((double)(e.X - rc.Left) * (histLast - histFirst) / (rc.Width - 1));
            }
            // Clamped so the result is always a pictured record.
            rec = Math.Max(histFirst, Math.Min(histLast, rec));
            setparam.pbstartpos = rec;
            if (setPbStartPosition != null)
            {
                setPbStartPosition();
            }
            Invalidate();
        }

        private void mDIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only Form1's main histogram window can be reopened outside the MDI parent.
            if (reqReopenForm != null)
            {
                // The flag is flipped only when a handler will reopen the window, so the setting
                // does not change without a reopen.
                setparam.isForm3dHistMdi = !setparam.isForm3dHistMdi;
                reqReopenForm();
            }
        }
    }
}
