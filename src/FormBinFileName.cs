// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class FormBinFileName : Form
    {
        public string BinFileName { set; get; }
        public string SSaveFileNameBase { set; get; }
        public string SSaveFileNameSuffix { set; get; }
        public Setparam setSetParam { set; get; }
    }
}
