using System;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class RadarProcTests
    {
        static void Be(byte[] f, int o, double v) { short s = (short)Math.Round(v); f[o] = (byte)(s >> 8); f[o + 1] = (byte)s; }

        // 1-antenna FMCW frame, N = 256: tone at bin k of level lev; spectrum/phase columns as given.
        static byte[] Fmcw(int k, double lev, Func<int, float> spec, float phase)
        {
            byte[] f = new byte[100 + 256 * 12];
            f[0] = 2;
            for (int n = 0; n < 256; n++)
            {
                double a = Math.Pow(10, lev / 20), w = 2 * Math.PI * k * n / 256;
                int o = 100 + n * 12;
                Be(f, o, a * Math.Cos(w)); Be(f, o + 2, a * Math.Sin(w));
                BitConverter.GetBytes(spec(n)).CopyTo(f, o + 4);
                BitConverter.GetBytes(phase).CopyTo(f, o + 8);
            }
            return f;
        }

        // FSK frame for targets {R m, V m/s, A deg, L dB}: Doppler bin round(V*3.6/0.33), fsk_width 2000 kHz.
        static byte[] Fsk(params double[][] ts)
        {
            byte[] f = new byte[16385];
            f[0] = 3;
            for (int c = 0; c < 4; c++)
                for (int n = 0; n < 1024; n++)
                {
                    double re = 0, im = 0;
                    foreach (double[] t in ts)
                    {
                        double ph = 2 * Math.PI * Math.Round(t[1] * 3.6 / 0.33) * n / 1024
                            + (c >= 2 ? 4 * Math.PI * 2e6 * t[0] / 3e8 : 0) + (c % 2 == 1 ? Math.PI * Math.Sin(t[2] * Math.PI / 180) : 0);
                        re += Math.Pow(10, t[3] / 20) * Math.Cos(ph); im += Math.Pow(10, t[3] / 20) * Math.Sin(ph);
                    }
                    Be(f, 1 + c * 4096 + n * 2, re); Be(f, 1 + c * 4096 + 2048 + n * 2, im);
                }
            return f;
        }

        static RadarProc Proc(Setparam sp)
        {
            FftProcess fft = new FftProcess { FftSize = 256, IsRawNum = 256, DataSize = 256 };
            fft.initFft(false);
            RadarProc rp = new RadarProc { setSetParam = sp, SetFftProcess = fft };
            rp.setDataSize();
            return rp;
        }

        [Fact]
        public void FmcwToneGivesPeakAtItsBin()
        {
            RadarProc rp = Proc(new Setparam());
            rp.dataProc(Fmcw(50, 40, n => 0, 0.3f));
            Assert.Single(rp.PeakList);
            Assert.Equal(5.0, rp.PeakList[0].x, 6);
            Assert.Equal(40.0, rp.PeakList[0].lev, 1);
            Assert.Equal(0.3, rp.PeakList[0].phase, 5);
        }

        [Fact]
        public void RadarSpectrumUsedAsItIs()
        {
            RadarProc rp = Proc(new Setparam { isGuiFft = false });
            rp.dataProc(Fmcw(50, 40, n => n == 80 ? 33f : n * 0.1f, 0));
            Assert.Equal(12.5, rp.DatadSPEC[125], 5);
            Assert.Equal(8.0, rp.PeakList[0].x, 6);
            Assert.Equal(33.0, rp.PeakList[0].lev, 5);
        }

        [Fact]
        public void FskTargetDecodedSortedAndCapped()
        {
            Setparam sp = new Setparam();
            RadarProc rp = Proc(sp);
            rp.dataProc(Fsk(new double[] { 6, 1.5, 10, 60 }));
            PeakFsk p = Assert.Single(rp.getRadarProcFsk.PeakFskList);
            Assert.InRange(p.speed, 1.5 - 0.33 / 3.6, 1.5 + 0.33 / 3.6);
            Assert.Equal(1, p.direction);
            Assert.Equal(6.0, p.distance, 1);
            Assert.Equal(10.0, p.angle, 1);
            Assert.Equal(60.0, p.lev, 1);
            Assert.Equal(1024, rp.DatadIF1I.Length);

            byte[] two = Fsk(new double[] { 6, 1.5, 0, 50 }, new double[] { 3, -2, 0, 60 });
            rp.dataProc(two);
            Assert.Equal(3.0, rp.getRadarProcFsk.PeakFskList[0].distance, 1);
            Assert.Equal(-1, rp.getRadarProcFsk.PeakFskList[0].direction);
            sp.sortSel = 1;
            sp.targetNumFsk = 1;
            rp.dataProc(Fsk(new double[] { 3, 1.5, 0, 50 }, new double[] { 6, -2, 0, 60 }));
            Assert.Equal(60.0, Assert.Single(rp.getRadarProcFsk.PeakFskList).lev, 1);
        }

        [Fact]
        public void InfoRecordAndCsvLineDecode()
        {
            RadarProc rp = Proc(new Setparam());
            byte[] rec = new byte[66];
            rec[0] = 1; rec[1] = 1;
            Be(rec, 2, 600); Be(rec, 4, -150); Be(rec, 6, 100); Be(rec, 8, 55);
            rp.dataProcInfoLogFsk(rec);
            PeakFsk p = Assert.Single(rp.getRadarProcFsk.PeakFskList);
            Assert.Equal(new double[] { 6, 1.5, -1, 10, 55 }, new double[] { p.distance, p.speed, p.direction, p.angle, p.lev });

            rp.dataProcFskCsvRaw("2026/12/13 10:00:00.000,2000kHz,2,6.00,-1.50,10.00,55.00,3.00,2.00,-5.00,60.00");
            Assert.Equal(2, rp.getRadarProcFsk.PeakFskList.Count);
            p = rp.getRadarProcFsk.PeakFskList[1];
            Assert.Equal(new double[] { 3, 2, 1, -5, 60 }, new double[] { p.distance, p.speed, p.direction, p.angle, p.lev });
        }

        // MovingAverage: refilled with the current spectrum when N changes, then the mean of the last N.
        [Fact]
        public void MovingAverageRefillsAndAveragesLastN()
        {
            Setparam sp = new Setparam();
            MovingAverage ma = new MovingAverage { setSetParam = sp };
            ma.setAveData(new double[] { 10 });
            sp.aveIndex = 1;
            ma.setAveData(new double[] { 20 });
            Assert.Equal(20, ma.ResAveData[0]);
            ma.setAveData(new double[] { 40 });
            Assert.Equal(30, ma.ResAveData[0]);
            ma.setAveData(new double[] { 60 });
            Assert.Equal(50, ma.ResAveData[0]);
        }

        // PeakIndicator: a peak is held, then released to the current level after peakIndCOunt lower frames.
        [Fact]
        public void PeakIndicatorHoldsThenReleases()
        {
            Setparam sp = new Setparam { isGuiFft = false, peakIndCOunt = 3 };
            RadarProc rp = Proc(sp);
            PeakIndicator pi = new PeakIndicator { SetRadarProc = rp, setSetParam = sp };
            pi.initIndList();
            rp.dataProc(Fmcw(0, 0, n => 50f, 0));
            pi.makeIndList();
            rp.dataProc(Fmcw(0, 0, n => 30f, 0));
            for (int i = 0; i < 2; i++)
            {
                pi.makeIndList();
                Assert.Equal(50, pi.PeakIndList[7].lev);
            }
            pi.makeIndList();
            Assert.Equal(30, pi.PeakIndList[7].lev);
        }
    }
}
