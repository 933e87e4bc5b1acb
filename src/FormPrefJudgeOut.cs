using System;
using System.Threading;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Judge output on the FTDI port. With IsModeGui false the bit follows radarProc.IsJudge and the
    /// judge parameters can be sent to the radar; with IsModeGui true the bit is set by buttons.
    /// </summary>
    public partial class FormPrefJudgeOut : Form
    {
        private Setparam setparam;
        private RadarProc radarProc;
        private SerialComm serialComm;
        private bool isModeGui;
        private bool isParamCommanNew;
        private Form formParent;
        private PortOut portOut;
        // Last bit written by the judge; -1 until the first tick.
        private int lastBit = -1;

        public FormPrefJudgeOut()
        {
            InitializeComponent();
        }

        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        public RadarProc SetRadarProc
        {
            set { radarProc = value; }
        }

        public SerialComm setSerialComm
        {
            set { serialComm = value; }
        }

        public bool IsModeGui
        {
            set { isModeGui = value; }
        }

        public bool IsParamCommanNew
        {
            set { isParamCommanNew = value; }
        }

        public Form FormParent
        {
            set { formParent = value; }
        }

        private void FormPrefJudgeOut_Load(object sender, EventArgs e)
        {
            buttonOn.Visible = isModeGui;
            buttonOff.Visible = isModeGui;
            buttonSend.Visible = !isModeGui;
            labelJudge.Visible = !isModeGui;
            if (isModeGui)
            {
                Text = "Port Out GUI";
            }

            portOut = new PortOut();
            try
            {
                portOut.portOpen();
            }
            catch (Exception)
            {
                // No D2XX library: the port stays closed and the program goes on.
                portOut.IsPortOutOpen = false;
            }
            if (portOut.IsPortOutOpen)
            {
                labelPort.Text = "Port open";
            }
            else
            {
                labelPort.Text = "Port not open";
            }

            if (!isModeGui)
            {
                timerJudge.Enabled = true;
            }
        }

        private void FormPrefJudgeOut_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerJudge.Enabled = false;
            if (portOut != null && portOut.IsPortOutOpen)
            {
                portOut.portClose();
                portOut.IsPortOutOpen = false;
            }
        }

        private void timerJudge_Tick(object sender, EventArgs e)
        {
            judgeOut(radarProc.IsJudge);
        }

        /// <summary>
        /// Writes the judge bit (1 judged, 0 not) when it differs from the last one written.
        /// Returns the bit written, or -1 when nothing changed.
        /// </summary>
        internal int judgeOut(bool isJudge)
        {
            int bit = isJudge ? 1 : 0;
            if (bit == lastBit)
            {
                return -1;
            }
            lastBit = bit;
            writeBit((byte)bit);
            labelJudge.Text = "Judge: " + bit;
            return bit;
        }

        private void writeBit(byte bit)
        {
            if (portOut != null && portOut.IsPortOutOpen)
            {
                portOut.portOut(bit);
            }
        }

        private void buttonOn_Click(object sender, EventArgs e)
        {
            writeBit(1);
        }

        private void buttonOff_Click(object sender, EventArgs e)
        {
            writeBit(0);
        }

        /// <summary>
        /// Old command: 'j', from m, to m, level dB as single bytes. New command (IsParamCommanNew):
        /// 0xA6, then float from, float to and int level as 4-byte frames.
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            if (isParamCommanNew)
            {
                serialComm.writeByteData(new byte[] { 0xA6 });
                // Short pause between the command byte and the data frames.
                Thread.Sleep(10);
                serialComm.radarCommand_corr1(BitConverter.GetBytes((float)setparam.judgeRangeFrom));
                serialComm.radarCommand_corr1(BitConverter.GetBytes((float)setparam.judgeRangeTo));
                serialComm.radarCommand_corr1(BitConverter.GetBytes(setparam.judgeLevel));
            }
            else
            {
                byte[] data = new byte[4];
                data[0] = 0x6A;
                data[1] = (byte)Math.Round(setparam.judgeRangeFrom);
                data[2] = (byte)Math.Round(setparam.judgeRangeTo);
                data[3] = (byte)setparam.judgeLevel;
                serialComm.writeByteData(data);
            }
        }
    }
}
