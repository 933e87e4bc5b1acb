/*
 * Lets the user edit the FSK maintenance settings held in a shared Setparam object, and write them
 * to or read them from the device over serial. setItem copies the setparam fields into the
 * controls, and the control event handlers copy user edits back into the same fields. Flash Write
 * sends a command byte followed by eight 4-byte blocks, then waits for the command byte to come
 * back. Flash Read sends a command byte, waits for a 32-byte reply in that same layout, decodes it
 * into setparam and refreshes the controls. setSetParam and setSerialComm must both be assigned
 * before the form loads or a flash button is pressed.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    public partial class FormMaintenanceFsk : Form
    {
        /// <summary>
        /// Shared parameter object that the controls mirror; every handler reads or writes its
        /// fields directly.
        /// </summary>
        Setparam setparam;
        SerialComm serialComm;
        /// <summary>
        /// Stays false until Shown fires, so the sort radio handlers ignore the checks that setItem
        /// makes during Load.
        /// </summary>
        bool isLoadEnd;

        /// <summary>
        /// Signature used to marshal setItem onto the form's thread through Invoke.
        /// </summary>
        private delegate void delegate_setSettingValue();

        public FormMaintenanceFsk()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only setter; Load calls setItem, which dereferences setparam, so this must be
        /// assigned before the form is shown.
        /// </summary>
        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        /// <summary>
        /// Write-only setter for the serial link; the flash buttons and the read/write routines
        /// dereference it without a null check.
        /// </summary>
        public SerialComm setSerialComm
        {
            set { serialComm = value; }
        }

        private void FormMaintenanceFsk_Load(object sender, EventArgs e)
        {
            setItem();
        }

        /// <summary>
        /// Pushes every setparam field into its control. It runs on Load and again after a flash
        /// read. Any control that changes here raises its own change handler.
        /// </summary>
        private void setItem()
        {
            setTrackBarThreshMax();

            NudSet.checkValueIntTb(trackBarGain, ref setparam.tbGain);
            // The gain is stored as ten times the shown factor, so 25 is shown as "x2.5"; the
            // designer range of 10 to 1000 shows as x1.0 to x100.0.
            labelGain.Text = "x" + (setparam.tbGain / 10.0).ToString("0.0");

            checkBoxHSide.Checked = setparam.isHSide;
            checkBoxLSide.Checked = setparam.isLSide;
            NudSet.checkValueDouble(numericUpDownHSide, ref setparam.hsideval);
            NudSet.checkValueDouble(numericUpDownLSide, ref setparam.lsideval);

            // The combo holds eight items, so this index must lie between -1 and 7, or ComboBox
            // throws.
            comboBoxInitIfGain.SelectedIndex = setparam.initialIfGainSel;

            try
            {
                // A sortSel of 0 selects sort by range, and any other value selects sort by level.
                if (setparam.sortSel == 0)
                {
                    radioButtonSortByRange.Checked = true;
                }
                else
                {
                    radioButtonSortByLevel.Checked = true;
                }
            }
            catch (Exception) { }

            checkBoxSpeedLimitPlus.Checked = setparam.isFskSpeedLimitPlus;
            checkBoxSpeedLimitMinus.Checked = setparam.isFskSpeedLimitMinus;

            NudSet.checkValueDouble(numericUpDownSpeedLimitPlus, ref setparam.fskSpeedLimitPlusVal);
            NudSet.checkValueDouble(numericUpDownSpeedLimitMinus, ref setparam.fskSpeedLimitMinusVal);
            
        }

        /// <summary>
        /// TrackBar.Value throws if it is set outside Minimum..Maximum, so the stored threshold is
        /// clamped first. For example, if tbThresh is 1500 and levThreshMax is 1200, both the field
        /// and the slider become 1200.
        /// </summary>
        private void setTrackBarThreshMax()
        {
            if (setparam.tbThresh > setparam.levThreshMax)
                setparam.tbThresh = setparam.levThreshMax;
            trackBarThresh.Maximum = setparam.levThreshMax;
            trackBarThresh.Value = setparam.tbThresh;
            labelThresh.Text = setparam.tbThresh.ToString();
        }

        private void radioButtonSortByRange_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLoadEnd)
                return;

            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
                setparam.sortSel = 0;
        }

        private void radioButtonSortByLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLoadEnd)
                return;

            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
                setparam.sortSel = 1;
        }

        /// <summary>
        /// Stops and clears the serial link with serialStopwBuffClear so the ack can be read
        /// straight from the port, then re-registers the receive handler afterwards.
        /// </summary>
        private void buttonFlashWrite_Click(object sender, EventArgs e)
        {
            serialComm.serialStopwBuffClear();
            writeMenteParamFsk2();
            serialComm.setSerialDataReceived();

        }

        /// <summary>
        /// Block order on the wire: lsideval (float), hsideval (float), tbThresh (int), flags
        /// [isLSide, isHSide, 0, initialIfGainSel], tbGain (int), [sortSel, plus flag, minus flag,
        /// 0], fskSpeedLimitPlusVal (float), fskSpeedLimitMinusVal (float). That is 32 bytes,
        /// matching the offsets readMenteParamFsk2 decodes. BitConverter uses host byte order.
        /// </summary>
        private void writeMenteParamFsk2()
        {
            byte[] sendData = { 0xA2 };
            byte sSend = sendData[0];
            if (serialComm.writeByteData(sendData) == -1)
            {
                MessageBox.Show("Serial Port is Closed.", "Error");
                return;
            }
            // Short pause between the command byte and the first data block.
            Thread.Sleep(10);

            //(float) lsideval
            byte[] data = BitConverter.GetBytes((float)setparam.lsideval);
            serialComm.radarCommand_corr1(data);
            //(float) hsideval
            data = BitConverter.GetBytes((float)setparam.hsideval);
            serialComm.radarCommand_corr1(data);
            //(int) tbThresh
            data = BitConverter.GetBytes(setparam.tbThresh);
            serialComm.radarCommand_corr1(data);
            //1Byte is_lside 2Byte is_hside 3Byte 4Byte(InitialIfGain)
            data = new byte[4];
            if (setparam.isLSide == true)
                data[0] = 1;
            if (setparam.isHSide == true)
                data[1] = 1;
            // The cast keeps only the low byte, so an index of -1 would go out as 255.
            data[3] = (byte)setparam.initialIfGainSel;
            serialComm.radarCommand_corr1(data);
            //(int) tbGain
            data = BitConverter.GetBytes(setparam.tbGain);
            serialComm.radarCommand_corr1(data);
            //1Byte sortSel  2Byte plus  3Byte minus
            data = new byte[4];
            data[0] = (byte)setparam.sortSel;
            if (setparam.isFskSpeedLimitPlus == true)
                data[1] = 1;
            if (setparam.isFskSpeedLimitMinus == true)
                data[2] = 1;
            serialComm.radarCommand_corr1(data);
            //fskSpeedLimitPlusVal
            data = BitConverter.GetBytes((float)setparam.fskSpeedLimitPlusVal);
            serialComm.radarCommand_corr1(data);
            //fskSpeedLimitMinusVal
            data = BitConverter.GetBytes((float)setparam.fskSpeedLimitMinusVal);
            serialComm.radarCommand_corr1(data);

            // waitAck(1) returns the whole buffered count once at least one byte has arrived. The
            // whole count is read, but only the first byte is compared.
            int reslen = waitAck(1);
            if (reslen <= 0)
            {
                MessageBox.Show("Recieve Data Length Error.", "Error");
                return;
            }
            data = new byte[reslen];
            serialComm.GetSerialPort.Read(data, 0, reslen);

            // The device acknowledges by echoing the command byte.
            if (data[0] != sSend)
            {
                MessageBox.Show("Ack Error.", "Error");
                return;
            }

            MessageBox.Show("Write Done.", "Complete");
        }

        /// <summary>
        /// Reads the 32-byte parameter block. It returns without a message if the port is closed or
        /// fewer than 32 bytes arrive within the waitAck window. Bytes 14 and 23 are not decoded.
        /// Any nonzero flag byte counts as true.
        /// </summary>
        private void readMenteParamFsk2()
        {
            byte[] sendData = { 0xA3 };
            int reslen = 32;

            if (serialComm.writeByteData(sendData) == -1)
                return;

            Thread.Sleep(10);
            reslen = waitAck(reslen);
            if (reslen <= 0)
            {
                return;
            }

            // waitAck only returns a positive count when at least 32 bytes are buffered, so the
            // offsets up to 28 below stay inside data.
            byte[] data = new byte[reslen];
            serialComm.GetSerialPort.Read(data, 0, reslen);

            setparam.lsideval = BitConverter.ToSingle(data, 0); //lsideval
            setparam.hsideval = BitConverter.ToSingle(data, 4);   //hsideval
            setparam.tbThresh = BitConverter.ToInt32(data, 8);    //tbThresh

            if (data[12] == 0)    //isLSide
                setparam.isLSide = false;
            else
                setparam.isLSide = true;
            if (data[13] == 0)    //isHSide
                setparam.isHSide = false;
            else
                setparam.isHSide = true;

            // Fourth byte of the flags block, matching data[3] in the write routine.
            setparam.initialIfGainSel = data[15];

            setparam.tbGain = BitConverter.ToInt32(data, 16);  //tbGain
            setparam.sortSel = data[20];    //sortSel

            if (data[21] == 0)    //isFskSpeedLimitPlus
                setparam.isFskSpeedLimitPlus = false;
            else
                setparam.isFskSpeedLimitPlus = true;

            if (data[22] == 0)    //isFskSpeedLimitMinus
                setparam.isFskSpeedLimitMinus = false;
            else
                setparam.isFskSpeedLimitMinus = true;

            setparam.fskSpeedLimitPlusVal = BitConverter.ToSingle(data, 24);   //fskSpeedLimitPlusVal
            setparam.fskSpeedLimitMinusVal = BitConverter.ToSingle(data, 28);   //fskSpeedLimitMinusVal
            
            // Refreshes the controls from the decoded values; setItem clamps tbThresh again
            // against levThreshMax.
            setItemFlash();
        }

        /// <summary>
        /// Uses the six-block, 24-byte layout. The final block carries only sortSel, and no
        /// speed-limit fields are sent.
        /// </summary>
        private void writeMenteParamFsk()
        {
            byte[] sendData = { 0xA0 };
            byte sSend = sendData[0];
            serialComm.writeByteData(sendData);
            Thread.Sleep(10);

            //(float) lsideval
            byte[] data = BitConverter.GetBytes((float)setparam.lsideval);
            serialComm.radarCommand_corr1(data);
            //(float) hsideval
            data = BitConverter.GetBytes((float)setparam.hsideval);
            serialComm.radarCommand_corr1(data);
            //(int) tbThresh
            data = BitConverter.GetBytes(setparam.tbThresh);
            serialComm.radarCommand_corr1(data);
            //1Byte is_lside 2Byte is_hside 3Byte 4Byte(InitialIfGain)
            data = new byte[4];
            if (setparam.isLSide == true)
                data[0] = 1;
            if (setparam.isHSide == true)
                data[1] = 1;
            data[3] = (byte)setparam.initialIfGainSel;
            serialComm.radarCommand_corr1(data);
            //(int) tbGain
            data = BitConverter.GetBytes(setparam.tbGain);
            serialComm.radarCommand_corr1(data);
            //1Byte sortSel 2-4Byte
            data = new byte[4];
            data[0] = (byte)setparam.sortSel;
            serialComm.radarCommand_corr1(data);

            int reslen = waitAck(1);
            if (reslen <= 0)
            {
                MessageBox.Show("Recieve Data Length Error.", "Error");
                return;
            }
            data = new byte[reslen];
            serialComm.GetSerialPort.Read(data, 0, reslen);

            if (data[0] != sSend)
            {
                MessageBox.Show("Ack Error.", "Error");
                return;
            }
            MessageBox.Show("Write Done.", "Complete");
        }

        /// <summary>
        /// Polls BytesToRead up to 50 times at 10 ms intervals, about 500 ms in all, and blocks the
        /// calling thread meanwhile. It returns the full buffered count as soon as that count
        /// reaches datalen, otherwise -1. For example, with datalen 32, a buffer of 40 bytes
        /// returns 40, and a buffer still at 20 after the last poll returns -1.
        /// </summary>
        private int waitAck(int datalen)
        {
            int reslen = -1;
            int skcnt = 0;
            for (int i = 0; i < 50; i++)
            {
                Thread.Sleep(10);
                skcnt = serialComm.GetSerialPort.BytesToRead;
                if (skcnt >= datalen)
                {
                    reslen = skcnt;
                    break;
                }
            }
            return reslen;
        }

        /// <summary>
        /// Detaches the serial receive handler so the reply is read directly from the port, then
        /// reattaches it.
        /// </summary>
        private void buttonFlashRead_Click(object sender, EventArgs e)
        {
            serialComm.removeSerialDataReceived();
            readMenteParamFsk2();
            serialComm.setSerialDataReceived();
        }

        /// <summary>
        /// Decodes the 24-byte reply for the six-block layout, covering offsets 0 to 20 with no
        /// speed-limit fields.
        /// </summary>
        private void readMenteParamFsk()
        {
            byte[] sendData = { 0xA1 };
            int reslen = 24;

            if (serialComm.writeByteData(sendData) == -1)
                return;

            Thread.Sleep(10);
            reslen = waitAck(reslen);
            if (reslen <= 0)
            {
                return;
            }

            byte[] data = new byte[reslen];
            serialComm.GetSerialPort.Read(data, 0, reslen);

            setparam.lsideval = BitConverter.ToSingle(data, 0); //lsideval
            setparam.hsideval = BitConverter.ToSingle(data, 4);   //hsideval
            setparam.tbThresh = BitConverter.ToInt32(data, 8);    //tbThresh

            if (data[12] == 0)    //isLSide
                setparam.isLSide = false;
            else
                setparam.isLSide = true;
            if (data[13] == 0)    //isHSide
                setparam.isHSide = false;
            else
                setparam.isHSide = true;

            setparam.initialIfGainSel = data[15];

            setparam.tbGain = BitConverter.ToInt32(data, 16);  //tbGain
            setparam.sortSel = data[20];    //sortSel

            setItemFlash();
        }

        /// <summary>
        /// Runs setItem through Invoke on the form's thread and discards any exception it raises.
        /// </summary>
        public void setItemFlash()
        {
            try
            {
                this.Invoke(new delegate_setSettingValue(setItem));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends a single byte, waits 150 ms, then reads and discards whatever has arrived, leaving
        /// the input buffer empty.
        /// </summary>
        private void command_c()
        {
            byte[] data = { 0x63 };
            if (serialComm.writeByteData(data) == -1)
            {
                MessageBox.Show("Serial Port is Closed.", "Error");
                return;
            }
            Thread.Sleep(150);
            int skcnt = serialComm.GetSerialPort.BytesToRead;
            if (skcnt > 0)
            {
                byte[] res = new byte[skcnt];
                serialComm.GetSerialPort.Read(res, 0, skcnt);
            }
        }

        /// <summary>
        /// Shown fires after Load, so from this point the sort radio handlers write sortSel.
        /// </summary>
        private void FormMaintenanceFsk_Shown(object sender, EventArgs e)
        {
            isLoadEnd = true;
        }

        /// <summary>
        /// Stores the raw slider value; for example, 137 is stored in tbGain and shown as "x13.7".
        /// </summary>
        private void trackBarGain_Scroll(object sender, EventArgs e)
        {
            TrackBar tb = (TrackBar)sender;
            int iGain = tb.Value;
            trackBarGain.Value = iGain;
            labelGain.Text = "x" + (iGain / 10.0).ToString("0.0");
            setparam.tbGain = iGain;
        }

        private void trackBarThresh_Scroll(object sender, EventArgs e)
        {
            TrackBar tb = (TrackBar)sender;
            int iThresh = tb.Value;
            labelThresh.Text = iThresh.ToString();
            setparam.tbThresh = iThresh;
        }

        /// <summary>
        /// Unlike the sort radios, this handler and the ones below have no isLoadEnd guard, so they
        /// also run when setItem changes a control. They then copy the value just loaded back into
        /// setparam.
        /// </summary>
        private void checkBoxHSide_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            setparam.isHSide = cb.Checked;
        }

        private void checkBoxLSide_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            setparam.isLSide = cb.Checked;
        }

        /// <summary>
        /// The designer range is -10 to 999 in steps of 0.1; the decimal is widened to double for
        /// storage.
        /// </summary>
        private void numericUpDownHSide_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            setparam.hsideval = (double)nud.Value;
        }

        private void numericUpDownLSide_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            setparam.lsideval = (double)nud.Value;
        }

        /// <summary>
        /// An index of -1, meaning no selection, is stored unchanged.
        /// </summary>
        private void comboBoxInitIfGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            setparam.initialIfGainSel = comboBoxInitIfGain.SelectedIndex;
        }

        private void checkBoxSpeedLimitPlus_CheckedChanged(object sender, EventArgs e)
        {
            setparam.isFskSpeedLimitPlus = checkBoxSpeedLimitPlus.Checked;
        }

        private void checkBoxSpeedLimitMinus_CheckedChanged(object sender, EventArgs e)
        {
            setparam.isFskSpeedLimitMinus = checkBoxSpeedLimitMinus.Checked;
        }

        /// <summary>
        /// The speed-limit inputs run from 0 to 999 in steps of 0.1, and are narrowed to float when
        /// written to the device.
        /// </summary>
        private void numericUpDownSpeedLimitPlus_ValueChanged(object sender, EventArgs e)
        {
            setparam.fskSpeedLimitPlusVal = (double)numericUpDownSpeedLimitPlus.Value;
        }

        private void numericUpDownSpeedLimitMinus_ValueChanged(object sender, EventArgs e)
        {
            setparam.fskSpeedLimitMinusVal = (double)numericUpDownSpeedLimitMinus.Value;
        }
    }
}
