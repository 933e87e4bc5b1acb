using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AForge.Video.VFW;
using USBCamera;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Camera window. Shows the camera picture, records one movie frame per saved log record
    /// (movieFileInit / addFrame / endRec) and, during playback, shows the frame of the movie that
    /// belongs to the current record (moviePbInit / moviePbSet).
    /// </summary>
    public partial class FormCam : Form
    {
        public delegate void reqReopenFormHandler();
        public event reqReopenFormHandler reqReopenForm;

        private Setparam setparam;
        // The camera library objects are held as object so that Form1, which names this class,
        // loads and runs when the camera libraries are missing (checkCamDll then keeps this
        // window closed).
        private object camera;      // UsbCamera
        private object aviWriter;   // AVIWriter while recording, else null
        private object aviReader;   // AVIReader of the played log's movie, else null
        private Bitmap picture;
        private bool isPb;
        private int pbFrameNum = int.MaxValue;
        private int pbFrame;

        public FormCam()
        {
            InitializeComponent();
            camera = new UsbCamera(320, 240);
        }

        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        // Last record number of the played log; frames beyond it are not shown.
        public int PbFrameNum
        {
            set { pbFrameNum = value; }
        }

        internal Bitmap Picture
        {
            get { return picture; }
        }

        private void setPicture(Bitmap bmp)
        {
            if (picture != null)
            {
                picture.Dispose();
            }
            picture = bmp;
        }

        // 録画開始
        public void movieFileInit(string fname)
        {
            endRec();
            endPb();
            // logStart names the movie before the log's own folder is created.
            string dir = Path.GetDirectoryName(fname);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            AVIWriter writer = new AVIWriter();
            writer.Open(fname);
            aviWriter = writer;
        }

        // One frame more: a new camera picture is taken, shown and stored.
        public void addFrame()
        {
            if (aviWriter == null)
            {
                return;
            }
            setPicture(((UsbCamera)camera).GetFrame());
            ((AVIWriter)aviWriter).AddFrame(picture);
            Invalidate();
        }

        // 録画終了
        public void endRec()
        {
            if (aviWriter != null)
            {
                ((AVIWriter)aviWriter).Close();
                aviWriter = null;
            }
        }

        // Playback start: opens the movie beside the played log (same name, .avi).
        public void moviePbInit()
        {
            endPb();
            isPb = true;
            setPicture(null);
            string fname = Path.ChangeExtension(setparam.sPbFileName, ".avi");
            if (File.Exists(fname))
            {
                AVIReader reader = new AVIReader();
                reader.Open(fname);
                aviReader = reader;
            }
            Invalidate();
        }

        // n : frame number, 0 = first record of the log
        public void moviePbSet(int n)
        {
            if (aviReader == null)
            {
                return;
            }
            AVIReader reader = (AVIReader)aviReader;
            if (n > pbFrameNum)
            {
                n = pbFrameNum;
            }
            if (n > reader.Length - 1)
            {
                n = reader.Length - 1;
            }
            if (n < 0)
            {
                return;
            }
            pbFrame = n;
            setPicture(reader.GetFrame(n));
            Invalidate();
        }

        private void endPb()
        {
            if (aviReader != null)
            {
                ((AVIReader)aviReader).Close();
                aviReader = null;
            }
            isPb = false;
        }

        private void FormCam_Paint(object sender, PaintEventArgs e)
        {
            // Live view: a new camera picture each repaint, except while recording, when the
            // picture is the last stored frame.
            if (!isPb && aviWriter == null)
            {
                setPicture(((UsbCamera)camera).GetFrame());
            }
            if (picture != null)
            {
                e.Graphics.DrawImage(picture, ClientRectangle);
            }
            if (isPb)
            {
                string s = (aviReader == null) ? "No movie" : "Frame " + pbFrame;
                e.Graphics.DrawString(s, Font, Brushes.Red, 4, ClientSize.Height - Font.Height - 4);
            }
        }

        private void FormCam_FormClosed(object sender, FormClosedEventArgs e)
        {
            endRec();
            endPb();
            setPicture(null);
        }

        private void mdiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (reqReopenForm == null)
            {
                return;
            }
            setparam.isFormCamMdi = !setparam.isFormCamMdi;
            reqReopenForm();
        }
    }
}
