/*
 * Two track bars edit the threshold and gain held in the shared Setparam, which must be set
 * through setSetParam before the form loads. Load clamps the stored values into each bar's range,
 * and each scroll writes the bar's value straight back, so the next processed frame uses it.
 */
using System;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Live sliders for the detection threshold (tbThresh) and the display gain (tbGain, x0.1).
    /// </summary>
    public partial class FormSlider : Form
    {
        private Setparam setparam;

        public FormSlider()
        {
            InitializeComponent();
        }

        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        private void FormSlider_Load(object sender, EventArgs e)
        {
            trackBarThresh.Maximum = setparam.levThreshMax;
            trackBarThresh.Value = Math.Max(0, Math.Min(setparam.levThreshMax, setparam.tbThresh));
            // The gain bar holds tenths, so 25 shows as Gain x2.5. A stored value outside 10..1000
            // is clamped for the bar only, and Setparam keeps it until the bar is moved.
            trackBarGain.Value = Math.Max(10, Math.Min(1000, setparam.tbGain));
            setText();
        }

        private void trackBarThresh_Scroll(object sender, EventArgs e)
        {
            setparam.tbThresh = trackBarThresh.Value;
            setText();
        }

        private void trackBarGain_Scroll(object sender, EventArgs e)
        {
            setparam.tbGain = trackBarGain.Value;
            setText();
        }

        private void setText()
        {
            labelThresh.Text = "Thresh " + setparam.tbThresh + " dB";
            labelGain.Text = "Gain x" + (setparam.tbGain / 10.0).ToString("0.0");
        }
    }
}
