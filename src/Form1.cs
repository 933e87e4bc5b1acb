/*
 * Runs the radar tool's main window. It loads the saved settings object, builds the serial link,
 * radar processing and FFT objects around that one shared Setparam instance, and reopens the child
 * windows recorded at the last exit. When the radar reports its model and firmware through
 * SerialComm or IfRaw, SerialComm_setVerDisp decides which gain, power and mode menus appear,
 * writes model-dependent defaults into setparam and sends the saved gains to the device. Each
 * child window is held in its own field, which is non-null only while the window is open: each
 * open method does nothing when its field is set, and each FormClosed handler clears it. A timer
 * repaints all child windows and tracks the playback position, and on closing, the window
 * positions and open flags go back into setparam before it is written as XML.
 */
namespace PSR_STD_GUI2
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        public delegate void delegate_pbEndSetButton();

        /// <summary>
        /// The single settings object shared by reference with every processing object and child
        /// window. Form1_Load may replace it with the deserialized copy, so the file has to be read
        /// before any other object receives this reference. If it were replaced later, the objects
        /// already given it would keep the old instance.
        /// </summary>
        private Setparam setparam = new Setparam();
        private SerialComm serialComm;
        private RadarProc radarProc;
        private FftProcess fftProcess;
        private Trim trim;
        private BinBackup binBackup;
        private FskSeamless fskSeamless;
        private IfRaw ifRaw;
        private MakeFskHistoryData makeFskHistoryData;

        private FormCam formCam;
        private FormPpi formPpi;
        private FormLevelMeter formLevelMeter;
        private FormRange formFskAngle;
        private FormRange formFskRange;
        private FormRange formFskLevel;
        private FormSpeed formFskSpeed;
        private Form3dHist form3dHist;
        private Form3dHist form3dHistFskRange;
        private Form3dHist form3dHistFskAngle;
        private FormPrefJudgeOut formPrefJudgeOut;
        private FormPrefJudge formPrefJudge;
        private FormCsvConverter formCsvConverter;
        private FormIf2CsvConverter formIf2CsvConverter;
        private FormIf formIf;
        private FormIf formIfFsk;
        private Form3dHist formHist;
        private FormHistLine formHistFskRange;
        private FormHistLine formHistFskAngle;
        private FormHistLine formHistFskSpeed;
        private FormHistLine formHistFskLevel;
        private FormHistLine formHistFmcwRange;
        private FormHistLine formHistFmcwAngle;
        private FormSpec formSpec;
        private FormSpec formSpecDiff;
        private FormSpec formMovDiff;
        private FormSpec formSpecFsk;
        private FormTarget formTarget;
        private FormTarget formTargetFsk;
        private FormTarget formInfo;
        private FormRange formRange;
        private FormRange formLevel;
        private FormSlider formSlider;
        private FormJudge formJudge;
        private FormPrefComm formComm;
        private FormPrefComm formCommFsk;
        private FormPrefJudgeOut formPortOutGui;
        private FormMaintenanceFsk formMaintenanceFsk;

        /// <summary>
        /// Parsed firmware version as major, minor and patch. SerialComm_setVerDisp sets the first
        /// entry to -1 when no version could be read, and the gain command and tx-power tests treat
        /// a negative major as unknown.
        /// </summary>
        private int[] radarVer = new int[3];
        /// <summary>
        /// Menu items of the 6911 gain menu, in the order their list index maps to
        /// setparam.IfGain6911 once gain6911Ofs is added. The list is built only once, by the first
        /// model detection that needs it; later detections leave the list and gain6911Ofs as they
        /// are.
        /// </summary>
        private System.Collections.Generic.List<ToolStripMenuItem> ifGain6911List;
        /// <summary>
        /// Added to a list index to get the stored gain value. It is 0 when all eight items are
        /// listed, and 4 for PSR905, whose list starts at the fifth item.
        /// </summary>
        private int gain6911Ofs;
        private int mentIfGainSel;
        /// <summary>
        /// Selects where ifGainToolStripMenuItem_Click stores a chosen gain. A value of 0 writes
        /// setparam.bgt24IfGain; any other value writes setparam.psr148IfGain and forces the old
        /// gain command.
        /// </summary>
        private int ifgainsel;
        private bool isIfDispEnable;
        private bool is4PhaseSelEnable;
        private bool isSweep4PhaseSel;
        private bool isPllSelEnable;
        private bool isMonopulse;
        /// <summary>
        /// Record count handed to the histogram windows as Datanum, and to makeHistPic when the
        /// trim range changes.
        /// </summary>
        private int maxcount;
        /// <summary>
        /// Folder of the executable. setparam.xml and the camera DLLs are looked up here, not in
        /// the current working directory.
        /// </summary>
        private string sCurrentDir;
        private bool reqRawDataResize;
        private bool is_rec_pause;
        private bool loadEnd;
        private DateTime fskEndTm;
        // averaging counts offered to the radar (g command), indexed by setparam.radarAveNum
        private object[] radarAveNumList = { 2, 4, 8, 16, 32, 64, 128, 256 };

        public Form1()
        {
            InitializeComponent();
            sCurrentDir = Application.StartupPath;
        }

        /// <summary>
        /// Full path of the settings file beside the executable, used for both loading and saving.
        /// </summary>
        private string setparamFileName
        {
            get { return Path.Combine(sCurrentDir, "setparam.xml"); }
        }

        /// <summary>
        /// Reads setparam.xml when present, creates the shared objects and hands them to each
        /// other, then reopens the windows that were open at the last exit.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Without the file, or when reading fails, setparam stays the default instance created
            // by its field initializer, so the program still starts with default values.
            if (File.Exists(setparamFileName))
            {
                try
                {
                    using (FileStream fs = new FileStream(setparamFileName, FileMode.Open, FileAccess.Read))
                    {
                        // XmlSerializer builds a new Setparam, and fields absent from the file
                        // keep the values a freshly constructed Setparam has.
                        setparam = (Setparam)new System.Xml.Serialization.XmlSerializer(typeof(Setparam)).Deserialize(fs);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("setparam.xml could not be read: " + ex.Message, "Error");
                }
            }
            // Order matters here. fftProcess must exist before radarProc is given it, and
            // radarProc before serialComm and makeFskHistoryData receive it, because each setter
            // takes the reference as it is at that moment.
            fftProcess = new FftProcess();
            radarProc = new RadarProc();
            radarProc.setSetParam = setparam;
            radarProc.SetFftProcess = fftProcess;
            serialComm = new SerialComm();
            serialComm.setSetParam = setparam;
            serialComm.SetRadarProc = radarProc;
            // All six SerialComm events are routed to this form. setVerDisp is the one that
            // reconfigures the menus for the connected model.
            serialComm.setVerDisp += new SerialComm.setVerDispHandler(SerialComm_setVerDisp);
            serialComm.setDetect += new SerialComm.setDetectHandler(SerialComm_setDetect);
            serialComm.saveMovie += new SerialComm.saveMovieHandler(SerialComm_saveMovie);
            serialComm.setFft += new SerialComm.setFftHandler(SerialComm_setFft);
            serialComm.reqPbEnd += new SerialComm.reqPbEndHandler(SerialComm_reqPbEnd);
            serialComm.checkRawDataSize += new SerialComm.checkRawDataSizeHandler(SerialComm_checkRawDataSize);
            trim = new Trim();
            binBackup = new BinBackup();
            makeFskHistoryData = new MakeFskHistoryData();
            makeFskHistoryData.setSetParam = setparam;
            makeFskHistoryData.setSerialComm = serialComm;
            makeFskHistoryData.SetRadarProc = radarProc;
            // Buffer and FFT sizes are set from the loaded settings before any window is reopened.
            setRawDatasize();
            setFft();
            textBoxDataFileName.Text = setparam.sPbFileName;
            checkBoxRangeMinus.Checked = setparam.isXMinus;
            // Marks that loading is finished. It is raised only after the controls above have
            // received their saved values.
            loadEnd = true;
            openWindow();
            // The timer starts last, so no repaint tick runs while objects and windows are still
            // being set up.
            timer1.Enabled = true;
        }

        /// <summary>
        /// Records which windows are open and where, then saves setparam.xml.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first, so no repaint tick runs while playback is ended, the
            // link is closed and the settings are written.
            timer1.Enabled = false;
            // A running playback thread is ended before the link is closed and the settings are
            // saved.
            if (serialComm.Is_pb)
            {
                serialComm.endPbThread();
            }
            // getFormPos returns false for a closed window and leaves its stored X and Y
            // untouched. A closed window therefore keeps the position recorded when it was last
            // open, and only its open flag becomes false.
            setparam.isFormSpecOpen = getFormPos(formSpec, ref setparam.formSpecX, ref setparam.formSpecY);
            setparam.isFormSpecDiffOpen = getFormPos(formSpecDiff, ref setparam.formSpecDiffX, ref setparam.formSpecDiffY);
            setparam.isFormMovDiffOpen = getFormPos(formMovDiff, ref setparam.formMovDiffX, ref setparam.formMovDiffY);
            setparam.isFormSpecFskOpen = getFormPos(formSpecFsk, ref setparam.formSpecFskX, ref setparam.formSpecFskY);
            setparam.isFormIfOpen = getFormPos(formIf, ref setparam.formIfX, ref setparam.formIfY);
            setparam.isFormIfFskOpen = getFormPos(formIfFsk, ref setparam.formIfFskX, ref setparam.formIfFskY);
            setparam.isFormCommOpen = getFormPos(formComm, ref setparam.formCommX, ref setparam.formCommY);
            setparam.isFormCommFskOpen = getFormPos(formCommFsk, ref setparam.formCommFskX, ref setparam.formCommFskY);
            setparam.isFormRangeOpen = getFormPos(formRange, ref setparam.formRangeX, ref setparam.formRangeY);
            setparam.isFormLevelOpen = getFormPos(formLevel, ref setparam.formLevelX, ref setparam.formLevelY);
            setparam.isFormTargetOpen = getFormPos(formTarget, ref setparam.formTargetX, ref setparam.formTargetY);
            setparam.isFormTargetFskOpen = getFormPos(formTargetFsk, ref setparam.formTargetFskX, ref setparam.formTargetFskY);
            setparam.isFormInfoOpen = getFormPos(formInfo, ref setparam.formInfoX, ref setparam.formInfoY);
            setparam.isFormSliderOpen = getFormPos(formSlider, ref setparam.formSliderX, ref setparam.formSliderY);
            setparam.isFormJudgeOpen = getFormPos(formJudge, ref setparam.formJudgeX, ref setparam.formJudgeY);
            setparam.isFormLevelMeterOpen = getFormPos(formLevelMeter, ref setparam.formLevelMeterX, ref setparam.formLevelMeterY);
            setparam.isFormCamOpen = getFormPos(formCam, ref setparam.formCamX, ref setparam.formCamY);
            setparam.isFormPpiOpen = getFormPos(formPpi, ref setparam.formPpiX, ref setparam.formPpiY);
            setparam.isFormFskAngleOpen = getFormPos(formFskAngle, ref setparam.formFskAngleX, ref setparam.formFskAngleY);
            setparam.isFormFskRangeOpen = getFormPos(formFskRange, ref setparam.formFskRangeX, ref setparam.formFskRangeY);
            setparam.isFormFskLevelOpen = getFormPos(formFskLevel, ref setparam.formFskLevelX, ref setparam.formFskLevelY);
            setparam.isFormFskSpeedOpen = getFormPos(formFskSpeed, ref setparam.formFskSpeedX, ref setparam.formFskSpeedY);
            setparam.isForm3dHistOpen = getFormPos(form3dHist, ref setparam.form3dHistX, ref setparam.form3dHistY);
            // The two FSK 3D histogram windows have their positions saved but no open flag.
            // openWindow never reopens them; they are opened only from their menu items.
            getFormPos(form3dHistFskRange, ref setparam.form3dHistFskRangeX, ref setparam.form3dHistFskRangeY);
            getFormPos(form3dHistFskAngle, ref setparam.form3dHistFskAngleX, ref setparam.form3dHistFskAngleY);
            setparam.isFormHistOpen = getFormPos(formHist, ref setparam.formHistX, ref setparam.formHistY);
            setparam.isFormHistFmcwRangeOpen = getFormPos(formHistFmcwRange, ref setparam.formHistFmcwRangeX, ref setparam.formHistFmcwRangeY);
            setparam.isFormHistFmcwAngleOpen = getFormPos(formHistFmcwAngle, ref setparam.formHistFmcwAngleX, ref setparam.formHistFmcwAngleY);
            setparam.isFormHistFskRangeOpen = getFormPos(formHistFskRange, ref setparam.formHistFskRangeX, ref setparam.formHistFskRangeY);
            setparam.isFormHistFskAngleOpen = getFormPos(formHistFskAngle, ref setparam.formHistFskAngleX, ref setparam.formHistFskAngleY);
            setparam.isFormHistFskSpeedOpen = getFormPos(formHistFskSpeed, ref setparam.formHistFskSpeedX, ref setparam.formHistFskSpeedY);
            setparam.isFormHistFskLevelOpen = getFormPos(formHistFskLevel, ref setparam.formHistFskLevelX, ref setparam.formHistFskLevelY);
            setparam.isFormPortOutOpen = getFormPos(formPrefJudgeOut, ref setparam.formPortOutX, ref setparam.formPortOutY);
            setparam.isFormPortOutGuiOpen = getFormPos(formPortOutGui, ref setparam.formPortOutGuiX, ref setparam.formPortOutGuiY);
            // The radar link is closed before the file is written. This also stops IfRaw if it is
            // running.
            FormPrefComm_commDisconnect();
            try
            {
                // FileMode.Create replaces any existing file. A write failure shows a message but
                // does not cancel the close, because e.Cancel is never set.
                using (FileStream fs = new FileStream(setparamFileName, FileMode.Create, FileAccess.Write))
                {
                    new System.Xml.Serialization.XmlSerializer(typeof(Setparam)).Serialize(fs, setparam);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("setparam.xml could not be written: " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Copies an open window's position into x and y; returns whether it is open.
        /// </summary>
        private bool getFormPos(Form f, ref int x, ref int y)
        {
            if (f == null)
            {
                return false;
            }
            x = f.Location.X;
            y = f.Location.Y;
            return true;
        }

        /// <summary>
        /// Places a window where setparam says it was at the last exit.
        /// </summary>
        private void setFormPos(Form f, int x, int y)
        {
            // A Manual start position is needed because with the default start position WinForms
            // ignores a Location set before Show and picks its own placement.
            f.StartPosition = FormStartPosition.Manual;
            f.Location = new System.Drawing.Point(x, y);
        }


        /// <summary>
        /// Called by SerialComm or IfRaw once the radar's identity is known. If bdisp is false or
        /// the model string is empty, everything is reset to a generic device. Otherwise sver[0] is
        /// the model and sver[1] the version text. When there are at least three entries, the last
        /// one is a variant code that can rename the model or set flags before the model-name
        /// branches run.
        /// </summary>
        private void SerialComm_setVerDisp(bool bdisp, string[] sver)
        {
            // These four settings are reset on every call, before either branch. A menu or flag
            // set for a previously detected model therefore does not carry over unless the branch
            // sets it again.
            freqSettingToolStripMenuItem.Visible = false;
            isIfDispEnable = true;
            mentIfGainSel = 0;
            if (!bdisp || (sver[0].Length <= 0))
            {
                // The generic path: version unknown, modelType 0, every model-specific menu
                // hidden, and the FSK and raw-data defaults put back.
                radarVer[0] = -1;
                setparam.modelType = 0;
                labelVer.Visible = false;
                iFGainToolStripMenuItem.Visible = false;
                iFGainLtc6911ToolStripMenuItem1.Visible = false;
                m162ToolStripMenuItem.Visible = false;
                is4PhaseSelEnable = false;
                isSweep4PhaseSel = false;
                isPllSelEnable = true;
                nearToolStripMenuItem1.Visible = false;
                bGT24ToolStripMenuItem.Visible = false;
                txPowerToolStripMenuItem1.Visible = false;
                serialComm.IsParamCommanNew = false;
                if (formPrefJudgeOut != null)
                {
                    formPrefJudgeOut.IsParamCommanNew = false;
                }
                serialComm.IsModel4005 = false;
                iFGain4005ToolStripMenuItem.Visible = false;
                bATSettingToolStripMenuItem.Visible = false;
                setparam.is2AntIfData = false;
                panelSdLog.Visible = false;
                setparam.isSmrAlp = false;
                panelPhaseResetBase.Visible = false;
                setparam.fskSpeedCoef = 0.33;
                setparam.fskInfoDataMode = 1;
                setparam.fskLogSeamlessEnable = false;
                setparam.isRawNum = 256;
                // The raw frame size is changed only in radar mode 0; in other modes the current
                // size is kept.
                if (setparam.radarMode == 0)
                {
                    radarProc.RawDataSize = 3172;
                }
                // The FFT is reinitialised because isRawNum was just changed above.
                setFft();
            }
            else
            {
                // New-style commands are allowed again, both on the serial link and on IfRaw when
                // it exists.
                serialComm.IsNewCommandInh = false;
                if (ifRaw != null)
                {
                    ifRaw.IsNewCommandInh = false;
                }
                labelVer.Visible = true;
                string sModel = sver[0].Trim();
                string sVersion = sver[1].Trim();
                // The version text is split on dots and at most the first three fields are read.
                // For "v3.4.1" the leading v is removed and radarVer becomes 3, 4, 1. For "V2.0"
                // it becomes 2, 0, and the third entry keeps its earlier value. A field that is
                // not a number, such as "3a", is stored as -1.
                string[] strArray = sVersion.Split('.');
                int verFieldNum = 3;
                if (strArray.Length < verFieldNum)
                {
                    verFieldNum = strArray.Length;
                }
                if ((strArray[0][0] == 'v') || (strArray[0][0] == 'V'))
                {
                    strArray[0] = strArray[0].Remove(0, 1);
                    for (int i = 0; i < verFieldNum; i++)
                    {
                        try
                        {
                            radarVer[i] = Int32.Parse(strArray[i]);
                        }
                        catch (Exception)
                        {
                            radarVer[i] = -1;
                        }
                    }
                }
                else
                {
                    // Without a leading v or V the text is not parsed, and only the major field is
                    // marked unknown. The minor and patch entries keep whatever they held before.
                    radarVer[0] = -1;
                }
                labelVer.Text = "Model:" + sModel + " " + sVersion;
                // isNearModeModel shows the near-mode menu at the end. is4PhaseModel enables 4-phase
                // selection and isModelType6 selects modelType 6 instead of 1. is4PhaseModel and
                // isModelType6 are read only in the BGT24 branch.
                bool isNearModeModel = false;
                bool is4PhaseModel = false;
                bool isModelType6 = false;
                // The variant code is compared exactly, including trailing spaces. "NR " and "P8 "
                // are three characters ending in a space, so a bare "NR" matches no branch.
                if (sver.Length >= 3)
                {
                    if (sver[sver.Length - 1] == "IFJ")
                    {
                        // Renaming sModel routes the module into the BGT24 branch below, whatever
                        // model name it reported.
                        sModel = "BGT24";
                        is4PhaseModel = true;
                    }
                    else if (sver[sver.Length - 1] == "IFP")
                    {
                        sModel = "BGT24";
                        is4PhaseModel = true;
                        isModelType6 = true;
                    }
                    else if (sver[sver.Length - 1] == "I12")
                    {
                        // I12 sets the phase and model-type flags but does not rename sModel.
                        // Those flags only take effect if the reported model already starts with
                        // "BGT24".
                        setparam.fskSpeedCoef = 0.352;
                        is4PhaseModel = true;
                        isModelType6 = true;
                    }
                    else if ((sver[sver.Length - 1] == "IFQ") || (sver[sver.Length - 1] == "I65"))
                    {
                        sModel = "BGT24";
                        is4PhaseModel = true;
                        isModelType6 = true;
                        // Set before setCmdF, which copies this flag into setparam.is4Phase.
                        isSweep4PhaseSel = true;
                        setCmdF();
                    }
                    else if (sver[sver.Length - 1] == "STD")
                    {
                        sModel = "BGT24";
                    }
                    else if (sver[sver.Length - 1] == "NR ")
                    {
                        isNearModeModel = true;
                    }
                    else if (sver[sver.Length - 1] == "NR5")
                    {
                        isMonopulse = true;
                    }
                    else if (sver[sver.Length - 1] == "P8 ")
                    {
                        // P8 switches both SerialComm and an open port-out window to the new
                        // parameter command set, and marks the link as model 4005. A port-out
                        // window opened later copies the flag from serialComm when it is created.
                        serialComm.IsParamCommanNew = true;
                        if (formPrefJudgeOut != null)
                        {
                            formPrefJudgeOut.IsParamCommanNew = true;
                        }
                        serialComm.IsModel4005 = true;
                        iFGain4005ToolStripMenuItem.Visible = true;
                        // The saved 4005 gain is reapplied, which ticks its menu item and hands it
                        // to SerialComm through Req_command_4005ifgain.
                        set4005IfGain(setparam.psr4005IfGain);
                    }
                    else if (sver[sver.Length - 1] == "P83")
                    {
                        iFGain4005ToolStripMenuItem.Visible = true;
                        set4005IfGain(setparam.psr4005IfGain);
                    }
                    else if (sver[sver.Length - 1] == "P84")
                    {
                        setparam.fskSpeedCoef = 0.5;
                        iFGain4005ToolStripMenuItem.Visible = true;
                        set4005IfGain(setparam.psr4005IfGain);
                    }
                    else if (sver[sver.Length - 1] == "P85")
                    {
                        // P85 shows the 4005 gain menu but, unlike P8, P83 and P84, does not call
                        // set4005IfGain to reapply the saved gain.
                        setparam.fskSpeedCoef = 0.352;
                        iFGain4005ToolStripMenuItem.Visible = true;
                    }
                    else if (sver[sver.Length - 1] == "4BT")
                    {
                        bATSettingToolStripMenuItem.Visible = true;
                    }
                    else if (sver[sver.Length - 1] == "ALP")
                    {
                        setparam.isSmrAlp = true;
                    }
                }
                // Model families are tested by name prefix in this order, and the first match
                // wins. For example, a name starting "SMR-3x4-SWR" takes that branch and never
                // reaches the later "SMR" test.
                if (sModel.StartsWith("BGT24"))
                {
                    // The gain menu captions are relabelled for each family. The item's index, not
                    // its caption, is the value that gets sent.
                    x5ToolStripMenuItem.Text = "+14dB";
                    x10ToolStripMenuItem.Text = "+20dB";
                    x20ToolStripMenuItem.Text = "+26dB";
                    x50ToolStripMenuItem.Text = "+34dB";
                    x100ToolStripMenuItem.Text = "+40dB";
                    iFGainToolStripMenuItem.Visible = true;
                    // Firmware majors 0 to 2 get the old gain command. An unknown version (-1)
                    // falls into the else branch and gets the new one. For example, v2.9 sends the
                    // old command and v3.0 the new one.
                    if ((radarVer[0] < 3) && (radarVer[0] >= 0))
                    {
                        setBgt24IfGain(setparam.bgt24IfGain, true);
                    }
                    else
                    {
                        setBgt24IfGain(setparam.bgt24IfGain, false);
                        isIfDispEnable = true;
                    }
                    if (is4PhaseModel)
                    {
                        is4PhaseSelEnable = true;
                    }
                    // With ifgainsel 0, later menu choices are stored into bgt24IfGain.
                    ifgainsel = 0;
                    bGT24ToolStripMenuItem.Visible = true;
                    if (isModelType6)
                    {
                        setparam.modelType = 6;
                    }
                    else
                    {
                        setparam.modelType = 1;
                    }
                    // The tx power menu appears from firmware 3.3 on: v3.2 hides it, while v3.3
                    // and v4.0 show it. The saved power is sent by setTxPower whether or not the
                    // menu is shown.
                    if ((radarVer[0] >= 4) || ((radarVer[0] == 3) && (radarVer[1] >= 3)))
                    {
                        txPowerToolStripMenuItem1.Visible = true;
                    }
                    setTxPower(setparam.txpower);
                    // From firmware 3.4 on, fskInfoDataMode is set to 1; for older firmware it
                    // keeps the value it already had.
                    if ((radarVer[0] >= 4) || ((radarVer[0] == 3) && (radarVer[1] >= 4)))
                    {
                        setparam.fskInfoDataMode = 1;
                    }
                }
                else if (sModel.StartsWith("PSR148") || sModel.StartsWith("PSR167") || sModel.StartsWith("76GHz"))
                {
                    x5ToolStripMenuItem.Text = "+12dB";
                    x10ToolStripMenuItem.Text = "+18dB";
                    x20ToolStripMenuItem.Text = "+24dB";
                    x50ToolStripMenuItem.Text = "+30dB";
                    x100ToolStripMenuItem.Text = "+36dB";
                    iFGainToolStripMenuItem.Visible = true;
                    // For 76GHz models the four lowest gain items are hidden, and a stored gain of
                    // 0 to 3 is shifted up by 4 so it lands on a visible item. For example, 2
                    // becomes 6, while 5 stays 5.
                    if (sModel.StartsWith("76GHz"))
                    {
                        if (setparam.psr148IfGain <= 3)
                        {
                            setparam.psr148IfGain += 4;
                        }
                        x0ToolStripMenuItem.Visible = false;
                        x1ToolStripMenuItem.Visible = false;
                        x2ToolStripMenuItem.Visible = false;
                        x5ToolStripMenuItem.Visible = false;
                    }
                    // The PSR148 family always uses the old command. This matches
                    // ifGainToolStripMenuItem_Click, which forces the old command whenever
                    // ifgainsel is 1.
                    setBgt24IfGain(setparam.psr148IfGain, true);
                    freqSettingToolStripMenuItem.Visible = true;
                    ifgainsel = 1;
                }
                else if (sModel.StartsWith("PSR162"))
                {
                    m162ToolStripMenuItem.Visible = true;
                    setPsr162Gain(setparam.psr162Gain);
                    // Near mode is restored from the settings and the sizes recomputed, then a
                    // near-mode command is requested for SerialComm to send.
                    nearToolStripMenuItem.Checked = setparam.isNearMode;
                    setNearModeDataSize();
                    serialComm.Req_command_nearmode = true;
                    isPllSelEnable = false;
                }
                else if (sModel.StartsWith("SMR-3x4-SWR"))
                {
                    isPllSelEnable = false;
                }
                else if (sModel.StartsWith("PSR24TR12"))
                {
                    // Model type 7 with two-antenna IF data. All eight 6911 gain items are listed
                    // with no offset, so the list index equals the stored gain.
                    setparam.modelType = 7;
                    bGT24ToolStripMenuItem.Visible = true;
                    iFGainLtc6911ToolStripMenuItem1.Visible = true;
                    if (ifGain6911List == null)
                    {
                        dBToolStripMenuItemIfGain6911_0dB.Visible = true;
                        dBToolStripMenuItemIfGain6911_1dB.Visible = true;
                        dBToolStripMenuItemIfGain6911_2dB.Visible = true;
                        dBToolStripMenuItemIfGain6911_5dB.Visible = true;

                        ifGain6911List = new System.Collections.Generic.List<ToolStripMenuItem>();
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_0dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_1dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_2dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_5dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_10dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_20dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_50dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_100dB);
                        gain6911Ofs = 0;
                        sendIfGain6911();
                    }
                    setparam.is2AntIfData = true;
                    setparam.fskInfoDataMode = 1;
                    // The buffer command, raw frame size and isRawNum change only in radar mode 0,
                    // and the FFT is rebuilt for the new isRawNum.
                    if (setparam.radarMode == 0)
                    {
                        serialComm.CmdFBuf = 0x42;
                        radarProc.RawDataSize = 0x464;
                        setparam.isRawNum = 0x40;
                        setFft();
                    }
                    isPllSelEnable = false;
                    setparam.fskLogSeamlessEnable = true;
                }
                else if (sModel.StartsWith("PSR3004"))
                {
                    // Two-antenna IF data and the SD log panel need firmware newer than 3.0: v3.0
                    // does not get them, v3.1 does. The 3.4 test below is separate, so v3.1 gets
                    // two-antenna data without seamless FSK logging.
                    if ((radarVer[0] >= 4) || ((radarVer[0] == 3) && (radarVer[1] > 0)))
                    {
                        setparam.is2AntIfData = true;
                        if (setparam.radarMode == 0)
                        {
                            serialComm.CmdFBuf = 0x51;
                            radarProc.RawDataSize = 0x1064;
                        }
                        panelSdLog.Visible = true;
                    }
                    if ((radarVer[0] >= 4) || ((radarVer[0] == 3) && (radarVer[1] >= 4)))
                    {
                        setparam.fskInfoDataMode = 1;
                        setparam.fskLogSeamlessEnable = true;
                    }
                }
                else if (sModel.StartsWith("PSR947") || sModel.StartsWith("SMR"))
                {
                    // Same eight-item list with offset 0 as PSR24TR12, but the model type, data
                    // sizes and FSK settings are left as they are.
                    iFGainLtc6911ToolStripMenuItem1.Visible = true;
                    isIfDispEnable = true;
                    mentIfGainSel = 0;
                    if (ifGain6911List == null)
                    {
                        dBToolStripMenuItemIfGain6911_0dB.Visible = true;
                        dBToolStripMenuItemIfGain6911_1dB.Visible = true;
                        dBToolStripMenuItemIfGain6911_2dB.Visible = true;
                        dBToolStripMenuItemIfGain6911_5dB.Visible = true;

                        ifGain6911List = new System.Collections.Generic.List<ToolStripMenuItem>();
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_0dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_1dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_2dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_5dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_10dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_20dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_50dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_100dB);
                        gain6911Ofs = 0;
                        sendIfGain6911();
                    }
                }
                else if (sModel.StartsWith("PSR905"))
                {
                    iFGainLtc6911ToolStripMenuItem1.Visible = true;
                    isIfDispEnable = true;
                    mentIfGainSel = 1;
                    if (ifGain6911List == null)
                    {
                        // Only the four highest items are listed, so the offset is 4. List index 1
                        // (the 20dB item) stores IfGain6911 5. A stored value of 0 to 3 is raised
                        // to 4 so that a listed item is ticked.
                        dBToolStripMenuItemIfGain6911_0dB.Visible = false;
                        dBToolStripMenuItemIfGain6911_1dB.Visible = false;
                        dBToolStripMenuItemIfGain6911_2dB.Visible = false;
                        dBToolStripMenuItemIfGain6911_5dB.Visible = false;
                        ifGain6911List = new System.Collections.Generic.List<ToolStripMenuItem>();
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_10dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_20dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_50dB);
                        ifGain6911List.Add(dBToolStripMenuItemIfGain6911_100dB);
                        if (setparam.IfGain6911 <= 3)
                        {
                            setparam.IfGain6911 = 4;
                        }
                        gain6911Ofs = 4;
                        sendIfGain6911();
                    }
                }
                if (isNearModeModel)
                {
                    nearToolStripMenuItem1.Visible = true;
                }
                // An open IF window recalculates its x scale for the newly detected model.
                if (formIf != null)
                {
                    formIf.setXScale();
                }
            }
        }

        /// <summary>
        /// Stores the gain and hands it to SerialComm through Req_command_4005ifgain. It then ticks
        /// one of three items: 0 and 1 tick their own item, and any other value, including negative
        /// ones or ones above 2, ticks the third.
        /// </summary>
        private void set4005IfGain(int psr4005IfGain)
        {
            setparam.psr4005IfGain = psr4005IfGain;
            serialComm.Req_command_4005ifgain = psr4005IfGain;
            if (psr4005IfGain == 0)
            {
                dBToolStripMenuItem.Checked = true;
                dBToolStripMenuItem1.Checked = false;
                dBToolStripMenuItem2.Checked = false;
            }
            else if (psr4005IfGain == 1)
            {
                dBToolStripMenuItem.Checked = false;
                dBToolStripMenuItem1.Checked = true;
                dBToolStripMenuItem2.Checked = false;
            }
            else
            {
                dBToolStripMenuItem.Checked = false;
                dBToolStripMenuItem1.Checked = false;
                dBToolStripMenuItem2.Checked = true;
            }
        }

        /// <summary>
        /// On each saveMovie event an open camera window adds one frame. With no camera window
        /// open, the event is ignored.
        /// </summary>
        private void SerialComm_saveMovie()
        {
            if (formCam != null)
            {
                formCam.addFrame();
            }
        }

        /// <summary>
        /// When SerialComm asks for new sizes, the raw data size is recomputed before the FFT is
        /// reinitialised from setparam.
        /// </summary>
        private void SerialComm_setFft()
        {
            setRawDatasize();
            setFft();
        }

        /// <summary>
        /// At the end of playback the position is pushed to the slider's maximum before pbEndProc
        /// runs.
        /// </summary>
        private void SerialComm_reqPbEnd()
        {
            serialComm.PbCount = trackBarPos.Maximum;
            pbEndProc();
        }

        /// <summary>
        /// Copies the FFT sizes and raw count from setparam into fftProcess and reinitialises it
        /// for the current IF raw mode. The null check makes the call do nothing if fftProcess has
        /// not yet been created.
        /// </summary>
        private void setFft()
        {
            if (fftProcess != null)
            {
                fftProcess.DataSize = setparam.GuiFftDataSize;
                fftProcess.FftSize = setparam.GuiFftFftSize;
                fftProcess.IsRawNum = setparam.isRawNum;
                fftProcess.initFft(setparam.isIfRawMode);
            }
        }

        /// <summary>
        /// Reopens the windows whose open flags were saved at exit. Windows that do not depend on
        /// the mode come first. After that, only the set for the current radarMode is restored
        /// (mode 0 or mode 1), so windows of the other mode stay closed even if their flags are
        /// set.
        /// </summary>
        private void openWindow()
        {
            if (setparam.isFormSpecDiffOpen)
            {
                formSpecDiffOpen();
            }
            if (setparam.isFormMovDiffOpen)
            {
                formMovDiffOpen();
            }
            if (setparam.isFormJudgeOpen)
            {
                formJudgeOpen();
            }
            if (setparam.isFormInfoOpen)
            {
                formInfoOpen();
            }
            // The info window opens if either condition holds. When both hold, the second call
            // finds formInfo already set and does nothing.
            if (setparam.isFormInfoLogOpen && setparam.isInfoLogMode)
            {
                formInfoOpen();
            }
            if (setparam.isFormSliderOpen)
            {
                formSliderOpen();
            }
            if (setparam.isFormLevelMeterOpen)
            {
                formLevelMeterOpen();
            }
            if (setparam.isFormCamOpen)
            {
                formcamOpen();
            }
            if (setparam.isFormPpiOpen)
            {
                formPpiOpen();
            }
            if (setparam.radarMode == 0)
            {
                if (setparam.isFormSpecOpen)
                {
                    formSpecOpen();
                }
                if (setparam.isFormIfOpen)
                {
                    formIfOpen();
                }
                if (setparam.isFormCommOpen)
                {
                    formCommOpen();
                }
                if (setparam.isFormRangeOpen)
                {
                    formRangeOpen();
                }
                if (setparam.isFormLevelOpen)
                {
                    formLevelOpen();
                }
                if (setparam.isFormTargetOpen)
                {
                    formTargetOpen();
                }
                if (setparam.isForm3dHistOpen)
                {
                    form3dHistOpen();
                }
                if (setparam.isFormHistOpen)
                {
                    formHistOpen();
                }
                if (setparam.isFormHistFmcwRangeOpen)
                {
                    formHistFmcwRangeOpen();
                }
                if (setparam.isFormHistFmcwAngleOpen)
                {
                    formHistFmcwAngleOpen();
                }
            }
            else if (setparam.radarMode == 1)
            {
                if (setparam.isFormSpecFskOpen)
                {
                    formFskSpecOpen();
                }
                if (setparam.isFormIfFskOpen)
                {
                    formFskIfOpen();
                }
                if (setparam.isFormCommFskOpen)
                {
                    formFskCommOpen();
                }
                if (setparam.isFormFskLevelOpen)
                {
                    formFskLevelOpen();
                }
                if (setparam.isFormFskRangeOpen)
                {
                    formFskRangeOpen();
                }
                if (setparam.isFormFskSpeedOpen)
                {
                    formFskSpeedOpen();
                }
                if (setparam.isFormFskAngleOpen)
                {
                    formFskAngleOpen();
                }
                if (setparam.isFormTargetFskOpen)
                {
                    formTargetFskOpen();
                }
                if (setparam.isFormHistFskRangeOpen)
                {
                    formHistFskRangeOpen();
                }
                if (setparam.isFormHistFskAngleOpen)
                {
                    formHistFskAngleOpen();
                }
                if (setparam.isFormHistFskSpeedOpen)
                {
                    formHistFskSpeedOpen();
                }
                if (setparam.isFormHistFskLevelOpen)
                {
                    formHistFskLevelOpen();
                }
                if (setparam.isFormPortOutOpen)
                {
                    formPrefJudgeOutOpen();
                }
                if (setparam.isFormPortOutGuiOpen)
                {
                    formPortOutGuiOpen();
                }
            }
        }

        /// <summary>
        /// Builds the port-out window in non-GUI mode and copies serialComm.IsParamCommanNew at
        /// creation. Later changes reach this window only through setVerDisp, which updates it
        /// while it is open.
        /// </summary>
        private void formPrefJudgeOutOpen()
        {
            if (formPrefJudgeOut == null)
            {
                formPrefJudgeOut = new FormPrefJudgeOut();
                formPrefJudgeOut.MdiParent = this;
                formPrefJudgeOut.setSetParam = setparam;
                formPrefJudgeOut.SetRadarProc = radarProc;
                formPrefJudgeOut.setSerialComm = serialComm;
                formPrefJudgeOut.IsModeGui = false;
                formPrefJudgeOut.IsParamCommanNew = serialComm.IsParamCommanNew;
                formPrefJudgeOut.FormClosed += new FormClosedEventHandler(FormPrefJudgeOut_FormClosed);
                formPrefJudgeOut.FormParent = this;
                setFormPos(formPrefJudgeOut, setparam.formPortOutX, setparam.formPortOutY);
                formPrefJudgeOut.Show();
            }
        }

        /// <summary>
        /// The window is an MDI child only when isFormPpiMdi is set; otherwise it floats. Holding
        /// Ctrl while it opens moves a saved coordinate that lies beyond the main window's size
        /// back to 0 on that axis. For example, with the main window 800 wide, a saved X of 1200
        /// becomes 0 while a Y of 300 stays.
        /// </summary>
        private void formPpiOpen()
        {
            if (formPpi == null)
            {
                formPpi = new FormPpi();
                if (setparam.isFormPpiMdi)
                {
                    formPpi.MdiParent = this;
                }
                formPpi.setSetParam = setparam;
                formPpi.SetRadarProc = radarProc;
                formPpi.FormClosed += new FormClosedEventHandler(FormPpi_FormClosed);
                formPpi.reqReopenForm += new FormPpi.reqReopenFormHandler(FormPpi_reqReopenForm);
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Width < setparam.formPpiX)
                    {
                        setparam.formPpiX = 0;
                    }
                    if (Height < setparam.formPpiY)
                    {
                        setparam.formPpiY = 0;
                    }
                }
                setFormPos(formPpi, setparam.formPpiX, setparam.formPpiY);
                formPpi.Show();
            }
        }

        /// <summary>
        /// Close raises FormClosed, which clears formPpi. The following open call then builds a new
        /// window that picks up the current isFormPpiMdi setting.
        /// </summary>
        private void FormPpi_reqReopenForm()
        {
            formPpi.Close();
            formPpiOpen();
        }

        /// <summary>
        /// Clearing the field is what lets the next open call create the window again; the same
        /// holds for every FormClosed handler below.
        /// </summary>
        private void FormPpi_FormClosed(object sender, FormClosedEventArgs e)
        {
            formPpi = null;
        }

        /// <summary>
        /// Same pattern as formPpiOpen, using FormRange. setLabel picks what the shared FormRange
        /// class shows, and the range, level and angle windows pass 0, 1 and 2 in both modes.
        /// </summary>
        private void formFskAngleOpen()
        {
            if (formFskAngle == null)
            {
                formFskAngle = new FormRange();
                if (setparam.isFormFskAngleMdi)
                {
                    formFskAngle.MdiParent = this;
                }
                formFskAngle.setSetParam = setparam;
                formFskAngle.SetRadarProc = radarProc;
                formFskAngle.FormClosed += new FormClosedEventHandler(FormFskAngle_FormClosed);
                formFskAngle.reqReopenForm += new FormRange.reqReopenFormHandler(FormFskAngle_reqReopenForm);
                formFskAngle.setLabel(2);
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Width < setparam.formFskAngleX)
                    {
                        setparam.formFskAngleX = 0;
                    }
                    if (Height < setparam.formFskAngleY)
                    {
                        setparam.formFskAngleY = 0;
                    }
                }
                setFormPos(formFskAngle, setparam.formFskAngleX, setparam.formFskAngleY);
                formFskAngle.Show();
            }
        }

        private void FormFskAngle_reqReopenForm()
        {
            formFskAngle.Close();
            formFskAngleOpen();
        }

        private void FormFskAngle_FormClosed(object sender, FormClosedEventArgs e)
        {
            formFskAngle = null;
        }

        /// <summary>
        /// Same pattern as the FormRange windows, but the speed window uses setLabel(3) and also
        /// receives this form as FormParent.
        /// </summary>
        private void formFskSpeedOpen()
        {
            if (formFskSpeed == null)
            {
                formFskSpeed = new FormSpeed();
                if (setparam.isFormFskSpeedMdi)
                {
                    formFskSpeed.MdiParent = this;
                }
                formFskSpeed.setSetParam = setparam;
                formFskSpeed.SetRadarProc = radarProc;
                formFskSpeed.FormClosed += new FormClosedEventHandler(FormFskSpeed_FormClosed);
                formFskSpeed.reqReopenForm += new FormSpeed.reqReopenFormHandler(FormFskSpeed_reqReopenForm);
                formFskSpeed.setLabel(3);
                formFskSpeed.FormParent = this;
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Width < setparam.formFskSpeedX)
                    {
                        setparam.formFskSpeedX = 0;
                    }
                    if (Height < setparam.formFskSpeedY)
                    {
                        setparam.formFskSpeedY = 0;
                    }
                }
                setFormPos(formFskSpeed, setparam.formFskSpeedX, setparam.formFskSpeedY);
                formFskSpeed.Show();
            }
        }

        private void FormFskSpeed_reqReopenForm()
        {
            formFskSpeed.Close();
            formFskSpeedOpen();
        }

        private void FormFskSpeed_FormClosed(object sender, FormClosedEventArgs e)
        {
            formFskSpeed = null;
        }

        private void formFskRangeOpen()
        {
            if (formFskRange == null)
            {
                formFskRange = new FormRange();
                if (setparam.isFormFskRangeMdi)
                {
                    formFskRange.MdiParent = this;
                }
                formFskRange.setSetParam = setparam;
                formFskRange.SetRadarProc = radarProc;
                formFskRange.FormClosed += new FormClosedEventHandler(FormFskRange_FormClosed);
                formFskRange.reqReopenForm += new FormRange.reqReopenFormHandler(FormFskRange_reqReopenForm);
                formFskRange.setLabel(0);
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Width < setparam.formFskRangeX)
                    {
                        setparam.formFskRangeX = 0;
                    }
                    if (Height < setparam.formFskRangeY)
                    {
                        setparam.formFskRangeY = 0;
                    }
                }
                setFormPos(formFskRange, setparam.formFskRangeX, setparam.formFskRangeY);
                formFskRange.Show();
            }
        }

        private void FormFskRange_reqReopenForm()
        {
            formFskRange.Close();
            formFskRangeOpen();
        }

        private void FormFskRange_FormClosed(object sender, FormClosedEventArgs e)
        {
            formFskRange = null;
        }

        private void formFskLevelOpen()
        {
            if (formFskLevel == null)
            {
                formFskLevel = new FormRange();
                if (setparam.isFormFskLevelMdi)
                {
                    formFskLevel.MdiParent = this;
                }
                formFskLevel.setSetParam = setparam;
                formFskLevel.SetRadarProc = radarProc;
                formFskLevel.FormClosed += new FormClosedEventHandler(FormFskLevel_FormClosed);
                formFskLevel.reqReopenForm += new FormRange.reqReopenFormHandler(FormFskLevel_reqReopenForm);
                formFskLevel.setLabel(1);
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Width < setparam.formFskLevelX)
                    {
                        setparam.formFskLevelX = 0;
                    }
                    if (Height < setparam.formFskLevelY)
                    {
                        setparam.formFskLevelY = 0;
                    }
                }
                setFormPos(formFskLevel, setparam.formFskLevelX, setparam.formFskLevelY);
                formFskLevel.Show();
            }
        }

        private void FormFskLevel_reqReopenForm()
        {
            formFskLevel.Close();
            formFskLevelOpen();
        }

        private void FormFskLevel_FormClosed(object sender, FormClosedEventArgs e)
        {
            formFskLevel = null;
        }

        private void FormCam_FormClosed(object sender, FormClosedEventArgs e)
        {
            formCam = null;
        }

        /// <summary>
        /// The camera window opens only when all five DLLs checked by checkCamDll are in the
        /// executable folder. Otherwise the call does nothing and shows no message, both at startup
        /// and from the menu.
        /// </summary>
        private void formcamOpen()
        {
            if ((formCam == null) && checkCamDll())
            {
                formCam = new FormCam();
                if (setparam.isFormCamMdi)
                {
                    formCam.MdiParent = this;
                }
                formCam.setSetParam = setparam;
                formCam.FormClosed += new FormClosedEventHandler(FormCam_FormClosed);
                formCam.reqReopenForm += new FormCam.reqReopenFormHandler(FormCam_reqReopenForm);
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Width < setparam.formCamX)
                    {
                        setparam.formCamX = 0;
                    }
                    if (Height < setparam.formCamY)
                    {
                        setparam.formCamY = 0;
                    }
                }
                setFormPos(formCam, setparam.formCamX, setparam.formCamY);
                formCam.Show();
            }
        }

        private void FormCam_reqReopenForm()
        {
            formCam.Close();
            formcamOpen();
        }

        /// <summary>
        /// Only checks that the files exist in sCurrentDir.
        /// </summary>
        private bool checkCamDll()
        {
            if (!File.Exists(sCurrentDir + @"\AForge.dll"))
            {
                return false;
            }
            if (!File.Exists(sCurrentDir + @"\AForge.Video.dll"))
            {
                return false;
            }
            if (!File.Exists(sCurrentDir + @"\AForge.Video.VFW.dll"))
            {
                return false;
            }
            if (!File.Exists(sCurrentDir + @"\DShowNET.dll"))
            {
                return false;
            }
            if (!File.Exists(sCurrentDir + @"\USBCamera.dll"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same floating-or-MDI pattern with the Ctrl position reset; the level meter gets
        /// radarProc and setparam but no serialComm.
        /// </summary>
        private void formLevelMeterOpen()
        {
            if (formLevelMeter == null)
            {
                formLevelMeter = new FormLevelMeter();
                if (setparam.isFormLevelMeterMdi)
                {
                    formLevelMeter.MdiParent = this;
                }
                formLevelMeter.SetRadarProc = radarProc;
                formLevelMeter.setSetParam = setparam;
                formLevelMeter.FormClosed += new FormClosedEventHandler(FormLevelMeter_FormClosed);
                formLevelMeter.reqReopenForm += new FormLevelMeter.reqReopenFormHandler(FormLevelMeter_reqReopenForm);
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Width < setparam.formLevelMeterX)
                    {
                        setparam.formLevelMeterX = 0;
                    }
                    if (Height < setparam.formLevelMeterY)
                    {
                        setparam.formLevelMeterY = 0;
                    }
                }
                setFormPos(formLevelMeter, setparam.formLevelMeterX, setparam.formLevelMeterY);
                formLevelMeter.Show();
            }
        }

        private void FormLevelMeter_reqReopenForm()
        {
            formLevelMeter.Close();
            formLevelMeterOpen();
        }

        private void FormLevelMeter_FormClosed(object sender, FormClosedEventArgs e)
        {
            formLevelMeter = null;
        }

        /// <summary>
        /// MyNum 2 selects this histogram's data. This window is always an MDI child, has no Ctrl
        /// position reset, and runs initHistData before it is shown.
        /// </summary>
        private void form3dHistFskAngleOpen()
        {
            if (form3dHistFskAngle == null)
            {
                form3dHistFskAngle = new Form3dHist();
                form3dHistFskAngle.MdiParent = this;
                form3dHistFskAngle.SetRadarProc = radarProc;
                form3dHistFskAngle.setSetParam = setparam;
                form3dHistFskAngle.MyNum = 2;
                form3dHistFskAngle.setSerialComm = serialComm;
                form3dHistFskAngle.FormClosed += new FormClosedEventHandler(Form3dHistFskAngle_FormClosed);
                form3dHistFskAngle.setPbStartPosition += new Form3dHist.setPbStartPositionHandler(Form3dHist_setPbStartPosition);
                form3dHistFskAngle.initHistData();
                setFormPos(form3dHistFskAngle, setparam.form3dHistFskAngleX, setparam.form3dHistFskAngleY);
                form3dHistFskAngle.Show();
            }
        }

        private void Form3dHistFskAngle_FormClosed(object sender, FormClosedEventArgs e)
        {
            form3dHistFskAngle = null;
        }

        /// <summary>
        /// MyNum 1 selects this histogram's data. It is always an MDI child, but it has the Ctrl
        /// position reset.
        /// </summary>
        private void form3dHistFskRangeOpen()
        {
            if (form3dHistFskRange == null)
            {
                form3dHistFskRange = new Form3dHist();
                form3dHistFskRange.MdiParent = this;
                form3dHistFskRange.SetRadarProc = radarProc;
                form3dHistFskRange.setSetParam = setparam;
                form3dHistFskRange.MyNum = 1;
                form3dHistFskRange.setSerialComm = serialComm;
                form3dHistFskRange.FormClosed += new FormClosedEventHandler(Form3dHistFskRange_FormClosed);
                form3dHistFskRange.setPbStartPosition += new Form3dHist.setPbStartPositionHandler(Form3dHist_setPbStartPosition);
                form3dHistFskRange.initHistData();
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Width < setparam.form3dHistFskRangeX)
                    {
                        setparam.form3dHistFskRangeX = 0;
                    }
                    if (Height < setparam.form3dHistFskRangeY)
                    {
                        setparam.form3dHistFskRangeY = 0;
                    }
                }
                setFormPos(form3dHistFskRange, setparam.form3dHistFskRangeX, setparam.form3dHistFskRangeY);
                form3dHistFskRange.Show();
            }
        }

        private void Form3dHistFskRange_FormClosed(object sender, FormClosedEventArgs e)
        {
            form3dHistFskRange = null;
        }

        /// <summary>
        /// The MyNum 0 histogram also gets the trim object and this form as FormParent. Datanum is
        /// set from maxcount after initHistData has run.
        /// </summary>
        private void form3dHistOpen()
        {
            if (form3dHist == null)
            {
                form3dHist = new Form3dHist();
                if (setparam.isForm3dHistMdi)
                {
                    form3dHist.MdiParent = this;
                }
                form3dHist.FormParent = this;
                form3dHist.SetRadarProc = radarProc;
                form3dHist.setSetParam = setparam;
                form3dHist.setTrim = trim;
                form3dHist.MyNum = 0;
                form3dHist.setSerialComm = serialComm;
                form3dHist.FormClosed += new FormClosedEventHandler(Form3dHist_FormClosed);
                form3dHist.setPbStartPosition += new Form3dHist.setPbStartPositionHandler(Form3dHist_setPbStartPosition);
                form3dHist.reqReopenForm += new Form3dHist.reqReopenFormHandler(Form3dHist_reqReopenForm);
                form3dHist.initHistData();
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Width < setparam.form3dHistX)
                    {
                        setparam.form3dHistX = 0;
                    }
                    if (Height < setparam.form3dHistY)
                    {
                        setparam.form3dHistY = 0;
                    }
                }
                form3dHist.Datanum = maxcount;
                setFormPos(form3dHist, setparam.form3dHistX, setparam.form3dHistY);
                form3dHist.Show();
            }
        }

        private void Form3dHist_reqReopenForm()
        {
            form3dHist.Close();
            form3dHistOpen();
        }

        /// <summary>
        /// Shared by all four histogram windows. A new playback start raises the slider's minimum
        /// to setparam.pbstartpos.
        /// </summary>
        private void Form3dHist_setPbStartPosition()
        {
            trackBarPos.Minimum = setparam.pbstartpos;
            // Mono's TrackBar does not pull its value up to a raised minimum
            if (serialComm.PbCount < setparam.pbstartpos)
            {
                setPbPos(setparam.pbstartpos);
            }
        }

        private void Form3dHist_FormClosed(object sender, FormClosedEventArgs e)
        {
            form3dHist = null;
        }
    
        /// <summary>
        /// The four spectrum windows share FormSpec and differ only in SpecView (0 to 3) and in the
        /// setparam fields that hold their position. They are always MDI children and have no Ctrl
        /// reset.
        /// </summary>
        private void formSpecOpen()
        {
            if (formSpec == null)
            {
                formSpec = new FormSpec();
                formSpec.MdiParent = this;
                formSpec.setSetParam = setparam;
                formSpec.SetRadarProc = radarProc;
                formSpec.SpecView = 0;
                formSpec.FormClosed += new FormClosedEventHandler(FormSpec_FormClosed);
                setFormPos(formSpec, setparam.formSpecX, setparam.formSpecY);
                formSpec.Show();
            }
        }

        private void FormSpec_FormClosed(object sender, FormClosedEventArgs e)
        {
            formSpec = null;
        }

        private void formSpecDiffOpen()
        {
            if (formSpecDiff == null)
            {
                formSpecDiff = new FormSpec();
                formSpecDiff.MdiParent = this;
                formSpecDiff.setSetParam = setparam;
                formSpecDiff.SetRadarProc = radarProc;
                formSpecDiff.SpecView = 1;
                formSpecDiff.FormClosed += new FormClosedEventHandler(FormSpecDiff_FormClosed);
                setFormPos(formSpecDiff, setparam.formSpecDiffX, setparam.formSpecDiffY);
                formSpecDiff.Show();
            }
        }

        private void FormSpecDiff_FormClosed(object sender, FormClosedEventArgs e)
        {
            formSpecDiff = null;
        }

        private void formMovDiffOpen()
        {
            if (formMovDiff == null)
            {
                formMovDiff = new FormSpec();
                formMovDiff.MdiParent = this;
                formMovDiff.setSetParam = setparam;
                formMovDiff.SetRadarProc = radarProc;
                formMovDiff.SpecView = 2;
                formMovDiff.FormClosed += new FormClosedEventHandler(FormMovDiff_FormClosed);
                setFormPos(formMovDiff, setparam.formMovDiffX, setparam.formMovDiffY);
                formMovDiff.Show();
            }
        }

        private void FormMovDiff_FormClosed(object sender, FormClosedEventArgs e)
        {
            formMovDiff = null;
        }

        private void formFskSpecOpen()
        {
            if (formSpecFsk == null)
            {
                formSpecFsk = new FormSpec();
                formSpecFsk.MdiParent = this;
                formSpecFsk.setSetParam = setparam;
                formSpecFsk.SetRadarProc = radarProc;
                formSpecFsk.SpecView = 3;
                formSpecFsk.FormClosed += new FormClosedEventHandler(FormSpecFsk_FormClosed);
                setFormPos(formSpecFsk, setparam.formSpecFskX, setparam.formSpecFskY);
                formSpecFsk.Show();
            }
        }

        private void FormSpecFsk_FormClosed(object sender, FormClosedEventArgs e)
        {
            formSpecFsk = null;
        }

        /// <summary>
        /// IsFsk is false here; formFskIfOpen builds the same class with IsFsk true.
        /// </summary>
        private void formIfOpen()
        {
            if (formIf == null)
            {
                formIf = new FormIf();
                formIf.MdiParent = this;
                formIf.setSetParam = setparam;
                formIf.SetRadarProc = radarProc;
                formIf.IsFsk = false;
                formIf.FormClosed += new FormClosedEventHandler(FormIf_FormClosed);
                setFormPos(formIf, setparam.formIfX, setparam.formIfY);
                formIf.Show();
            }
        }

        private void FormIf_FormClosed(object sender, FormClosedEventArgs e)
        {
            formIf = null;
        }

        private void formFskIfOpen()
        {
            if (formIfFsk == null)
            {
                formIfFsk = new FormIf();
                formIfFsk.MdiParent = this;
                formIfFsk.setSetParam = setparam;
                formIfFsk.SetRadarProc = radarProc;
                formIfFsk.IsFsk = true;
                formIfFsk.FormClosed += new FormClosedEventHandler(FormIfFsk_FormClosed);
                setFormPos(formIfFsk, setparam.formIfFskX, setparam.formIfFskY);
                formIfFsk.Show();
            }
        }

        private void FormIfFsk_FormClosed(object sender, FormClosedEventArgs e)
        {
            formIfFsk = null;
        }

        /// <summary>
        /// The mode-0 range and level windows use FormRange with setLabel 0 and 1. They are always
        /// MDI children and have no reopen request.
        /// </summary>
        private void formRangeOpen()
        {
            if (formRange == null)
            {
                formRange = new FormRange();
                formRange.MdiParent = this;
                formRange.setSetParam = setparam;
                formRange.SetRadarProc = radarProc;
                formRange.setLabel(0);
                formRange.FormClosed += new FormClosedEventHandler(FormRange_FormClosed);
                setFormPos(formRange, setparam.formRangeX, setparam.formRangeY);
                formRange.Show();
            }
        }

        private void FormRange_FormClosed(object sender, FormClosedEventArgs e)
        {
            formRange = null;
        }

        private void formLevelOpen()
        {
            if (formLevel == null)
            {
                formLevel = new FormRange();
                formLevel.MdiParent = this;
                formLevel.setSetParam = setparam;
                formLevel.SetRadarProc = radarProc;
                formLevel.setLabel(1);
                formLevel.FormClosed += new FormClosedEventHandler(FormLevel_FormClosed);
                setFormPos(formLevel, setparam.formLevelX, setparam.formLevelY);
                formLevel.Show();
            }
        }

        private void FormLevel_FormClosed(object sender, FormClosedEventArgs e)
        {
            formLevel = null;
        }

        /// <summary>
        /// FormTarget serves three windows told apart by TargetView: 0 here, 1 for the FSK target
        /// window and 2 for the info window.
        /// </summary>
        private void formTargetOpen()
        {
            if (formTarget == null)
            {
                formTarget = new FormTarget();
                formTarget.MdiParent = this;
                formTarget.setSetParam = setparam;
                formTarget.SetRadarProc = radarProc;
                formTarget.TargetView = 0;
                formTarget.FormClosed += new FormClosedEventHandler(FormTarget_FormClosed);
                setFormPos(formTarget, setparam.formTargetX, setparam.formTargetY);
                formTarget.Show();
            }
        }

        private void FormTarget_FormClosed(object sender, FormClosedEventArgs e)
        {
            formTarget = null;
        }

        private void formTargetFskOpen()
        {
            if (formTargetFsk == null)
            {
                formTargetFsk = new FormTarget();
                formTargetFsk.MdiParent = this;
                formTargetFsk.setSetParam = setparam;
                formTargetFsk.SetRadarProc = radarProc;
                formTargetFsk.TargetView = 1;
                formTargetFsk.FormClosed += new FormClosedEventHandler(FormTargetFsk_FormClosed);
                setFormPos(formTargetFsk, setparam.formTargetFskX, setparam.formTargetFskY);
                formTargetFsk.Show();
            }
        }

        private void FormTargetFsk_FormClosed(object sender, FormClosedEventArgs e)
        {
            formTargetFsk = null;
        }

        private void formInfoOpen()
        {
            if (formInfo == null)
            {
                formInfo = new FormTarget();
                formInfo.MdiParent = this;
                formInfo.setSetParam = setparam;
                formInfo.SetRadarProc = radarProc;
                formInfo.TargetView = 2;
                formInfo.FormClosed += new FormClosedEventHandler(FormInfo_FormClosed);
                setFormPos(formInfo, setparam.formInfoX, setparam.formInfoY);
                formInfo.Show();
            }
        }

        private void FormInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            formInfo = null;
        }

        /// <summary>
        /// The slider window only receives setparam, not radarProc.
        /// </summary>
        private void formSliderOpen()
        {
            if (formSlider == null)
            {
                formSlider = new FormSlider();
                formSlider.MdiParent = this;
                formSlider.setSetParam = setparam;
                formSlider.FormClosed += new FormClosedEventHandler(FormSlider_FormClosed);
                setFormPos(formSlider, setparam.formSliderX, setparam.formSliderY);
                formSlider.Show();
            }
        }

        private void FormSlider_FormClosed(object sender, FormClosedEventArgs e)
        {
            formSlider = null;
        }

        private void formJudgeOpen()
        {
            if (formJudge == null)
            {
                formJudge = new FormJudge();
                formJudge.MdiParent = this;
                formJudge.setSetParam = setparam;
                formJudge.SetRadarProc = radarProc;
                formJudge.FormClosed += new FormClosedEventHandler(FormJudge_FormClosed);
                setFormPos(formJudge, setparam.formJudgeX, setparam.formJudgeY);
                formJudge.Show();
            }
        }

        private void FormJudge_FormClosed(object sender, FormClosedEventArgs e)
        {
            formJudge = null;
        }


        /// <summary>
        /// Both comm preference windows raise the same connect and disconnect handlers, so
        /// connecting from either one takes the same path.
        /// </summary>
        private void formCommOpen()
        {
            if (formComm == null)
            {
                formComm = new FormPrefComm();
                formComm.MdiParent = this;
                formComm.setSetParam = setparam;
                formComm.commConnect += new FormPrefComm.commConnectHandler(FormPrefComm_commConnect);
                formComm.commDisconnect += new FormPrefComm.commDisconnectHandler(FormPrefComm_commDisconnect);
                formComm.FormClosed += new FormClosedEventHandler(FormComm_FormClosed);
                setFormPos(formComm, setparam.formCommX, setparam.formCommY);
                formComm.Show();
            }
        }

        private void FormComm_FormClosed(object sender, FormClosedEventArgs e)
        {
            formComm = null;
        }

        private void formFskCommOpen()
        {
            if (formCommFsk == null)
            {
                formCommFsk = new FormPrefComm();
                formCommFsk.MdiParent = this;
                formCommFsk.setSetParam = setparam;
                formCommFsk.commConnect += new FormPrefComm.commConnectHandler(FormPrefComm_commConnect);
                formCommFsk.commDisconnect += new FormPrefComm.commDisconnectHandler(FormPrefComm_commDisconnect);
                formCommFsk.FormClosed += new FormClosedEventHandler(FormCommFsk_FormClosed);
                setFormPos(formCommFsk, setparam.formCommFskX, setparam.formCommFskY);
                formCommFsk.Show();
            }
        }

        private void FormCommFsk_FormClosed(object sender, FormClosedEventArgs e)
        {
            formCommFsk = null;
        }

        /// <summary>
        /// The plain histogram window is a Form3dHist of the FMCW range (MyNum 0).
        /// </summary>
        private void formHistOpen()
        {
            if (formHist == null)
            {
                formHist = new Form3dHist();
                formHist.MdiParent = this;
                formHist.FormParent = this;
                formHist.SetRadarProc = radarProc;
                formHist.setSetParam = setparam;
                formHist.setTrim = trim;
                formHist.MyNum = 0;
                formHist.setSerialComm = serialComm;
                formHist.FormClosed += new FormClosedEventHandler(FormHist_FormClosed);
                formHist.setPbStartPosition += new Form3dHist.setPbStartPositionHandler(Form3dHist_setPbStartPosition);
                formHist.initHistData();
                // Datanum is assigned after initHistData, in the same order as in form3dHistOpen.
                formHist.Datanum = maxcount;
                setFormPos(formHist, setparam.formHistX, setparam.formHistY);
                formHist.Show();
            }
        }

        private void FormHist_FormClosed(object sender, FormClosedEventArgs e)
        {
            formHist = null;
        }

        /// <summary>
        /// History line windows: n is the quantity shown (0 range, 1 level, 2 angle, 3 speed).
        /// </summary>
        private FormHistLine formHistLineOpen(int n, int x, int y)
        {
            // The caller attaches its own FormClosed handler after Show, so each field is cleared
            // by a handler tied to that particular window.
            FormHistLine f = new FormHistLine();
            f.MdiParent = this;
            f.setSetParam = setparam;
            f.setLabel(n);
            setFormPos(f, x, y);
            f.Show();
            return f;
        }

        /// <summary>
        /// Each history line opener keeps the returned window in its own field. Windows of the same
        /// quantity in both modes share a label number but keep separate saved positions.
        /// </summary>
        private void formHistFmcwRangeOpen()
        {
            if (formHistFmcwRange == null)
            {
                formHistFmcwRange = formHistLineOpen(0, setparam.formHistFmcwRangeX, setparam.formHistFmcwRangeY);
                formHistFmcwRange.FormClosed += new FormClosedEventHandler(FormHistFmcwRange_FormClosed);
            }
        }

        private void FormHistFmcwRange_FormClosed(object sender, FormClosedEventArgs e)
        {
            formHistFmcwRange = null;
        }

        private void formHistFmcwAngleOpen()
        {
            if (formHistFmcwAngle == null)
            {
                formHistFmcwAngle = formHistLineOpen(2, setparam.formHistFmcwAngleX, setparam.formHistFmcwAngleY);
                formHistFmcwAngle.FormClosed += new FormClosedEventHandler(FormHistFmcwAngle_FormClosed);
            }
        }

        private void FormHistFmcwAngle_FormClosed(object sender, FormClosedEventArgs e)
        {
            formHistFmcwAngle = null;
        }

        private void formHistFskRangeOpen()
        {
            if (formHistFskRange == null)
            {
                formHistFskRange = formHistLineOpen(0, setparam.formHistFskRangeX, setparam.formHistFskRangeY);
                formHistFskRange.FormClosed += new FormClosedEventHandler(FormHistFskRange_FormClosed);
            }
        }

        private void FormHistFskRange_FormClosed(object sender, FormClosedEventArgs e)
        {
            formHistFskRange = null;
        }

        private void formHistFskAngleOpen()
        {
            if (formHistFskAngle == null)
            {
                formHistFskAngle = formHistLineOpen(2, setparam.formHistFskAngleX, setparam.formHistFskAngleY);
                formHistFskAngle.FormClosed += new FormClosedEventHandler(FormHistFskAngle_FormClosed);
            }
        }

        private void FormHistFskAngle_FormClosed(object sender, FormClosedEventArgs e)
        {
            formHistFskAngle = null;
        }

        private void formHistFskSpeedOpen()
        {
            if (formHistFskSpeed == null)
            {
                formHistFskSpeed = formHistLineOpen(3, setparam.formHistFskSpeedX, setparam.formHistFskSpeedY);
                formHistFskSpeed.FormClosed += new FormClosedEventHandler(FormHistFskSpeed_FormClosed);
            }
        }

        private void FormHistFskSpeed_FormClosed(object sender, FormClosedEventArgs e)
        {
            formHistFskSpeed = null;
        }

        private void formHistFskLevelOpen()
        {
            if (formHistFskLevel == null)
            {
                formHistFskLevel = formHistLineOpen(1, setparam.formHistFskLevelX, setparam.formHistFskLevelY);
                formHistFskLevel.FormClosed += new FormClosedEventHandler(FormHistFskLevel_FormClosed);
            }
        }

        private void FormHistFskLevel_FormClosed(object sender, FormClosedEventArgs e)
        {
            formHistFskLevel = null;
        }

        /// <summary>
        /// The port-out GUI is FormPrefJudgeOut with IsModeGui true: buttons set the bit.
        /// </summary>
        private void formPortOutGuiOpen()
        {
            if (formPortOutGui == null)
            {
                formPortOutGui = new FormPrefJudgeOut();
                formPortOutGui.MdiParent = this;
                formPortOutGui.setSetParam = setparam;
                formPortOutGui.SetRadarProc = radarProc;
                formPortOutGui.setSerialComm = serialComm;
                formPortOutGui.IsModeGui = true;
                formPortOutGui.FormParent = this;
                formPortOutGui.FormClosed += new FormClosedEventHandler(FormPortOutGui_FormClosed);
                setFormPos(formPortOutGui, setparam.formPortOutGuiX, setparam.formPortOutGuiY);
                formPortOutGui.Show();
            }
        }

        private void FormPortOutGui_FormClosed(object sender, FormClosedEventArgs e)
        {
            formPortOutGui = null;
        }

        /// <summary>
        /// Opens at the default place because setFormPos is not called. FormClosing records neither
        /// its position nor an open flag, so it is never reopened at startup.
        /// </summary>
        private void formMaintenanceFskOpen()
        {
            if (formMaintenanceFsk == null)
            {
                formMaintenanceFsk = new FormMaintenanceFsk();
                formMaintenanceFsk.MdiParent = this;
                formMaintenanceFsk.setSetParam = setparam;
                formMaintenanceFsk.setSerialComm = serialComm;
                formMaintenanceFsk.FormClosed += new FormClosedEventHandler(FormMaintenanceFsk_FormClosed);
                formMaintenanceFsk.Show();
            }
        }

        private void FormMaintenanceFsk_FormClosed(object sender, FormClosedEventArgs e)
        {
            formMaintenanceFsk = null;
        }

        private void FormPrefJudgeOut_FormClosed(object sender, FormClosedEventArgs e)
        {
            formPrefJudgeOut = null;
        }

        /// <summary>
        /// In IF raw mode a new IfRaw object owns the connection and reports the version, detection
        /// and each received frame; otherwise SerialComm opens the port. IfRaw gets the same
        /// version and detection handlers, so the menus are configured the same way on either path.
        /// </summary>
        private void FormPrefComm_commConnect()
        {
            if (setparam.isIfRawMode)
            {
                ifRaw = new IfRaw();
                ifRaw.setSetParam = setparam;
                ifRaw.setSerialComm = serialComm;
                ifRaw.SetRadarProc = radarProc;
                ifRaw.SetComNum = setparam.sComNum;
                ifRaw.SetBaudRate = setparam.baudrate;
                ifRaw.RadarAveNumList = radarAveNumList;
                ifRaw.setVerDisp += new IfRaw.setVerDispHandler(SerialComm_setVerDisp);
                ifRaw.setDetect += new IfRaw.setDetectHandler(SerialComm_setDetect);
                ifRaw.receiveData += new IfRaw.receiveDataHandler(IfRaw_receiveData);
                ifRaw.ifRawStart();
            }
            else
            {
                serialComm.serialOpen();
            }
        }

        /// <summary>
        /// Stops and drops IfRaw if it exists, then closes SerialComm in either mode. FormClosing
        /// also calls this before saving.
        /// </summary>
        private void FormPrefComm_commDisconnect()
        {
            if (ifRaw != null)
            {
                ifRaw.ifRawStop();
                ifRaw = null;
            }
            serialComm.serialClose();
        }

        /// <summary>
        /// A false detection result shows the COM port name from setparam; a true result shows
        /// nothing.
        /// </summary>
        private void SerialComm_setDetect(bool bRet)
        {
            if (!bRet)
            {
                MessageBox.Show("Radar not detected on " + setparam.sComNum + ".", "Error");
            }
        }

        /// <summary>
        /// Raised on IfRaw's timer thread: the IF window is repainted on the UI thread.
        /// </summary>
        private void IfRaw_receiveData()
        {
            if (formIf != null)
            {
                formIf.BeginInvoke(new MethodInvoker(formIf.Invalidate));
            }
        }

        /// <summary>
        /// Invalidates only the range-type views: mode-0 range, FSK range and PPI. Closed ones are
        /// skipped.
        /// </summary>
        private void setRangeDisp()
        {
            if (formRange != null)
            {
                formRange.Invalidate();
            }
            if (formFskRange != null)
            {
                formFskRange.Invalidate();
            }
            if (formPpi != null)
            {
                formPpi.Invalidate();
            }
        }

        /// <summary>
        /// The normal timer: repaints the open windows from radarProc and, during playback, keeps
        /// the timeline at the record being played.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (serialComm.Is_pb)
            {
                int n = serialComm.PbCount;
                // The slider is moved only when PbCount lies between Minimum and Maximum, because
                // setting Value outside that range throws. The camera frame index is relative to
                // the playback start: PbCount 150 with pbstartpos 100 shows frame 50.
                if ((trackBarPos.Minimum <= n) && (n <= trackBarPos.Maximum))
                {
                    trackBarPos.Value = n;
                }
                if (formCam != null)
                {
                    formCam.moviePbSet(n - setparam.pbstartpos);
                }
            }
            // Every other open form is invalidated, whether or not this form holds a field for it.
            foreach (Form f in Application.OpenForms)
            {
                if (f != this)
                {
                    f.Invalidate();
                }
            }
        }

        private void buttonRec_Click(object sender, EventArgs e)
        {
            logStart();
        }

        /// <summary>
        /// Stops playback at the current record; Play resumes from there.
        /// </summary>
        private void buttonPause_Click(object sender, EventArgs e)
        {
            serialComm.endPbThread();
            pbEndSetButton();
        }

        /// <summary>
        /// Trim bounds are absolute record numbers, while the spinner holds an offset from the
        /// playback start. For example, pbstartpos 100 and a spinner value of 20 give Startpos 120.
        /// </summary>
        private void numericUpDownTrimStart_ValueChanged(object sender, EventArgs e)
        {
            trim.Startpos = setparam.pbstartpos + (int)numericUpDownTrimStart.Value;
            makeTrimHistPic();
        }

        private void numericUpDownTrimEnd_ValueChanged(object sender, EventArgs e)
        {
            // Computed the same way as the start: pbstartpos plus the spinner offset.
            trim.Endpos = setparam.pbstartpos + (int)numericUpDownTrimEnd.Value;
            makeTrimHistPic();
        }

        /// <summary>
        /// The histogram windows given the trim are drawn again for the new range.
        /// </summary>
        private void makeTrimHistPic()
        {
            // Skipped while playback runs, so trim changes made during playback do not redraw the
            // histograms.
            if (serialComm.Is_pb)
            {
                return;
            }
            if (form3dHist != null)
            {
                form3dHist.makeHistPic(maxcount);
            }
            if (formHist != null)
            {
                formHist.makeHistPic(maxcount);
            }
        }

        /// <summary>
        /// Copies the sweep 4-phase choice into setparam and puts the buffer command used by these
        /// models into CmdFBuf for SerialComm.
        /// </summary>
        private void setCmdF()
        {
            setparam.is4Phase = isSweep4PhaseSel;
            serialComm.CmdFBuf = 0x46;
        }

        /// <summary>
        /// Ticks the gain item and sends it: 'G' for firmware before 3 and the PSR148 family, 'K'
        /// for BGT24 firmware 3 and later.
        /// </summary>
        private void setBgt24IfGain(int gain, bool isOldCmd)
        {
            ToolStripMenuItem[] items = { x0ToolStripMenuItem, x1ToolStripMenuItem, x2ToolStripMenuItem, x5ToolStripMenuItem, x10ToolStripMenuItem, x20ToolStripMenuItem, x50ToolStripMenuItem, x100ToolStripMenuItem };
            for (int i = 0; i < items.Length; i++)
            {
                // Only the item at index gain is ticked. A gain outside 0 to 7 ticks no item but
                // is still sent.
                items[i].Checked = (i == gain);
            }
            // The command is two bytes: the command byte, then the gain truncated to a byte.
            serialComm.writeByteData(new byte[] { isOldCmd ? (byte)0x47 : (byte)0x4B, (byte)gain });
        }

        private void ifGainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The gain is the clicked item's position in the drop-down. IndexOf counts every
            // drop-down item, so adding any item before the first gain item would shift every
            // value sent.
            int gain = iFGainToolStripMenuItem.DropDownItems.IndexOf((ToolStripItem)sender);
            if (ifgainsel == 0)
            {
                setparam.bgt24IfGain = gain;
            }
            else
            {
                setparam.psr148IfGain = gain;
            }
            // The old command is used for the PSR148 family, or for firmware majors 0 to 2. An
            // unknown version (-1) gets the new command, matching setVerDisp.
            setBgt24IfGain(gain, (ifgainsel == 1) || ((radarVer[0] < 3) && (radarVer[0] >= 0)));
        }

        /// <summary>
        /// Ticks the item whose list index plus gain6911Ofs equals the stored gain, and sends the
        /// stored gain itself rather than the list index. With offset 4 and IfGain6911 6, the third
        /// listed item is ticked and 6 is sent. setVerDisp calls this only right after building the
        /// list.
        /// </summary>
        private void sendIfGain6911()
        {
            for (int i = 0; i < ifGain6911List.Count; i++)
            {
                ifGain6911List[i].Checked = (i + gain6911Ofs == setparam.IfGain6911);
            }
            serialComm.writeByteData(new byte[] { 0x48, (byte)setparam.IfGain6911 });
        }

        private void ifGain6911ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ignored until a detected model has built the list. The stored value is the list
            // index plus the offset.
            if (ifGain6911List != null)
            {
                setparam.IfGain6911 = ifGain6911List.IndexOf((ToolStripMenuItem)sender) + gain6911Ofs;
                sendIfGain6911();
            }
        }

        private void ifGain4005ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The position in the 4005 drop-down is used directly as the gain.
            set4005IfGain(iFGain4005ToolStripMenuItem.DropDownItems.IndexOf((ToolStripItem)sender));
        }

        /// <summary>
        /// Drop-down item 0 is not a gain choice, so gain g maps to item g+1. Checking starts at
        /// item 1, which leaves item 0's state untouched.
        /// </summary>
        private void setPsr162Gain(int gain)
        {
            setparam.psr162Gain = gain;
            for (int i = 1; i < m162ToolStripMenuItem.DropDownItems.Count; i++)
            {
                ((ToolStripMenuItem)m162ToolStripMenuItem.DropDownItems[i]).Checked = (i - 1 == gain);
            }
            serialComm.writeByteData(new byte[] { 0x4A, (byte)gain });
        }

        private void psr162GainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The drop-down position minus one is the gain, so clicking item 3 gives gain 2.
            setPsr162Gain(m162ToolStripMenuItem.DropDownItems.IndexOf((ToolStripItem)sender) - 1);
        }

        /// <summary>
        /// Stores the power, ticks the item at that index and sends it. setVerDisp calls this on
        /// every BGT24 detection, even while the menu is hidden.
        /// </summary>
        private void setTxPower(int txpower)
        {
            setparam.txpower = txpower;
            for (int i = 0; i < txPowerToolStripMenuItem1.DropDownItems.Count; i++)
            {
                ((ToolStripMenuItem)txPowerToolStripMenuItem1.DropDownItems[i]).Checked = (i == txpower);
            }
            serialComm.writeByteData(new byte[] { 0x54, (byte)txpower });
        }

        private void txPowerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setTxPower(txPowerToolStripMenuItem1.DropDownItems.IndexOf((ToolStripItem)sender));
        }

        /// <summary>
        /// Near mode keeps the frame layout; the sizes are worked out again from the settings.
        /// </summary>
        private void setNearModeDataSize()
        {
            // Both near-mode menu items are kept in step with setparam.isNearMode.
            nearToolStripMenuItem.Checked = setparam.isNearMode;
            nearToolStripMenuItem1.Checked = setparam.isNearMode;
            setRawDatasize();
            setFft();
        }

        /// <summary>
        /// Toggles near mode, recomputes the sizes, then flags SerialComm to send the near-mode
        /// command.
        /// </summary>
        private void nearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setparam.isNearMode = !setparam.isNearMode;
            setNearModeDataSize();
            serialComm.Req_command_nearmode = true;
        }

        /// <summary>
        /// Connect and disconnect from the menu go through connectProc and disconnectProc, not
        /// directly through the comm window handlers above.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            connectProc();
        }

        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disconnectProc();
        }

        /// <summary>
        /// Each menu handler only calls the matching open method. A click while that window is open
        /// does nothing, because the open method finds its field set.
        /// </summary>
        private void specToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formSpecOpen();
        }

        private void specDiffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formSpecDiffOpen();
        }

        private void movDiffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formMovDiffOpen();
        }

        private void ifToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formIfOpen();
        }

        private void rangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formRangeOpen();
        }

        private void levelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formLevelOpen();
        }

        private void hist3dToolStripMenuItem_Click(object sender, EventArgs e)
        {
            form3dHistOpen();
        }

        private void histToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formHistOpen();
        }

        private void histFmcwRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formHistFmcwRangeOpen();
        }

        private void histFmcwAngleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formHistFmcwAngleOpen();
        }

        private void fskSpecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formFskSpecOpen();
        }

        private void fskIfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formFskIfOpen();
        }

        private void fskRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formFskRangeOpen();
        }

        private void fskLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formFskLevelOpen();
        }

        private void fskSpeedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formFskSpeedOpen();
        }

        private void fskAngleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formFskAngleOpen();
        }

        private void fskTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formTargetFskOpen();
        }

        private void histFskRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formHistFskRangeOpen();
        }

        private void histFskAngleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formHistFskAngleOpen();
        }

        private void histFskSpeedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formHistFskSpeedOpen();
        }

        private void histFskLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formHistFskLevelOpen();
        }

        /// <summary>
        /// The two FSK 3D histograms can be opened only from these items, since openWindow does not
        /// restore them.
        /// </summary>
        private void hist3dFskRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            form3dHistFskRangeOpen();
        }

        private void hist3dFskAngleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            form3dHistFskAngleOpen();
        }

        private void ppiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formPpiOpen();
        }

        private void levelMeterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formLevelMeterOpen();
        }

        /// <summary>
        /// Without the camera DLLs this click does nothing.
        /// </summary>
        private void camToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formcamOpen();
        }

        private void judgeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formJudgeOpen();
        }

        private void commSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formCommOpen();
        }

        private void fskCommSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formFskCommOpen();
        }

        /// <summary>
        /// Port-out in non-GUI mode and port-out in GUI mode are separate windows held in separate
        /// fields, and both can be open at once.
        /// </summary>
        private void judgeOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formPrefJudgeOutOpen();
        }

        private void portOutGuiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formPortOutGuiOpen();
        }

        /// <summary>
        /// The maintenance window is opened only from this item.
        /// </summary>
        private void maintenanceFskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formMaintenanceFskOpen();
        }
    }
}
