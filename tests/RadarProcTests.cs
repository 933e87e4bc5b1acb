/*
 * Feeds TestKit's synthetic frames to a RadarProc wired as Form1 does and checks the decoded
 * peaks, along with the moving average and peak hold that run on its spectrum. FMCW peaks come out
 * at a tenth of the bin number, so bin 50 reads as 5.0.
 */
using System;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class RadarProcTests
    {
        [Fact]
        public void FmcwToneGivesPeakAtItsBin()
        {
            RadarProc rp = TestKit.newRadarProc(new Setparam());
            // The radar's spectrum column is all zero here, so the 40 dB peak must come from the
            // default FFT of the I/Q samples; the phase comes from the frame's 0.3 column.
            rp.dataProc(TestKit.fmcwFrame(n => 0, 50, 40));
            Assert.Single(rp.PeakList);
            Assert.Equal(5.0, rp.PeakList[0].x, 6);
            Assert.Equal(40.0, rp.PeakList[0].lev, 1);
            Assert.Equal(0.3, rp.PeakList[0].phase, 5);
        }

        [Fact]
        public void RadarSpectrumUsedAsItIs()
        {
            RadarProc rp = TestKit.newRadarProc(new Setparam { isGuiFft = false });
            // With isGuiFft off the column is taken as it is: bin 125 holds 125 × 0.1 = 12.5, and
            // the 33 at bin 80 is the peak, though the I/Q tone sits at bin 50.
            rp.dataProc(TestKit.fmcwFrame(n => n == 80 ? 33f : n * 0.1f, 50, 40));
            Assert.Equal(12.5, rp.DatadSPEC[125], 5);
            Assert.Equal(8.0, rp.PeakList[0].x, 6);
            Assert.Equal(33.0, rp.PeakList[0].lev, 5);
        }

        [Fact]
        public void FskTargetDecodedSortedAndCapped()
        {
            Setparam sp = new Setparam();
            RadarProc rp = TestKit.newRadarProc(sp);
            rp.dataProc(TestKit.fskFrame(new double[] { 6, 1.5, 10, 60 }));
            PeakFsk p = Assert.Single(rp.getRadarProcFsk.PeakFskList);
            // 1.5 m/s goes in as Doppler bin round(5.4 / 0.33) = 16, which reads back as about
            // 1.467 m/s, inside one bin of 0.33 km/h.
            Assert.InRange(p.speed, 1.5 - 0.33 / 3.6, 1.5 + 0.33 / 3.6);
            Assert.Equal(1, p.direction);
            Assert.Equal(6.0, p.distance, 1);
            Assert.Equal(10.0, p.angle, 1);
            Assert.Equal(60.0, p.lev, 1);
            Assert.Equal(1024, rp.DatadIF1I.Length);

            byte[] two = TestKit.fskFrame(new double[] { 6, 1.5, 0, 50 }, new double[] { 3, -2, 0, 60 });
            rp.dataProc(two);
            Assert.Equal(3.0, rp.getRadarProcFsk.PeakFskList[0].distance, 1);
            Assert.Equal(-1, rp.getRadarProcFsk.PeakFskList[0].direction);
            // With a cap of one, the kept target is the 60 dB one at 6 m rather than the nearer 50
            // dB one, so sortSel 1 orders by level.
            sp.sortSel = 1;
            sp.targetNumFsk = 1;
            rp.dataProc(TestKit.fskFrame(new double[] { 3, 1.5, 0, 50 }, new double[] { 6, -2, 0, 60 }));
            Assert.Equal(60.0, Assert.Single(rp.getRadarProcFsk.PeakFskList).lev, 1);
        }

        [Fact]
        public void InfoRecordAndCsvLineDecode()
        {
            RadarProc rp = TestKit.newRadarProc(new Setparam());
            byte[] rec = new byte[66];
            rec[0] = 1; rec[1] = 1;
            // The words are big-endian: 600 reads as 6 m, -150 as speed 1.5 with direction -1, 100
            // as 10 degrees and 55 as 55 dB.
            TestKit.be16(rec, 2, 600); TestKit.be16(rec, 4, -150); TestKit.be16(rec, 6, 100); TestKit.be16(rec, 8, 55);
            rp.dataProcInfoLogFsk(rec);
            PeakFsk p = Assert.Single(rp.getRadarProcFsk.PeakFskList);
            Assert.Equal(new double[] { 6, 1.5, -1, 10, 55 }, new double[] { p.distance, p.speed, p.direction, p.angle, p.lev });

            // After the time and frequency fields come the target count, then distance, signed
            // speed, angle and level for each target; a count of 2 shows the list is replaced, not
            // added to.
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
            // aveIndex 1 averages the last two values: the refill gives (20, 20) → 20, then (20,
            // 40) → 30 and (40, 60) → 50.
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
            RadarProc rp = TestKit.newRadarProc(sp);
            PeakIndicator pi = new PeakIndicator { SetRadarProc = rp, setSetParam = sp };
            pi.initIndList();
            rp.dataProc(TestKit.fmcwFrame(n => 50f));
            pi.makeIndList();
            rp.dataProc(TestKit.fmcwFrame(n => 30f));
            // The first two frames after the drop still show the held 50; the third, as
            // peakIndCOunt is 3, shows 30.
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
