// SKELETON: to be filled (issue 4)
using System;
using System.Collections.Generic;

namespace PSR_STD_GUI2
{
    public class RadarProc
    {
        private Setparam setparam;
        public Setparam setSetParam { set { setparam = value; } }
        private FftProcess fftProcess;
        public FftProcess SetFftProcess { set { fftProcess = value; } }

        public double[] DatadIF1I { get; private set; } = new double[2048];
        public double[] DatadIF1Q { get; private set; } = new double[2048];
        public double[] DatadIF2I { get; private set; } = new double[2048];
        public double[] DatadIF2Q { get; private set; } = new double[2048];
        public double[] DatadSPEC { get; private set; } = new double[520];
        public double[] DatadSPECCAN { get; private set; } = new double[520];
        public double[] DatadSPECCANRES { get; private set; } = new double[520];
        public double[] DatadSPECDEF { get; private set; } = new double[520];
        public int IsSdLogsave { get; private set; }
        public int RawDataSize { get; set; } = 3172;
        public List<Peak> PeakList { get; private set; } = new List<Peak>();
        public RadarProcFsk getRadarProcFsk { get; private set; } = new RadarProcFsk();
        public bool IsJudge { get { return false; } }

        public void dataProc(byte[] data) { }
        public void dataProcInfoLogFsk(byte[] data) { }
        public void dataProcFskCsvRaw(string line) { }
        public void setDataSize() { }
        public void specCanCapture() { }
    }

    public class RadarProcFsk
    {
        public List<PeakFsk> PeakFskList { get; private set; } = new List<PeakFsk>();
        public double[] DatadSPECFsk { get; private set; } = new double[1024];
    }

    public class Peak
    {
        public double x;
        public double lev;
        public double phase;
    }

    public class PeakFsk
    {
        public double distance;
        public double speed;
        public int direction;
        public double angle;
        public double lev;
    }
}
