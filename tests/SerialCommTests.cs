using System;
using System.IO;
using System.Linq;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    /// <summary>
    /// The receive path and the recording: frames cut from the stream, logged and named at STOP.
    /// </summary>
    public class SerialCommTests
    {
        private static SerialComm makeComm(Setparam p, RadarProc rp, TempDir dir)
        {
            SerialComm sc = TestKit.newSerialComm(p, rp);
            sc.SSaveFileNameBase = dir["log_"];
            sc.SSaveFileNameSuffix = ".bin";
            sc.SSaveFileName = sc.SSaveFileNameBase + "00000000.bin";
            return sc;
        }

        // Frames are cut from a stream that starts with a stray echo and arrives in pieces; each
        // becomes one log record: time + BctgRaw + frame. A frame followed by an echo before it
        // was confirmed is dropped, and no sample byte of the like frames is taken for a head.
        [Fact]
        public void FmcwFramesCutProcessedAndLogged()
        {
            using (TempDir dir = new TempDir())
            {
                Setparam p = new Setparam();
                RadarProc rp = TestKit.newRadarProc(p);
                SerialComm sc = makeComm(p, rp, dir);
                sc.writeBinFileInit();
                sc.BctgRaw = BitConverter.GetBytes(1024);
                sc.setSaveMode(true);
                int saved = 0;
                sc.saveMovie += delegate { saved++; };

                byte[] f = TestKit.fmcwFrame(null, 50, 60, 120, 50);
                f[3] = 0x02;
                byte[] echo = { 0x4E, 0x02 };
                byte[] stream = echo.Concat(f).Concat(echo).Concat(f).Concat(f).Concat(f).ToArray();
                DateTime t0 = DateTime.Now;
                sc.procReceivedData(stream.Take(5000).ToArray());
                sc.procReceivedData(stream.Skip(5000).ToArray());
                DateTime t1 = DateTime.Now;

                Assert.Equal(3, saved);
                Assert.Equal(2, rp.IsSdLogsave);
                byte[] log = File.ReadAllBytes(sc.SSaveFileName);
                Assert.Equal(3 * 3184, log.Length);
                for (int i = 0; i < 3; i++)
                {
                    Assert.InRange(DateTime.FromBinary(BitConverter.ToInt64(log, i * 3184)), t0, t1);
                    Assert.Equal(1024, BitConverter.ToInt32(log, i * 3184 + 8));
                    Assert.Equal(f, log.Skip(i * 3184 + 12).Take(3172));
                }
            }
        }

        // A split FSK log rolls to the next number once past the limit, and every part starts
        // with the lead-in.
        [Fact]
        public void SplitFskLogRollsWithLeadIn()
        {
            using (TempDir dir = new TempDir())
            {
                Setparam p = new Setparam();
                p.radarMode = 1;
                p.isLogDivide = true;
                p.logSplitFileSize = 0;
                RadarProc rp = TestKit.newRadarProc(p);
                rp.RawDataSize = 16385;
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
                Assert.Equal(112, new FileInfo(dir["log_00000000.bin"]).Length);
                for (int i = 1; i <= 3; i++)
                {
                    byte[] log = File.ReadAllBytes(dir["log_" + i.ToString("00000000") + ".bin"]);
                    Assert.Equal(112 + 12 + 16385, log.Length);
                    Assert.Equal(0x301, BitConverter.ToInt32(log, 8));
                    Assert.Equal(2000, BitConverter.ToInt32(log, 12));
                    Assert.Equal(0x03, log[112 + 12]);
                }
            }
        }

        // No port: writing reports -1 and connecting reports failure without throwing.
        [Fact]
        public void ClosedOrMissingPortReportsFailure()
        {
            Setparam p = new Setparam();
            p.sComNum = "/tmp/no_such_radar_port";
            SerialComm sc = TestKit.newSerialComm(p, new RadarProc());
            bool? detected = null;
            sc.setDetect += delegate (bool b) { detected = b; };
            Assert.Equal(-1, sc.writeByteData(new byte[] { 0x63 }));
            Assert.False(sc.serialOpen());
            Assert.False(detected);
        }

        // REC / STOP: the log folder and file carry the name given at STOP, and the CSV beside
        // them has one line a record with both targets.
        [Fact]
        public void RecordedLogNamedAtStopWithCsv()
        {
            Setparam p = new Setparam();
            p.withCsvMake = true;
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, p))
            {
                app.call("logStart");
                byte[] f = TestKit.fmcwFrame(null, 50, 60, 120, 50);
                app.Comm.procReceivedData(f.Concat(f).Concat(f).ToArray());
                TestKit.answerName("run1");
                app.call("logStop");
                Assert.Equal(3 * 3184, new FileInfo(Path.Combine(dir["log"], "run1", "run1.bin")).Length);
                string[] lines = File.ReadAllLines(Path.Combine(dir["log"], "run1", "run1.csv"));
                Assert.Equal(3, lines.Length);
                double[] v = lines[2].Split(',').Skip(1).Select(double.Parse).ToArray();
                Assert.Equal(new[] { 5.0, 60, 12, 50 }, new[] { v[0], v[1], v[3], v[4] }.Select(x => Math.Round(x)));
            }
        }

        // A split info log named at STOP gets its CSV, one line a record with both targets.
        [Fact]
        public void SplitInfoLogNamedAtStopGetsCsv()
        {
            Setparam p = new Setparam();
            p.isInfoLogMode = true;
            p.isLogDivide = true;
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, p))
            {
                app.call("logStart");
                byte[] rec = new byte[66];
                rec[0] = 1;
                rec[1] = 2;
                TestKit.be16(rec, 2, 500);
                TestKit.be16(rec, 8, 60);
                TestKit.be16(rec, 10, 1200);
                TestKit.be16(rec, 16, 50);
                app.Comm.procReceivedData(rec.Concat(rec).Concat(rec).ToArray());
                TestKit.answerName("infsplit");
                app.call("logStop");
                string[] lines = File.ReadAllLines(Path.Combine(dir["log"], "infsplit", "infsplit_00000000.csv"));
                Assert.Equal(3, lines.Length);
                Assert.Equal(new[] { "2", "5.00", "12.00" }, lines[2].Split(',').Where((s, i) => i == 1 || i == 2 || i == 6));
            }
        }
    }
}
