// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class FormPrefJudgeOut : Form
    {
        public Setparam setSetParam { set; get; }
        public RadarProc SetRadarProc { set; get; }
        public SerialComm setSerialComm { set; get; }
        public bool IsModeGui { set; get; }
        public bool IsParamCommanNew { set; get; }
        public Form FormParent { set; get; }
    }
}
