/*
 * Checks how SerialComm finds records in a log and plays them back. makeComm writes the bytes and
 * names them as the playback file, readAt reads one record by its number, and the last test runs
 * the playback thread to the end. readPbData returns the record it read, or -1 when that record
 * lies past the file's end.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace PSR_STD_GUI2.Tests
{
    public class PlaybackTests
    {
        private static SerialComm makeComm(Setparam p, RadarProc rp, string file, byte[] data)
        {
            File.WriteAllBytes(file, data);
            p.sPbFileName = file;
            return TestKit.newSerialComm(p, rp);
        }

        private static int readAt(SerialComm sc, int n)
        {
            sc.PbCount = n;
            return sc.readPbData(false, false, 1);
        }

        // New bins: 12-byte prefix + frame per record; a truncated last record is past the end.
        [Fact]
        public void NewBinRecordsAndTruncatedEnd()
        {
            using (TempDir dir = new TempDir())
            {
                Setparam p = new Setparam();
                // Each record is the 12-byte prefix plus TestKit's 3172-byte frame; the 7368 bytes
                // hold records 0 and 1, while record 2 would need bytes 6368 to 9552.
                SerialComm sc = makeComm(p, new RadarProc(), dir["a.bin"], new byte[3184 * 2 + 1000]);
                sc.IsOldBin = false;
                sc.BinReadSize = 3184;
                sc.IsSetPbStartPos = true;
                Assert.Equal(0, sc.readPbData(false, false, 1));
                Assert.Equal(0, readAt(sc, 0));
                Assert.Equal(1, readAt(sc, 1));
                Assert.Equal(-1, readAt(sc, 2));
            }
        }

        // FSK bins: record 0 is the 112-byte lead-in (fsk_width at byte 12), playback starts at 1.
        [Fact]
        public void FskBinLeadInAndStartPos()
        {
            using (TempDir dir = new TempDir())
            {
                Setparam p = new Setparam();
                // Lead-in plus two 16397-byte records: record 1 starts at byte 112, record 2
                // starts at 16509 and ends at the file's end, so record 3 is past it.
                byte[] data = new byte[112 + 16397 * 2];
                BitConverter.GetBytes(0x301).CopyTo(data, 8);
                BitConverter.GetBytes(1500).CopyTo(data, 12);
                SerialComm sc = makeComm(p, new RadarProc(), dir["a.bin"], data);
                sc.IsOldBin = false;
                sc.BinReadSize = 16397;
                sc.IsSetPbStartPos = true;
                Assert.Equal(1, sc.readPbData(false, false, 1));
                Assert.Equal(0, readAt(sc, 0));
                Assert.Equal(1500, p.fsk_width);
                Assert.Equal(2, readAt(sc, 2));
                Assert.Equal(-1, readAt(sc, 3));
            }
        }

        // Once the info log's header is found the log is free to write again; the playback thread
        // hands every record after it to radarProc and raises reqPbEnd at the end.
        [Fact]
        public void PlaybackRunsToEnd()
        {
            using (TempDir dir = new TempDir())
            {
                Setparam p = new Setparam();
                p.isInfoLogMode = true;
                // Three 66-byte info records follow five leading bytes, with distance words 100,
                // 200 and 300; at the scale where 600 reads as 6 m, the last record gives the 3.0
                // m left in the list.
                byte[] data = new byte[5 + 66 * 3];
                for (int i = 0; i < 3; i++)
                {
                    data[5 + i * 66] = 0x01;
                    data[5 + i * 66 + 1] = 0x01;
                    TestKit.be16(data, 5 + i * 66 + 2, 100 * (i + 1));
                }
                RadarProc rp = TestKit.newRadarProc(p);
                SerialComm sc = makeComm(p, rp, dir["a.bin"], data);
                sc.PbOfs = new ProcInfo().searchHeader(dir["a.bin"], p);
                // Opening for writing throws if a handle still blocks write sharing, so this
                // checks that searchHeader released the file.
                new FileStream(dir["a.bin"], FileMode.Append, FileAccess.Write).Close();
                ManualResetEvent ended = new ManualResetEvent(false);
                sc.reqPbEnd += delegate { ended.Set(); };
                sc.PbCount = 0;
                sc.startComThread();
                Assert.True(sc.Is_pb);
                Assert.True(ended.WaitOne(3000));
                Assert.False(sc.Is_pb);
                // PbCount ends one past the last record, which is 2.
                Assert.Equal(3, sc.PbCount);
                Assert.Equal(3.0, Assert.Single(rp.getRadarProcFsk.PeakFskList).distance);
                sc.endPbThread();
            }
        }
    }
}
