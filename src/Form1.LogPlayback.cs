/*
 * Records radar data from the serial link to timestamped files and replays saved files in the
 * form's graphs. logStart picks a folder and file layout from the mode flags in setparam, gives
 * the file names to serialComm, ifRaw, AutoCsv and the camera form, and switches saving on.
 * logStop ends the recording, asks for a final name through FormBinFileName, moves the folder and
 * renames the files, then converts them with FskSeamless, MakeCsv or MakeCsvSep. For playback,
 * buttonFile_Click chooses a file, setpbMaxPos reads it to find the record size and the record
 * count kept in maxcount, sets the track bar and trim ranges from those, and make3dHist builds the
 * history views. buttonPb_Click calls pbStore before the playback thread starts, and pbRestore
 * puts those values back when playback stops, so the two must run in that order.
 */
namespace PSR_STD_GUI2
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        // 保存開始
        private void logStart()
        {
            // With two-antenna IF data logged to SD, the PC writes no file. Start only proceeds
            // when the bit with value 2 in radarProc.IsSdLogsave is set, and then it just raises a
            // request flag.
            if (setparam.is2AntIfData && setparam.isSdLog)
            {
                if ((radarProc.IsSdLogsave & 2) == 0)
                {
                    return;
                }
                sdlogStart();
                return;
            }

            // The time is read once, so the folder name, the file names and fskSeamless.StartDt
            // all carry the same instant.
            DateTime dt = DateTime.Now;
            // When saving is already on, nothing happens, so a second press cannot overwrite the
            // names of the running log.
            if (!serialComm.Is_save_mode)
            {
                string path = setparam.sSaveFolderName;
                // The timestamp has the form yyyyMMdd_HHmmss, with every field zero-padded, so
                // folders and files sort by time.
                string timeStamp = dt.Year.ToString("0000") + dt.Month.ToString("00") + dt.Day.ToString("00") + "_" + dt.Hour.ToString("00") + dt.Minute.ToString("00") + dt.Second.ToString("00");

                // The counter is reset before the suffix is built. A divided log therefore starts
                // with the suffix "_00000000", an eight-digit part number.
                serialComm.LogNameNum = 0;
                path += Path.DirectorySeparatorChar + timeStamp;
                string ssuf = "_" + serialComm.LogNameNum.ToString("00000000");
                // An undivided log has no suffix, so its single file is named path plus extension.
                if(!setparam.isLogDivide)
                {
                    ssuf = "";
                }

                // info mode

                if (setparam.isInfoLogMode)
                {
                    // Info mode discards the FMCW path built above. It creates the folder
                    // <save>/info<ts> and uses the same name again as the file base inside it,
                    // <save>/info<ts>/info<ts>.
                    path = setparam.sSaveFolderName;
                    path += Path.DirectorySeparatorChar + "info" + timeStamp;
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    path += Path.DirectorySeparatorChar + "info" + timeStamp;
                }
                else if (setparam.isInfoLogModeFsk)
                {
                    // The FSK info log follows the same pattern as info mode, with the prefix
                    // "infofsk".
                    path = setparam.sSaveFolderName;
                    path += Path.DirectorySeparatorChar + "infofsk" + timeStamp;
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    path += Path.DirectorySeparatorChar + "infofsk" + timeStamp;
                }
                // fskなら通常のFMCWのようなフォルダは作らない
                else if (setparam.radarMode == 1)
                {
                    // The FSK layout is <save>/fsk<ts>/fsk<ts>, with no extra nesting.
                    path = setparam.sSaveFolderName;
                    path += Path.DirectorySeparatorChar + "fsk" + timeStamp;
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    path += Path.DirectorySeparatorChar + "fsk" + timeStamp;
                }
                // FMCW
                else
                {
                    // FMCW creates <save>/<ts>, and the file base becomes <save>/<ts>/<ts>.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    path += Path.DirectorySeparatorChar + timeStamp;
                    if (setparam.isAutoCsvEnable)
                    {
                        // The CSV folder sits under the base path, at <save>/<ts>/<ts>/logcsv.
                        // CreateDirectory also creates the parent folder <save>/<ts>/<ts>, which
                        // is where the bin base <save>/<ts>/<ts>/rd<ts> is placed just below.
                        string autoCsvPath = path + Path.DirectorySeparatorChar + "logcsv";
                        if (!Directory.Exists(autoCsvPath))
                        {
                            Directory.CreateDirectory(autoCsvPath);
                        }
                        autoCsvPath += Path.DirectorySeparatorChar + "rd" + timeStamp + "_logcsv";
                        path += Path.DirectorySeparatorChar + "rd" + timeStamp;

                        // The CSV base ends in "_" so that numbered names can be appended to it.
                        // The name is set before autoCsvInit runs.
                        AutoCsv.SSaveFileNameBase = autoCsvPath + "_";
                        AutoCsv.autoCsvInit();
                    }
                }

                // Only one writer gets file names: ifRaw in IF raw mode, serialComm with ".binif"
                // in seamless FSK mode, and serialComm with ".bin" otherwise. Every base ends in
                // "_", which logStop removes again.
                if (setparam.isIfRawMode)
                {
                    if (ifRaw != null)
                    {
                        ifRaw.SSaveFileName = path + ssuf + ".ifraw";
                        ifRaw.SSaveFileNameBase = path + "_";
                        ifRaw.SSaveFileNameSuffix = ".ifraw";
                        ifRaw.LogNameNum = 0;
                        // The folder of the IF raw file is created before writeBinFileInit runs.
                        Directory.CreateDirectory(Path.GetDirectoryName(ifRaw.SSaveFileName));
                        ifRaw.writeBinFileInit();
                    }
                }
                else if (setparam.fskLogSeamlessEnable && setparam.fskLogSeamless)
                {
                    // A seamless FSK log is written as ".binif", and logStop later converts it to
                    // ".bin".
                    serialComm.SSaveFileName = path + ssuf + ".binif";
                    serialComm.SSaveFileNameBase = path + "_";
                    serialComm.SSaveFileNameSuffix = ".binif";
                    serialComm.LogNameNum = 0;
                }
                else
                {
                    serialComm.SSaveFileName = path + ssuf + ".bin";
                    serialComm.SSaveFileNameBase = path + "_";
                    serialComm.SSaveFileNameSuffix = ".bin";
                    serialComm.LogNameNum = 0;
                }

                // The movie uses the same base and suffix as the data file, with ".avi", so that
                // logStop can find it by the bin file's name.
                if (formCam != null)
                {
                    formCam.movieFileInit(path + ssuf + ".avi");
                }

                // serialComm's writer is opened only when serialComm does the logging. Info modes
                // and IF raw mode skip it, even though serialComm's names were set in the info
                // modes.
                if (!setparam.isInfoLogMode && !setparam.isInfoLogModeFsk && !setparam.isIfRawMode)
                {
                    serialComm.writeBinFileInit();
                }
                buttonDataSave.BackColor = System.Drawing.Color.Crimson;
                is_rec_pause = false;
                // Saving is switched on only after every file name and writer has been set up.
                serialComm.setSaveMode(true);
                // The first matching mode sets BctgRaw: 513 for 4-phase with 512 raw points, 512
                // for 4-phase otherwise, 768 for FSK, 1024 for two-antenna IF and 0 otherwise.
                // 4-phase is tested first, so it wins over the FSK mode.
                if (setparam.is4Phase)
                {
                    if (setparam.isRawNum == 512)
                    {
                        serialComm.BctgRaw = BitConverter.GetBytes(512 + 1);
                    }
                    else
                    {
                        serialComm.BctgRaw = BitConverter.GetBytes(512);
                    }
                }
                else if (setparam.radarMode == 1)
                {
                    serialComm.BctgRaw = BitConverter.GetBytes(512 + 256);
                }
                else if (setparam.is2AntIfData)
                {
                    serialComm.BctgRaw = BitConverter.GetBytes(1024);
                }
                else
                {
                    serialComm.BctgRaw = BitConverter.GetBytes(0);
                }
                // Record stays disabled and Stop stays enabled until logStop or fskLogStop
                // reverses both.
                buttonRec.Enabled = false;
                buttonPb.Visible = false;
                buttonStop.Enabled = true;

                // In seamless FSK mode, serialComm's connect timer and timer1 are stopped and
                // timerLog takes over the saving. The start command is sent only after the timers
                // are set. The FskSeamless object is created once, kept for later sessions and
                // given this session's start time.
                if (setparam.fskLogSeamlessEnable && setparam.fskLogSeamless)
                {
                    serialComm.TimerConnect.Enabled = false;
                    if (fskSeamless == null)
                    {
                        fskSeamless = new FskSeamless();
                        fskSeamless.setSetParam = setparam;
                    }
                    fskSeamless.StartDt = dt;
                    timer1.Enabled = false;
                    timerLog.Enabled = true;
                    serialComm.sendFskLogSeamlessStartCommand();
                }
            }
        }

        /// <summary>
        /// timerLog runs only between a seamless start and stop, and each tick lets serialComm save
        /// the incoming FSK data.
        /// </summary>
        private void timerLog_Tick(object sender, System.EventArgs e)
        {
            serialComm.saveFskLogSeamless();
        }

        /// <summary>
        /// Only sets a request flag on serialComm; no file is opened here.
        /// </summary>
        private void sdlogStart()
        {
            serialComm.IsSdLogCmd = true;
        }

        /// <summary>
        /// Like sdlogStart, this only sets a flag; logStop returns right after calling it.
        /// </summary>
        private void sdlogStop()
        {
            serialComm.IsSdLogStopCmd = true;
        }

        // PB開始時に記録しておけ
        private void pbStore()
        {
            // The spectrum array is copied into a new array, so changes made to radarProc's array
            // during playback leave the backup unchanged.
            binBackup.bk_dPhase0Can = setparam.dPhase0Can;
            binBackup.bk_dSPECCAN = new double[radarProc.DatadSPECCAN.Length];
            System.Array.Copy(radarProc.DatadSPECCAN, binBackup.bk_dSPECCAN, binBackup.bk_dSPECCAN.Length);
        }

        // 記録しておいたパラメータを戻す
        private void pbRestore()
        {
            // Copies the backup back into radarProc's existing array. pbStore must have run first,
            // and radarProc's array must be at least as long as the backup.
            setparam.dPhase0Can = binBackup.bk_dPhase0Can;
            System.Array.Copy(binBackup.bk_dSPECCAN, radarProc.DatadSPECCAN, binBackup.bk_dSPECCAN.Length);
        }

        private void buttonStop_Click(object sender, System.EventArgs e)
        {
            // Stop handles recording and playback alike; logStop chooses between them from the
            // state of serialComm.
            logStop();
        }

        // 保存終了　FSK用
        private void fskLogStop()
        {
            // Called when a seamless log stops without a file. The UI is reset first, then the
            // screen is redrawn and the code waits 100 ms. After that the stop command is sent,
            // the link is disconnected, and timer1, which logStart stopped, is started again.
            timerLog.Enabled = false;
            buttonRec.Enabled = true;
            buttonPb.Visible = true;
            buttonPause.Visible = false;
            buttonStop.Enabled = false;
            if (formCam != null)
            {
                formCam.endRec();
            }
            buttonDataSave.Text = "DATA SAVE";
            buttonDataSave.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            Refresh();
            Thread.Sleep(100);

            serialComm.sendFskLogSeamlessStopCommand();
            FormPrefComm_commDisconnect();
            timer1.Enabled = true;
        }

        // 保存終了
        private void logStop()
        {
            // In SD log mode, stop only sends the request flag. Buttons and files are left
            // untouched.
            if(setparam.is2AntIfData && setparam.isSdLog)
            {
                sdlogStop();
                return;
            }

            // A paused recording is also stopped here, because is_rec_pause counts as being in
            // recording.
            if(serialComm.Is_save_mode || is_rec_pause)
            {
                if (formCam != null)
                {
                    formCam.endRec();
                }
                // Saving stops before the file is checked, and the 100 ms pause after the redraw
                // gives the writer time to finish before the file's existence is tested.
                timerLog.Enabled = false;
                buttonDataSave.Text = "DATA SAVE";
                serialComm.setSaveMode(false);
                buttonDataSave.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
                Refresh();
                System.Threading.Thread.Sleep(100);

                // Renaming and conversion run only when the current save file exists. For a
                // divided log this is the current numbered part.
                if (System.IO.File.Exists(serialComm.SSaveFileName))
                {
                    string dirName = Path.GetDirectoryName(serialComm.SSaveFileName);
                    string binFileName = Path.GetFileName(serialComm.SSaveFileName);
                    string binFileNameBase = Path.GetFileName(serialComm.SSaveFileNameBase);
                    // Removes the trailing "_" that logStart added to the base. For example,
                    // ".../abc_" becomes "abc".
                    binFileNameBase = binFileNameBase.Substring(0, binFileNameBase.Length - 1);
                    FormBinFileName formBinFileName;
                    // The seamless branch sends the stop command before the name dialog opens, and
                    // sends it again after the conversion.
                    if (setparam.fskLogSeamlessEnable && setparam.fskLogSeamless)
                    {
                        serialComm.sendFskLogSeamlessStopCommand();
                        // The name offered in the dialog is the file name with the text "binif"
                        // replaced by "bin".
                        string newbinName = binFileName.Replace("binif", "bin");
                        formBinFileName = new FormBinFileName();
                        formBinFileName.BinFileName = newbinName;
                        formBinFileName.SSaveFileNameBase = binFileNameBase;
                        formBinFileName.SSaveFileNameSuffix = serialComm.SSaveFileNameSuffix;
                        formBinFileName.setSetParam = setparam;
                        formBinFileName.ShowDialog();

                        if (setparam.isLogDivide)
                        {
                            // Numbered parts are visited from 00000000 upward until the first
                            // missing number. Each part becomes <chosen name>_NNNNNNNN.bin in the
                            // same folder. An exception for one part skips only that part.
                            for (int num = 0; num < 100000000; num++)
                            {
                                string tfname = dirName + Path.DirectorySeparatorChar + binFileNameBase + "_" + num.ToString("00000000") + serialComm.SSaveFileNameSuffix;
                                if (!File.Exists(tfname))
                                {
                                    break;
                                }
                                try
                                {
                                    fskSeamless.BinFileName = tfname;
                                    fskSeamless.MakeFileName = dirName + Path.DirectorySeparatorChar + formBinFileName.BinFileName + "_" + num.ToString("00000000") + ".bin";
                                    fskSeamless.convBinFile();
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        else
                        {
                            // An undivided seamless log is converted in one step into <chosen
                            // name>.bin next to the source file.
                            fskSeamless.BinFileName = dirName + Path.DirectorySeparatorChar + binFileName;
                            fskSeamless.MakeFileName = dirName + Path.DirectorySeparatorChar + formBinFileName.BinFileName + ".bin";
                            fskSeamless.convBinFile();
                        }

                        serialComm.sendFskLogSeamlessStopCommand();
                        // Restores the link state and timer1 that logStart changed for seamless
                        // logging.
                        FormPrefComm_commDisconnect();

                        timer1.Enabled = true;

                    }
                    else
                    {
                        // The dialog can change BinFileName. The result is used both as the new
                        // folder name and as the new file base.
                        formBinFileName = new FormBinFileName();
                        formBinFileName.BinFileName = binFileName;
                        formBinFileName.SSaveFileNameBase = binFileNameBase;
                        formBinFileName.SSaveFileNameSuffix = serialComm.SSaveFileNameSuffix;
                        formBinFileName.setSetParam = setparam;
                        formBinFileName.ShowDialog();
                        string newbinName = formBinFileName.BinFileName;

                        // The last folder level is replaced with the chosen name, and newDir keeps
                        // a trailing separator, so file names are appended to it directly. Mono's
                        // Path.GetDirectoryName returns '/', so both separators are split and the
                        // platform's one is joined. If the move fails, newDir may not exist and the
                        // renames that follow find no files; after a move dirName names the moved
                        // folder, for the CSV below.
                        string[] newFolder = dirName.Split('\\', '/');
                        // Example: the dirName "D:\log\x" splits into "D:", "log" and "x". The
                        // last part is replaced by the chosen name n, and the join gives
                        // "D:\log\n\" with Windows separators.
                        newFolder[newFolder.Length - 1] = newbinName;
                        StringBuilder sb = new StringBuilder();
                        string newDir;
                        for (int i = 0; i < newFolder.Length; i++)
                        {
                            sb.Append(newFolder[i] + Path.DirectorySeparatorChar);
                        }
                        newDir = sb.ToString();

                        try
                        {
                            System.IO.Directory.Move(dirName, newDir);
                            dirName = newDir.TrimEnd(Path.DirectorySeparatorChar);

                        }
                        catch (Exception ex)
                        {
                        }
                        // Files are renamed only when the chosen name differs from the old base.
                        // The folder move above is tried in either case.
                        if (newbinName.CompareTo(binFileNameBase) != 0)
                        {
                            if (setparam.isLogDivide)
                            {
                                // Numbered parts in newDir are renamed in order until the first
                                // missing number. SSaveFileName ends up naming the last part that
                                // was renamed, and that is the name the info CSV step uses.
                                for (int num = 0; num < 100000000; num++)
                                {
                                    string tfname = newDir + binFileNameBase + "_" + num.ToString("00000000") + serialComm.SSaveFileNameSuffix;
                                    if (!File.Exists(tfname))
                                    {
                                        break;
                                    }
                                    try
                                    {
                                        string newname = newDir + newbinName + "_" + num.ToString("00000000") + serialComm.SSaveFileNameSuffix;
                                        File.Move(tfname, newname);
                                        serialComm.SSaveFileName = newname;
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // An undivided log has a single file named base plus suffix, and
                                // it is renamed to the chosen name with the same suffix.
                                string tfname = newDir + binFileNameBase + serialComm.SSaveFileNameSuffix;
                                if (File.Exists(tfname))
                                {
                                    try
                                    {
                                        string newname = newDir + newbinName + serialComm.SSaveFileNameSuffix;
                                        File.Move(tfname, newname);
                                        tfname = newname;
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                                // The .avi is looked up under the old name, whether or not the
                                // bin rename worked.
                                string avifname = (newDir + binFileNameBase + serialComm.SSaveFileNameSuffix).Replace(".bin", ".avi");
                                if (File.Exists(avifname))
                                {
                                    try
                                    {
                                        string newname = (newDir + newbinName + serialComm.SSaveFileNameSuffix).Replace(".bin", ".avi");

                                        File.Move(avifname, newname);
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                }
                                // The saved file name is updated so that the CSV step below reads
                                // the renamed file.
                                serialComm.SSaveFileName = tfname;
                            }
                        }
                        // Functions such as FFT are not needed in INFOmode mode since INFO is already FFT data.

                        if (setparam.isInfoLogMode || setparam.isInfoLogModeFsk)
                        {
                            if (setparam.isLogDivide)
                            {
                                MakeCsvSep mkCsvSep = new MakeCsvSep();
                                mkCsvSep.SetSetparam = setparam;
                                mkCsvSep.SetRadarProc = radarProc;
                                mkCsvSep.RangeInterval = setparam.rangeInterval;
                                mkCsvSep.BinFileName = serialComm.SSaveFileName;
                                mkCsvSep.writeCsvInfo();
                            }
                            else
                            {
                                MakeCsv mkCsv = new MakeCsv();
                                mkCsv.SetSetparam = setparam;
                                mkCsv.SetRadarProc = radarProc;
                                mkCsv.RangeInterval = setparam.rangeInterval;
                                mkCsv.BinFileName = serialComm.SSaveFileName;
                                mkCsv.writeCsvInfo();
                            }
                        }
                        else if (setparam.withCsvMake)
                        {
                            // The paths for the divided CSV start at part 00000000 under dirName.
                            // The code waits one second before reading, and then picks the FMCW
                            // writer (radarMode 0, either the normal or the all-data variant) or
                            // the FSK writer.
                            if (setparam.isLogDivide)
                            {
                                MakeCsvSep mkCsvSep = new MakeCsvSep();
                                mkCsvSep.SetSetparam = setparam;
                                mkCsvSep.SetRadarProc = radarProc;
                                mkCsvSep.RangeInterval = setparam.rangeInterval;
                                // These CSV paths use dirName, which names the moved folder after a
                                // successful move.
                                mkCsvSep.BinFileName = dirName + Path.DirectorySeparatorChar + newbinName + "_00000000" + serialComm.SSaveFileNameSuffix;
                                mkCsvSep.SSaveFileNameBase = dirName + Path.DirectorySeparatorChar + newbinName;
                                mkCsvSep.SSaveFileNameSuffix = serialComm.SSaveFileNameSuffix;
                                System.Threading.Thread.Sleep(1000);
                                if (setparam.radarMode == 0)
                                {
                                    if(!setparam.isAllCsvMake)
                                    {
                                        mkCsvSep.writeCsv();
                                    }
                                    else
                                    {
                                        mkCsvSep.writeCsvAll(setparam.isAllCsvMake);
                                    }
                                }
                                else
                                {
                                    mkCsvSep.writeCsvFsk();
                                }
                            }
                            else
                            {
                                // The undivided CSV reads the single renamed file under dirName,
                                // after the same one-second wait and with the same choice of
                                // writer.
                                MakeCsv mkCsv = new MakeCsv();
                                mkCsv.SetSetparam = setparam;
                                mkCsv.SetRadarProc = radarProc;
                                mkCsv.RangeInterval = setparam.rangeInterval;
                                mkCsv.BinFileName = dirName + Path.DirectorySeparatorChar + newbinName + serialComm.SSaveFileNameSuffix;
                                System.Threading.Thread.Sleep(1000);
                                if (setparam.radarMode == 0)
                                {
                                    if (!setparam.isAllCsvMake)
                                    {
                                        mkCsv.writeCsv();
                                    }
                                    else
                                    {
                                        mkCsv.writeCsvAll(setparam.isAllCsvMake);
                                    }
                                }
                                else
                                {
                                    mkCsv.writeCsvFsk();
                                }
                            }
                        }
                    }
                }
                else if (setparam.fskLogSeamlessEnable && setparam.fskLogSeamless)
                {
                    // A seamless log that received nothing has no file to convert.
                    fskLogStop();
                }

                // The buttons are restored on every recording path, including a stop with no file
                // on disk.
                buttonRec.Enabled = true;
                buttonPb.Visible = true;
                buttonPause.Visible = false;
                buttonStop.Enabled = false;
                return;
            }
            else if (serialComm.Is_pb)
            {
                // To stop playback, the thread is ended and the saved parameters are restored.
                // pbEndProc restores them again and resets the buttons, and then endPbThread is
                // called a second time.
                serialComm.endPbThread();
                pbRestore();

                this.pbEndProc();
                serialComm.endPbThread();
            }
        }


        private void pbEndProc()
        {
            // Invoke runs the button reset on the form's UI thread, so this method works whether
            // it is called from the UI thread or from another thread.
            pbRestore();
            this.Invoke(new delegate_pbEndSetButton(pbEndSetButton));
        }

        private void pbEndSetButton()
        {
            buttonRec.Enabled = true;
            buttonPb.Visible = true;
            buttonPause.Visible = false;
            buttonStop.Enabled = false;

        }

        private void cSVConverterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only one converter window is open at a time. The reference is kept while the window
            // is open, and FormClosed clears it so the menu creates a new one next time.
            if (formCsvConverter == null)
            {
                formCsvConverter = new FormCsvConverter();
                formCsvConverter.MdiParent = this;
                formCsvConverter.SetSetparam = setparam;
                formCsvConverter.SetRadarProc = radarProc;
                formCsvConverter.FormClosed += new FormClosedEventHandler(FormCsvConverter_FormClosed);
                formCsvConverter.Show();
            }
        }

        private void FormCsvConverter_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Clearing the reference allows cSVConverterToolStripMenuItem_Click to open a fresh
            // window.
            formCsvConverter = null;

        }

        private void iFToCSVConverterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same single-window pattern as the CSV converter, cleared by
            // FormIf2CsvConverter_FormClosed.
            if (formIf2CsvConverter == null)
            {
                formIf2CsvConverter = new FormIf2CsvConverter();
                formIf2CsvConverter.MdiParent = this;
                formIf2CsvConverter.SetSetparam = setparam;
                formIf2CsvConverter.SetRadarProc = radarProc;
                formIf2CsvConverter.FormClosed += new FormClosedEventHandler(FormIf2CsvConverter_FormClosed);
                formIf2CsvConverter.Show();
            }
        }

        private void FormIf2CsvConverter_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            formIf2CsvConverter = null;

        }




        private void radioButtonFftGui_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButtonFFtRadar_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxGuiFftDataNum_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboBoxGuiFftSize_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void comboBoxRadarFftDataNum_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboBoxRadarFftSize_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        // 変更要求を反映させる
        private void SerialComm_checkRawDataSize()
        {
            // IF mode always turns on GUI FFT and takes the size from the table: index 3 (1024) by
            // default, or index 4 (2048) when GuiFftDataSize is 4. In other modes a pending resize
            // request is applied once, and the flag is cleared before setRawDatasize runs.
            if (setparam.isIfMode)
            {
                int[] bufsize = { 128, 256, 512, 1024, 2048 };
                setparam.isGuiFft = true;
                int size = 3;
                if (setparam.GuiFftDataSize == 4)
                {
                    size = 4;
                }
                radarProc.RawDataSize = bufsize[size];
            }
            else
            {
                if (reqRawDataResize)
                {
                    reqRawDataResize = false;
                    setRawDatasize();
                }
            }
        }

        private void setRawDatasize()
        {
            // FSK always uses 16385 with 256 raw points and GUI FFT turned on.
            if (setparam.radarMode == 1)
            {
                radarProc.RawDataSize = 16385;
                setparam.isRawNum = 256;
                setparam.isGuiFft = true;
            }
            else
            {
                // FMCW with GUI FFT uses 256 in IF raw mode, 6244 with 512 raw points when
                // GuiFftDataSize is 512, and otherwise 3172 (single antenna) or 4196 (two
                // antennas) with 256 raw points. FMCW without GUI FFT keeps the current
                // RawDataSize.
                if (setparam.isGuiFft)
                {
                    if (setparam.isIfRawMode)
                    {
                        radarProc.RawDataSize = 256;
                        setparam.isRawNum = 256;
                    }
                    else
                    {
                        if (setparam.GuiFftDataSize == 512)
                        {
                            radarProc.RawDataSize = 6244;
                            setparam.isRawNum = 512;
                        }
                        else
                        {
                            if (setparam.is2AntIfData == false)
                            {
                                radarProc.RawDataSize = 3172;
                            }
                            else
                            {
                                radarProc.RawDataSize = 4196;
                            }
                            setparam.isRawNum = 256;
                        }
                    }
                }
            }
            // Whichever branch ran, radarProc recomputes its sizes and an open IF window rescales
            // its X axis.
            radarProc.setDataSize();
            if (formIf != null)
            {
                formIf.setXScale();
            }
        }






        private void buttonFile_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.FileName = setparam.sPbFileName;
            // The dialog opens in the folder of the current playback file.
            string dirName = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(setparam.sPbFileName));
            ofd.InitialDirectory = dirName;
            // The file filter follows the mode: ".if" for IF binaries, ".bin" for FMCW, and ".bin"
            // or ".csv" for FSK.
            if (setparam.isIfBin)
            {
                ofd.Filter = "bin file(*.if)|*.if|all files(*.*)|*.*";
            }
            else if (setparam.radarMode == 0)
            {
                ofd.Filter = "bin file(*.bin)|*.bin|all files(*.*)|*.*";
            }
            else
            {
                ofd.Filter = "data file(*.bin;*.csv)|*.bin;*.csv|bin file(*.bin)|*.bin|csv file(*.csv)|*.csv|all files(*.*)|*.*";
            }
            ofd.FilterIndex = 1;
            ofd.Title = "Please select a file.";
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string pHistFileName = ofd.FileName;

                // "2fcw_" is replaced by "fsk_if_" only in the file name part, not in the folder.
                // If the resulting file does not exist, setpbMaxPos skips the scan.
                string FolderHistFileName = Path.GetFileName(pHistFileName).Replace("2fcw_", "fsk_if_");
                pHistFileName = Path.GetDirectoryName(pHistFileName) + Path.DirectorySeparatorChar + FolderHistFileName;

                setparam.sPbFileName = pHistFileName;
                textBoxDataFileName.Text = pHistFileName;

                setpbMaxPos();

            }
        }

        // PBファイル指定後に呼ばれる
        private void setpbMaxPos()
        {
            // Every scan starts from the defaults: old bin format, read size 3172, start position
            // 0, empty trim range, no FSK CSV and single antenna. A branch below overrides only
            // what it detects.
            serialComm.IsOldBin = true;
            serialComm.BinReadSize = 3172;
            setparam.pbstartpos = 0;
            if (form3dHist != null)
            {
                form3dHist.XHistStart = 0;
            }
            setparam.is4Phase = false;
            trim.Startpos = 0;
            trim.Endpos = 0;
            serialComm.IsFskCsv = false;
            string fsk_tmpstr = "";
            setparam.is2AntIfData = false;


            if (System.IO.File.Exists(setparam.sPbFileName))
            {
                string fname = System.IO.Path.GetFileName(setparam.sPbFileName);

                // ifの場合
                if (setparam.isIfBin)
                {
                    // An IF binary is a chain of records. Each starts with an 8-byte header whose
                    // first byte is '$' and whose byte 3 counts 1024-byte blocks. For example,
                    // byte 3 equal to 2 puts the next record 2056 bytes further on. A record start
                    // without '$' sets the count to 0.
                    maxcount = 0;
                    using (System.IO.FileStream fs = new System.IO.FileStream(setparam.sPbFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        long fileLength = fs.Length;
                        int ofs = 0;
                        while (true)
                        {
                            if (fileLength <= ofs)
                            {
                                break;
                            }
                            fs.Seek(ofs, System.IO.SeekOrigin.Begin);
                            Byte[] buf = new Byte[8];
                            fs.Read(buf, 0, buf.Length);
                            if (buf[0] != '$')
                            {
                                maxcount = 0;
                                break;
                            }
                            ofs += ((1024 * (buf[3])) + 8);
                            maxcount++;
                        }
                    }

                    serialComm.PbMaxPos = maxcount - 1;
                    serialComm.PbCount = 0;
                    serialComm.IsSetPbStartPos = true;
                    // readPbData reads a first record, and its return value becomes the start
                    // position used for the track bar minimum and the trim start.
                    setparam.pbstartpos = serialComm.readPbData(false, false, 1);
                }
                else if (setparam.isInfoLogMode || setparam.isInfoLogModeFsk)
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(setparam.sPbFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        long fileLength = fs.Length;
                        ProcInfo pinfo = new ProcInfo();
                        // Info logs hold fixed 66-byte records after the header offset. For
                        // example, with an offset of 100 and a length of 760, (760-100)/66 gives
                        // 10 records and PbMaxPos 9. A partial record at the end is not counted.
                        int ofs = pinfo.searchHeader(setparam.sPbFileName, setparam);
                        serialComm.PbOfs = ofs;
                        maxcount = (int)((fileLength - ofs) / 66);
                        serialComm.PbMaxPos = maxcount - 1;
                        serialComm.PbCount = 0;
                        serialComm.IsSetPbStartPos = true;
                        setparam.pbstartpos = serialComm.readPbData(false, false, 1);
                    }
                }
                // FSK
                else if (fname.EndsWith(".csv"))
                {
                    serialComm.IsFskCsv = true;
                    System.IO.StreamReader sr = new System.IO.StreamReader(setparam.sPbFileName, Encoding.Default);
                    string csvStr = string.Empty;
                    int csvnum = 0;
                    // Every line is counted, and only the first line is split. Its column 0 is
                    // taken as the date text and column 1 as the FSK width, so the first line
                    // needs at least two columns.
                    while (sr.Peek() >= 0)
                    {
                        string rline = sr.ReadLine();
                        if (csvnum == 0)
                        {
                            string[] s = rline.Split(',');
                            for (int i = 0; i < s.Length; i++)
                            {
                                csvStr = s[0];
                                fsk_tmpstr = s[1];
                            }
                        }
                        csvnum++;
                    }
                    sr.Close();

                    // The width is stored in kHz, so "500kHz" gives 500 and "2MHz" gives 2000.
                    // Text with neither unit leaves fsk_width unchanged.
                    if (fsk_tmpstr.IndexOf("kHz") != -1)
                    {
                        setparam.fsk_width = int.Parse(fsk_tmpstr.Replace("kHz", ""));
                    }
                    else if (fsk_tmpstr.IndexOf("MHz") != -1)
                    {
                        setparam.fsk_width = int.Parse(fsk_tmpstr.Replace("MHz", "")) * 1000;
                    }
                    serialComm.PbCount = 0;
                    serialComm.IsSetPbStartPos = true;
                    setparam.pbstartpos = serialComm.readPbData(false, false, 1);

                    DateTime CsvDt;

                    // The first column must parse as a date. The record count is the number of
                    // lines, first line included.
                    CsvDt = System.DateTime.Parse(csvStr);
                    maxcount = csvnum;
                }
                // seamless file ではない
                else if (setparam.sPbFileName.LastIndexOf(".binif") < 0)
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(setparam.sPbFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        if (fs.Length >= 8)
                        {
                            Byte[] buf = new Byte[8];
                            fs.Read(buf, 0, 8);
                            try
                            {
                                // The first 8 bytes are read as a DateTime. A year after 1900
                                // marks the newer format, whose next int32 is a type code. A value
                                // that FromBinary rejects leaves the old-format defaults.
                                System.DateTime dt = DateTime.FromBinary((long)BitConverter.ToUInt64(buf, 0));
                                if (1900 < dt.Year)
                                {
                                    byte[] buf2 = new Byte[4];
                                    fs.Read(buf2, 0, buf2.Length);
                                    int info = BitConverter.ToInt32(buf2, 0);
                                    // 0x301 selects 16397. Otherwise the digit masked by 0xf00
                                    // decides: 0x400 selects 4208 and 0x500 selects 1136, both
                                    // two-antenna, and any other code selects 3184. For example,
                                    // 0x402 & 0xf00 is 0x400, so the record size is 4208.
                                    if (info == 0x301)
                                    {
                                        // FMCW DUAL ANT
                                        serialComm.BinReadSize = 16397;
                                        setparam.is2AntIfData = true;
                                    }
                                    else if ((info & 0xf00) == 0x400)
                                    {
                                        // FMCW DUAL ANT (Raw Data : 512)
                                        serialComm.BinReadSize = 4208;
                                        setparam.is2AntIfData = true;
                                    }
                                    else if ((info & 0xf00) == 0x500)
                                    {
                                        // FMCW DUAL ANT (Raw Data : 128) FSK
                                        serialComm.BinReadSize = 1136;
                                        setparam.is2AntIfData = true;
                                    }
                                    else
                                    {
                                        serialComm.BinReadSize = 3184;
                                    }
                                    serialComm.IsOldBin = false;
                                    serialComm.PbCount = 0;
                                    serialComm.IsSetPbStartPos = true;
                                    setparam.pbstartpos = serialComm.readPbData(false, false, 1);
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }


                        if (setparam.radarMode == 1)
                        {
                            // For FSK the count is (length - 112) / record size + 1. For example,
                            // with 3184-byte records and a length of 112 + 31840, the count is 11.
                            // Math.Max keeps the seek at or after byte 112 when the count is below
                            // 2.
                            maxcount = (int)((fs.Length - 112) / serialComm.BinReadSize) + 1;
                            if (setparam.isInfoLogModeFsk == true)
                            {
                            }
                            else
                            {
                                // The end time is read from the first 8 bytes of record maxcount-2
                                // and passed to the open FSK history windows.
                                fs.Seek(112 + (long)Math.Max(0, maxcount - 2) * serialComm.BinReadSize, System.IO.SeekOrigin.Begin);
                                Byte[] buf = new Byte[8];
                                fs.Read(buf, 0, buf.Length);
                                fskEndTm = DateTime.FromBinary((long)BitConverter.ToUInt64(buf, 0));

                                setFskHistEndTm();
                            }
                        }
                        else
                        {
                            // FMCW has no leading block, so the count is length / record size. For
                            // example, 31840 / 3184 gives 10.
                            maxcount = (int)(fs.Length / serialComm.BinReadSize);
                        }
                        fs.Close();
                    }
                }
            }

            // The track bar runs from the start position to maxcount-1, but never below the start.
            // For example, maxcount 10 and start 3 give the range 3 to 9.
            trackBarPos.Minimum = setparam.pbstartpos;
            if ((maxcount - 1) < setparam.pbstartpos)
            {
                trackBarPos.Maximum = setparam.pbstartpos;
            }
            else
            {
                trackBarPos.Maximum = maxcount - 1;
            }
            trackBarPos.Value = setparam.pbstartpos;

            trim.Startpos = setparam.pbstartpos;
            trim.Endpos = maxcount - 1;


            // Both trim boxes range over the records after the start, so maxcount 10 and start 3
            // give 6. The value is raised to the control's minimum if it is lower. Trim start is
            // set to its minimum and trim end to its maximum.
            int tempMax = maxcount - setparam.pbstartpos - 1;
            if (tempMax < this.numericUpDownTrimStart.Minimum)
            {
                tempMax = (int)this.numericUpDownTrimStart.Minimum;  // ファイルの位置によって変動はしない
            }
            numericUpDownTrimStart.Maximum = tempMax;
            numericUpDownTrimStart.Value = numericUpDownTrimStart.Minimum;

            tempMax = maxcount - setparam.pbstartpos - 1;
            if (tempMax < this.numericUpDownTrimEnd.Minimum)
            {
                tempMax = (int)this.numericUpDownTrimEnd.Minimum;  // ファイルの位置によって変動はしない
            }
            numericUpDownTrimEnd.Maximum = tempMax;
            numericUpDownTrimEnd.Value = numericUpDownTrimEnd.Maximum;


            if (formCam != null)
            {
                // The camera gets the last record index as its frame count.
                formCam.PbFrameNum = maxcount - 1;
                formCam.moviePbInit();
            }

            // The position is set before the histories are built. make3dHist may then set PbCount
            // to 1.
            setPbPos(setparam.pbstartpos);
            make3dHist();

        }

        private void setFskHistEndTm()
        {
            // Each FSK history window that is open receives the end time found by setpbMaxPos.
            if (formHistFskRange != null)
            {
                formHistFskRange.FskEndTm(fskEndTm);
            }
            if (formHistFskAngle != null)
            {
                formHistFskAngle.FskEndTm(fskEndTm);
            }
            if (formHistFskSpeed != null)
            {
                formHistFskSpeed.FskEndTm(fskEndTm);
            }
            if (formHistFskLevel != null)
            {
                formHistFskLevel.FskEndTm(fskEndTm);
            }

        }


        private void make3dHist()
        {
            // History data is built only when at least one window that uses it is open. The shared
            // list is then given to each of those windows.
            bool tmpLoading = false;

            // FMCW LINE GRAPH
            if (formHistFmcwRange != null)
            {
                formHistFmcwRange.dispLoadingOn();
                tmpLoading = true;
            }
            if (formHistFmcwAngle != null)
            {
                formHistFmcwAngle.dispLoadingOn();
                tmpLoading = true;
            }

            if(tmpLoading)
            {
                // PbCount is set to 1 after the FMCW history is built, replacing the position that
                // setPbPos stored.
                makeFskHistoryData.makeFmcwHistData(maxcount);
                serialComm.PbCount = 1;
            }


            // FMCW LINE GRAPH
            if (formHistFmcwRange != null)
            {
                formHistFmcwRange.makeHistPicFmcw(maxcount, makeFskHistoryData.FmcwHistlist);
            }
            if (formHistFmcwAngle != null)
            {
                formHistFmcwAngle.makeHistPicFmcw(maxcount, makeFskHistoryData.FmcwHistlist);
            }






            // The 3D history windows draw directly from maxcount and need no shared list.
            if (form3dHist != null)
            {
                form3dHist.makeHistPic(maxcount);
            }
            if (form3dHistFskRange != null)
            {
                form3dHistFskRange.makeHistPic(maxcount);
            }
            if (form3dHistFskAngle != null)
            {
                form3dHistFskAngle.makeHistPic(maxcount);
            }
            tmpLoading = false;
            // The FSK line graphs use the same sequence: show loading, build the data once, then
            // draw in each open window.
            if (formHistFskRange != null)
            {
                formHistFskRange.dispLoadingOn();
                tmpLoading = true;
            }
            if (formHistFskAngle != null)
            {
                formHistFskAngle.dispLoadingOn();
                tmpLoading = true;
            }
            if (formHistFskSpeed != null)
            {
                formHistFskSpeed.dispLoadingOn();
                tmpLoading = true;
            }
            if (formHistFskLevel != null)
            {
                formHistFskLevel.dispLoadingOn();
                tmpLoading = true;
            }

            if(tmpLoading)
            {
                makeFskHistoryData.makeFskHistData(maxcount);
            }

            if (formHistFskRange != null)
            {
                formHistFskRange.makeHistPicFsk(maxcount, makeFskHistoryData.FskHistlist);
            }
            if (formHistFskAngle != null)
            {
                formHistFskAngle.makeHistPicFsk(maxcount, makeFskHistoryData.FskHistlist);
            }
            if (formHistFskSpeed != null)
            {
                formHistFskSpeed.makeHistPicFsk(maxcount, makeFskHistoryData.FskHistlist);
            }
            if (formHistFskLevel != null)
            {
                formHistFskLevel.makeHistPicFsk(maxcount, makeFskHistoryData.FskHistlist);
            }
            if (formHist != null)
            {
                formHist.makeHistPic(maxcount);
            }
        }


        // PB出力開始
        private void buttonPb_Click(object sender, System.EventArgs e)
        {
            // Playback starts only when it is not already running and the chosen file exists.
            if (!serialComm.Is_pb)
            {
                if (System.IO.File.Exists(setparam.sPbFileName))
                {
                    // The parameters are saved before the thread starts, so stopping can restore
                    // them.
                    pbStore();


                    if (formCam != null)
                    {
                        formCam.moviePbInit();
                    }

                    // When the position has reached the end of the track bar, the file is scanned
                    // again, which resets the position to the start.
                    if (serialComm.PbCount >= trackBarPos.Maximum)
                    {
                        setpbMaxPos();
                    }


                    serialComm.startComThread();
                    buttonRec.Enabled = false;
                    buttonPb.Visible = false;
                    buttonPause.Visible = true;
                    buttonStop.Enabled = true;
                }
            }
        }

        // タイムライン
        // n : サンプル数
        private void setPbPos(int n)
        {
            // n is limited only at the top. For example, with a maximum of 9, a request for 12
            // goes to 9.
            if (trackBarPos.Maximum < n)
            {
                n = trackBarPos.Maximum;
            }
            trackBarPos.Value = n;
            serialComm.PbCount = n;


            if (form3dHist != null)
            {
                form3dHist.bmpLine();
            }
            if (form3dHistFskRange != null)
            {
                form3dHistFskRange.bmpLine();
            }
            if (form3dHistFskAngle != null)
            {
                form3dHistFskAngle.bmpLine();
            }
            if (formCam != null)
            {
                // The camera frame is counted from the start position, so with n 12 and start 3
                // the frame is 9.
                formCam.moviePbSet(serialComm.PbCount - setparam.pbstartpos);
            }
        }

        // 接続動作
        private void connectProc()
        {
            // Thin wrapper around the connect handler of the communication settings.
            FormPrefComm_commConnect();
        }

        // 切断動作
        private void disconnectProc()
        {
            FormPrefComm_commDisconnect();
        }

        // 試験　PB移動
        private void trackBarPos_Scroll(object sender, System.EventArgs e)
        {
            // Moves to the dragged position and then reads that record so the displays show it.
            System.Windows.Forms.TrackBar trackBar = (System.Windows.Forms.TrackBar)sender;
            setPbPos(trackBar.Value);
            serialComm.readPbData(true, true, 1);
        }

        private void judgeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (formPrefJudge == null)
            {
                // Same single-window pattern as the converters, cleared by
                // FormPrefJudge_FormClosed.
                formPrefJudge = new FormPrefJudge();
                formPrefJudge.MdiParent = this;
                formPrefJudge.setSetParam = setparam;
                formPrefJudge.FormClosed += new FormClosedEventHandler(FormPrefJudge_FormClosed);
                formPrefJudge.Show();
            }

        }
        private void FormPrefJudge_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            formPrefJudge = null;

        }


        private void targetListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formTargetOpen();
        }

        private void sliderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formSliderOpen();
        }

        private void checkBoxRangeMinus_CheckedChanged(object sender, EventArgs e)
        {
            // Events that arrive before loadEnd is set are ignored, so setup does not write this
            // setting.
            if (loadEnd == false)
            {
                return;
            }
            System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)sender;
            setparam.isXMinus = cb.Checked;
            setRangeDisp();
        }

        private void iNFOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formInfoOpen();
        }

        private void windowToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            // Holding Shift while the Window menu opens shows the INFO and slider items.
            // DropDownClosed hides them again.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                iNFOToolStripMenuItem.Visible = true;
                sliderToolStripMenuItem.Visible = true;
            }
        }

        private void windowToolStripMenuItem_DropDownClosed(object sender, System.EventArgs e)
        {
            iNFOToolStripMenuItem.Visible = false;
            sliderToolStripMenuItem.Visible = false;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

}
