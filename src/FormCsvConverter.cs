// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class FormCsvConverter : Form
    {
        public Setparam SetSetparam { set; get; }
        public RadarProc SetRadarProc { set; get; }
    }
}
