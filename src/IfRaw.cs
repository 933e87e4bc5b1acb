/*
 * Drives a radar unit over a serial port and decodes its IF raw I/Q frames. ifRawStart reopens the
 * port, probes the unit through DetectBox, sends the frame-size setup through setDataNum, and then
 * starts a 100 ms timer. On each tick, IfRawTick reads whatever bytes have arrived and can append
 * them to a log file that is split by size. It joins those bytes to the tail kept from the last
 * tick, finds one frame, and writes its samples into radarProc. Every command goes through
 * writeCommand, which counts a command as accepted only if reply bytes arrive within 200 ms.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace PSR_STD_GUI2
{
    class IfRaw
    {
        private Setparam setparam;
        private SerialComm serialComm;
        private RadarProc radarProc;

        private string sComNum;
        private int baudrate;
        /// <summary>
        /// Indexed by setparam.radarAveNum in radarCommand_g, and each element is unboxed straight
        /// to int, so the list must hold boxed ints.
        /// </summary>
        private object[] radarAveNumList;
        /// <summary>
        /// When true, radarCommand_fft sends nothing and reports success.
        /// </summary>
        private bool isNewCommandInh;
        private string sSaveFileName;
        private string sSaveFileNameBase;
        private string sSaveFileNameSuffix;
        private int logNameNum;
        /// <summary>
        /// Set from outside and consumed by IfRawTick only after a frame is decoded. If both flags
        /// are set, Z goes first and 0 waits for a later frame.
        /// </summary>
        private bool req_command_z;
        private bool req_command_0;

        /// <summary>
        /// Three-byte 0xB0 setup command, filled in by setDataNum: marker, size code, sweep
        /// interval.
        /// </summary>
        private byte[] bCommand = new byte[3];
        /// <summary>
        /// Bytes left over from the previous tick that did not yet make a full frame. Starts empty.
        /// </summary>
        private byte[] bIfRawdat = new byte[0];
        private System.Threading.Timer timer;
        /// <summary>
        /// Frame length in bytes, set by setDataNum. IfRawTick depends on it, so setDataNum must
        /// run before the timer starts.
        /// </summary>
        private int datanum;

        //** プロパティ **//
        public Setparam setSetParam
        {
            set { setparam = value; }
        }
        public SerialComm setSerialComm
        {
            set { serialComm = value; }
        }

        public RadarProc SetRadarProc
        {
            set { radarProc = value; }
        }
        public string SetComNum
        {
            set { sComNum = value; }
        }
        public int SetBaudRate
        {
            set { baudrate = value; }
        }
        public object[] RadarAveNumList
        {
            set { radarAveNumList = value; }
        }
        public bool IsNewCommandInh
        {
            set { isNewCommandInh = value; }
        }

        public string SSaveFileName
        {
            get { return sSaveFileName; }
            set { sSaveFileName = value; }
        }

        public string SSaveFileNameBase
        {
            get { return sSaveFileNameBase; }
            set { sSaveFileNameBase = value; }
        }

        public string SSaveFileNameSuffix
        {
            get { return sSaveFileNameSuffix; }
            set { sSaveFileNameSuffix = value; }
        }

        public int LogNameNum
        {
            get { return logNameNum; }
            set { logNameNum = value; }
        }

        public bool Req_command_z
        {
            set { req_command_z = value; }
        }

        public bool Req_command_0
        {
            set { req_command_0 = value; }
        }

        //** デリゲート **//
        public delegate void setVerDispHandler(bool bdisp, string[] sver);
        /// <summary>
        /// These events are raised with no null check, so setVerDisp, setDetect and receiveData
        /// must all have handlers before ifRawStart is called.
        /// </summary>
        public event setVerDispHandler setVerDisp;

        public delegate void setDetectHandler(bool bRet);
        public event setDetectHandler setDetect;

        public delegate void receiveDataHandler();
        public event receiveDataHandler receiveData;

        //**********************//
        //** スタート **//
        //**********************//
        public void ifRawStart()
        {
            // The port is closed first because SerialPort refuses changes to PortName and
            // ReadBufferSize while it is open.
            serialComm.GetSerialPort.Close();
            serialComm.GetSerialPort.BaudRate = baudrate;
            serialComm.GetSerialPort.PortName = sComNum;
            serialComm.GetSerialPort.ReadBufferSize = 200000;
            try
            {
                serialComm.GetSerialPort.Open();
                serialComm.GetSerialPort.DtrEnable = false;
                serialComm.GetSerialPort.RtsEnable = false;
            }
            catch (System.Exception)
            {
            }

            // Open failures are swallowed above and reported here, as DetectBox reports its own.
            if (serialComm.GetSerialPort.IsOpen == false)
            {
                setDetect(false);
                return;
            }
            // DetectBox raises setDetect itself on both success and failure.
            if (DetectBox() == false)
            {
                return;
            }

            setDataNum();

            timer = new System.Threading.Timer(new TimerCallback(IfRawTick));
            // First tick fires immediately, then every 100 ms: a Linux tty holds only about 4 KB
            // between reads. Ticks run on pool threads and can overlap if one takes too long.
            timer.Change(0, 100);
        }
        //**********************//
        //** ストップ **//
        //**********************//
        public void ifRawStop()
        {
            // Nothing was started when start returned before creating the timer.
            if (timer == null)
            {
                return;
            }
            // Change(-1, -1) is Timeout.Infinite, so no further callbacks are queued. A tick
            // already running is not waited for, and the port stays open.
            timer.Change(-1, -1);
            // Sent through writeCommand, so this call blocks for about 200 ms.
            radarCommand_ifraw_Stop();
        }

        //**********************//
        //** 値の初期設定 **//
        //**********************//
        private bool setDataNum()
        {
            // The size code maps GuiFftDataSize to 32→0, 64→1, 128→2 and 512→4.
            bCommand[0] = 0xB0;
            if (setparam.GuiFftDataSize == 32)
            {
                bCommand[1] = 0;
            }
            else if (setparam.GuiFftDataSize == 64)
            {
                bCommand[1] = 1;
            }
            else if (setparam.GuiFftDataSize == 128)
            {
                bCommand[1] = 2;
            }
            else if (setparam.GuiFftDataSize == 512)
            {
                bCommand[1] = 4;
            }
            else
            {
                // Any other size, 256 for example, gets code 3.
                bCommand[1] = 3;
            }
            // The cast keeps only the low 8 bits, so sweepInterval should stay within 0..255.
            bCommand[2] = (byte)setparam.sweepInterval;

            datanum = setparam.GuiFftDataSize * 4 + 4;

            return writeCommand(bCommand);
        }

        //**********************//
        //** データ取得 **//
        //**********************//
        private void IfRawTick(Object state)
        {
            // This is a snapshot: bytes that arrive after it wait for the next tick.
            int length = serialComm.GetSerialPort.BytesToRead;
            if (length <= 0)
            {
                return;
            }

            byte[] data = new byte[length];
            serialComm.GetSerialPort.Read(data, 0, length);

            // The raw bytes are logged before any parsing, so the file holds the serial stream
            // exactly as received, partial frames included.
            if (serialComm.Is_save_mode == true)
            {
                //ログ保存先がGUIの実行ファイル直下なら相対パスでよいが、
                //スタートアップメニューなどPC上の他の場所から実行する場合は絶対パスでファイル名を指定する。
                if (setparam.isLogDivide == true)
                {
                    FileInfo fi = new FileInfo(sSaveFileName);
                    long fileSize = fi.Length;
                    // Limit is in decimal megabytes.
                    long nLogFileSize = (long)setparam.logSplitFileSize * 1000000;
                    // The check is strictly greater than. With logSplitFileSize 10, the switch
                    // happens once the file passes 10,000,000 bytes, and the current read already
                    // goes into the new file.
                    if (fileSize > nLogFileSize)
                    {
                        logNameNum++;
                        // The counter is zero-padded to eight digits, so logNameNum 3 becomes 4
                        // and gives base + "00000004" + suffix.
                        sSaveFileName = sSaveFileNameBase + logNameNum.ToString("00000000") + sSaveFileNameSuffix;
                        if ((setparam.isInfoLogMode == false) && (setparam.isInfoLogModeFsk == false))
                        {
                            // In the info-log modes the new file is first created by the Append
                            // stream below instead.
                            writeBinFileInit();
                        }
                    }
                }

                // FileMode.Append creates the file if it does not exist.
                FileStream fs = new System.IO.FileStream(sSaveFileName, System.IO.FileMode.Append, System.IO.FileAccess.Write);

                fs.Write(data, 0, data.Length);
                fs.Close();
            }

            //** データ追加 **//
            byte[] dataadd = new byte[length + bIfRawdat.Length];
            System.Array.Copy(bIfRawdat, dataadd, bIfRawdat.Length);
            System.Array.Copy(data, 0, dataadd, bIfRawdat.Length, length);

            //** データ取得 **//
            int i = 0;
            while (true)
            {
                // Stops once a full frame no longer fits; the bytes left are kept in bIfRawdat
                // and joined to the next read.
                if ((i + datanum) > dataadd.Length)
                {
                    bIfRawdat = new byte[dataadd.Length - i];
                    System.Array.Copy(dataadd, i, bIfRawdat, 0, bIfRawdat.Length);
                    return;
                }
                // A frame must start with 0x01, have 0xB in the high nibble of its second byte,
                // and end in 0x03 exactly datanum-1 bytes later.
                if ((dataadd[i] == 0x01) && ((dataadd[i + 1] & 0xF0) == 0xb0) && (dataadd[i + datanum - 1] == 0x03))
                {
                    break;
                }
                i++;
            }
            // Only this first matched frame is decoded. Any bytes after it in dataadd are not
            // carried over to the next tick.
            bIfRawdat = new byte[0];

            //** データ解析 **//
            int nDataTime = (datanum - 4) / 4;
            byte[] bdata_ch = new byte[2];

            for (int j = 0; j < nDataTime; j++)
            {
                // The first byte in the stream is the high byte. Filling index 1 first turns it
                // into the correct Int16 on a little-endian host. radarProc.DatadIF1I and
                // DatadIF1Q must hold at least nDataTime elements.
                bdata_ch[1] = dataadd[i + 2 + j * 2];
                bdata_ch[0] = dataadd[i + 2 + j * 2 + 1];
                radarProc.DatadIF1I[j] = BitConverter.ToInt16(bdata_ch, 0);

                bdata_ch[1] = dataadd[i + 2 + nDataTime * 2 + j * 2];
                bdata_ch[0] = dataadd[i + 2 + nDataTime * 2 + j * 2 + 1];
                radarProc.DatadIF1Q[j] = BitConverter.ToInt16(bdata_ch, 0);
            }

            // Runs on the timer's thread-pool thread, after both sample arrays are filled.
            receiveData();

            if (req_command_z == true)
            {
                req_command_z = false;
                // writeCommand discards unread input and then sleeps 200 ms on this tick's thread
                // before the next tick can read.
                radarCommand_Z();
            }
            else if (req_command_0 == true)
            {
                req_command_0 = false;
                radarCommand_0();
            }
        }

        /// <summary>
        /// Makes sure the file named by SSaveFileName exists, and leaves it empty if it was new.
        /// </summary>
        public void writeBinFileInit()
        {
            // Only creates the file if missing.
            FileStream fs = new System.IO.FileStream(SSaveFileName, System.IO.FileMode.Append, System.IO.FileAccess.Write);
            fs.Close();
            return;
        }

        //**********************//
        //** Zコマンド実行 **//
        //**********************//
        private bool radarCommand_Z()
        {
            byte[] bCommand = { 0x7A };
            return writeCommand(bCommand);
        }

        //**********************//
        //** 0コマンド実行 **//
        //**********************//
        private bool radarCommand_0()
        {
            byte[] bCommand = { 0x30 };
            return writeCommand(bCommand);
        }


        //**********************//
        //** 外部側コマンド **//
        //**********************//
        public delegate void saveMovieHandler();
        public event saveMovieHandler saveMovie;

        //**********************//
        //** レーダー検出 **//
        //**********************//
        private bool DetectBox()
        {
            string[] verStr = new string[2];
            // Clears the version display first, using two null entries.
            setVerDisp(false, verStr);

            if (radarCommand_c() == false)
            {
                setDetect(false);
                return false;
            }
            if (radarCommand_V() == false)
            {
                setDetect(false);
                return false;
            }

            // The V reply survives because writeCommand discards input only before it writes.
            // Whatever arrived within its 200 ms wait is read here.
            int len = serialComm.GetSerialPort.BytesToRead;
            byte[] buf = new byte[len];
            serialComm.GetSerialPort.Read(buf, 0, len);

            // The reply is decoded as UTF-8 and split on commas. The number of fields depends on
            // what the unit sends.
            string sVersion = Encoding.UTF8.GetString(buf);

            string[] stArray = sVersion.Split(',');

            setVerDisp(true, stArray);

            // Both remaining setup steps must get a reply, otherwise detection is reported as
            // failed.
            if (radarCommand_g() == false)
            {
                setDetect(false);
                return false;
            }
            if (radarCommand_fft() == false)
            {
                setDetect(false);
                return false;
            }

            setDetect(true);
            return true;
        }

        //**********************//
        //** FFT設定 **//
        //**********************//
        private bool radarCommand_fft()
        {
            if (isNewCommandInh == true)
            {
                return true;
            }

            //** FFT出力停止 **//
            byte[] bCommand = { 0x7E };
            // The result of the stop command is ignored, and its reply is discarded by the next
            // writeCommand.
            writeCommand(bCommand);

            //** FFT設定 ** //
            byte bFftSel = 0;
            //** GUIデータサイズが512の場合ｰ-行数は1種類のみ
            if (setparam.isGuiFft)
            {
                if (setparam.GuiFftDataSize == 512)
                {
                    bFftSel = 0x55;
                }
                else
                {
                    bFftSel = 0x44;
                }
            }
            else
            {
                // The high nibble encodes the data size and the low nibble the FFT size. For
                // example, radarFftDataSize 2 and radarFftFftSize 1 give 0x30|0x02 = 0x32. Any
                // value above 3 gives 0x50 or 0x05.
                if (setparam.radarFftDataSize == 0)
                {
                    bFftSel = 0x10;
                }
                else if (setparam.radarFftDataSize == 1)
                {
                    bFftSel = 0x20;
                }
                else if (setparam.radarFftDataSize == 2)
                {
                    bFftSel = 0x30;
                }
                else if (setparam.radarFftDataSize == 3)
                {
                    bFftSel = 0x40;
                }
                else
                {
                    bFftSel = 0x50;
                }

                if (setparam.radarFftFftSize == 0)
                {
                    bFftSel |= 0x01;
                }
                else if (setparam.radarFftFftSize == 1)
                {
                    bFftSel |= 0x02;
                }
                else if (setparam.radarFftFftSize == 2)
                {
                    bFftSel |= 0x03;
                }
                else if (setparam.radarFftFftSize == 3)
                {
                    bFftSel |= 0x04;
                }
                else
                {
                    bFftSel |= 0x05;
                }
            }
            // The local one-byte array is reused to send the selector.
            bCommand[0] = bFftSel;
            return writeCommand(bCommand);
        }

        //**********************//
        //** 加算回数変更 **//
        //**********************//
        private bool radarCommand_g()
        {
            bool bState = true;
            // With averaging off, nothing is sent and the step counts as successful.
            if (setparam.isAddAverage)//加算回数変更・・・加算〇
            {
                //** 加算回数返信要求 **//
                byte[] bCommand = { 0x67 };
                writeCommand(bCommand);
                // The reply to 0x67 is not read. The next writeCommand discards it before it sends
                // the count.
                Thread.Sleep(50);

                byte bAveSel = 0;
                int aveNum = (int)radarAveNumList[setparam.radarAveNum];
                // The code is log2 of the count shifted into the high nibble: 2→0x10, 16→0x40,
                // 256→0x80. Any other count sends 0x00.
                if (aveNum == 2)
                {
                    bAveSel = 0x10;
                }
                else if (aveNum == 4)
                {
                    bAveSel = 0x20;
                }
                else if (aveNum == 8)
                {
                    bAveSel = 0x30;
                }
                else if (aveNum == 16)
                {
                    bAveSel = 0x40;
                }
                else if (aveNum == 32)
                {
                    bAveSel = 0x50;
                }
                else if (aveNum == 64)
                {
                    bAveSel = 0x60;
                }
                else if (aveNum == 128)
                {
                    bAveSel = 0x70;
                }
                else if (aveNum == 256)
                {
                    bAveSel = 0x80;
                }
                else
                {
                    bAveSel = 0x00;
                }
                // Only the result of this second write decides the return value.
                bCommand[0] = bAveSel;
                bState = writeCommand(bCommand);
            }
            return bState;
        }

        //**********************//
        //** バージョン取得 **//
        //**********************//
        private bool radarCommand_V()
        {
            byte[] bCommand = { 0x56 };
            return writeCommand(bCommand);
        }

        //**********************//
        //** クロック停止コマンド **//
        //**********************//
        private bool radarCommand_c()
        {
            byte[] bCommand = { 0x63 };
            return writeCommand(bCommand);
        }

        //**********************//
        //** Ifrawストップ **//
        //**********************//
        private bool radarCommand_ifraw_Stop()
        {
            byte[] bCommand = { 0xB1 };
            return writeCommand(bCommand);
        }

        //**********************//
        //** データ送信 **//
        //**********************//
        private bool writeCommand(byte[] b)
        {
            // Success means the unit replied, not merely that the write went through.
            bool bState = false;

            // Discarding first means the bytes counted after the wait belong to this command's
            // reply. It also drops any frame data still unread.
            serialComm.GetSerialPort.DiscardInBuffer();
            // A negative result from writeByteData counts as failure, with no wait.
            if (serialComm.writeByteData(b) < 0)
            {
                return false;
            }

            // Every command costs at least 200 ms. For example, a full start with averaging and
            // FFT setup enabled sends c, V, 0x67, the count, 0x7E, the selector and 0xB0: seven
            // writes plus the 50 ms pause, about 1.45 s in total.
            System.Threading.Thread.Sleep(200);
            if (serialComm.GetSerialPort.BytesToRead > 0)
            {
                bState = true;
            }

            return bState;
        }

    }
}
