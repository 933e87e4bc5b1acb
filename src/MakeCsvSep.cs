/*
 * Runs one MakeCsv export over each numbered part of a split log, in number order. Every part gets
 * a fresh MakeCsv that shares this object's Setparam, RadarProc and range interval. Because the
 * RadarProc is shared, the state it keeps between frames runs on from one part into the next; that
 * state includes the captured background and the previous spectrum.
 */
using System;
using System.IO;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// MakeCsv for split logs: every part SSaveFileNameBase + "_" + 8 digits + SSaveFileNameSuffix,
    /// from _00000000 up to the first missing number, gets its own .csv.
    /// </summary>
    class MakeCsvSep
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

        private string sSaveFileNameBase;
        public string SSaveFileNameBase
        {
            set { sSaveFileNameBase = value; }
        }

        private string sSaveFileNameSuffix;
        public string SSaveFileNameSuffix
        {
            set { sSaveFileNameSuffix = value; }
        }

        public void writeCsv()
        {
            eachPart(m => m.writeCsv());
        }

        public void writeCsvAll(bool isAll)
        {
            eachPart(m => m.writeCsvAll(isAll));
        }

        public void writeCsvFsk()
        {
            eachPart(m => m.writeCsvFsk());
        }

        public void writeCsvInfo()
        {
            eachPart(m => m.writeCsvInfo());
        }

        private void eachPart(Action<MakeCsv> write)
        {
            // When only a part's name is given (as for info logs), base and suffix come from it:
            // "name_00000003.bin" gives "name" and ".bin".
            if (sSaveFileNameBase == null)
            {
                // binFileName must end in an underscore, eight digits and the extension; the 9
                // strips the underscore and the digits. The derived base is kept, so later calls
                // on this object reuse it.
                sSaveFileNameSuffix = Path.GetExtension(binFileName);
                sSaveFileNameBase = binFileName.Substring(0, binFileName.Length - sSaveFileNameSuffix.Length - 9);
            }
            // The loop stops at the first missing part, so a log without _00000000 produces no CSV
            // at all.
            for (int num = 0; num < 100000000; num++)
            {
                string partName = sSaveFileNameBase + "_" + num.ToString("00000000") + sSaveFileNameSuffix;
                if (!File.Exists(partName))
                {
                    break;
                }
                MakeCsv mkCsv = new MakeCsv();
                mkCsv.SetSetparam = setparam;
                mkCsv.SetRadarProc = radarProc;
                mkCsv.RangeInterval = rangeInterval;
                mkCsv.BinFileName = partName;
                // Each MakeCsv writes its .csv beside its own part.
                write(mkCsv);
            }
        }
    }
}
