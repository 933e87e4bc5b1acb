using System;
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class WindowTests
    {
        // A spectrum window opened before any frame arrived paints every view (peak hold and
        // moving average included) without failing.
        [Fact]
        public void SpecPaintsEmptyRadarProc()
        {
            Setparam sp = new Setparam();
            RadarProc rp = new RadarProc();
            rp.setSetParam = sp;
            rp.SetFftProcess = new FftProcess();
            using (Bitmap bmp = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                for (int view = 0; view < 4; view++)
                {
                    FormSpec f = new FormSpec();
                    f.setSetParam = sp;
                    f.SetRadarProc = rp;
                    f.SpecView = view;
                    f.drawSpec(g, 400, 300);
                    f.drawSpec(g, 400, 300);
                    f.Dispose();
                }
            }
        }

        // The FSK target list shows what radarProc holds, with the speed signed by its direction.
        [Fact]
        public void TargetListShowsFskTargets()
        {
            Setparam sp = new Setparam();
            sp.radarMode = 1;
            RadarProc rp = new RadarProc();
            rp.setSetParam = sp;
            rp.SetFftProcess = new FftProcess();
            rp.dataProcFskCsvRaw("2026/12/13 10:00:00.000,2000kHz,1,6.00,-1.50,10.00,40.00");
            FormTarget f = new FormTarget();
            f.setSetParam = sp;
            f.SetRadarProc = rp;
            f.TargetView = 1;
            List<string> lines = f.makeLines();
            f.Dispose();
            Assert.Equal(2, lines.Count);
            Assert.Equal(new[] { "1", "6.00", "-1.50", "10.0", "40.0" },
                lines[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
