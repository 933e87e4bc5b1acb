// SKELETON: to be filled (issue 6)
using System;
namespace PSR_STD_GUI2
{
    class FskSeamless
    {
        public DateTime StartDt { set; get; }
        public string BinFileName { set; get; }
        public string MakeFileName { set; get; }
        public void convBinFile() { }
    }
}
