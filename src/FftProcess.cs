// SKELETON: to be filled (issue 4)
namespace PSR_STD_GUI2
{
    public class FftProcess
    {
        public int DataSize { set; get; }
        public int FftSize { set; get; }
        public int IsRawNum { set; get; }
        public void initFft(bool isIfRawMode) { }
        public double[] calcFft(double[] dataI, double[] dataQ) { return new double[FftSize]; }
    }
}
