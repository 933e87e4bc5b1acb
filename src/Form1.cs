namespace PSR_STD_GUI2
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {

        /// <summary>
        /// Applies the model string (sver[0]), the "vX.Y.Z" version (sver[1]) and an optional
        /// trailing tag (the last element when there are three or more) to menus, gain and
        /// data-size settings. Everything reset above the if applies to both branches. Settings
        /// reset only in the first branch are left unchanged when a new version string arrives.
        /// </summary>
        private void SerialComm_setVerDisp(bool bdisp, string[] sver)
        {
            freqSettingToolStripMenuItem.Visible = false;
            isIfDispEnable = true;
            mentIfGainSel = 0;
            // Short-circuit order matters: when bdisp is false, sver is never indexed, so sver may
            // be null or empty on that path. Either condition falls back to the generic defaults
            // below.
            if (!bdisp || (sver[0].Length <= 0))
            {
                radarVer[0] = -1;
                setparam.modelType = 0;
                labelVer.Visible = false;
                iFGainToolStripMenuItem.Visible = false;
                iFGainLtc6911ToolStripMenuItem1.Visible = false;
                m162ToolStripMenuItem.Visible = false;
                is4PhaeSelEnable = false;
                isSweep4PhaseSel = false;
                isPllSelEnable = true;
                nearToolStripMenuItem1.Visible = false;
                bGT24ToolStripMenuItem.Visible = false;
                txPowerToolStripMenuItem1.Visible = false;
                serialComm.IsParamCommanNew = false;
                // The judge-output window keeps its own copy of this flag and must match
                // serialComm. It may not be open yet, hence the null check.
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
                if (setparam.radarMode == 0)
                {
                    radarProc.RawDataSize = 3172;
                }
                setFft();
            }
            else
            {
                serialComm.IsNewCommandInh = false;
                if (ifRaw != null)
                {
                    ifRaw.IsNewCommandInh = false;
                }
                labelVer.Visible = true;
                string s = sver[0].Trim();
                string str2 = sver[1].Trim();
                string[] strArray = str2.Split('.');
                // At most three version fields are parsed. With fewer, the remaining radarVer
                // entries keep their previous values. For example, "V2.10" gives radarVer[0]=2 and
                // radarVer[1]=10 and leaves radarVer[2] as it was.
                int num2 = 3;
                if (strArray.Length < num2)
                {
                    num2 = strArray.Length;
                }
                if ((strArray[0][0] == 'v') || (strArray[0][0] == 'V'))
                {
                    // Strips the leading 'v' or 'V' so the first field parses as a number, e.g.
                    // "v3.4.1" gives 3, 4, 1.
                    strArray[0] = strArray[0].Remove(0, 1);
                    for (int i = 0; i < num2; i++)
                    {
                        try
                        {
                            radarVer[i] = Int32.Parse(strArray[i]);
                        }
                        catch (Exception)
                        {
                            // A field that fails to parse is stored as -1, which fails every ">=
                            // n" version check below.
                            radarVer[i] = -1;
                        }
                    }
                }
                else
                {
                    // Without the 'v' prefix only the major number is invalidated; minor and patch
                    // keep earlier values.
                    radarVer[0] = -1;
                }
                // Built before the tag handling, so the label shows the model as reported, not the
                // "BGT24" substituted by some tags.
                labelVer.Text = "Model:" + s + " " + str2;
                // flag shows the near-mode menu at the end. flag2 enables 4-phase selection and
                // flag3 selects modelType 6 instead of 1. flag2 and flag3 are read only in the
                // BGT24 branch.
                bool flag = false;
                bool flag2 = false;
                bool flag3 = false;
                if (sver.Length >= 3)
                {
                    // The tag is compared against the untrimmed last element, so "NR " and "P8 "
                    // must keep their trailing space; only sver[0] and sver[1] are trimmed into
                    // locals.
                    if (sver[sver.Length - 1] == "IFJ")
                    {
                        // Renaming s routes the module into the BGT24 branch below, whatever model
                        // name it reported.
                        s = "BGT24";
                        flag2 = true;
                    }
                    else if (sver[sver.Length - 1] == "IFP")
                    {
                        s = "BGT24";
                        flag2 = true;
                        flag3 = true;
                    }
                    else if (sver[sver.Length - 1] == "I12")
                    {
                        // I12 sets the phase and model-type flags but does not rename s. Those
                        // flags only take effect if the reported model already starts with
                        // "BGT24".
                        setparam.fskSpeedCoef = 0.352;
                        flag2 = true;
                        flag3 = true;
                    }
                    else if ((sver[sver.Length - 1] == "IFQ") || (sver[sver.Length - 1] == "I65"))
                    {
                        s = "BGT24";
                        flag2 = true;
                        flag3 = true;
                        isSweep4PhaseSel = true;
                        setCmdF();
                    }
                    else if (sver[sver.Length - 1] == "STD")
                    {
                        s = "BGT24";
                    }
                    else if (sver[sver.Length - 1] == "NR ")
                    {
                        flag = true;
                    }
                    else if (sver[sver.Length - 1] == "NR5")
                    {
                        isMonopulse = true;
                    }
                    else if (sver[sver.Length - 1] == "P8 ")
                    {
                        // The P8 tag switches both serialComm and the judge-output window to the
                        // new parameter command set and the 4005 gain menu, then resends the
                        // stored gain.
                        serialComm.IsParamCommanNew = true;
                        if (formPrefJudgeOut != null)
                        {
                            formPrefJudgeOut.IsParamCommanNew = true;
                        }
                        serialComm.IsModel4005 = true;
                        iFGain4005ToolStripMenuItem.Visible = true;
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
                        // P85 shows the 4005 gain menu but, unlike P8, P83 and P84, does not
                        // resend the stored gain.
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
                if (s.StartsWith("BGT24"))
                {
                    x5ToolStripMenuItem.Text = "+14dB";
                    x10ToolStripMenuItem.Text = "+20dB";
                    x20ToolStripMenuItem.Text = "+26dB";
                    x50ToolStripMenuItem.Text = "+34dB";
                    x100ToolStripMenuItem.Text = "+40dB";
                    iFGainToolStripMenuItem.Visible = true;
                    // Major versions 0 to 2 pass true. An unparsed version (-1) or major 3 and
                    // above passes false.
                    if ((radarVer[0] < 3) && (radarVer[0] >= 0))
                    {
                        setBgt24IfGain(setparam.bgt24IfGain, true);
                    }
                    else
                    {
                        setBgt24IfGain(setparam.bgt24IfGain, false);
                        isIfDispEnable = true;
                    }
                    if (flag2)
                    {
                        is4PhaeSelEnable = true;
                    }
                    ifgainsel = 0;
                    bGT24ToolStripMenuItem.Visible = true;
                    if (flag3)
                    {
                        setparam.modelType = 6;
                    }
                    else
                    {
                        setparam.modelType = 1;
                    }
                    // Major and minor are checked separately; both must be at least 3.
                    if ((radarVer[0] >= 3) && (radarVer[1] >= 3))
                    {
                        txPowerToolStripMenuItem1.Visible = true;
                    }
                    setTxPower(setparam.txpower);
                    if ((radarVer[0] >= 3) && (radarVer[1] >= 4))
                    {
                        setparam.fskInfoDataMode = 1;
                    }
                }
                else if (s.StartsWith("PSR148") || s.StartsWith("PSR167") || s.StartsWith("76GHz"))
                {
                    x5ToolStripMenuItem.Text = "+12dB";
                    x10ToolStripMenuItem.Text = "+18dB";
                    x20ToolStripMenuItem.Text = "+24dB";
                    x50ToolStripMenuItem.Text = "+30dB";
                    x100ToolStripMenuItem.Text = "+36dB";
                    iFGainToolStripMenuItem.Visible = true;
                    // The 76GHz module hides the four lowest gain entries. A stored index of 0 to
                    // 3 is shifted up by 4 (e.g. 2 becomes 6) so it points at a visible entry.
                    if (s.StartsWith("76GHz"))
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
                    setBgt24IfGain(setparam.psr148IfGain, true);
                    freqSettingToolStripMenuItem.Visible = true;
                    // 1 marks the PSR148/167/76GHz gain table; the BGT24 branch uses 0.
                    ifgainsel = 1;
                }
                else if (s.StartsWith("PSR162"))
                {
                    m162ToolStripMenuItem.Visible = true;
                    setPsr162Gain(setparam.psr162Gain);
                    nearToolStripMenuItem.Checked = setparam.isNearMode;
                    setNearModeDataSize();
                    serialComm.Req_command_nearmode = true;
                    isPllSelEnable = false;
                }
                else if (s.StartsWith("SMR-3x4-SWR"))
                {
                    isPllSelEnable = false;
                }
                else if (s.StartsWith("PSR24TR12"))
                {
                    setparam.modelType = 7;
                    bGT24ToolStripMenuItem.Visible = true;
                    iFGainLtc6911ToolStripMenuItem1.Visible = true;
                    // The LTC6911 list is built only once. Whichever model is detected first fixes
                    // its contents and offset, and later detections reuse it unchanged.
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
                        // The list starts at the 0dB item, so list index equals stored gain index.
                        gain6911Ofs = 0;
                        sendIfGain6911();
                    }
                    setparam.is2AntIfData = true;
                    setparam.fskInfoDataMode = 1;
                    if (setparam.radarMode == 0)
                    {
                        // In radarMode 0 this model uses a smaller raw frame (0x464 bytes, 0x40
                        // samples) than the default 3172 and 256. setFft is called afterwards so
                        // the FFT is rebuilt with these sizes.
                        serialComm.CmdFBuf = 0x42;
                        radarProc.RawDataSize = 0x464;
                        setparam.isRawNum = 0x40;
                        setFft();
                    }
                    isPllSelEnable = false;
                    setparam.fskLogSeamlessEnable = true;
                }
                else if (s.StartsWith("PSR3004"))
                {
                    // Two-antenna IF data needs firmware newer than 3.0: 3.1 and up, or any major
                    // 4 and up.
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
                    // Seamless logging needs 3.4 and up, or any major 4 and up.
                    if ((radarVer[0] >= 4) || ((radarVer[0] == 3) && (radarVer[1] >= 4)))
                    {
                        setparam.fskInfoDataMode = 1;
                        setparam.fskLogSeamlessEnable = true;
                    }
                }
                else if (s.StartsWith("PSR947") || s.StartsWith("SMR"))
                {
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
                else if (s.StartsWith("PSR905"))
                {
                    iFGainLtc6911ToolStripMenuItem1.Visible = true;
                    isIfDispEnable = true;
                    mentIfGainSel = 1;
                    if (ifGain6911List == null)
                    {
                        dBToolStripMenuItemIfGain6911_0dB.Visible = false;
                        dBToolStripMenuItemIfGain6911_1dB.Visible = false;
                        dBToolStripMenuItemIfGain6911_2dB.Visible = false;
                        dBToolStripMenuItemIfGain6911_5dB.Visible = false;
                        // PSR905 lists only the 10dB to 100dB items, so list position 0 is stored
                        // gain index 4. gain6911Ofs records that shift, and the stored index is
                        // raised to at least 4 to stay inside the list.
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
                if (flag)
                {
                    nearToolStripMenuItem1.Visible = true;
                }
                // The IF window's x scale depends on the data sizes just chosen, so it is
                // refreshed last.
                if (formIf != null)
                {
                    formIf.setXScale();
                }
            }
        }

        /// <summary>
        /// Stores the gain, queues it for the serial link, and ticks the matching menu item. 0 and
        /// 1 select the first two items; any other value, including negatives, ticks the third.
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

        private void SerialComm_saveMovie()
        {
            if (formCam != null)
            {
                formCam.addFrame();
            }
        }

        private void SerialComm_setFft()
        {
            // Raw size must be updated first because setFft copies sizes from setparam into the
            // FFT.
            setRawDatasize();
            setFft();
        }

        private void SerialComm_reqPbEnd()
        {
            // Moves the playback count to the end of the track bar before the end-of-playback
            // handling runs.
            serialComm.PbCount = trackBarPos.Maximum;
            pbEndProc();
        }

        /// <summary>
        /// Does nothing until fftProcess exists. Sizes and sample count must be assigned before
        /// initFft, which builds from them.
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
        /// Opens every window whose flag is set in setparam. The first group opens in any mode. The
        /// rest depend on radarMode: 0 opens the FMCW set, 1 opens the FSK set, and any other value
        /// opens none of them.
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
            // The info window is also opened for the log flag, but only while info-log mode is
            // active.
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
        /// Single instance: does nothing while the window exists. Unlike the others, it is always
        /// an MDI child and has no Ctrl-key position reset.
        /// </summary>
        private void formPrefJudgeOutOpen()
        {
            if (formPrefJudgeOut == null)
            {
                formPrefJudgeOut = new PSR_STD_GUI2.FormPrefJudgeOut();
                formPrefJudgeOut.MdiParent = this;
                formPrefJudgeOut.setSetParam = setparam;
                formPrefJudgeOut.SetRadarProc = radarProc;
                formPrefJudgeOut.setSerialComm = serialComm;
                formPrefJudgeOut.IsModeGui = false;
                formPrefJudgeOut.FormClosed += new FormClosedEventHandler(FormPrefJudgeOut_FormClosed);
                formPrefJudgeOut.FormParent = this;
                formPrefJudgeOut.Show();
            }
        }

        /// <summary>
        /// Single instance; the FormClosed handler clears the field so the window can be opened
        /// again.
        /// </summary>
        private void formPpiOpen()
        {
            if (formPpi == null)
            {
                formPpi = new PSR_STD_GUI2.FormPpi();
                if (setparam.isFormPpiMdi)
                {
                    formPpi.MdiParent = this;
                }
                formPpi.setSetParam = setparam;
                formPpi.SetRadarProc = radarProc;
                formPpi.FormClosed += new FormClosedEventHandler(FormPpi_FormClosed);
                formPpi.reqReopenForm += new FormPpi.reqReopenFormHandler(FormPpi_reqReopenForm);
                // Holding Ctrl while opening resets a stored X or Y position that lies beyond the
                // main form's size, which brings a window placed off-screen back into view.
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (base.Width < setparam.formPpiX)
                    {
                        setparam.formPpiX = 0;
                    }
                    if (base.Height < setparam.formPpiY)
                    {
                        setparam.formPpiY = 0;
                    }
                }
                formPpi.Show();
            }
        }

        /// <summary>
        /// Close raises FormClosed, which clears the field. Without that, the open call that
        /// follows would see an existing window and do nothing.
        /// </summary>
        private void FormPpi_reqReopenForm()
        {
            formPpi.Close();
            formPpiOpen();
        }

        private void FormPpi_FormClosed(object sender, FormClosedEventArgs e)
        {
            formPpi = null;
        }

        /// <summary>
        /// FormRange is reused for the FSK angle, level and range windows; setLabel picks the view
        /// (0 range, 1 level, 2 angle).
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
                    if (base.Width < setparam.formFskAngleX)
                    {
                        setparam.formFskAngleX = 0;
                    }
                    if (base.Height < setparam.formFskAngleY)
                    {
                        setparam.formFskAngleY = 0;
                    }
                }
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
                // 3 is the label number used for the speed view.
                formFskSpeed.setLabel(3);
                formFskSpeed.FormParent = this;
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (base.Width < setparam.formFskSpeedX)
                    {
                        setparam.formFskSpeedX = 0;
                    }
                    if (base.Height < setparam.formFskSpeedY)
                    {
                        setparam.formFskSpeedY = 0;
                    }
                }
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
                    if (base.Width < setparam.formFskRangeX)
                    {
                        setparam.formFskRangeX = 0;
                    }
                    if (base.Height < setparam.formFskRangeY)
                    {
                        setparam.formFskRangeY = 0;
                    }
                }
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
                    if (base.Width < setparam.formFskLevelX)
                    {
                        setparam.formFskLevelX = 0;
                    }
                    if (base.Height < setparam.formFskLevelY)
                    {
                        setparam.formFskLevelY = 0;
                    }
                }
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

        private void formcamOpen()
        {
            // The camera window opens only when every camera library file is present. Otherwise
            // nothing is shown and no error is raised.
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
                    if (base.Width < setparam.formCamX)
                    {
                        setparam.formCamX = 0;
                    }
                    if (base.Height < setparam.formCamY)
                    {
                        setparam.formCamY = 0;
                    }
                }
                formCam.Show();
            }
        }

        private void FormCam_reqReopenForm()
        {
            formCam.Close();
            formcamOpen();
        }

        /// <summary>
        /// All five files must exist in sCurrentDir; the first missing one returns false.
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

        private void formLevelMeterOpen()
        {
            if (formLevelMeter == null)
            {
                formLevelMeter = new PSR_STD_GUI2.FormLevelMeter();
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
                    if (base.Width < setparam.formLevelMeterX)
                    {
                        setparam.formLevelMeterX = 0;
                    }
                    if (base.Height < setparam.formLevelMeterY)
                    {
                        setparam.formLevelMeterY = 0;
                    }
                }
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
        /// MyNum tells the histogram instances apart: 0 for the FMCW histogram, 1 for FSK range, 2
        /// for FSK angle.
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
                // initHistData runs after radarProc, setparam and serialComm are assigned.
                form3dHistFskAngle.initHistData();
                form3dHistFskAngle.Show();
            }
        }

        private void Form3dHistFskAngle_FormClosed(object sender, FormClosedEventArgs e)
        {
            form3dHistFskAngle = null;
        }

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
                    if (base.Width < setparam.form3dHistFskRangeX)
                    {
                        setparam.form3dHistFskRangeX = 0;
                    }
                    if (base.Height < setparam.form3dHistFskRangeY)
                    {
                        setparam.form3dHistFskRangeY = 0;
                    }
                }
                form3dHistFskRange.Show();
            }
        }

        private void Form3dHistFskRange_FormClosed(object sender, FormClosedEventArgs e)
        {
            form3dHistFskRange = null;
        }

        private void form3dHistOpen()
        {
            if (form3dHist == null)
            {
                form3dHist = new PSR_STD_GUI2.Form3dHist();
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
                    if (base.Width < setparam.form3dHistX)
                    {
                        setparam.form3dHistX = 0;
                    }
                    if (base.Height < setparam.form3dHistY)
                    {
                        setparam.form3dHistY = 0;
                    }
                }
                // The data count is set before Show so the first display uses maxcount.
                form3dHist.Datanum = maxcount;
                form3dHist.Show();
            }
        }

        private void Form3dHist_reqReopenForm()
        {
            form3dHist.Close();
            form3dHistOpen();
        }

        /// <summary>
        /// Playback may not start before the position chosen in a histogram window.
        /// </summary>
        private void Form3dHist_setPbStartPosition()
        {
            trackBarPos.Minimum = setparam.pbstartpos;
        }

        private void Form3dHist_FormClosed(object sender, FormClosedEventArgs e)
        {
            form3dHist = null;
        }
    }
}
