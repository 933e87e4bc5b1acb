// SKELETON: to be filled
using System;
using System.Windows.Forms;
namespace PSR_STD_GUI2
{
    public class FormPrefComm : Form
    {
        public Setparam setSetParam { set; get; }
        public delegate void commConnectHandler();
        public event commConnectHandler commConnect;
        public delegate void commDisconnectHandler();
        public event commDisconnectHandler commDisconnect;
    }
}
