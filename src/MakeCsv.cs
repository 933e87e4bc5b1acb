// SKELETON: to be filled (issue 6)
namespace PSR_STD_GUI2
{
    class MakeCsv
    {
        public Setparam SetSetparam { set; get; }
        public RadarProc SetRadarProc { set; get; }
        public double RangeInterval { set; get; }
        public string BinFileName { set; get; }

        public void writeCsv() { }
        public void writeCsvAll(bool isAll) { }
        public void writeCsvFsk() { }
        public void writeCsvInfo() { }
    }
}
