/*
 * Keeps a peak-hold level for each of 520 spectrum bins: a bin jumps to a new extreme at once and
 * otherwise falls back to the current value after setparam.peakIndCOunt frames. initIndList must
 * run before makeIndList, and setparam.peakDataSel chooses the spectrum source on each call.
 */
using System;
using System.Collections.Generic;

namespace PSR_STD_GUI2
{
    class PeakIndicator
    {
        private RadarProc radarProc;
        public RadarProc SetRadarProc
        {
            set { radarProc = value; }
        }
        private Setparam setparam;
        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        private List<PeakInd> peakIndList;
        public List<PeakInd> PeakIndList
        {
            get { return peakIndList; }
        }

        public void initIndList()
        {
            // Each call replaces the list, resetting every bin to lev -1 with count 0.
            peakIndList = new List<PeakInd>();
            for (int i = 0; i < 520; i++)
            {
                PeakInd pi = new PeakInd();
                pi.lev = -1;
                peakIndList.Add(pi);
            }
        }

        public void makeIndList()
        {
            // The loop below indexes 520 bins, so every source must hold at least that many
            // values; this fresh array is only filled in the absolute-value case.
            double[] spec = new double[520];
            if (setparam.peakDataSel == 0)
            {
                spec = radarProc.DatadSPEC;
            }
            else if (setparam.peakDataSel == 1)
            {
                spec = radarProc.DatadSPECCANRES;
            }
            else
            {
                if (setparam.isSpecDiffAbs)
                {
                    for (int i = 0; i < spec.Length; i++)
                    {
                        spec[i] = Math.Abs(radarProc.DatadSPECCANRES[i]);
                    }
                }
                else
                {
                    spec = radarProc.DatadSPECDEF;
                }
            }
            for (int i = 0; i < peakIndList.Count; i++)
            {
                // Non-negative values hold the highest level seen, negative ones the lowest.
                if (spec[i] >= 0)
                {
                    if (peakIndList[i].lev < spec[i])
                    {
                        // The cast truncates, so 7.9 is held as 7, and a steady 7.9 keeps passing
                        // the comparison and resets the count each frame.
                        peakIndList[i].lev = (int)spec[i];
                        peakIndList[i].intCount = setparam.peakIndCOunt;
                    }

                    else
                    {
                        // e.g. peakIndCOunt 3, held level 10, then 8 on three frames: the count
                        // goes 2, 1, 0 and the third frame sets lev to 8.
                        peakIndList[i].intCount--;
                        if (peakIndList[i].intCount <= 0)
                        {
                            peakIndList[i].lev = (int)spec[i];
                            peakIndList[i].intCount = setparam.peakIndCOunt;
                        }
                    }
                }
                else
                {

                    if (peakIndList[i].lev > spec[i])
                    {
                        peakIndList[i].lev = (int)spec[i];
                        peakIndList[i].intCount = setparam.peakIndCOunt;
                    }

                    else
                    {
                        peakIndList[i].intCount--;
                        if (peakIndList[i].intCount <= 0)
                        {
                            peakIndList[i].lev = (int)spec[i];
                            peakIndList[i].intCount = setparam.peakIndCOunt;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Per-bin state: lev is the held level and intCount the frames left before it falls back.
    /// </summary>
    public class PeakInd
    {
        public int intCount
        {
            get;
            set;
        }

        public int lev
        {
            get;
            set;
        }
    }
}
