using System.Collections.Generic;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// FSK result of one frame, info record or CSV line. RadarProc replaces the whole object per
    /// frame.
    /// </summary>
    public class RadarProcFsk
    {
        public List<PeakFsk> PeakFskList { get; internal set; } = new List<PeakFsk>();
        // f1-ant1 spectrum in dB, FFT order: index i is Doppler bin i below 512, i - 1024 above
        public double[] DatadSPECFsk { get; internal set; } = new double[1024];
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
