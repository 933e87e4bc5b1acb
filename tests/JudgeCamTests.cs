using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class JudgeCamTests
    {
        // The port bit is written only when the judge changes: 0 first, then 1 / 0 on each change.
        [Fact]
        public void JudgeBitWrittenOnChange()
        {
            using (FormPrefJudgeOut f = new FormPrefJudgeOut())
            {
                Assert.Equal(0, f.judgeOut(false));
                Assert.Equal(-1, f.judgeOut(false));
                Assert.Equal(1, f.judgeOut(true));
                Assert.Equal(-1, f.judgeOut(true));
                Assert.Equal(0, f.judgeOut(false));
            }
        }

        // Frames recorded with a log are read back from the movie beside it, frame n at record n.
        [Fact]
        public void MovieRecordsAndPlaysBackFrames()
        {
            string dir = Path.Combine(Path.GetTempPath(), "judgecam" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Setparam p = new Setparam();
                p.sPbFileName = Path.Combine(dir, "rec.bin");
                List<byte[]> written = new List<byte[]>();
                using (FormCam f = new FormCam())
                {
                    f.setSetParam = p;
                    f.movieFileInit(Path.Combine(dir, "rec.avi"));
                    for (int i = 0; i < 3; i++)
                    {
                        f.addFrame();
                        written.Add(png(f));
                    }
                    f.endRec();

                    f.PbFrameNum = 2;
                    f.moviePbInit();
                    for (int i = 2; i >= 0; i--)
                    {
                        f.moviePbSet(i);
                        Assert.Equal(written[i], png(f));
                    }
                    f.moviePbSet(5);
                    Assert.Equal(written[2], png(f));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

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
