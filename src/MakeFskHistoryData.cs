/*
 * Builds downsampled target histories from the playback file named by setparam.sPbFileName, in
 * viewer mode only. The public entry points cap the frame count at 200 and set coefCount as the
 * stride between sampled records. FSK data is read as text lines, fixed 66-byte info-log records
 * or binary records behind a header, while the FMCW history steps serialComm through the log. Each
 * sampled record goes through RadarProc, and its peak list is copied into one FskTarget array per
 * frame. setSetParam, setSerialComm and SetRadarProc must be assigned before any build call, and
 * an exception ends a build, keeping the frames already added.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PSR_STD_GUI2
{
    class MakeFskHistoryData
    {
        /// <summary>
        /// Supplies the playback file name, the viewer and log-mode flags, targetNumFsk and
        /// tbThresh, which every build step reads.
        /// </summary>
        private Setparam setparam;
        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        /// <summary>
        /// Supplies the IsFskCsv format switch and, in the FMCW path, positions and reads playback
        /// records.
        /// </summary>
        private SerialComm serialComm;
        public SerialComm setSerialComm
        {
            set { serialComm = value; }
        }

        private DateTime startDt;
        public DateTime StartDt
        {
            get { return startDt; }
        }

        /// <summary>
        /// Holds the peak lists left by each processing call; the builders copy from it right after
        /// each call, so that order must stay.
        /// </summary>
        private RadarProc radarProc;
        public RadarProc SetRadarProc
        {
            set { radarProc = value; }
        }

        /// <summary>
        /// One array per sampled frame, each exactly setparam.targetNumFsk long; cleared at the
        /// start of each FSK build and handed out by reference through FskHistlist.
        /// </summary>
        private List<FskTarget[]> fskHistlist = new List<FskTarget[]>();
        public List<FskTarget[]> FskHistlist
        {
            get { return fskHistlist; }
        }

        /// <summary>
        /// One array per sampled frame that had at least one peak, sized to that frame's PeakList
        /// count, so lengths vary and frames without peaks are absent.
        /// </summary>
        private List<FskTarget[]> fmcwHistlist = new List<FskTarget[]>();
        public List<FskTarget[]> FmcwHistlist
        {
            get { return fmcwHistlist; }
        }

        /// <summary>
        /// Staging lists of raw sampled records: text lines from makeFskCsvList, byte blocks from
        /// makeFskList or makeFskListFsk; each reader clears its list first.
        /// </summary>
        private List<string> sbFskListCsv = new List<string>();
        private List<byte[]> sbFskList = new List<byte[]>();

        /// <summary>
        /// Record stride set by the public entry points: 1 when n is at most 200, otherwise n /
        /// 200, e.g. n = 500 gives 2.5 and samples records 0, 2, 5, 7, 10 and so on.
        /// </summary>
        private double coefCount = 1;

        public void makeFskCsvList(int num, double coef)
        {
            sbFskListCsv.Clear();
            StreamReader rfs = new StreamReader(setparam.sPbFileName, System.Text.Encoding.Default);
            string rData = string.Empty;
            int loopcnt = 0;
            int countRec = 0;
            int srecdataUnit = 0;
            while (rfs.Peek() >= 0)
            {
                string strRec = rfs.ReadLine();
                if (loopcnt == srecdataUnit)
                {
                    sbFskListCsv.Add(strRec);
                    countRec++;
                    if (countRec > num)
                    {
                        break;
                    }
                    srecdataUnit = (int)(countRec * coef);
                }
                loopcnt++;
            }
            rfs.Close();
        }


        /// <summary>
        /// Skips a header of entries, each an 8-byte time, a 4-byte marker and 100 bytes, until the
        /// entry whose marker is 768. The 16385-byte block right after it is always kept. Later
        /// records, each a 12-byte prefix plus 16385 bytes, are sampled with the same stride rule
        /// as makeFskCsvList, so up to num + 2 blocks are kept.
        /// </summary>
        public void makeFskList(int num, double coef)
        {
            sbFskList.Clear();
            using (FileStream rfs = new FileStream(setparam.sPbFileName, FileMode.Open, FileAccess.Read))
            {
                long len = rfs.Length;
                while (len >= 12)
                {
                    byte[] buff = new byte[8];
                    rfs.Read(buff, 0, 8);
                    DateTime nkTime = System.DateTime.FromBinary((long)System.BitConverter.ToUInt64(buff, 0));

                    byte[] buff2 = new byte[4];
                    rfs.Read(buff2, 0, buff2.Length);
                    // The marker entry has no 100-byte tail, so only its 12 bytes are taken off
                    // before the check.
                    len = len - 12;
                    int markerFlg = System.BitConverter.ToInt32(buff2, 0);
                    if (markerFlg == 768)
                    {
                        break;
                    }
                    byte[] startbuff = new byte[100];
                    rfs.Read(startbuff, 0, startbuff.Length);
                    len = len - 100;
                    //探知データ
                }
                byte[] ndbuff = new byte[16385];
                rfs.Read(ndbuff, 0, ndbuff.Length);
                sbFskList.Add(ndbuff);
                len = len - ndbuff.Length;

                int loopcnt = 0;
                int countRec = 0;
                int srecdataUnit = 0;
                // Only a whole record, prefix plus block, is read; a shorter tail at the end of
                // the file is left unread.
                while (len >= 12 + 16385)
                {
                    // Every record's prefix and block are read even when the record is not kept,
                    // which keeps the stream on record boundaries.
                    byte[] buff = new byte[8];
                    rfs.Read(buff, 0, 8);
                    DateTime nkTime = System.DateTime.FromBinary((long)System.BitConverter.ToUInt64(buff, 0));

                    byte[] buff2 = new byte[4];
                    rfs.Read(buff2, 0, buff2.Length);

                    byte[] ndbuff2 = new byte[16385];
                    rfs.Read(ndbuff2, 0, ndbuff2.Length);
                    if (loopcnt == srecdataUnit)
                    {
                        sbFskList.Add(ndbuff2);
                        countRec++;
                        if (countRec > num)
                        {
                            return;
                        }
                        srecdataUnit = (int)(countRec * coef);
                    }
                    loopcnt++;
                    len = len - 12 - ndbuff2.Length;
                    //探知データ
                }
            }
        }


        /// <summary>
        /// Seeks straight to record (int)(loopcnt * coef) of 66 bytes each; with coef 2.5 the
        /// fourth pass (loopcnt 3) reads record 7 at byte 462. Stops before a record that would run
        /// past the end, or once num records are kept.
        /// </summary>
        public void makeFskListFsk(int num, double coef)
        {
            sbFskList.Clear();
            using (FileStream rfs = new FileStream(setparam.sPbFileName, FileMode.Open, FileAccess.Read))
            {
                int len = (int)rfs.Length;
                int loopcnt = 0;
                int seekData;
                int recCnt = 0;
                do
                {
                    seekData = (int)(loopcnt * coef);
                    seekData *= 66;
                    if (seekData + 66 > len)
                    {
                        return;
                    }
                    rfs.Seek(seekData, SeekOrigin.Begin);
                    byte[] ndbuff2 = new byte[66];
                    rfs.Read(ndbuff2, 0, ndbuff2.Length);
                    sbFskList.Add(ndbuff2);


                    recCnt++;
                    if (recCnt >= num)
                        break;
                    loopcnt++;
                } while (true);
            }
        }

        /// <summary>
        /// Viewer-only entry for the FMCW history, with the same clamp and stride as
        /// makeFskHistData; in CSV mode nothing is built and fmcwHistlist keeps its previous
        /// frames.
        /// </summary>
        public void makeFmcwHistData(int n)
        {
            if (!setparam.isViewer)
            {
                return;
            }
            int maxCount = n;
            int maxCountWork = 200;
            coefCount = 1;
            if (maxCount > maxCountWork)
            {
                maxCount = maxCountWork;
                coefCount = (double)n / maxCountWork;
            }

            if (!serialComm.IsFskCsv)
            {
                makeFmcwHistDataBin(maxCount);
            }
        }

        /// <summary>
        /// Viewer-only entry for the FSK history: n = 150 gives 150 frames at stride 1, n = 500
        /// gives 200 frames at stride 2.5; serialComm.IsFskCsv then picks the text or binary
        /// reader.
        /// </summary>
        public void makeFskHistData(int n)
        {
            if (!setparam.isViewer)
            {
                return;
            }
            int maxCount = n;
            int maxCountWork = 200;
            coefCount = 1;
            if (maxCount > maxCountWork)
            {
                maxCount = maxCountWork;
                coefCount = (double)n / maxCountWork;
            }

            if (serialComm.IsFskCsv)
            {
                makeFskHistDataCsv(maxCount);
            }
            else
            {
                makeFskHistDataBin(maxCount);
            }
        }

        /// <summary>
        /// Runs only outside FSK info-log mode, pointing serialComm.PbCount at each sampled record
        /// and reading it; a negative result from readPbData ends the loop early.
        /// </summary>
        private void makeFmcwHistDataBin(int num)
        {
            try
            {
                fmcwHistlist.Clear();
                if (!setparam.isInfoLogModeFsk)
                {
                    int len = num;
                    int maxCount = 200;
                    // makeFmcwHistData has already limited num to 200 and set coefCount, so the
                    // records read are spread over the whole log.
                    double coef = coefCount;
                    if (len > maxCount)
                    {
                        len = maxCount;

                        coef = (double)num / maxCount;
                    }

                    for (int recCnt = 0; recCnt < len; recCnt++)
                    {
                        // e.g. coef 2.5 and recCnt 3 select playback record 7.
                        serialComm.PbCount = (int)(recCnt * coef);

                        if (serialComm.readPbData(false, true, 1) < 0)
                        {
                            break;
                        }

                        // Frames without peaks add no entry, so fmcwHistlist can end up shorter
                        // than len.
                        if (radarProc.PeakList.Count > 0)
                        {
                            FskTarget[] work = new FskTarget[radarProc.PeakList.Count];
                            for (int i = 0; i < radarProc.PeakList.Count; i++)
                            {
                                work[i] = new FskTarget();
                                if (radarProc.PeakList[i].lev > setparam.tbThresh)
                                {
                                    work[i].isEmpty = false;
                                }
                                else
                                {
                                    work[i].isEmpty = true;
                                }
                                // Angle is phase / π × 25 (180 / 7.2 = 25), so a phase of π/2
                                // gives 12.5; lev and speed stay 0 in this history.
                                work[i].angle = radarProc.PeakList[i].phase / Math.PI * (180 / 7.2);
                                work[i].distance = radarProc.PeakList[i].x;
                            }


                            fmcwHistlist.Add(work);
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// In FSK info-log mode each 66-byte record goes through dataProcInfoLogFsk; otherwise each
        /// block from makeFskList goes through dataProc. Both branches then fill targetNumFsk slots
        /// from PeakFskList.
        /// </summary>
        private void makeFskHistDataBin(int num)
        {
            try
            {
                fskHistlist.Clear();
                if (setparam.isInfoLogModeFsk)
                {
                    makeFskListFsk(num, coefCount);
                    for (int p = 0; p < sbFskList.Count; p++)
                    {
                        radarProc.dataProcInfoLogFsk(sbFskList[p]);
                        FskTarget[] work = new FskTarget[setparam.targetNumFsk];
                        for (int i = 0; i < setparam.targetNumFsk; i++)
                        {

                            work[i] = new FskTarget();
                            // Slots beyond the peaks found stay empty with all values 0, so every
                            // frame has the same length.
                            if (radarProc.getRadarProcFsk.PeakFskList.Count > i)
                            {
                                // A slot counts as present only when its level is strictly above
                                // tbThresh.
                                if (radarProc.getRadarProcFsk.PeakFskList[i].lev > setparam.tbThresh)
                                {
                                    work[i].isEmpty = false;
                                }
                                else
                                {
                                    work[i].isEmpty = true;
                                }
                                work[i].angle = radarProc.getRadarProcFsk.PeakFskList[i].angle;
                                work[i].distance = radarProc.getRadarProcFsk.PeakFskList[i].distance;
                                work[i].lev = radarProc.getRadarProcFsk.PeakFskList[i].lev;

                                work[i].speed = radarProc.getRadarProcFsk.PeakFskList[i].speed;
                                // A negative direction flips the sign of speed, so the stored
                                // speed carries the direction.
                                if (radarProc.getRadarProcFsk.PeakFskList[i].direction < 0)
                                {
                                    work[i].speed *= -1;
                                }
                            }
                            else
                            {
                                work[i].isEmpty = true;
                            }
                        }
                        fskHistlist.Add(work);
                    }

                }
                else
                {
                    makeFskList(num, coefCount);
                    for (int p = 0; p < sbFskList.Count; p++)
                    {
                        radarProc.dataProc(sbFskList[p]);
                        FskTarget[] work = new FskTarget[setparam.targetNumFsk];
                        for (int i = 0; i < setparam.targetNumFsk; i++)
                        {

                            work[i] = new FskTarget();
                            if (radarProc.getRadarProcFsk.PeakFskList.Count > i)
                            {
                                if (radarProc.getRadarProcFsk.PeakFskList[i].lev > setparam.tbThresh)
                                {
                                    work[i].isEmpty = false;
                                }
                                else
                                {
                                    work[i].isEmpty = true;
                                }
                                work[i].angle = radarProc.getRadarProcFsk.PeakFskList[i].angle;
                                work[i].distance = radarProc.getRadarProcFsk.PeakFskList[i].distance;
                                work[i].lev = radarProc.getRadarProcFsk.PeakFskList[i].lev;
                                if (radarProc.getRadarProcFsk.PeakFskList[i].direction < 0)
                                {
                                    work[i].speed = radarProc.getRadarProcFsk.PeakFskList[i].speed * -1;
                                }
                                else
                                {
                                    work[i].speed = radarProc.getRadarProcFsk.PeakFskList[i].speed;
                                }

                            }
                            else
                            {
                                work[i].isEmpty = true;
                            }
                        }
                        fskHistlist.Add(work);
                    }

                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Fills slots the same way as the binary path, but from text lines passed to
        /// dataProcFskCsvRaw; speed is copied as given, with no sign change from direction.
        /// </summary>
        private void makeFskHistDataCsv(int num)
        {
            fskHistlist.Clear();
            try
            {
                makeFskCsvList(num, coefCount);
                for (int p = 0; p < sbFskListCsv.Count; p++)
                {
                    radarProc.dataProcFskCsvRaw(sbFskListCsv[p]);
                    FskTarget[] work = new FskTarget[setparam.targetNumFsk];
                    for (int i = 0; i < setparam.targetNumFsk; i++)
                    {

                        work[i] = new FskTarget();
                        if (radarProc.getRadarProcFsk.PeakFskList.Count > i)
                        {
                            if (radarProc.getRadarProcFsk.PeakFskList[i].lev > setparam.tbThresh)
                            {
                                work[i].isEmpty = false;
                            }
                            else
                            {
                                work[i].isEmpty = true;
                            }
                            work[i].angle = radarProc.getRadarProcFsk.PeakFskList[i].angle;
                            work[i].distance = radarProc.getRadarProcFsk.PeakFskList[i].distance;
                            work[i].lev = radarProc.getRadarProcFsk.PeakFskList[i].lev;

                            work[i].speed = radarProc.getRadarProcFsk.PeakFskList[i].speed;
                        }
                        else
                        {
                            work[i].isEmpty = true;
                        }
                    }


                    fskHistlist.Add(work);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Recomputes isEmpty for every stored FSK slot from its kept lev after tbThresh changes,
        /// without rereading the file. Here a level equal to tbThresh counts as present, and slots
        /// left empty for lack of a peak hold lev 0, so they turn present when tbThresh is 0 or
        /// below.
        /// </summary>
        public void checkThresh()
        {
            for (int p = 0; p < fskHistlist.Count; p++)
            {
                FskTarget[] work = fskHistlist[p];
                for (int i = 0; i < work.Length; i++)
                {
                    if (work[i].lev < setparam.tbThresh)
                    {
                        work[i].isEmpty = true;
                    }
                    else
                    {
                        work[i].isEmpty = false;
                    }
                }
            }
        }

    }
}
