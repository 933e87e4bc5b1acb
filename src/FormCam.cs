// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class FormCam : Form
    {
        public delegate void reqReopenFormHandler();
        public event reqReopenFormHandler reqReopenForm;
        public Setparam setSetParam { set; get; }
        public int PbFrameNum { set; get; }
        public void addFrame() { }
        public void endRec() { }
        public void movieFileInit(string fname) { }
        public void moviePbInit() { }
        public void moviePbSet(int n) { }
    }
}
