using System;
using System.IO;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class CsvTests
    {
        private static readonly DateTime T0 = new DateTime(2026, 1, 2, 3, 4, 5);

        private static RadarProc newRadarProc(Setparam p)
        {
            FftProcess fft = new FftProcess();
            fft.DataSize = p.GuiFftDataSize;
            fft.FftSize = p.GuiFftFftSize;
            fft.IsRawNum = p.isRawNum;
            fft.initFft(false);
            RadarProc rp = new RadarProc();
            rp.setSetParam = p;
            rp.SetFftProcess = fft;
            rp.setDataSize();
            return rp;
        }

        private static void be16(byte[] b, int ofs, double v)
        {
            short s = (short)Math.Round(v);
            b[ofs] = (byte)(s >> 8);
            b[ofs + 1] = (byte)s;
        }

        private static void writeRecord(Stream s, DateTime t, int info, byte[] frame)
        {
            s.Write(BitConverter.GetBytes(t.ToBinary()), 0, 8);
            s.Write(BitConverter.GetBytes(info), 0, 4);
            s.Write(frame, 0, frame.Length);
        }

        // FSK frame with one target at Doppler bin k: 8 channels (f1a1 I,Q, f1a2 I,Q, f2a1 I,Q, f2a2 I,Q).
        private static byte[] fskFrame(int k, double range, double angleDeg, double lev)
        {
            byte[] f = new byte[16385];
            f[0] = 0x03;
            double a = Math.Pow(10, lev / 20);
            double dF = 4 * Math.PI * 2000 * 1000 * range / 3e8;
            double dA = Math.PI * Math.Sin(angleDeg * Math.PI / 180);
            double[] phi = { 0, dA, dF, dF + dA };
            for (int c = 0; c < 4; c++)
            {
                for (int n = 0; n < 1024; n++)
                {
                    double w = 2 * Math.PI * k * n / 1024 + phi[c];
                    be16(f, 1 + (c * 2) * 2048 + n * 2, a * Math.Cos(w));
                    be16(f, 1 + (c * 2 + 1) * 2048 + n * 2, a * Math.Sin(w));
                }
            }
            return f;
        }

        // A bin of 3 FMCW records with a 40 dB target at 2.0 m gives 3 CSV lines showing it.
        [Fact]
        public void CsvOfBinHasOneLinePerRecordWithTarget()
        {
            Setparam p = new Setparam();
            string bin = Path.Combine(Path.GetTempPath(), "csvtest_fmcw.bin");
            byte[] frame = new byte[3172];
            frame[0] = 0x02;
            for (int n = 0; n < 256; n++)
            {
                double w = 2 * Math.PI * 20 * n / 256;
                be16(frame, 100 + n * 12, 100 * Math.Cos(w));
                be16(frame, 100 + n * 12 + 2, 100 * Math.Sin(w));
                Array.Copy(BitConverter.GetBytes(n == 20 ? 40f : 0f), 0, frame, 100 + n * 12 + 4, 4);
            }
            using (FileStream fs = new FileStream(bin, FileMode.Create))
            {
                for (int i = 0; i < 3; i++)
                {
                    writeRecord(fs, T0.AddMilliseconds(100 * i), 0, frame);
                }
            }
            MakeCsv mk = new MakeCsv();
            mk.SetSetparam = p;
            mk.SetRadarProc = newRadarProc(p);
            mk.BinFileName = bin;
            mk.writeCsv();
            string[] lines = File.ReadAllLines(Path.ChangeExtension(bin, ".csv"));
            Assert.Equal(3, lines.Length);
            string[] s = lines[2].Split(',');
            Assert.Equal("2026/01/02 03:04:05.200", s[0]);
            Assert.Equal(4, s.Length);
            Assert.Equal(2.0, double.Parse(s[1]), 2);
            Assert.Equal(40.0, double.Parse(s[2]), 0);
        }

        // An FSK bin's CSV line reads back through dataProcFskCsvRaw with the target's values.
        [Fact]
        public void FskCsvLineRoundTrips()
        {
            Setparam p = new Setparam();
            p.radarMode = 1;
            string bin = Path.Combine(Path.GetTempPath(), "csvtest_fsk.bin");
            using (FileStream fs = new FileStream(bin, FileMode.Create))
            {
                byte[] leadIn = SerialComm.fskLeadIn(p, T0);
                fs.Write(leadIn, 0, leadIn.Length);
                writeRecord(fs, T0, 768, fskFrame(10, 5.0, 10.0, 40.0));
                writeRecord(fs, T0.AddMilliseconds(100), 768, fskFrame(10, 5.0, 10.0, 40.0));
            }
            MakeCsv mk = new MakeCsv();
            mk.SetSetparam = p;
            mk.SetRadarProc = newRadarProc(p);
            mk.BinFileName = bin;
            mk.writeCsvFsk();
            string[] lines = File.ReadAllLines(Path.ChangeExtension(bin, ".csv"));
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("2026/01/02 03:04:05.100,2000kHz,1,", lines[1]);
            RadarProc rp = newRadarProc(p);
            rp.dataProcFskCsvRaw(lines[1]);
            PeakFsk t = rp.getRadarProcFsk.PeakFskList[0];
            Assert.Equal(5.0, t.distance, 1);
            Assert.Equal(10 * 0.33 / 3.6, t.speed, 1);
            Assert.Equal(10.0, t.angle, 0);
            Assert.Equal(40.0, t.lev, 0);
        }

        // A seamless capture with stray bytes becomes lead-in + time/768/frame records, 100 ms apart.
        [Fact]
        public void SeamlessCaptureBecomesBinLayout()
        {
            string binif = Path.Combine(Path.GetTempPath(), "csvtest.binif");
            string bin = Path.Combine(Path.GetTempPath(), "csvtest_seamless.bin");
            byte[] frame = new byte[16385];
            frame[0] = 0x03;
            frame[5] = 0x55;
            using (FileStream fs = new FileStream(binif, FileMode.Create))
            {
                fs.WriteByte(0x4C);
                fs.Write(frame, 0, frame.Length);
                fs.Write(frame, 0, frame.Length);
                fs.WriteByte(0x6C);
            }
            FskSeamless fsk = new FskSeamless();
            fsk.StartDt = T0;
            fsk.BinFileName = binif;
            fsk.MakeFileName = bin;
            fsk.convBinFile();
            byte[] b = File.ReadAllBytes(bin);
            Assert.Equal(112 + 2 * 16397, b.Length);
            Assert.Equal(0x301, BitConverter.ToInt32(b, 8));
            for (int i = 0; i < 2; i++)
            {
                int ofs = 112 + i * 16397;
                Assert.Equal(T0.AddMilliseconds(100 * i), DateTime.FromBinary(BitConverter.ToInt64(b, ofs)));
                Assert.Equal(768, BitConverter.ToInt32(b, ofs + 8));
                Assert.Equal(0x03, b[ofs + 12]);
                Assert.Equal(0x55, b[ofs + 17]);
            }
        }
    }
}
