using System;
using System.IO;
using System.Text;
using System.Threading;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Playback side of SerialComm: reads the records of setparam.sPbFileName and plays them on a
    /// thread.
    /// </summary>
    public partial class SerialComm
    {
        // Size of the lead-in at the start of an FSK bin log (time, info word, 100 bytes).
        private const int FskLeadInSize = 112;
        // Record size of an FSK bin log (12-byte prefix + 16385-byte frame).
        private const int FskBinReadSize = 16397;

        private int binReadSize = 3172;
        public int BinReadSize
        {
            get { return binReadSize; }
            set { binReadSize = value; }
        }

        private bool isFskCsv;
        public bool IsFskCsv
        {
            get { return isFskCsv; }
            set { isFskCsv = value; }
        }

        private bool isOldBin = true;
        public bool IsOldBin
        {
            set { isOldBin = value; }
        }

        private bool isSetPbStartPos;
        public bool IsSetPbStartPos
        {
            set { isSetPbStartPos = value; }
        }

        private volatile bool is_pb;
        public bool Is_pb
        {
            get { return is_pb; }
        }

        private volatile int pbCount;
        public int PbCount
        {
            get { return pbCount; }
            set { pbCount = value; }
        }

        private int pbMaxPos;
        public int PbMaxPos
        {
            get { return pbMaxPos; }
            set { pbMaxPos = value; }
        }

        private int pbOfs;
        public int PbOfs
        {
            set { pbOfs = value; }
        }

        private Thread pbThread;
        private volatile bool isPbStopReq;
        // The playback thread and the UI thread (timeline, history windows) both read records.
        private object pbLock = new object();

        /// <summary>
        /// Starts playing from PbCount: one record about every 100 ms until the end of the file
        /// (reqPbEnd is raised then) or endPbThread.
        /// </summary>
        public void startComThread()
        {
            if (is_pb)
            {
                return;
            }
            isPbStopReq = false;
            is_pb = true;
            pbThread = new Thread(new ThreadStart(pbThreadProc));
            pbThread.IsBackground = true;
            pbThread.Start();
        }

        /// <summary>
        /// Stops playback at the current record. Called on the UI thread, also while the thread
        /// may be waiting in Form1's Invoke after reqPbEnd, so the wait is bounded.
        /// </summary>
        public void endPbThread()
        {
            isPbStopReq = true;
            Thread th = pbThread;
            if ((th != null) && (th != Thread.CurrentThread))
            {
                th.Join(300);
            }
            is_pb = false;
        }

        private void pbThreadProc()
        {
            while (!isPbStopReq)
            {
                int n = readPbData(true, true, 1);
                if (n < 0)
                {
                    is_pb = false;
                    if (!isPbStopReq && (reqPbEnd != null))
                    {
                        reqPbEnd();
                    }
                    return;
                }
                if (isPbStopReq)
                {
                    break;
                }
                pbCount = n + 1;
                Thread.Sleep(100);
            }
            is_pb = false;
        }

        // An FSK bin log: its lead-in carries the info word 0x301 that gives this record size.
        private bool isFskBin()
        {
            return (!isOldBin) && (binReadSize == FskBinReadSize) && !isFskCsv;
        }

        /// <summary>
        /// Reads record PbCount of setparam.sPbFileName (num records from there on; callers read
        /// one) and hands it to radarProc when isProc. isDisp tells that the windows will show the
        /// record; they repaint from radarProc on Form1's timer, so nothing more is done for it.
        /// Returns the number of the last record read, or -1 past the end of the file (a truncated
        /// last record counts as past the end). While IsSetPbStartPos is set it is cleared and the
        /// first playable record is returned without reading (1 for FSK bins, whose record 0 is
        /// the lead-in; else 0).
        /// </summary>
        public int readPbData(bool isDisp, bool isProc, int num)
        {
            lock (pbLock)
            {
                if (isSetPbStartPos)
                {
                    isSetPbStartPos = false;
                    if (isFskBin())
                    {
                        return 1;
                    }
                    return 0;
                }
                int ret = -1;
                for (int i = 0; i < num; i++)
                {
                    int n = pbCount + i;
                    if (readPbRecord(n, isProc) < 0)
                    {
                        return -1;
                    }
                    ret = n;
                }
                return ret;
            }
        }

        // Reads record n of the playback file; -1 when it is not there in whole.
        private int readPbRecord(int n, bool isProc)
        {
            if ((n < 0) || !File.Exists(setparam.sPbFileName))
            {
                return -1;
            }
            if (isFskCsv)
            {
                return readPbCsv(n, isProc);
            }
            using (FileStream fs = new FileStream(setparam.sPbFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (setparam.isIfBin)
                {
                    return readPbIf(fs, n, isProc);
                }
                if (setparam.isInfoLogMode || setparam.isInfoLogModeFsk)
                {
                    byte[] rec = readBytes(fs, (long)pbOfs + (long)n * 66, 66);
                    if (rec == null)
                    {
                        return -1;
                    }
                    if (isProc)
                    {
                        radarProc.dataProcInfoLogFsk(rec);
                    }
                    return n;
                }
                if (isOldBin)
                {
                    // Old bins are bare frames without the 12-byte prefix.
                    byte[] frame = readBytes(fs, (long)n * binReadSize, binReadSize);
                    if (frame == null)
                    {
                        return -1;
                    }
                    if (isProc)
                    {
                        radarProc.dataProc(frame);
                    }
                    return n;
                }

                long ofs = (long)n * binReadSize;
                if (isFskBin())
                {
                    // The FSK width of the recording is taken from the lead-in (int32 at byte 12).
                    byte[] leadIn = readBytes(fs, 0, FskLeadInSize);
                    if (leadIn == null)
                    {
                        return -1;
                    }
                    int width = BitConverter.ToInt32(leadIn, 12);
                    if (width > 0)
                    {
                        setparam.fsk_width = width;
                    }
                    if (n == 0)
                    {
                        return 0;
                    }
                    ofs = FskLeadInSize + (long)(n - 1) * binReadSize;
                }
                byte[] rec2 = readBytes(fs, ofs, binReadSize);
                if (rec2 == null)
                {
                    return -1;
                }
                if (isProc)
                {
                    // The 8-byte time and 4-byte info word come before the frame.
                    byte[] frame = new byte[binReadSize - 12];
                    Array.Copy(rec2, 12, frame, 0, frame.Length);
                    radarProc.dataProc(frame);
                }
                return n;
            }
        }

        // Line n of an FSK CSV log.
        private int readPbCsv(int n, bool isProc)
        {
            using (StreamReader sr = new StreamReader(setparam.sPbFileName, Encoding.Default))
            {
                string line = null;
                for (int i = 0; i <= n; i++)
                {
                    line = sr.ReadLine();
                    if (line == null)
                    {
                        return -1;
                    }
                }
                if (isProc)
                {
                    radarProc.dataProcFskCsvRaw(line);
                }
                return n;
            }
        }

        // Record n of an .if log: '$', -, -, k, 4 more bytes, then 1024*k bytes holding the I
        // samples and then the Q samples (int16 big-endian), as in IfRaw's frames.
        private int readPbIf(FileStream fs, int n, bool isProc)
        {
            long ofs = 0;
            byte[] head = null;
            for (int i = 0; i <= n; i++)
            {
                head = readBytes(fs, ofs, 8);
                if ((head == null) || (head[0] != '$'))
                {
                    return -1;
                }
                if (i < n)
                {
                    ofs += 1024 * head[3] + 8;
                }
            }
            byte[] data = readBytes(fs, ofs + 8, 1024 * head[3]);
            if (data == null)
            {
                return -1;
            }
            if (isProc)
            {
                int num = data.Length / 4;
                double[] dataI = radarProc.DatadIF1I;
                double[] dataQ = radarProc.DatadIF1Q;
                for (int j = 0; (j < num) && (j < dataI.Length) && (j < dataQ.Length); j++)
                {
                    dataI[j] = (short)((data[j * 2] << 8) | data[j * 2 + 1]);
                    dataQ[j] = (short)((data[num * 2 + j * 2] << 8) | data[num * 2 + j * 2 + 1]);
                }
            }
            return n;
        }

        // size bytes from ofs, or null when the file ends before them.
        private byte[] readBytes(FileStream fs, long ofs, int size)
        {
            if (ofs + size > fs.Length)
            {
                return null;
            }
            byte[] buf = new byte[size];
            fs.Seek(ofs, SeekOrigin.Begin);
            int len = 0;
            while (len < size)
            {
                int r = fs.Read(buf, len, size - len);
                if (r <= 0)
                {
                    return null;
                }
                len += r;
            }
            return buf;
        }
    }
}
