/*
 * Lets the user choose a serial port and baud rate, starting from the values held in a shared
 * Setparam. Connect checks the baud rate, writes both values back into that Setparam and raises
 * commConnect. Disconnect only raises commDisconnect. The owner must assign setSetParam before the
 * form loads and must handle both events, because this form opens no port itself.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Serial port settings with Connect and Disconnect; Form1 does the connecting.
    /// </summary>
    public partial class FormPrefComm : Form
    {
        private Setparam setparam;

        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        public delegate void commConnectHandler();
        public event commConnectHandler commConnect;
        public delegate void commDisconnectHandler();
        public event commDisconnectHandler commDisconnect;

        public FormPrefComm()
        {
            InitializeComponent();
        }

        private void FormPrefComm_Load(object sender, EventArgs e)
        {
            comboBoxPort.Items.AddRange(SerialPort.GetPortNames());
            // If the saved port is not among the ports found now, it is added so the combo still
            // shows the stored choice. For example, a saved COM5 is added when only COM3 is
            // attached.
            if (!comboBoxPort.Items.Contains(setparam.sComNum))
            {
                comboBoxPort.Items.Add(setparam.sComNum);
            }
            comboBoxPort.Text = setparam.sComNum;
            comboBoxBaud.Text = setparam.baudrate.ToString();
        }

        /// <summary>
        /// Stores the port name and baud rate in setparam, then asks Form1 to connect.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            int baudrate;
            // A blank, non-numeric or non-positive entry such as "0" shows an error and returns
            // before setparam is changed.
            if (!int.TryParse(comboBoxBaud.Text, out baudrate) || (baudrate <= 0))
            {
                MessageBox.Show("Invalid baud rate.", "Error");
                return;
            }
            setparam.sComNum = comboBoxPort.Text.Trim();
            setparam.baudrate = baudrate;
            if (commConnect != null)
            {
                commConnect();
            }
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            if (commDisconnect != null)
            {
                commDisconnect();
            }
        }
    }
}
