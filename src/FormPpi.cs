// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class FormPpi : Form
    {
        public delegate void reqReopenFormHandler();
        public event reqReopenFormHandler reqReopenForm;
        public Setparam setSetParam { set; get; }
        public RadarProc SetRadarProc { set; get; }
    }
}
