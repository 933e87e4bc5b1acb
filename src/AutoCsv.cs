using System;
using System.Globalization;
using System.IO;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// CSV written while recording: one peak line (the MakeCsv.writeCsv layout) a processed frame,
    /// into SSaveFileNameBase + 8-digit number + ".csv".
    /// </summary>
    static class AutoCsv
    {
        public static string SSaveFileNameBase;
        private static string sSaveFileName;
        private static int logNameNum;

        // Starts file number 0 of the current base name.
        public static void autoCsvInit()
        {
            logNameNum = 0;
            sSaveFileName = SSaveFileNameBase + logNameNum.ToString("00000000") + ".csv";
            Directory.CreateDirectory(Path.GetDirectoryName(sSaveFileName));
            File.Create(sSaveFileName).Close();
        }

        public static void autoCsvWrite(Setparam setparam, RadarProc radarProc)
        {
            if (sSaveFileName == null)
            {
                return;
            }
            // Split logs roll the CSV to the next number past logSplitFileSize MB, as the bin does.
            if (setparam.isLogDivide && File.Exists(sSaveFileName) && new FileInfo(sSaveFileName).Length > (long)setparam.logSplitFileSize * 1000000)
            {
                logNameNum++;
                sSaveFileName = SSaveFileNameBase + logNameNum.ToString("00000000") + ".csv";
            }
            string time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            File.AppendAllText(sSaveFileName, MakeCsv.peakLine(time, radarProc) + Environment.NewLine);
        }
    }
}
