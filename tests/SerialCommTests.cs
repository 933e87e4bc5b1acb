using System;
using System.IO;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class SerialCommTests
    {
        private static SerialComm makeComm(Setparam p, RadarProc rp, string dir)
        {
            FftProcess fft = new FftProcess();
            fft.DataSize = p.GuiFftDataSize;
            fft.FftSize = p.GuiFftFftSize;
            fft.IsRawNum = p.isRawNum;
            fft.initFft(false);
            rp.setSetParam = p;
            rp.SetFftProcess = fft;
            rp.setDataSize();
            SerialComm sc = new SerialComm();
            sc.setSetParam = p;
            sc.SetRadarProc = rp;
            sc.SSaveFileNameBase = Path.Combine(dir, "log_");
            sc.SSaveFileNameSuffix = ".bin";
            sc.SSaveFileName = sc.SSaveFileNameBase + "00000000.bin";
            return sc;
        }

        private static string tempDir()
        {
            return Path.Combine(Path.GetTempPath(), "sctest" + Guid.NewGuid().ToString("N"), "sub");
        }

        // Frames are cut from a stream that starts with a stray echo and arrives in pieces;
        // each becomes one log record: time + BctgRaw + frame.
        [Fact]
        public void FmcwFramesCutProcessedAndLogged()
        {
            Setparam p = new Setparam();
            RadarProc rp = new RadarProc();
            rp.RawDataSize = 3172;
            string dir = tempDir();
            SerialComm sc = makeComm(p, rp, dir);
            sc.writeBinFileInit();
            sc.BctgRaw = BitConverter.GetBytes(1024);
            sc.setSaveMode(true);
            int saved = 0;
            sc.saveMovie += delegate { saved++; };

            byte[] stream = new byte[2 + 3 * 3172];
            stream[0] = 0x4B;
            stream[1] = 0x02;
            for (int i = 0; i < 3; i++)
            {
                stream[2 + i * 3172] = 0x02;
                stream[2 + i * 3172 + 3] = 0x02;
            }
            DateTime t0 = DateTime.Now;
            byte[] part = new byte[5000];
            Array.Copy(stream, part, part.Length);
            sc.procReceivedData(part);
            part = new byte[stream.Length - 5000];
            Array.Copy(stream, 5000, part, 0, part.Length);
            sc.procReceivedData(part);
            DateTime t1 = DateTime.Now;

            Assert.Equal(3, saved);
            Assert.Equal(2, rp.IsSdLogsave);
            byte[] log = File.ReadAllBytes(sc.SSaveFileName);
            Assert.Equal(3 * 3184, log.Length);
            for (int i = 0; i < 3; i++)
            {
                DateTime t = DateTime.FromBinary(BitConverter.ToInt64(log, i * 3184));
                Assert.InRange(t, t0, t1);
                Assert.Equal(1024, BitConverter.ToInt32(log, i * 3184 + 8));
                Assert.Equal(0x02, log[i * 3184 + 12]);
            }
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }

        // A split FSK log rolls to the next number once past the limit, and every part starts
        // with the lead-in.
        [Fact]
        public void SplitFskLogRollsWithLeadIn()
        {
            Setparam p = new Setparam();
            p.radarMode = 1;
            p.isLogDivide = true;
            p.logSplitFileSize = 0;
            RadarProc rp = new RadarProc();
            rp.RawDataSize = 16385;
            string dir = tempDir();
            SerialComm sc = makeComm(p, rp, dir);
            sc.writeBinFileInit();
            sc.BctgRaw = BitConverter.GetBytes(768);
            sc.setSaveMode(true);
            byte[] stream = new byte[3 * 16385];
            for (int i = 0; i < 3; i++)
            {
                stream[i * 16385] = 0x03;
            }
            sc.procReceivedData(stream);

            // limit 0 MB: the first part is past it with its lead-in alone
            Assert.Equal(3, sc.LogNameNum);
            Assert.Equal(112, new FileInfo(Path.Combine(dir, "log_00000000.bin")).Length);
            for (int i = 1; i <= 3; i++)
            {
                byte[] log = File.ReadAllBytes(Path.Combine(dir, "log_" + i.ToString("00000000") + ".bin"));
                Assert.Equal(112 + 12 + 16385, log.Length);
                Assert.Equal(0x301, BitConverter.ToInt32(log, 8));
                Assert.Equal(2000, BitConverter.ToInt32(log, 12));
                Assert.Equal(0x03, log[112 + 12]);
            }
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }

        // No port: writing reports -1 and connecting reports failure without throwing.
        [Fact]
        public void ClosedOrMissingPortReportsFailure()
        {
            Setparam p = new Setparam();
            p.sComNum = "/tmp/no_such_radar_port";
            SerialComm sc = new SerialComm();
            sc.setSetParam = p;
            sc.SetRadarProc = new RadarProc();
            bool? detected = null;
            sc.setDetect += delegate (bool b) { detected = b; };
            Assert.Equal(-1, sc.writeByteData(new byte[] { 0x63 }));
            Assert.False(sc.serialOpen());
            Assert.False(detected);
        }
    }
}
