/*
 * Decodes each received or played-back frame into the arrays and target lists that the windows,
 * logs and CSV export read. dataProc picks the path by length and first byte. FMCW frames yield IF
 * samples, a spectrum, a background-subtracted spectrum, a frame-to-frame difference and up to 16
 * peaks. FSK frames yield a Doppler spectrum and targets with distance, speed and angle, held in a
 * fresh RadarProcFsk; info records and CSV lines replace only those targets. Thresholds, gain,
 * antennas and sorting come from the shared Setparam on each frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Turns the radar frames into IF samples, spectra and target lists for the windows, logs and CSV.
    /// Every frame builds new arrays and lists and assigns them at the end, so a window that copied a
    /// reference always sees one whole frame.
    /// </summary>
    public class RadarProc
    {
        private Setparam setparam;
        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        private FftProcess fftProcess;
        public FftProcess SetFftProcess
        {
            set { fftProcess = value; }
        }

        // FMCW peaks kept per frame, highest level first
        private const int MaxPeakNum = 16;
        /// <summary>
        /// The number of samples per FSK channel, which is also the FSK FFT size and the number of
        /// Doppler bins.
        /// </summary>
        private const int FskNum = 1024;
        /// <summary>
        /// Speed of light in m/s, used for the FSK distance.
        /// </summary>
        private const double LightSpeed = 3e8;

        /// <summary>
        /// These initial sizes hold only until setDataSize or the first frame replaces the arrays.
        /// </summary>
        private double[] datadIF1I = new double[2048];
        public double[] DatadIF1I
        {
            get { return datadIF1I; }
            private set { datadIF1I = value; }
        }
        private double[] datadIF1Q = new double[2048];
        public double[] DatadIF1Q
        {
            get { return datadIF1Q; }
            private set { datadIF1Q = value; }
        }
        private double[] datadSPEC = new double[520];
        public double[] DatadSPEC
        {
            get { return datadSPEC; }
            private set { datadSPEC = value; }
        }
        private double[] datadSPECCAN = new double[520];
        public double[] DatadSPECCAN
        {
            get { return datadSPECCAN; }
            private set { datadSPECCAN = value; }
        }
        private double[] datadSPECCANRES = new double[520];
        public double[] DatadSPECCANRES
        {
            get { return datadSPECCANRES; }
            private set { datadSPECCANRES = value; }
        }
        private double[] datadSPECDEF = new double[520];
        public double[] DatadSPECDEF
        {
            get { return datadSPECDEF; }
            private set { datadSPECDEF = value; }
        }
        /// <summary>
        /// Byte 3 of the last FMCW header; FSK frames leave it unchanged.
        /// </summary>
        private int isSdLogsave;
        public int IsSdLogsave
        {
            get { return isSdLogsave; }
            private set { isSdLogsave = value; }
        }
        // bins of the spectrum in DatadSPEC (the GUI FFT may zero-pad the samples to more bins)
        private int specBinNum;
        /// <summary>
        /// This is 0 until the first FMCW frame, and FormSpec then falls back to isRawNum.
        /// </summary>
        public int SpecBinNum
        {
            get { return specBinNum; }
            private set { specBinNum = value; }
        }
        /// <summary>
        /// Defaults to 3172, the bare frame size of an old log; setDataSize sizes the arrays from
        /// it.
        /// </summary>
        private int rawDataSize = 3172;
        public int RawDataSize
        {
            get { return rawDataSize; }
            set { rawDataSize = value; }
        }
        private List<Peak> peakList = new List<Peak>();
        public List<Peak> PeakList
        {
            get { return peakList; }
            private set { peakList = value; }
        }
        private RadarProcFsk radarProcFsk = new RadarProcFsk();
        public RadarProcFsk getRadarProcFsk
        {
            get { return radarProcFsk; }
            private set { radarProcFsk = value; }
        }

        // FFT of the FSK channels (1024 points)
        private FftProcess fftFsk;

        /// <summary>
        /// A current target has lev >= judgeLevel and its range within [judgeRangeFrom, judgeRangeTo]
        /// (FMCW PeakList in radarMode 0, PeakFskList in radarMode 1).
        /// </summary>
        public bool IsJudge
        {
            get
            {
                // Returns on the first target that passes, and an empty list gives false. Example:
                // judgeLevel 30 and a range of 1 to 5 m accept a peak at 3.2 m and 35 dB.
                if (setparam.radarMode == 1)
                {
                    foreach (PeakFsk p in getRadarProcFsk.PeakFskList)
                    {
                        if (isJudgeTarget(p.distance, p.lev))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    foreach (Peak p in PeakList)
                    {
                        if (isJudgeTarget(p.x, p.lev))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        private bool isJudgeTarget(double range, double lev)
        {
            // Both range bounds are inclusive, and so is the level.
            return (lev >= setparam.judgeLevel) && (range >= setparam.judgeRangeFrom) && (range <= setparam.judgeRangeTo);
        }

        /// <summary>
        /// Sizes the arrays for RawDataSize: FSK 16385 -> 1024 samples, IF modes -> the raw sample
        /// count, FMCW -> (RawDataSize - 100) / 12 (16 with two antennas). Spectra hold at least 520 bins.
        /// </summary>
        public void setDataSize()
        {
            // Example: 3172 bytes with one antenna give (3172 - 100) / 12 = 256 samples, and with
            // two antennas 192.
            int n;
            if (RawDataSize == 16385)
            {
                n = FskNum;
            }
            else if (setparam.isIfRawMode || setparam.isIfMode)
            {
                n = Math.Max(RawDataSize, setparam.GuiFftDataSize);
            }
            else
            {
                n = (RawDataSize - 100) / (setparam.is2AntIfData ? 16 : 12);
            }
            if (n <= 0)
            {
                // A RawDataSize too small to hold one sample gives 0 here, so isRawNum is used
                // instead.
                n = setparam.isRawNum;
            }
            // Spectra get at least 520 entries with a zero tail, the same padding dataProcFmcw
            // applies.
            int ns = Math.Max(520, n);
            DatadIF1I = new double[n];
            DatadIF1Q = new double[n];
            DatadSPEC = new double[ns];
            DatadSPECCAN = new double[ns];
            DatadSPECCANRES = new double[ns];
            DatadSPECDEF = new double[ns];
        }

        /// <summary>
        /// Stores the current spectrum as the background for DatadSPECCANRES.
        /// </summary>
        public void specCanCapture()
        {
            double[] spec = DatadSPEC;
            double[] can = new double[spec.Length];
            // The background is a copy in a new array, so later frames cannot alter it, and a
            // reader holding the old reference keeps a whole array.
            Array.Copy(spec, can, can.Length);
            DatadSPECCAN = can;
        }

        /// <summary>
        /// One frame: a 16385-byte FSK frame (byte 0 = 0x03) or an FMCW frame.
        /// </summary>
        public void dataProc(byte[] data)
        {
            // A 16385-byte frame that does not start with 0x03 goes the FMCW way. Frames of 100
            // bytes or fewer change nothing.
            if ((data.Length == 16385) && (data[0] == 0x03))
            {
                dataProcFsk(data);
            }
            else if (data.Length > 100)
            {
                dataProcFmcw(data);
            }
        }

        // Level offset of the gain slider: tbGain is tenths of the multiplier
        private double gainDb()
        {
            if (setparam.tbGain <= 0)
            {
                return 0;
            }
            // tbGain 10 gives 0 dB, 100 gives +20 dB and 5 about -6 dB. Zero or negative values
            // add nothing instead of an infinite or NaN level.
            return 20 * Math.Log10(setparam.tbGain / 10.0);
        }

        private static short int16Be(byte[] data, int ofs)
        {
            // The value is big-endian, and the cast keeps the sign: bytes 0xFF 0xFE give -2.
            return (short)((data[ofs] << 8) | data[ofs + 1]);
        }

        // Wraps to (-pi, pi]
        private static double wrapPi(double a)
        {
            // Example: 4 rad becomes 4 - 2π ≈ -2.28, and -π becomes π because the interval is open
            // below.
            while (a > Math.PI)
            {
                a -= 2 * Math.PI;
            }
            while (a <= -Math.PI)
            {
                a += 2 * Math.PI;
            }
            return a;
        }

        /// <summary>
        /// FMCW frame: 100-byte header (byte 3 = SD state), then per sample I1, Q1 (int16 BE),
        /// spectrum dB (float32 LE), phase rad (float32 LE) and with two antennas I2, Q2.
        /// </summary>
        private void dataProcFmcw(byte[] data)
        {
            bool is2Ant = setparam.is2AntIfData;
            int unit = is2Ant ? 16 : 12;
            // Trailing bytes short of a whole sample are ignored. With one antenna the
            // second-antenna arrays stay zero.
            int n = (data.Length - 100) / unit;
            double[] if1I = new double[n];
            double[] if1Q = new double[n];
            double[] if2I = new double[n];
            double[] if2Q = new double[n];
            double[] radarSpec = new double[n];
            double[] radarPhase = new double[n];
            for (int i = 0; i < n; i++)
            {
                int ofs = 100 + i * unit;
                if1I[i] = int16Be(data, ofs);
                if1Q[i] = int16Be(data, ofs + 2);
                radarSpec[i] = BitConverter.ToSingle(data, ofs + 4);
                radarPhase[i] = BitConverter.ToSingle(data, ofs + 8);
                if (is2Ant)
                {
                    if2I[i] = int16Be(data, ofs + 12);
                    if2Q[i] = int16Be(data, ofs + 14);
                }
            }

            // Spectrum bins: radar spectrum as it is, or the GUI FFT (FftSize bins, +tbGain)
            double[] specBins;
            double[] phaseBins;
            double binRange = setparam.rangeInterval;
            if (setparam.isGuiFft && fftProcess != null)
            {
                double[] re1;
                double[] im1;
                fftProcess.calcFftComplex(if1I, if1Q, out re1, out im1);
                // Example: 256 samples zero-padded to m = 1024, with rangeInterval 0.5, give bins
                // 0.125 m apart.
                int m = re1.Length;
                // Zero padding to m bins makes a bin n/m of a range interval
                binRange = setparam.rangeInterval * n / m;
                double gain = gainDb();
                specBins = new double[m];
                phaseBins = new double[m];
                double[] re2 = null;
                double[] im2 = null;
                if (is2Ant)
                {
                    fftProcess.calcFftComplex(if2I, if2Q, out re2, out im2);
                }
                for (int k = 0; k < m; k++)
                {
                    // The gain slider's offset is added to the GUI FFT levels only; the device
                    // spectrum is used as received.
                    specBins[k] = FftProcess.levelDb(re1[k], im1[k], n) + gain;
                    if (is2Ant)
                    {
                        // With two antennas, a bin's phase is the wrapped phase of antenna 2 minus
                        // that of antenna 1.
                        phaseBins[k] = wrapPi(Math.Atan2(im2[k], re2[k]) - Math.Atan2(im1[k], re1[k]));
                    }
                    else
                    {
                        // With one antenna, the device's phase is read at the matching sample: k
                        // 1000 with n 256 and m 1024 reads sample 250.
                        phaseBins[k] = radarPhase[Math.Min(n - 1, k * n / m)];
                    }
                }
            }
            else
            {
                specBins = radarSpec;
                phaseBins = radarPhase;
            }

            // This counts the real bins before padding; the peak search below covers only these
            // bins.
            SpecBinNum = specBins.Length;
            int ns = Math.Max(520, specBins.Length);
            double[] spec = new double[ns];
            Array.Copy(specBins, spec, specBins.Length);
            double[] can = DatadSPECCAN;
            double[] canRes = new double[ns];
            double[] prev = DatadSPEC;
            double[] def = new double[ns];
            for (int i = 0; i < ns; i++)
            {
                // Bins past the captured background's length subtract nothing.
                canRes[i] = spec[i] - (i < can.Length ? can[i] : 0);
                // After a size change the previous spectrum has another length, so the difference
                // stays zero for that frame.
                if (prev.Length == ns)
                {
                    def[i] = spec[i] - prev[i];
                }
            }

            // Local maxima above tbThresh, highest first
            List<Peak> peaks = new List<Peak>();
            int len = specBins.Length;
            for (int k = 0; k < len; k++)
            {
                double lv = specBins[k];
                // Neighbours wrap around, so bin 0 is compared with the last bin. A peak must be
                // strictly above its left neighbour and not below its right one, so a two-bin flat
                // top yields one peak, at its left bin.
                double left = specBins[(k + len - 1) % len];
                double right = specBins[(k + 1) % len];
                if ((lv > setparam.tbThresh) && (lv > left) && (lv >= right))
                {
                    Peak p = new Peak();
                    p.x = k * binRange;
                    p.lev = lv;
                    p.phase = phaseBins[k];
                    peaks.Add(p);
                }
            }
            // Sorting before the cut keeps the 16 strongest peaks.
            peaks.Sort((a, b) => b.lev.CompareTo(a.lev));
            if (peaks.Count > MaxPeakNum)
            {
                peaks.RemoveRange(MaxPeakNum, peaks.Count - MaxPeakNum);
            }

            IsSdLogsave = data[3];
            DatadIF1I = if1I;
            DatadIF1Q = if1Q;
            DatadSPEC = spec;
            DatadSPECCANRES = canRes;
            DatadSPECDEF = def;
            PeakList = peaks;
        }

        /// <summary>
        /// FSK frame: 0x03, then 8 channels x 1024 int16 BE: f1-ant1 I, Q, f1-ant2 I, Q,
        /// f2-ant1 I, Q, f2-ant2 I, Q.
        /// </summary>
        private void dataProcFsk(byte[] data)
        {
            // The FSK FFT is built on the first FSK frame and reused after that.
            if (fftFsk == null)
            {
                fftFsk = new FftProcess();
                fftFsk.FftSize = FskNum;
                fftFsk.IsRawNum = FskNum;
                fftFsk.initFft(false);
            }
            double[][] ch = new double[8][];
            for (int c = 0; c < 8; c++)
            {
                ch[c] = new double[FskNum];
                for (int i = 0; i < FskNum; i++)
                {
                    // Channel c, sample i sits after the 0x03 byte at 2 bytes a sample: 8 x 1024 x
                    // 2 + 1 = 16385 bytes.
                    ch[c][i] = int16Be(data, 1 + (c * FskNum + i) * 2);
                }
            }
            // re/im of f1-ant1, f1-ant2, f2-ant1
            double[] reA1, imA1, reA2, imA2, reF2, imF2;
            fftFsk.calcFftComplex(ch[0], ch[1], out reA1, out imA1);
            fftFsk.calcFftComplex(ch[2], ch[3], out reA2, out imA2);
            fftFsk.calcFftComplex(ch[4], ch[5], out reF2, out imF2);

            double gain = gainDb();
            // The Doppler spectrum comes from f1-ant1 alone; the other two transforms only supply
            // phases at its peaks.
            double[] spec = new double[FskNum];
            for (int k = 0; k < FskNum; k++)
            {
                spec[k] = FftProcess.levelDb(reA1[k], imA1[k], FskNum) + gain;
            }

            List<PeakFsk> peaks = new List<PeakFsk>();
            for (int k = 0; k < FskNum; k++)
            {
                double lv = spec[k];
                if ((lv > setparam.tbThresh) && (lv > spec[(k + FskNum - 1) % FskNum]) && (lv >= spec[(k + 1) % FskNum]))
                {
                    // Doppler bin, signed: bins above 511 are negative
                    int kd = k < FskNum / 2 ? k : k - FskNum;
                    double ph1 = Math.Atan2(imA1[k], reA1[k]);
                    // The f2 - f1 phase is taken into [0, 2π), so distances are never negative.
                    double dphi12 = Math.Atan2(imF2[k], reF2[k]) - ph1;
                    while (dphi12 < 0)
                    {
                        dphi12 += 2 * Math.PI;
                    }
                    while (dphi12 >= 2 * Math.PI)
                    {
                        dphi12 -= 2 * Math.PI;
                    }
                    double dphiAnt = wrapPi(Math.Atan2(imA2[k], reA2[k]) - ph1);
                    // The antenna phase difference is taken as a fraction of π and clamped so Asin
                    // stays defined; π/2 gives an angle of 30°.
                    double s = Math.Max(-1, Math.Min(1, dphiAnt / Math.PI));

                    PeakFsk p = new PeakFsk();
                    // Example: fsk_width 500 (kHz, hence ×1000) and a phase difference of π give
                    // 3e8·π / (4π·5e5) = 150 m. A difference approaching 2π gives nearly 300 m,
                    // the largest distance.
                    p.distance = LightSpeed * dphi12 / (4 * Math.PI * setparam.fsk_width * 1000.0);
                    // Dividing by 3.6 turns km/h into m/s. The speed is a magnitude and direction
                    // carries the sign, which is 0 for bin 0.
                    p.speed = Math.Abs(kd) * setparam.fskSpeedCoef / 3.6;
                    p.direction = Math.Sign(kd);
                    p.angle = Math.Asin(s) * 180 / Math.PI;
                    p.lev = lv;
                    peaks.Add(p);
                }
            }
            if (setparam.sortSel == 0)
            {
                // sortSel 0 orders by distance, nearest first, and any other value by level,
                // strongest first. The list is then cut to targetNumFsk.
                peaks.Sort((a, b) => a.distance.CompareTo(b.distance));
            }
            else
            {
                peaks.Sort((a, b) => b.lev.CompareTo(a.lev));
            }
            if (peaks.Count > setparam.targetNumFsk)
            {
                peaks.RemoveRange(setparam.targetNumFsk, peaks.Count - setparam.targetNumFsk);
            }

            // Only the IF arrays are shared with the FMCW path; the FMCW spectra and peak list
            // stay as the last FMCW frame left them.
            DatadIF1I = ch[0];
            DatadIF1Q = ch[1];
            setFskResult(peaks, spec);
        }

        private void setFskResult(List<PeakFsk> peaks, double[] spec)
        {
            RadarProcFsk fsk = new RadarProcFsk();
            fsk.PeakFskList = peaks;
            // Info records and CSV lines carry no spectrum, so they pass null and the last FSK
            // spectrum is kept.
            fsk.DatadSPECFsk = spec != null ? spec : getRadarProcFsk.DatadSPECFsk;
            // Replacing the whole RadarProcFsk publishes the targets and the spectrum together.
            getRadarProcFsk = fsk;
        }

        /// <summary>
        /// Info record (66 bytes): type, count, then 8 targets of distance cm, speed cm/s (signed),
        /// angle 0.1 deg, level dB, each int16 BE.
        /// </summary>
        public void dataProcInfoLogFsk(byte[] data)
        {
            List<PeakFsk> peaks = new List<PeakFsk>();
            // The count byte is capped at 8, the number of targets a 66-byte record holds: 2 + 8 x
            // 8.
            int num = Math.Min((int)data[1], 8);
            for (int i = 0; i < num; i++)
            {
                int ofs = 2 + i * 8;
                int sp = int16Be(data, ofs + 2);
                PeakFsk p = new PeakFsk();
                // Example: distance 350, speed -120 and angle 125 give 3.5 m, 1.2 m/s with
                // direction -1, and 12.5°.
                p.distance = int16Be(data, ofs) / 100.0;
                p.speed = Math.Abs(sp) / 100.0;
                p.direction = Math.Sign(sp);
                p.angle = int16Be(data, ofs + 4) / 10.0;
                p.lev = int16Be(data, ofs + 6);
                peaks.Add(p);
            }
            setFskResult(peaks, null);
        }

        /// <summary>
        /// One line of MakeCsv.writeCsvFsk: time,&lt;fsk_width&gt;kHz,n,d1,s1,a1,l1,...
        /// The speed keeps the sign of the CSV; direction is that sign.
        /// </summary>
        public void dataProcFskCsvRaw(string line)
        {
            List<PeakFsk> peaks = new List<PeakFsk>();
            string[] s = line.Split(',');
            int num;
            // Field 0 is the time, 1 the width and 2 the count, then four fields per target from
            // field 3. A count that is not a number gives an empty list, which still clears the
            // targets.
            if ((s.Length > 2) && int.TryParse(s[2], out num))
            {
                // The loop stops early when the line holds fewer targets than its count. A
                // malformed number makes double.Parse throw.
                for (int i = 0; (i < num) && (6 + i * 4 < s.Length); i++)
                {
                    PeakFsk p = new PeakFsk();
                    p.distance = double.Parse(s[3 + i * 4], CultureInfo.InvariantCulture);
                    p.speed = double.Parse(s[4 + i * 4], CultureInfo.InvariantCulture);
                    // Example: ,1,3.50,-1.20,12.5,40.0 after the time and width gives speed -1.20
                    // with direction -1.
                    p.direction = Math.Sign(p.speed);
                    p.angle = double.Parse(s[5 + i * 4], CultureInfo.InvariantCulture);
                    p.lev = double.Parse(s[6 + i * 4], CultureInfo.InvariantCulture);
                    peaks.Add(p);
                }
            }
            setFskResult(peaks, null);
        }
    }

    /// <summary>
    /// One FMCW peak: x is the range in metres (bin index times bin spacing), lev the level in dB
    /// and phase the phase in radians.
    /// </summary>
    public class Peak
    {
        public double x;
        public double lev;
        public double phase;
    }
}
