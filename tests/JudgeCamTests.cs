/*
 * Runs the main window through App and feeds FMCW frames straight to its SerialComm to check two
 * outputs: the judge bit set while a target sits in the judge range, and camera pictures stored
 * with a recording and then shown again by record number in playback.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class JudgeCamTests
    {
        // Judge Out writes 1 to the FTDI bit while a target of the judge level is within the
        // judge range, and 0 once it has left it.
        [Fact]
        public void JudgeOutWritesTheBit()
        {
            Setparam p = new Setparam();
            p.judgeRangeFrom = 4;
            p.judgeRangeTo = 6;
            p.judgeLevel = 40;
            using (TempDir dir = new TempDir())
            using (App app = new App(dir, p))
            {
                // Points the judge bit log into the temp folder, where each written bit shows as
                // its own line.
                Environment.SetEnvironmentVariable("FTD2XX_LOG", dir["ftdi.log"]);
                try
                {
                    app.call("formPrefJudgeOutOpen");
                    // Bin 50 reads as 5.0 and bin 120 as 12.0, so these frames sit inside 4 to 6
                    // at 60 dB, over the level of 40, and the later frame lies outside the range.
                    byte[] f = TestKit.fmcwFrame(null, 50, 60);
                    app.Comm.procReceivedData(f.Concat(f).ToArray());
                    Assert.True(TestKit.waitFor(() => File.Exists(dir["ftdi.log"]) && File.ReadAllText(dir["ftdi.log"]) == "1\n", 3000));
                    f = TestKit.fmcwFrame(null, 120, 60);
                    app.Comm.procReceivedData(f);
                    // Exactly 1 then 0 is needed here, so the second in-range frame of the first
                    // delivery adds no line.
                    Assert.True(TestKit.waitFor(() => File.ReadAllText(dir["ftdi.log"]) == "1\n0\n", 3000));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("FTD2XX_LOG", null);
                }
            }
        }

        // The camera window stores one frame a recorded record in the movie beside the log, and
        // playing the log shows frame n at record n.
        [Fact]
        public void CameraFramesFollowTheLog()
        {
            using (TempDir dir = new TempDir())
            {
                foreach (string n in new[] { "AForge", "AForge.Video", "AForge.Video.VFW", "DShowNET", "USBCamera" })
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, n + ".dll"), dir[n + ".dll"]);
                }
                using (App app = new App(dir, new Setparam()))
                {
                    app.call("formcamOpen");
                    FormCam cam = app.get<FormCam>("formCam");
                    app.call("logStart");
                    byte[] f = TestKit.fmcwFrame(null, 50, 60);
                    List<byte[]> shown = new List<byte[]>();
                    // This delivery gives records 0 and 1; each pass below adds one, so shown[i]
                    // is the picture at record i + 2.
                    app.Comm.procReceivedData(f.Concat(f).ToArray());
                    for (int i = 0; i < 3; i++)
                    {
                        System.Threading.Thread.Sleep(20);
                        app.Comm.procReceivedData(f);
                        shown.Add(png(cam));
                    }
                    TestKit.answerName("cam1");
                    app.call("logStop");
                    app.openLog(Path.Combine(dir["log"], "cam1", "cam1.bin"));
                    for (int n = 4; n >= 2; n--)
                    {
                        // Going from 4 down to 2 means each picture is reached by its record
                        // number, not by reading onward.
                        cam.moviePbSet(n);
                        Assert.Equal(shown[n - 2], png(cam));
                    }
                }
            }
        }

        /// <summary>
        /// PNG bytes let two pictures compare as arrays in Assert.Equal.
        /// </summary>
        private static byte[] png(FormCam f)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                f.Picture.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
