// SKELETON: to be filled (issues 3, 6, 7)
using System;
using System.IO.Ports;

namespace PSR_STD_GUI2
{
    public class SerialComm
    {
        public delegate void setVerDispHandler(bool bdisp, string[] sver);
        public event setVerDispHandler setVerDisp;
        public delegate void setDetectHandler(bool bRet);
        public event setDetectHandler setDetect;
        public delegate void saveMovieHandler();
        public event saveMovieHandler saveMovie;
        public delegate void setFftHandler();
        public event setFftHandler setFft;
        public delegate void reqPbEndHandler();
        public event reqPbEndHandler reqPbEnd;
        public delegate void checkRawDataSizeHandler();
        public event checkRawDataSizeHandler checkRawDataSize;

        private Setparam setparam;
        public Setparam setSetParam { set { setparam = value; } }
        private RadarProc radarProc;
        public RadarProc SetRadarProc { set { radarProc = value; } }

        private SerialPort serialPort = new SerialPort();
        public SerialPort GetSerialPort { get { return serialPort; } }
        private System.Windows.Forms.Timer timerConnect = new System.Windows.Forms.Timer();
        public System.Windows.Forms.Timer TimerConnect { get { return timerConnect; } }

        public byte[] BctgRaw { set; get; }
        public int BinReadSize { get; set; }
        public int CmdFBuf { set; get; }
        public bool IsFskCsv { get; set; }
        public bool IsModel4005 { set; get; }
        public bool IsNewCommandInh { set; get; }
        public bool IsOldBin { set; get; }
        public bool IsParamCommanNew { set; get; }
        public bool IsSdLogCmd { set; get; }
        public bool IsSdLogStopCmd { set; get; }
        public bool IsSetPbStartPos { set; get; }
        public bool Is_pb { get; set; }
        public bool Is_save_mode { get; set; }
        public int LogNameNum { get; set; }
        public int PbCount { get; set; }
        public int PbMaxPos { set; get; }
        public int PbOfs { set; get; }
        public int Req_command_4005ifgain { set; get; }
        public bool Req_command_nearmode { set; get; }
        public string SSaveFileName { get; set; }
        public string SSaveFileNameBase { get; set; }
        public string SSaveFileNameSuffix { get; set; }

        public bool serialOpen() { return false; }
        public void serialClose() { }
        public void endPbThread() { }
        public void radarCommand_corr1(byte[] data) { }
        public int readPbData(bool isDisp, bool isProc, int num) { return -1; }
        public void removeSerialDataReceived() { }
        public void setSerialDataReceived() { }
        public void serialStopwBuffClear() { }
        public void saveFskLogSeamless() { }
        public void sendFskLogSeamlessStartCommand() { }
        public void sendFskLogSeamlessStopCommand() { }
        public void setSaveMode(bool b) { }
        public void startComThread() { }
        public void writeBinFileInit() { }
        public int writeByteData(byte[] data) { return -1; }
        public void sendCommand(byte[] data) { }
    }
}
