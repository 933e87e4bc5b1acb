// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class FormHistLine : Form
    {
        public Setparam setSetParam { set; get; }
        public void setLabel(int n) { }
        public void dispLoadingOn() { }
        public void FskEndTm(DateTime dt) { }
        public void makeHistPicFsk(int n, System.Collections.Generic.List<FskTarget[]> list) { }
        public void makeHistPicFmcw(int n, System.Collections.Generic.List<FskTarget[]> list) { }
    }
}
