// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class Form3dHist : Form
    {
        public delegate void reqReopenFormHandler();
        public event reqReopenFormHandler reqReopenForm;
        public delegate void setPbStartPositionHandler();
        public event setPbStartPositionHandler setPbStartPosition;
        public Setparam setSetParam { set; get; }
        public RadarProc SetRadarProc { set; get; }
        public SerialComm setSerialComm { set; get; }
        public Trim setTrim { set; get; }
        public Form FormParent { set; get; }
        public int MyNum { set; get; }
        public int Datanum { set; get; }
        public int XHistStart { set; get; }
        public void initHistData() { }
        public void makeHistPic(int n) { }
        public void bmpLine() { }
    }
}
