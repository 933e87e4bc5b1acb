using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class WindowTests
    {
        // Load reads setparam.xml and reopens the windows it lists where they were, with the
        // model menus hidden until a radar is detected; closing writes the open windows back.
        [Fact]
        public void StartReopensWindowsAndExitSavesThem()
        {
            using (TempDir dir = new TempDir())
            {
                Setparam p = new Setparam();
                p.isFormPpiOpen = true;
                p.formPpiX = 40;
                p.formPpiY = 30;
                p.isFormTargetOpen = true;
                using (App app = new App(dir, p))
                {
                    Assert.Equal(new Point(40, 30), app.get<Form>("formPpi").Location);
                    ToolStripMenuItem setting = app.get<ToolStripMenuItem>("settingToolStripMenuItem");
                    Assert.Equal(new[] { "Comm", "FSK Comm", "Judge", "Judge Out", "Port Out GUI" },
                        setting.DropDownItems.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
                    app.get<Form>("formTarget").Close();
                    app.call("formSpecOpen");
                    app.get<Form>("formSpec").Location = new Point(100, 50);
                    app.Form.Close();
                    Setparam q;
                    using (FileStream fs = File.OpenRead(dir["setparam.xml"]))
                    {
                        q = (Setparam)new XmlSerializer(typeof(Setparam)).Deserialize(fs);
                    }
                    Assert.True(q.isFormPpiOpen);
                    Assert.False(q.isFormTargetOpen);
                    Assert.True(q.isFormSpecOpen);
                    Assert.Equal(100, q.formSpecX);
                }
            }
        }

        // Frames from the radar reach the open windows: the target list shows both targets and
        // the spectrum's peak hold rises to the stronger one.
        [Fact]
        public void FramesShowTargetsInWindows()
        {
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, new Setparam()))
            {
                app.call("formTargetOpen");
                app.call("formSpecOpen");
                byte[] f = TestKit.fmcwFrame(null, 50, 60, 120, 50);
                app.Comm.procReceivedData(f.Concat(f).ToArray());
                List<string> lines = app.get<FormTarget>("formTarget").makeLines();
                Assert.Equal(3, lines.Count);
                Assert.Equal(new[] { "5.00", "12.00" }, lines.Skip(1).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]));
                using (Bitmap bmp = new Bitmap(400, 300))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        app.get<FormSpec>("formSpec").drawSpec(g, 400, 300);
                    }
                    // the axis spans 0..100 dB from y 275 to 10: 60 dB at y 116
                    int top = Enumerable.Range(0, 300 * 400).Where(i => bmp.GetPixel(i % 400, i / 400).ToArgb() == Color.Orange.ToArgb()).Min(i => i / 400);
                    Assert.InRange(top, 110, 122);
                }
            }
        }

        // An FSK log of a target moving away from 4 m to 8 m, its last record cut short: the
        // range history line and the FSK range histogram follow it. A CSV log marks a slot empty
        // by its own level.
        [Fact]
        public void HistoryWindowsFollowMovingTarget()
        {
            Setparam p = new Setparam();
            p.radarMode = 1;
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, p))
            {
                string bin = dir["fsk.bin"];
                using (FileStream fs = new FileStream(bin, FileMode.Create))
                {
                    byte[] leadIn = SerialComm.fskLeadIn(p, TestKit.T0);
                    fs.Write(leadIn, 0, leadIn.Length);
                    for (int i = 0; i < 9; i++)
                    {
                        TestKit.writeRecord(fs, TestKit.T0.AddMilliseconds(100 * i), 768, TestKit.fskFrame(new double[] { 4 + i * 0.5, 1.5, 0, 60 }));
                    }
                    TestKit.writeRecord(fs, TestKit.T0.AddSeconds(1), 768, TestKit.fskFrame(new double[] { 9, 1.5, 0, 60 }));
                    fs.SetLength(fs.Length - 7);
                }
                app.call("formHistFskRangeOpen");
                app.call("form3dHistFskRangeOpen");
                app.openLog(bin);
                List<FskTarget[]> hist = TestKit.get<List<FskTarget[]>>(app.get<FormHistLine>("formHistFskRange"), "histList");
                Assert.Equal(new[] { 4.0, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8 }, hist.Select(t => Math.Round(t[0].distance * 2) / 2));
                Bitmap bmp = TestKit.get<Bitmap>(app.get<Form3dHist>("form3dHistFskRange"), "histBmp");
                Func<int, int> row = c => Enumerable.Range(0, bmp.Height).First(y => bmp.GetPixel(c, y).ToArgb() != Color.Black.ToArgb());
                Assert.True(row(bmp.Width - 1) < row(0));

                File.WriteAllLines(dir["fsk.csv"], new[] { "2026/01/02 03:04:05.000,1000kHz,2,5.00,1.50,0.0,60.0,9.00,0.00,0.0,10.0" });
                app.openLog(dir["fsk.csv"]);
                hist = TestKit.get<List<FskTarget[]>>(app.get<FormHistLine>("formHistFskRange"), "histList");
                Assert.Equal(new[] { false, true }, hist[0].Take(2).Select(t => t.isEmpty));
            }
        }

        // Trim Start 10 and Trim End 30 on an FMCW log of 400 records: the histogram spans records
        // 10 to 30, and a click at its left edge starts playback at 10. The range history samples
        // the whole log, up to the target's last place.
        [Fact]
        public void TrimLimitsTheHistogram()
        {
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, new Setparam()))
            {
                string bin = dir["fmcw.bin"];
                using (FileStream fs = new FileStream(bin, FileMode.Create))
                {
                    for (int i = 0; i < 400; i++)
                    {
                        TestKit.writeRecord(fs, TestKit.T0.AddMilliseconds(100 * i), 0, TestKit.fmcwFrame(null, 30 + i / 4, 60));
                    }
                }
                app.call("form3dHistOpen");
                app.call("formHistFmcwRangeOpen");
                app.openLog(bin);
                Form3dHist h = app.get<Form3dHist>("form3dHist");
                Assert.Equal(399, TestKit.get<int>(h, "histLast"));
                Assert.Equal(12.9, Math.Round(TestKit.get<List<FskTarget[]>>(app.get<FormHistLine>("formHistFmcwRange"), "histList").Last()[0].distance, 1));
                app.get<NumericUpDown>("numericUpDownTrimStart").Value = 10;
                Assert.Equal(10, TestKit.get<int>(h, "histFirst"));
                app.get<NumericUpDown>("numericUpDownTrimEnd").Value = 30;
                Assert.Equal(30, TestKit.get<int>(h, "histLast"));
                Rectangle rc = (Rectangle)TestKit.call(h, "picRect");
                TestKit.call(h, "Form3dHist_MouseClick", h, new MouseEventArgs(MouseButtons.Left, 1, rc.Left, rc.Top + 5, 0));
                Assert.Equal(10, app.P.pbstartpos);
            }
        }
    }
}
