/*
 * Helpers that clamp a value into a NumericUpDown or TrackBar range, show it on the control and
 * write the control's value back, so the variable and the control agree.
 */
using System;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    static class NudSet
    {
        /// <summary>
        /// Clamping comes first because setting Value outside Minimum..Maximum throws
        /// ArgumentOutOfRangeException; e.g. with range 0..100, 150 becomes 100 in both control and
        /// variable.
        /// </summary>
        public static void checkValueInt(NumericUpDown t, ref int ivalue)
        {
            if (t.Maximum < ivalue)
            {
                ivalue = (int)t.Maximum;
            }
            if (t.Minimum > ivalue)
            {
                ivalue = (int)t.Minimum;
            }

            t.Value = ivalue;
            ivalue = (int)t.Value;
        }

        /// <summary>
        /// The comparisons convert the double to decimal, which throws OverflowException for NaN or
        /// values outside the decimal range.
        /// </summary>
        public static void checkValueDouble(NumericUpDown t, ref double ivalue)
        {
            if (t.Maximum < (decimal)ivalue)
            {
                ivalue = (double)t.Maximum;
            }
            if (t.Minimum > (decimal)ivalue)
            {
                ivalue = (double)t.Minimum;
            }
            t.Value = (decimal)ivalue;

            ivalue = (double)t.Value;
        }

        public static void checkValueInt16(NumericUpDown t, ref Int16 ivalue)
        {
            if (t.Maximum < ivalue)
            {
                ivalue = (Int16)t.Maximum;
            }
            if (t.Minimum > ivalue)
            {
                ivalue = (Int16)t.Minimum;
            }

            t.Value = ivalue;
            ivalue = (Int16)t.Value;
        }

        public static void checkValueByte(NumericUpDown t, ref byte ivalue)
        {
            if (t.Maximum < ivalue)
            {
                ivalue = (byte)t.Maximum;
            }
            if (t.Minimum > ivalue)
            {
                ivalue = (byte)t.Minimum;
            }

            t.Value = ivalue;
            ivalue = (byte)t.Value;
        }

        /// <summary>
        /// The same clamp for a TrackBar, whose range is already int.
        /// </summary>
        public static void checkValueIntTb(TrackBar t, ref int ivalue)
        {
            if (t.Maximum < ivalue)
            {
                ivalue = t.Maximum;
            }
            if (t.Minimum > ivalue)
            {
                ivalue = t.Minimum;
            }

            t.Value = ivalue;
            ivalue = t.Value;
        }



    }

}
