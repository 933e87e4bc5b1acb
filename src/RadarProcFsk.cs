using System.Collections.Generic;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// FSK result of one frame, info record or CSV line. RadarProc replaces the whole object per
    /// frame.
    /// </summary>
    public class RadarProcFsk
    {
        private List<PeakFsk> peakFskList = new List<PeakFsk>();
        public List<PeakFsk> PeakFskList
        {
            get { return peakFskList; }
            internal set { peakFskList = value; }
        }
        // f1-ant1 spectrum in dB, FFT order: index i is Doppler bin i below 512, i - 1024 above
        private double[] datadSPECFsk = new double[1024];
        public double[] DatadSPECFsk
        {
            get { return datadSPECFsk; }
            internal set { datadSPECFsk = value; }
        }
    }

    public class PeakFsk
    {
        // m
        public double distance;
        // m/s, magnitude (CSV: signed)
        public double speed;
        // sign of the Doppler bin, +1 receding
        public int direction;
        // deg
        public double angle;
        // dB
        public double lev;
    }
}
