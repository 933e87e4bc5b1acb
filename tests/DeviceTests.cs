using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    /// <summary>
    /// Jobs whose result goes to the radar, run against the radar stand-in.
    /// </summary>
    public class DeviceTests
    {
        // The version reply sets the model label and menus; a second model in the same run gets
        // its own stream command ('F' after PSR24TR12's 'B').
        [Fact]
        public void DetectedModelSetsLabelMenusAndStream()
        {
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, new Setparam()))
            {
                using (Radar r = new Radar(dir, "--version PSR24TR12,v1.2.0"))
                {
                    app.connect(r);
                    Assert.True(TestKit.waitFor(() => r.Log.Contains("rx 42"), 3000));
                    app.call("disconnectProc");
                }
                using (Radar r = new Radar(dir, "--version BGT24,v3.4.1,IFJ"))
                {
                    app.connect(r);
                    Assert.Equal("Model:BGT24 v3.4.1", app.get<Label>("labelVer").Text);
                    Assert.True(app.get<ToolStripMenuItem>("iFGainToolStripMenuItem").Available);
                    Assert.Equal("+14dB", app.get<ToolStripMenuItem>("x5ToolStripMenuItem").Text);
                    Assert.Equal("+40dB", app.get<ToolStripMenuItem>("x100ToolStripMenuItem").Text);
                    Assert.True(TestKit.waitFor(() => r.Log.Contains("rx 46"), 3000));
                    app.call("disconnectProc");
                }
            }
        }

        // IF gain +26dB and a TX power item send K and T with their values.
        [Fact]
        public void ModelMenusSendTheirValues()
        {
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, new Setparam()))
            using (Radar r = new Radar(dir, "--version BGT24,v3.4.1,IFJ"))
            {
                app.connect(r);
                app.get<ToolStripMenuItem>("x20ToolStripMenuItem").PerformClick();
                app.get<ToolStripMenuItem>("txPowerToolStripMenuItem1").DropDownItems[2].PerformClick();
                Assert.True(TestKit.waitFor(() => r.Log.Contains("rx 05   value 1/1 of 4B") && r.Log.Contains("rx 02   value 1/1 of 54"), 3000), r.Log);
                app.call("disconnectProc");
            }
        }

        // Flash Write sends 0xA2 with the window's values, Flash Read fills the window from the
        // device; with the port closed the window keeps its values.
        [Fact]
        public void MaintenanceWritesAndReadsFlash()
        {
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, new Setparam()))
            using (Radar r = new Radar(dir, "--version BGT24,v3.4.1,IFJ"))
            {
                app.connect(r);
                app.call("formMaintenanceFskOpen");
                Form f = app.get<Form>("formMaintenanceFsk");
                Application.DoEvents();
                NumericUpDown hside = TestKit.ctl<NumericUpDown>(f, "numericUpDownHSide");
                hside.Value = 3.5m;
                TestKit.answer("Complete", m => m.Close());
                TestKit.ctl<Button>(f, "buttonFlashWrite").PerformClick();
                Assert.Contains("hside 3.500", r.Log);
                hside.Value = 1;
                TestKit.ctl<Button>(f, "buttonFlashRead").PerformClick();
                Assert.Equal(3.5m, hside.Value);

                app.call("disconnectProc");
                hside.Value = 2;
                TestKit.answer("Error", m => m.Close());
                TestKit.ctl<Button>(f, "buttonFlashWrite").PerformClick();
                TestKit.ctl<Button>(f, "buttonFlashRead").PerformClick();
                Assert.Equal(2m, hside.Value);
                Assert.Equal(2, app.P.hsideval);
            }
        }

        // In IF raw mode the frames reach the IF window's data, and REC / STOP writes them to the
        // .ifraw log. A port that does not open is reported, and Disconnect then goes quietly.
        [Fact]
        public void IfRawFramesShownAndRecorded()
        {
            Setparam p = new Setparam();
            p.isIfRawMode = true;
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, p))
            using (Radar r = new Radar(dir, "--mode ifraw --target 5,0,0,60"))
            {
                app.connect(r);
                app.call("formIfOpen");
                Assert.True(TestKit.waitFor(() => app.Proc.DatadIF1I.Any(v => Math.Abs(v) > 300), 3000));
                app.call("logStart");
                TestKit.waitFor(() => false, 700);
                app.call("logStop");
                app.call("disconnectProc");
                byte[] log = File.ReadAllBytes(Directory.GetFiles(dir["log"], "*.ifraw", SearchOption.AllDirectories).Single());
                int size = (32 << (log[1] & 0x0F)) * 4 + 4;
                Assert.Equal(0xB0, log[1] & 0xF0);
                Assert.Equal(0, log.Length % size);
                Assert.InRange(log.Length / size, 3, 10);
                Assert.Equal(0x01, log[size]);

                app.P.sComNum = dir["none"];
                bool shown = false;
                TestKit.answer("Error", m => { shown = true; m.Close(); });
                app.call("connectProc");
                Assert.True(shown);
                app.call("disconnectProc");
            }
        }

        // Judge Out opened after a radar of the new parameter commands was detected sends 0xA6
        // and the three frames.
        [Fact]
        public void JudgeOutSendsNewCommandAfterConnect()
        {
            Setparam p = new Setparam();
            p.judgeRangeFrom = 4;
            p.judgeRangeTo = 6;
            p.judgeLevel = 40;
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, p))
            using (Radar r = new Radar(dir, "--version \"BGT24,v3.4.1,P8 \""))
            {
                app.connect(r);
                app.call("formPrefJudgeOutOpen");
                TestKit.ctl<Button>(app.get<Form>("formPrefJudgeOut"), "buttonSend").PerformClick();
                Assert.True(TestKit.waitFor(() => r.Log.Contains("judge from 4.00 to 6.00 level 40"), 3000), r.Log);
                app.call("disconnectProc");
            }
        }

        // With an SD card and isSdLog, REC sends S and STOP sends s.
        [Fact]
        public void SdLogStartsAndStops()
        {
            Setparam p = new Setparam();
            p.isSdLog = true;
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, p))
            using (Radar r = new Radar(dir, "--version PSR3004,v3.4.0 --sd"))
            {
                app.connect(r);
                Assert.True(TestKit.waitFor(() => (app.Proc.IsSdLogsave & 2) != 0, 3000));
                app.get<Button>("buttonRec").PerformClick();
                Assert.True(TestKit.waitFor(() => r.Log.Contains("rx 53"), 3000));
                app.get<Button>("buttonStop").PerformClick();
                Assert.True(TestKit.waitFor(() => r.Log.Contains("rx 73"), 3000));
                app.call("disconnectProc");
            }
        }

        // A seamless FSK log started while part of a live frame has been received keeps every
        // frame (ten a second) from its head; its converted bin carries the FSK width of the
        // settings and each record gives the target's range.
        [Fact]
        public void SeamlessFskLogKeepsEveryFrame()
        {
            Setparam p = new Setparam();
            p.radarMode = 1;
            p.fskLogSeamless = true;
            p.fsk_width = 1000;
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, p))
            using (Radar r = new Radar(dir, "--version PSR3004,v3.4.1 --mode fsk --fsk-width 1000 --target 6,1.5,10,60"))
            {
                app.connect(r);
                Assert.True(TestKit.waitFor(() => TestKit.get<bool>(app.Comm, "isInSync") && TestKit.get<byte[]>(app.Comm, "rxBuf").Length > 0, 5000));
                app.call("logStart");
                TestKit.waitFor(() => false, 2000);
                TestKit.answerName("seam");
                app.call("logStop");
                string bin = Directory.GetFiles(dir["log"], "seam.bin", SearchOption.AllDirectories).Single();
                byte[] b = File.ReadAllBytes(bin);
                Assert.Equal(1000, BitConverter.ToInt32(b, 12));
                Assert.InRange((b.Length - 112) / 16397, 12, 30);
                MakeCsv mk = new MakeCsv();
                mk.SetSetparam = app.P;
                mk.SetRadarProc = TestKit.newRadarProc(app.P);
                mk.BinFileName = bin;
                mk.writeCsvFsk();
                string[] lines = File.ReadAllLines(Path.ChangeExtension(bin, ".csv"));
                Assert.Equal((b.Length - 112) / 16397, lines.Length);
                Assert.All(lines, l => Assert.Equal("6.00", l.Split(',')[3]));
            }
        }
    }
}
