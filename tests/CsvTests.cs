/*
 * Tests that turn logs into CSV and into the bin layout. Each test writes a small log into a
 * temporary directory with TestKit helpers and runs the converter. Some converters are reached
 * through the app's menu handlers and private methods, others are built directly. The test then
 * reads back the written file and checks its fields. The FSK lead-in and records are written
 * through the same helpers that the readers are expected to parse.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class CsvTests
    {
        // The CSV converter writes an FMCW log's targets as recording does, also after an FSK log
        // was opened; the IF converter writes one line a frame of an .ifraw file.
        [Fact]
        public void ConvertersWriteCsvOfTheirLogs()
        {
            // The TempDir indexer gives a path inside the directory. Disposing it with the App
            // ends the run without leftover files.
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, new Setparam()))
            {
                using (FileStream fs = new FileStream(dir["fsk.bin"], FileMode.Create))
                {
                    // The FSK log is a lead-in built from the app's settings at T0, followed by
                    // one record tagged 768.
                    byte[] leadIn = SerialComm.fskLeadIn(app.P, TestKit.T0);
                    fs.Write(leadIn, 0, leadIn.Length);
                    TestKit.writeRecord(fs, TestKit.T0, 768, TestKit.fskFrame(new double[] { 6, 1.5, 0, 60 }));
                }
                using (FileStream fs = new FileStream(dir["fmcw.bin"], FileMode.Create))
                {
                    // The three FMCW records are 100 ms apart, so the third one falls at T0 + 200
                    // ms. The test checks that value in the first CSV field.
                    for (int i = 0; i < 3; i++)
                    {
                        TestKit.writeRecord(fs, TestKit.T0.AddMilliseconds(100 * i), 0, TestKit.fmcwFrame(null, 50, 60, 120, 50));
                    }
                }
                // The FSK log is opened first so the following FMCW conversion proves that this
                // earlier FSK state does not change the FMCW output.
                app.openLog(dir["fsk.bin"]);
                app.call("cSVConverterToolStripMenuItem_Click", null, EventArgs.Empty);
                FormCsvConverter conv = app.get<FormCsvConverter>("formCsvConverter");
                TestKit.call(conv, "convert", dir["fmcw.bin"]);
                // The CSV is named after the bin file with its extension changed.
                string[] lines = File.ReadAllLines(dir["fmcw.csv"]);
                Assert.Equal(3, lines.Length);
                string[] s = lines[2].Split(',');
                Assert.Equal("2026/01/02 03:04:05.200", s[0]);
                // Field 3 is skipped. The inputs 50 and 120 come back as 5 and 12, and the values
                // are compared after rounding.
                Assert.Equal(new[] { 5.0, 60, 12, 50 }, new[] { s[1], s[2], s[4], s[5] }.Select(x => Math.Round(double.Parse(x))));
                TestKit.call(conv, "convert", dir["fsk.bin"]);
                Assert.StartsWith("2026/01/02 03:04:05.000,2000kHz,1,6.00,", File.ReadAllText(dir["fsk.csv"]));

                app.call("iFToCSVConverterToolStripMenuItem_Click", null, EventArgs.Empty);
                // Each frame is 32 × 4 + 4 = 132 bytes. Two copies are joined, so two CSV lines
                // are expected.
                byte[] frame = new byte[32 * 4 + 4];
                frame[0] = 0x01;
                frame[1] = 0xB0;
                frame[3] = 7;
                TestKit.be16(frame, 2 + 64, -3);
                frame[frame.Length - 1] = 0x03;
                using (StreamWriter sw = new StreamWriter(dir["if.csv"]))
                {
                    // The StreamWriter must be disposed before reading, or the lines may not be
                    // flushed to the file.
                    TestKit.call(app.get<FormIf2CsvConverter>("formIf2CsvConverter"), "writeIfRaw", frame.Concat(frame).ToArray(), sw);
                }
                lines = File.ReadAllLines(dir["if.csv"]);
                Assert.Equal(2, lines.Length);
                Assert.StartsWith("1,7,-3,0,0,", lines[1]);
            }
        }

        // An FSK bin's CSV line reads back through dataProcFskCsvRaw with the target's values.
        [Fact]
        public void FskCsvLineRoundTrips()
        {
            using (TempDir dir = new TempDir())
            {
                Setparam p = new Setparam();
                p.radarMode = 1;
                string bin = dir["fsk.bin"];
                using (FileStream fs = new FileStream(bin, FileMode.Create))
                {
                    byte[] leadIn = SerialComm.fskLeadIn(p, TestKit.T0);
                    fs.Write(leadIn, 0, leadIn.Length);
                    TestKit.writeRecord(fs, TestKit.T0, 768, TestKit.fskFrame(new double[] { 5, 1.5, 10, 40 }));
                }
                MakeCsv mk = new MakeCsv();
                mk.SetSetparam = p;
                mk.SetRadarProc = TestKit.newRadarProc(p);
                mk.BinFileName = bin;
                mk.writeCsvFsk();
                string line = File.ReadAllLines(dir["fsk.csv"]).Single();
                Assert.StartsWith("2026/01/02 03:04:05.000,2000kHz,1,", line);
                RadarProc rp = TestKit.newRadarProc(p);
                rp.dataProcFskCsvRaw(line);
                PeakFsk t = rp.getRadarProcFsk.PeakFskList[0];
                Assert.Equal(5.0, t.distance, 1);
                // The expected speed is quantised. 1.5 m/s is 5.4 km/h, and 5.4 / 0.33 ≈ 16.36
                // rounds to 16. Then 16 × 0.33 / 3.6 ≈ 1.467 m/s.
                Assert.Equal(Math.Round(1.5 * 3.6 / 0.33) * 0.33 / 3.6, t.speed, 2);
                Assert.Equal(10.0, t.angle, 0);
                Assert.Equal(40.0, t.lev, 0);
            }
        }

        // A seamless capture with stray bytes becomes the lead-in with the settings' FSK width,
        // then time / 768 / frame records 100 ms apart.
        [Fact]
        public void SeamlessCaptureBecomesBinLayout()
        {
            using (TempDir dir = new TempDir())
            {
                Setparam p = new Setparam();
                p.fsk_width = 1000;
                byte[] frame = new byte[16385];
                frame[0] = 0x03;
                frame[5] = 0x55;
                using (FileStream fs = new FileStream(dir["a.binif"], FileMode.Create))
                {
                    // The stray bytes before and after the two 16385-byte frames must not appear
                    // in the output records.
                    fs.WriteByte(0x4C);
                    fs.Write(frame, 0, frame.Length);
                    fs.Write(frame, 0, frame.Length);
                    fs.WriteByte(0x6C);
                }
                FskSeamless fsk = new FskSeamless();
                fsk.setSetParam = p;
                fsk.StartDt = TestKit.T0;
                fsk.BinFileName = dir["a.binif"];
                fsk.MakeFileName = dir["a.bin"];
                fsk.convBinFile();
                byte[] b = File.ReadAllBytes(dir["a.bin"]);
                // The expected length is 112 bytes of lead-in plus two records. Each record is 8
                // time bytes + 4 tag bytes + 16385 frame bytes = 16397, giving 32906 bytes in
                // total.
                Assert.Equal(112 + 2 * 16397, b.Length);
                Assert.Equal(0x301, BitConverter.ToInt32(b, 8));
                Assert.Equal(1000, BitConverter.ToInt32(b, 12));
                for (int i = 0; i < 2; i++)
                {
                    int ofs = 112 + i * 16397;
                    // Record times come from StartDt plus 100 ms per frame, not from the capture
                    // file.
                    Assert.Equal(TestKit.T0.AddMilliseconds(100 * i), DateTime.FromBinary(BitConverter.ToInt64(b, ofs)));
                    Assert.Equal(768, BitConverter.ToInt32(b, ofs + 8));
                    // Byte 5 of the frame lands 12 bytes into the record, after the time and the
                    // tag.
                    Assert.Equal(0x55, b[ofs + 17]);
                }
            }
        }
    }
}
