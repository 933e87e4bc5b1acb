/*
 * Edits the three judge thresholds held in a shared Setparam through numeric boxes. On load, each
 * box is passed to NudSet with a ref to its matching field, and then isLoadEnd is set. After that,
 * each box change is written straight back into Setparam, so there is no separate apply step.
 * setSetParam must be assigned before the form loads.
 */
using System;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Judge settings: a target is judged when its range lies within judgeRangeFrom..judgeRangeTo
    /// (m) and its level is at least judgeLevel (dB).
    /// </summary>
    public partial class FormPrefJudge : Form
    {
        private Setparam setparam;
        /// <summary>
        /// Stays false while the load step runs, so ValueChanged events raised during setup do not
        /// write back into setparam.
        /// </summary>
        private bool isLoadEnd;

        public FormPrefJudge()
        {
            InitializeComponent();
        }

        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        private void FormPrefJudge_Load(object sender, EventArgs e)
        {
            NudSet.checkValueDouble(numericUpDownFrom, ref setparam.judgeRangeFrom);
            NudSet.checkValueDouble(numericUpDownTo, ref setparam.judgeRangeTo);
            NudSet.checkValueInt(numericUpDownLevel, ref setparam.judgeLevel);
            isLoadEnd = true;
        }

        private void numericUpDownFrom_ValueChanged(object sender, EventArgs e)
        {
            if (isLoadEnd)
            {
                setparam.judgeRangeFrom = (double)numericUpDownFrom.Value;
            }
        }

        private void numericUpDownTo_ValueChanged(object sender, EventArgs e)
        {
            if (isLoadEnd)
            {
                setparam.judgeRangeTo = (double)numericUpDownTo.Value;
            }
        }

        private void numericUpDownLevel_ValueChanged(object sender, EventArgs e)
        {
            if (isLoadEnd)
            {
                // The level box has no decimal places, so the cast keeps whole dB values.
                setparam.judgeLevel = (int)numericUpDownLevel.Value;
            }
        }
    }
}
