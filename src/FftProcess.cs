using System;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Complex FFT of the IF samples (I + jQ) for the spectrum shown when isGuiFft is set.
    /// No window (rectangular), so a tone of amplitude A gives 20*log10(A) dB at its bin.
    /// </summary>
    public class FftProcess
    {
        private int dataSize;
        public int DataSize
        {
            set { dataSize = value; }
            get { return dataSize; }
        }

        private int fftSize;
        public int FftSize
        {
            set { fftSize = value; }
            get { return fftSize; }
        }

        private int isRawNum;
        public int IsRawNum
        {
            set { isRawNum = value; }
            get { return isRawNum; }
        }

        // Tables for the current FFT length
        private int fftLen;
        private double[] twCos;
        private double[] twSin;
        private int[] bitRev;

        /// <summary>
        /// Builds the tables. The samples per frame are DataSize in IF raw mode, else IsRawNum;
        /// the FFT length is FftSize (at least the sample count), rounded up to a power of two.
        /// </summary>
        public void initFft(bool isIfRawMode)
        {
            int n = isRawNum;
            if (isIfRawMode)
            {
                n = dataSize;
            }
            makeTable(Math.Max(fftSize, n));
        }

        private void makeTable(int size)
        {
            int len = 2;
            while (len < size)
            {
                len *= 2;
            }
            fftLen = len;
            twCos = new double[len / 2];
            twSin = new double[len / 2];
            for (int i = 0; i < len / 2; i++)
            {
                twCos[i] = Math.Cos(2 * Math.PI * i / len);
                twSin[i] = -Math.Sin(2 * Math.PI * i / len);
            }
            bitRev = new int[len];
            int bits = 0;
            while ((1 << bits) < len)
            {
                bits++;
            }
            for (int i = 0; i < len; i++)
            {
                int r = 0;
                for (int b = 0; b < bits; b++)
                {
                    if ((i & (1 << b)) != 0)
                    {
                        r |= 1 << (bits - 1 - b);
                    }
                }
                bitRev[i] = r;
            }
        }

        /// <summary>
        /// FFT of dataI + j*dataQ, zero-padded to the FFT length. Returns the complex bins.
        /// </summary>
        public void calcFftComplex(double[] dataI, double[] dataQ, out double[] re, out double[] im)
        {
            if (twCos == null || fftLen < Math.Max(fftSize, dataI.Length))
            {
                makeTable(Math.Max(fftSize, dataI.Length));
            }
            int len = fftLen;
            re = new double[len];
            im = new double[len];
            for (int i = 0; i < dataI.Length; i++)
            {
                re[bitRev[i]] = dataI[i];
                im[bitRev[i]] = dataQ[i];
            }
            for (int size = 2; size <= len; size *= 2)
            {
                int half = size / 2;
                int step = len / size;
                for (int start = 0; start < len; start += size)
                {
                    for (int j = 0; j < half; j++)
                    {
                        double wr = twCos[j * step];
                        double wi = twSin[j * step];
                        int a = start + j;
                        int b = a + half;
                        double tr = re[b] * wr - im[b] * wi;
                        double ti = re[b] * wi + im[b] * wr;
                        re[b] = re[a] - tr;
                        im[b] = im[a] - ti;
                        re[a] += tr;
                        im[a] += ti;
                    }
                }
            }
        }

        /// <summary>
        /// 20*log10(|X|/n); an exact zero gives -200 dB instead of minus infinity.
        /// </summary>
        public static double levelDb(double re, double im, int n)
        {
            double mag = Math.Sqrt(re * re + im * im) / n;
            return 20 * Math.Log10(Math.Max(mag, 1e-10));
        }
    }
}
