/*
 * Keeps a running mean of the last N spectra, where N is setparam.avesel2[setparam.aveIndex], and
 * exposes the result as ResAveData.
 */
using System;
using System.Collections.Generic;

namespace PSR_STD_GUI2
{
    public class MovingAverage
    {
        private Setparam setparam;
        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        private double[] resAveData;
        public double[] ResAveData
        {
            get { return resAveData; }
        }

        /// <summary>
        /// Window size the buffers were built for; the start value of -1 forces initialization on
        /// the first call for any non-negative size.
        /// </summary>
        private int avenumnow = -1;
        private List<double[]> aveDataList = new List<double[]>();

        /// <summary>
        /// 移動平均
        /// </summary>
        public void setAveData(double[] spec)
        {
            // A change in the selected size rebuilds the window from the current spectrum;
            // otherwise the oldest spectrum is dropped and the mean is recomputed over all N.
            int aven = setparam.avesel2[setparam.aveIndex];
            if (avenumnow != aven)
            {
                initWork(aven, spec);
                avenumnow = aven;
            }
            else
            {
                // The copy keeps later changes to the caller's array out of the window.
                double[] tmp = new double[spec.Length];
                Array.Copy(spec, tmp, tmp.Length);
                aveDataList.RemoveAt(0);
                aveDataList.Add(tmp);

                for (int i = 0; i < resAveData.Length; i++)
                {
                    double ave = 0;
                    for (int j = 0; j < aven; j++)
                    {
                        ave += aveDataList[j][i];
                    }
                    ave = ave / aven;
                    resAveData[i] = ave;
                }
            }

        }

        /// <summary>
        /// Fills the window with N copies of spec, so averages ramp up from it: with N = 4, the
        /// next spectrum gives (3 × first + second) / 4. ResAveData is replaced here and updated in
        /// place afterwards.
        /// </summary>
        private void initWork(int aven, double[] spec)
        {
            aveDataList.Clear();
            for (int i = 0; i < aven; i++)
            {
                double[] tmp = new double[spec.Length];
                Array.Copy(spec, tmp, tmp.Length);
                aveDataList.Add(tmp);
            }
            resAveData = new double[spec.Length];
            Array.Copy(spec, resAveData, resAveData.Length);
        }

    }
}
