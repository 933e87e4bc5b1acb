// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class FormIf : Form
    {
        public Setparam setSetParam { set; get; }
        public RadarProc SetRadarProc { set; get; }
        public bool IsFsk { set; get; }
        public void setXScale() { }
    }
}
