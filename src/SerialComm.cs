using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// The program's own serial link to the radar: detection, the live frame stream and the log
    /// recording. The playback side is in SerialComm.Playback.cs.
    /// </summary>
    public partial class SerialComm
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
        public Setparam setSetParam
        {
            set { setparam = value; }
        }
        private RadarProc radarProc;
        public RadarProc SetRadarProc
        {
            set { radarProc = value; }
        }

        private SerialPort serialPort = new SerialPort();
        public SerialPort GetSerialPort
        {
            get { return serialPort; }
        }
        // Mono never raises SerialPort.DataReceived, so the port is polled from this UI-thread timer.
        private System.Windows.Forms.Timer timerConnect = new System.Windows.Forms.Timer();
        public System.Windows.Forms.Timer TimerConnect
        {
            get { return timerConnect; }
        }

        // bytes received but not yet cut into frames
        private byte[] rxBuf = new byte[0];
        // true while the last frame ended where the next one starts; after a skipped byte a frame
        // is only taken when the byte after it starts the next frame too
        private bool isInSync;
        // bytes of a frame's start that isFrameHead looks at
        private const int HeadCheckSize = 16;
        private bool isStreamStopped;

        private int req4005IfGain = -1;
        private bool reqNearMode;
        private bool reqSdLog;
        private bool reqSdLogStop;

        private byte[] bctgRaw;
        public byte[] BctgRaw
        {
            get { return bctgRaw; }
            set { bctgRaw = value; }
        }
        private int cmdFBuf = 0x46;
        public int CmdFBuf
        {
            get { return cmdFBuf; }
            set { cmdFBuf = value; }
        }
        private bool isModel4005;
        public bool IsModel4005
        {
            get { return isModel4005; }
            set { isModel4005 = value; }
        }
        private bool isNewCommandInh;
        public bool IsNewCommandInh
        {
            get { return isNewCommandInh; }
            set { isNewCommandInh = value; }
        }
        private bool isParamCommanNew;
        public bool IsParamCommanNew
        {
            get { return isParamCommanNew; }
            set { isParamCommanNew = value; }
        }
        public bool IsSdLogCmd
        {
            set { reqSdLog = value; }
        }
        public bool IsSdLogStopCmd
        {
            set { reqSdLogStop = value; }
        }
        private bool is_save_mode;
        public bool Is_save_mode
        {
            get { return is_save_mode; }
            set { is_save_mode = value; }
        }
        private int logNameNum;
        public int LogNameNum
        {
            get { return logNameNum; }
            set { logNameNum = value; }
        }
        public int Req_command_4005ifgain
        {
            set { req4005IfGain = value; }
        }
        public bool Req_command_nearmode
        {
            set { reqNearMode = value; }
        }
        private string sSaveFileName;
        public string SSaveFileName
        {
            get { return sSaveFileName; }
            set { sSaveFileName = value; }
        }
        private string sSaveFileNameBase;
        public string SSaveFileNameBase
        {
            get { return sSaveFileNameBase; }
            set { sSaveFileNameBase = value; }
        }
        private string sSaveFileNameSuffix;
        public string SSaveFileNameSuffix
        {
            get { return sSaveFileNameSuffix; }
            set { sSaveFileNameSuffix = value; }
        }

        public SerialComm()
        {
            timerConnect.Interval = 20;
            timerConnect.Tick += new EventHandler(timerConnect_Tick);
        }

        //**********************//
        //** 接続 **//
        //**********************//
        /// <summary>
        /// Opens setparam.sComNum, detects the radar and starts the stream. Returns false (after
        /// setDetect(false)) when the port cannot be opened or the radar does not answer.
        /// </summary>
        public bool serialOpen()
        {
            timerConnect.Enabled = false;
            try
            {
                serialPort.Close();
                serialPort.PortName = setparam.sComNum;
                serialPort.BaudRate = setparam.baudrate;
                // room for about a second of frames between ticks
                serialPort.ReadBufferSize = 200000;
                serialPort.Open();
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = false;
            }
            catch (Exception)
            {
            }
            if (!serialPort.IsOpen)
            {
                if (setDetect != null)
                {
                    setDetect(false);
                }
                return false;
            }
            if (!detectBox())
            {
                serialPort.Close();
                return false;
            }
            startStream();
            return true;
        }

        public void serialClose()
        {
            timerConnect.Enabled = false;
            if (serialPort.IsOpen)
            {
                writeByteData(new byte[] { 0x63 });
                Thread.Sleep(50);
                try
                {
                    serialPort.Close();
                }
                catch (Exception)
                {
                }
            }
            rxBuf = new byte[0];
        }

        private void startStream()
        {
            rxBuf = new byte[0];
            isInSync = false;
            isStreamStopped = false;
            writeByteData(new byte[] { (byte)CmdFBuf });
            timerConnect.Enabled = true;
        }

        //**********************//
        //** レーダー検出 **//
        //**********************//
        /// <summary>
        /// Same order as IfRaw.DetectBox: c, V, g (when averaging), FFT setting. Raises setVerDisp
        /// with the fields of the version reply after setFft, then setDetect.
        /// </summary>
        private bool detectBox()
        {
            CmdFBuf = 0x46;
            if (setVerDisp != null)
            {
                setVerDisp(false, new string[2]);
            }
            // sizes from the settings first, so the model's own sizes set by setVerDisp stay
            if (setFft != null)
            {
                setFft();
            }
            bool bRet = writeCommand(new byte[] { 0x63 });
            // a device still streaming from an earlier session may send the rest of a frame
            // after 'c'; it is dropped so it does not precede the version reply
            for (int i = 0; bRet && (i < 10) && (serialPort.BytesToRead > 0); i++)
            {
                serialPort.DiscardInBuffer();
                Thread.Sleep(100);
            }
            if (!bRet || !writeCommand(new byte[] { 0x56 }))
            {
                if (setDetect != null)
                {
                    setDetect(false);
                }
                return false;
            }
            int len = serialPort.BytesToRead;
            byte[] buf = new byte[len];
            serialPort.Read(buf, 0, len);
            string[] stArray = Encoding.UTF8.GetString(buf).Split(',');
            if (setVerDisp != null)
            {
                setVerDisp(true, stArray);
            }
            bRet = radarCommand_g() && radarCommand_fft();
            if (setDetect != null)
            {
                setDetect(bRet);
            }
            return bRet;
        }

        private bool radarCommand_g()
        {
            if (!setparam.isAddAverage)
            {
                return true;
            }
            writeCommand(new byte[] { 0x67 });
            Thread.Sleep(50);
            // averaging counts 2, 4, ... 256 (radarAveNum 0..7) are sent as 0x10 ... 0x80
            byte bbb = 0;
            if ((setparam.radarAveNum >= 0) && (setparam.radarAveNum <= 7))
            {
                bbb = (byte)((setparam.radarAveNum + 1) << 4);
            }
            return writeCommand(new byte[] { bbb });
        }

        private bool radarCommand_fft()
        {
            if (IsNewCommandInh)
            {
                return true;
            }
            writeCommand(new byte[] { 0x7E });
            byte bbb;
            if (setparam.isGuiFft)
            {
                bbb = (setparam.GuiFftDataSize == 512) ? (byte)0x55 : (byte)0x44;
            }
            else
            {
                // high nibble data size index + 1 (at most 5), low nibble FFT size index + 1
                int d = Math.Min(Math.Max(setparam.radarFftDataSize, 0), 4) + 1;
                int f = Math.Min(Math.Max(setparam.radarFftFftSize, 0), 4) + 1;
                bbb = (byte)((d << 4) | f);
            }
            return writeCommand(new byte[] { bbb });
        }

        /// <summary>
        /// Writes a command and reports whether any reply arrived within 200 ms (as IfRaw does).
        /// </summary>
        private bool writeCommand(byte[] b)
        {
            serialPort.DiscardInBuffer();
            if (writeByteData(b) < 0)
            {
                return false;
            }
            Thread.Sleep(200);
            return serialPort.BytesToRead > 0;
        }

        //**********************//
        //** 送信 **//
        //**********************//
        /// <summary>
        /// Returns the number of bytes written, or -1 when the port is closed or the write fails.
        /// </summary>
        public int writeByteData(byte[] data)
        {
            if (!serialPort.IsOpen)
            {
                return -1;
            }
            try
            {
                serialPort.Write(data, 0, data.Length);
            }
            catch (Exception)
            {
                return -1;
            }
            return data.Length;
        }

        /// <summary>
        /// One 4-byte parameter frame of the maintenance and judge commands.
        /// </summary>
        public void radarCommand_corr1(byte[] data)
        {
            byte[] frame = new byte[4];
            Array.Copy(data, frame, Math.Min(4, data.Length));
            writeByteData(frame);
        }

        public void sendFskLogSeamlessStartCommand()
        {
            writeByteData(new byte[] { 0x4C });
        }

        public void sendFskLogSeamlessStopCommand()
        {
            writeByteData(new byte[] { 0x6C });
        }

        //**********************//
        //** 受信 **//
        //**********************//
        public void setSerialDataReceived()
        {
            // a stream stopped by serialStopwBuffClear is started again
            if (isStreamStopped && serialPort.IsOpen)
            {
                startStream();
            }
            timerConnect.Enabled = serialPort.IsOpen;
        }

        /// <summary>
        /// The stream is stopped too, so a reply read directly is not mixed with frames.
        /// </summary>
        public void removeSerialDataReceived()
        {
            serialStopwBuffClear();
        }

        /// <summary>
        /// Stops the stream ('c'), drops whatever is queued and stops polling.
        /// </summary>
        public void serialStopwBuffClear()
        {
            timerConnect.Enabled = false;
            if (writeByteData(new byte[] { 0x63 }) < 0)
            {
                return;
            }
            isStreamStopped = true;
            Thread.Sleep(150);
            serialPort.DiscardInBuffer();
            rxBuf = new byte[0];
        }

        private void timerConnect_Tick(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
            {
                timerConnect.Enabled = false;
                return;
            }
            try
            {
                int len;
                // a pty hands over at most 4095 bytes a read: read until it is empty
                while ((len = serialPort.BytesToRead) > 0)
                {
                    byte[] data = new byte[len];
                    len = serialPort.Read(data, 0, len);
                    if (len < data.Length)
                    {
                        Array.Resize(ref data, len);
                    }
                    procReceivedData(data);
                }
                sendPendingCommand();
            }
            catch (IOException)
            {
                // the device went away: the stream stops, the program goes on
                timerConnect.Enabled = false;
            }
            if (checkRawDataSize != null)
            {
                checkRawDataSize();
            }
        }

        private void sendPendingCommand()
        {
            if (req4005IfGain >= 0)
            {
                writeByteData(new byte[] { 0x49, (byte)req4005IfGain });
                req4005IfGain = -1;
            }
            if (reqNearMode)
            {
                reqNearMode = false;
                writeByteData(new byte[] { 0x4E, (byte)(setparam.isNearMode ? 1 : 0) });
            }
            if (reqSdLog)
            {
                reqSdLog = false;
                writeByteData(new byte[] { 0x53 });
            }
            if (reqSdLogStop)
            {
                reqSdLogStop = false;
                writeByteData(new byte[] { 0x73 });
            }
        }

        /// <summary>
        /// Appends received bytes and cuts every whole frame out of them: FMCW frames of
        /// RawDataSize starting 0x02, FSK frames of 16385 starting 0x03, info records of 66 bytes
        /// starting 0x01/0x02. Each frame is processed and, in save mode, logged.
        /// </summary>
        internal void procReceivedData(byte[] data)
        {
            byte[] buf = new byte[rxBuf.Length + data.Length];
            Array.Copy(rxBuf, buf, rxBuf.Length);
            Array.Copy(data, 0, buf, rxBuf.Length, data.Length);

            bool isInfo = setparam.isInfoLogMode || setparam.isInfoLogModeFsk;
            int size;
            if (isInfo)
            {
                size = 66;
            }
            else if (setparam.radarMode == 1)
            {
                size = 16385;
            }
            else
            {
                size = radarProc.RawDataSize;
            }

            int pos = 0;
            while (pos + size <= buf.Length)
            {
                if (!isFrameHead(buf, pos, isInfo))
                {
                    isInSync = false;
                    pos++;
                    continue;
                }
                if (!isInSync)
                {
                    // wait for the next frame's head to confirm this one
                    if (pos + size + HeadCheckSize > buf.Length)
                    {
                        break;
                    }
                    if (!isFrameHead(buf, pos + size, isInfo))
                    {
                        pos++;
                        continue;
                    }
                }
                byte[] frame = new byte[size];
                Array.Copy(buf, pos, frame, 0, size);
                pos += size;
                isInSync = true;
                procFrame(frame, isInfo);
            }
            rxBuf = new byte[buf.Length - pos];
            Array.Copy(buf, pos, rxBuf, 0, rxBuf.Length);
        }

        private bool isFrameHead(byte[] buf, int pos, bool isInfo)
        {
            if (isInfo)
            {
                return ((buf[pos] == 0x01) || (buf[pos] == 0x02)) && (pos + 1 < buf.Length) && (buf[pos + 1] <= 8);
            }
            if (setparam.radarMode == 1)
            {
                return buf[pos] == 0x03;
            }
            // 0x02, the frame counter and the SD log flags, then a header of zeros: bytes 4-15
            // are looked at too, so a 0x02 among the samples of like frames is taken for no head
            for (int i = pos + 4; i < pos + HeadCheckSize; i++)
            {
                if (buf[i] != 0)
                {
                    return false;
                }
            }
            return buf[pos] == 0x02;
        }

        private void procFrame(byte[] frame, bool isInfo)
        {
            if (isInfo)
            {
                radarProc.dataProcInfoLogFsk(frame);
            }
            else
            {
                radarProc.dataProc(frame);
            }
            if (Is_save_mode)
            {
                saveFrame(frame, isInfo);
                if (setparam.isAutoCsvEnable)
                {
                    AutoCsv.autoCsvWrite(setparam, radarProc);
                }
                if (saveMovie != null)
                {
                    saveMovie();
                }
            }
        }

        //**********************//
        //** 保存 **//
        //**********************//
        public void setSaveMode(bool b)
        {
            Is_save_mode = b;
        }

        /// <summary>
        /// Appends one record: time (8 bytes) + BctgRaw (4 bytes) + frame; info records as received.
        /// </summary>
        private void saveFrame(byte[] frame, bool isInfo)
        {
            if (rollLogFile() && !isInfo)
            {
                writeBinFileInit();
            }
            using (FileStream fs = new FileStream(SSaveFileName, FileMode.Append, FileAccess.Write))
            {
                if (!isInfo)
                {
                    byte[] bctg = new byte[4];
                    if (BctgRaw != null)
                    {
                        Array.Copy(BctgRaw, bctg, Math.Min(4, BctgRaw.Length));
                    }
                    fs.Write(BitConverter.GetBytes(DateTime.Now.ToBinary()), 0, 8);
                    fs.Write(bctg, 0, 4);
                }
                fs.Write(frame, 0, frame.Length);
            }
        }

        /// <summary>
        /// With isLogDivide, moves to the next numbered file once the current one is past
        /// logSplitFileSize MB (1 MB = 1000000 bytes). Returns true when it moved.
        /// </summary>
        private bool rollLogFile()
        {
            if (!setparam.isLogDivide || !File.Exists(SSaveFileName))
            {
                return false;
            }
            if (new FileInfo(SSaveFileName).Length <= (long)setparam.logSplitFileSize * 1000000)
            {
                return false;
            }
            LogNameNum++;
            SSaveFileName = SSaveFileNameBase + LogNameNum.ToString("00000000") + SSaveFileNameSuffix;
            return true;
        }

        /// <summary>
        /// Creates the log file (and its folder); an FSK bin log starts with the lead-in.
        /// </summary>
        public void writeBinFileInit()
        {
            string dir = Path.GetDirectoryName(SSaveFileName);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            using (FileStream fs = new FileStream(SSaveFileName, FileMode.Append, FileAccess.Write))
            {
                // the seamless .binif holds frames as received; FskSeamless writes the lead-in
                if ((setparam.radarMode == 1) && !(setparam.fskLogSeamlessEnable && setparam.fskLogSeamless))
                {
                    byte[] leadIn = fskLeadIn(setparam, DateTime.Now);
                    fs.Write(leadIn, 0, leadIn.Length);
                }
            }
        }

        /// <summary>
        /// Seamless FSK (timerLog, TimerConnect off): whatever arrived is appended as received.
        /// </summary>
        public void saveFskLogSeamless()
        {
            if (!serialPort.IsOpen || !Is_save_mode)
            {
                return;
            }
            // the capture begins with the live frame's bytes not yet cut, so it starts at its head
            if (rxBuf.Length > 0)
            {
                using (FileStream fs = new FileStream(SSaveFileName, FileMode.Append, FileAccess.Write))
                {
                    fs.Write(rxBuf, 0, rxBuf.Length);
                }
                rxBuf = new byte[0];
            }
            int len;
            // a pty hands over at most 4095 bytes a read: read until it is empty
            while ((len = serialPort.BytesToRead) > 0)
            {
                byte[] data = new byte[len];
                len = serialPort.Read(data, 0, len);
                rollLogFile();
                using (FileStream fs = new FileStream(SSaveFileName, FileMode.Append, FileAccess.Write))
                {
                    fs.Write(data, 0, len);
                }
            }
        }

        /// <summary>
        /// The 112-byte lead-in of an FSK bin log: time, info word 0x301, then 100 bytes holding
        /// fsk_width (int32, kHz) at 0, fskSpeedCoef (float) at 4, targetNumFsk (int32) at 8.
        /// </summary>
        public static byte[] fskLeadIn(Setparam setparam, DateTime dt)
        {
            byte[] b = new byte[112];
            Array.Copy(BitConverter.GetBytes(dt.ToBinary()), 0, b, 0, 8);
            Array.Copy(BitConverter.GetBytes(0x301), 0, b, 8, 4);
            Array.Copy(BitConverter.GetBytes(setparam.fsk_width), 0, b, 12, 4);
            Array.Copy(BitConverter.GetBytes((float)setparam.fskSpeedCoef), 0, b, 16, 4);
            Array.Copy(BitConverter.GetBytes(setparam.targetNumFsk), 0, b, 20, 4);
            return b;
        }
    }
}
