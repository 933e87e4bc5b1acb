// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class FormSlider : Form
    {
        public Setparam setSetParam { set; get; }
    }
}
