using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Reads a recorded log record by record, hands each record to radarProc and writes one CSV
    /// line a record to a .csv beside the log.
    /// </summary>
    class MakeCsv
    {
        private Setparam setparam;
        public Setparam SetSetparam
        {
            set { setparam = value; }
        }

        private RadarProc radarProc;
        public RadarProc SetRadarProc
        {
            set { radarProc = value; }
        }

        private double rangeInterval;
        public double RangeInterval
        {
            set { rangeInterval = value; }
        }

        private string binFileName;
        public string BinFileName
        {
            set { binFileName = value; }
        }

        // Layout of the log, worked out by readLayout: offset of the first record, bytes per
        // record, bytes before the frame in each record (time and info word) and the FSK width.
        private long firstOfs;
        private int recSize;
        private int prefixSize;
        private int fskWidth;

        // One line a record: time, then x,lev,phase of each peak.
        public void writeCsv()
        {
            makeCsv(0);
        }

        // One line a record: time, then the whole spectrum (isAll), or the peaks as writeCsv.
        public void writeCsvAll(bool isAll)
        {
            makeCsv(isAll ? 1 : 0);
        }

        // One line a record: time,<fsk_width>kHz,n,d1,s1,a1,l1,...
        public void writeCsvFsk()
        {
            makeCsv(2);
        }

        // One line a record of an info log: record number,n,d1,s1,a1,l1,...
        public void writeCsvInfo()
        {
            makeCsv(3);
        }

        /// <summary>
        /// A peak line: time, then x,lev,phase for every peak of radarProc.PeakList. AutoCsv
        /// writes the same line.
        /// </summary>
        public static string peakLine(string time, RadarProc radarProc)
        {
            StringBuilder sb = new StringBuilder(time);
            foreach (Peak p in radarProc.PeakList)
            {
                sb.Append("," + num(p.x) + "," + num(p.lev) + "," + num(p.phase));
            }
            return sb.ToString();
        }

        private static string num(double v)
        {
            return v.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private void makeCsv(int kind)
        {
            if (!File.Exists(binFileName))
            {
                return;
            }
            string csvFileName = Path.ChangeExtension(binFileName, ".csv");
            using (FileStream fs = new FileStream(binFileName, FileMode.Open, FileAccess.Read))
            using (StreamWriter sw = new StreamWriter(csvFileName))
            {
                readLayout(fs, kind == 3);
                // the log's own layout decides between FSK and FMCW lines
                if ((kind != 3) && ((recSize == 16397) != (kind == 2)))
                {
                    kind = (recSize == 16397) ? 2 : 0;
                }
                fs.Seek(firstOfs, SeekOrigin.Begin);
                byte[] rec = new byte[recSize];
                int recNum = 0;
                while (fs.Read(rec, 0, recSize) == recSize)
                {
                    byte[] frame = new byte[recSize - prefixSize];
                    Array.Copy(rec, prefixSize, frame, 0, frame.Length);
                    // Records without a time stamp (old bins, info logs) are numbered instead.
                    string time = recNum.ToString();
                    if (prefixSize > 0)
                    {
                        time = DateTime.FromBinary(BitConverter.ToInt64(rec, 0)).ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                    }

                    if (kind == 3)
                    {
                        radarProc.dataProcInfoLogFsk(frame);
                        sw.WriteLine(time + fskTargets());
                    }
                    else
                    {
                        radarProc.dataProc(frame);
                        if (kind == 0)
                        {
                            sw.WriteLine(peakLine(time, radarProc));
                        }
                        else if (kind == 1)
                        {
                            StringBuilder sb = new StringBuilder(time);
                            double[] spec = radarProc.DatadSPEC;
                            for (int i = 0; i < spec.Length; i++)
                            {
                                sb.Append("," + num(spec[i]));
                            }
                            sw.WriteLine(sb.ToString());
                        }
                        else
                        {
                            sw.WriteLine(time + "," + fskWidth + "kHz" + fskTargets());
                        }
                    }
                    recNum++;
                }
            }
        }

        // ",n,d1,s1,a1,l1,..." of radarProc's FSK targets, the speed signed by the direction.
        private string fskTargets()
        {
            System.Collections.Generic.List<PeakFsk> list = radarProc.getRadarProcFsk.PeakFskList;
            StringBuilder sb = new StringBuilder("," + list.Count);
            foreach (PeakFsk p in list)
            {
                double speed = p.direction < 0 ? -p.speed : p.speed;
                sb.Append("," + num(p.distance) + "," + num(speed) + "," + num(p.angle) + "," + num(p.lev));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Works out the record layout as Form1.setpbMaxPos does. Info logs are 66-byte records
        /// from the first header byte. A new bin starts with a time stamp and an info word:
        /// 0x301 is the 112-byte FSK lead-in (fsk_width at byte 12) before 16397-byte records,
        /// 0x400 / 0x500 are dual-antenna records, else one-antenna records of isRawNum samples.
        /// Anything else is an old bin of bare 3172-byte frames.
        /// </summary>
        private void readLayout(FileStream fs, bool isInfo)
        {
            firstOfs = 0;
            prefixSize = 0;
            recSize = 3172;
            fskWidth = setparam.fsk_width;
            // the frame interpretation follows the log too, as setpbMaxPos does for playback
            setparam.is2AntIfData = false;
            if (isInfo)
            {
                ProcInfo pinfo = new ProcInfo();
                firstOfs = pinfo.searchHeader(binFileName, setparam);
                recSize = 66;
                return;
            }
            byte[] buf = new byte[16];
            if (fs.Read(buf, 0, buf.Length) < buf.Length)
            {
                return;
            }
            try
            {
                if (DateTime.FromBinary(BitConverter.ToInt64(buf, 0)).Year <= 1900)
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
            prefixSize = 12;
            int info = BitConverter.ToInt32(buf, 8);
            if (info == 0x301)
            {
                firstOfs = 112;
                recSize = 16397;
                fskWidth = BitConverter.ToInt32(buf, 12);
                setparam.is2AntIfData = true;
            }
            else if ((info & 0xf00) == 0x400)
            {
                recSize = 4208;
                setparam.is2AntIfData = true;
            }
            else if ((info & 0xf00) == 0x500)
            {
                recSize = 1136;
                setparam.is2AntIfData = true;
            }
            else
            {
                recSize = 12 + 100 + setparam.isRawNum * 12;
            }
        }
    }
}
