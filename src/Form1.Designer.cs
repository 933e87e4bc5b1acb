namespace PSR_STD_GUI2
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelVer = new System.Windows.Forms.Label();
            this.buttonDataSave = new System.Windows.Forms.Button();
            this.buttonRec = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonPb = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.buttonFile = new System.Windows.Forms.Button();
            this.textBoxDataFileName = new System.Windows.Forms.TextBox();
            this.trackBarPos = new System.Windows.Forms.TrackBar();
            this.labelTrimStart = new System.Windows.Forms.Label();
            this.numericUpDownTrimStart = new System.Windows.Forms.NumericUpDown();
            this.labelTrimEnd = new System.Windows.Forms.Label();
            this.numericUpDownTrimEnd = new System.Windows.Forms.NumericUpDown();
            this.checkBoxRangeMinus = new System.Windows.Forms.CheckBox();
            this.panelSdLog = new System.Windows.Forms.Panel();
            this.labelSdLog = new System.Windows.Forms.Label();
            this.panelPhaseResetBase = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.specToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.specDiffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movDiffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ifToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.targetListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hist3dToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histFmcwRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histFmcwAngleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fskSpecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fskIfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fskRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fskLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fskSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fskAngleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fskTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histFskRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histFskAngleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histFskSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.histFskLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hist3dFskRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hist3dFskAngleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelMeterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.camToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.judgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iNFOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sliderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fskCommSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.judgeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.judgeOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portOutGuiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iFGainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x20ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x50ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x100ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iFGainLtc6911ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItemIfGain6911_0dB = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItemIfGain6911_1dB = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItemIfGain6911_2dB = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItemIfGain6911_5dB = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItemIfGain6911_10dB = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItemIfGain6911_20dB = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItemIfGain6911_50dB = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItemIfGain6911_100dB = new System.Windows.Forms.ToolStripMenuItem();
            this.iFGain4005ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.m162ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m162Gain0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m162Gain1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m162Gain2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m162Gain3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nearToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bGT24ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txPowerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.txPowerLevel0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txPowerLevel1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txPowerLevel2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txPowerLevel3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.freqSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bATSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVConverterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iFToCSVConverterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maintenanceFskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerLog = new System.Windows.Forms.Timer(this.components);
            this.panelTop.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrimStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrimEnd)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.commToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.settingToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip1.TabIndex = 0;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.commToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem});
            this.commToolStripMenuItem.Name = "commToolStripMenuItem";
            this.commToolStripMenuItem.Text = "Comm";
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.specToolStripMenuItem,
            this.specDiffToolStripMenuItem,
            this.movDiffToolStripMenuItem,
            this.ifToolStripMenuItem,
            this.rangeToolStripMenuItem,
            this.levelToolStripMenuItem,
            this.targetListToolStripMenuItem,
            this.hist3dToolStripMenuItem,
            this.histToolStripMenuItem,
            this.histFmcwRangeToolStripMenuItem,
            this.histFmcwAngleToolStripMenuItem,
            this.fskSpecToolStripMenuItem,
            this.fskIfToolStripMenuItem,
            this.fskRangeToolStripMenuItem,
            this.fskLevelToolStripMenuItem,
            this.fskSpeedToolStripMenuItem,
            this.fskAngleToolStripMenuItem,
            this.fskTargetToolStripMenuItem,
            this.histFskRangeToolStripMenuItem,
            this.histFskAngleToolStripMenuItem,
            this.histFskSpeedToolStripMenuItem,
            this.histFskLevelToolStripMenuItem,
            this.hist3dFskRangeToolStripMenuItem,
            this.hist3dFskAngleToolStripMenuItem,
            this.ppiToolStripMenuItem,
            this.levelMeterToolStripMenuItem,
            this.camToolStripMenuItem,
            this.judgeToolStripMenuItem,
            this.iNFOToolStripMenuItem,
            this.sliderToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Text = "Window";
            this.windowToolStripMenuItem.DropDownOpening += new System.EventHandler(this.windowToolStripMenuItem_DropDownOpening);
            this.windowToolStripMenuItem.DropDownClosed += new System.EventHandler(this.windowToolStripMenuItem_DropDownClosed);
            this.specToolStripMenuItem.Name = "specToolStripMenuItem";
            this.specToolStripMenuItem.Text = "Spectrum";
            this.specToolStripMenuItem.Click += new System.EventHandler(this.specToolStripMenuItem_Click);
            this.specDiffToolStripMenuItem.Name = "specDiffToolStripMenuItem";
            this.specDiffToolStripMenuItem.Text = "Spectrum Diff";
            this.specDiffToolStripMenuItem.Click += new System.EventHandler(this.specDiffToolStripMenuItem_Click);
            this.movDiffToolStripMenuItem.Name = "movDiffToolStripMenuItem";
            this.movDiffToolStripMenuItem.Text = "Moving Diff";
            this.movDiffToolStripMenuItem.Click += new System.EventHandler(this.movDiffToolStripMenuItem_Click);
            this.ifToolStripMenuItem.Name = "ifToolStripMenuItem";
            this.ifToolStripMenuItem.Text = "IF";
            this.ifToolStripMenuItem.Click += new System.EventHandler(this.ifToolStripMenuItem_Click);
            this.rangeToolStripMenuItem.Name = "rangeToolStripMenuItem";
            this.rangeToolStripMenuItem.Text = "Range";
            this.rangeToolStripMenuItem.Click += new System.EventHandler(this.rangeToolStripMenuItem_Click);
            this.levelToolStripMenuItem.Name = "levelToolStripMenuItem";
            this.levelToolStripMenuItem.Text = "Level";
            this.levelToolStripMenuItem.Click += new System.EventHandler(this.levelToolStripMenuItem_Click);
            this.targetListToolStripMenuItem.Name = "targetListToolStripMenuItem";
            this.targetListToolStripMenuItem.Text = "Target List";
            this.targetListToolStripMenuItem.Click += new System.EventHandler(this.targetListToolStripMenuItem_Click);
            this.hist3dToolStripMenuItem.Name = "hist3dToolStripMenuItem";
            this.hist3dToolStripMenuItem.Text = "3D Histogram";
            this.hist3dToolStripMenuItem.Click += new System.EventHandler(this.hist3dToolStripMenuItem_Click);
            this.histToolStripMenuItem.Name = "histToolStripMenuItem";
            this.histToolStripMenuItem.Text = "Histogram";
            this.histToolStripMenuItem.Click += new System.EventHandler(this.histToolStripMenuItem_Click);
            this.histFmcwRangeToolStripMenuItem.Name = "histFmcwRangeToolStripMenuItem";
            this.histFmcwRangeToolStripMenuItem.Text = "History Range";
            this.histFmcwRangeToolStripMenuItem.Click += new System.EventHandler(this.histFmcwRangeToolStripMenuItem_Click);
            this.histFmcwAngleToolStripMenuItem.Name = "histFmcwAngleToolStripMenuItem";
            this.histFmcwAngleToolStripMenuItem.Text = "History Angle";
            this.histFmcwAngleToolStripMenuItem.Click += new System.EventHandler(this.histFmcwAngleToolStripMenuItem_Click);
            this.fskSpecToolStripMenuItem.Name = "fskSpecToolStripMenuItem";
            this.fskSpecToolStripMenuItem.Text = "FSK Spectrum";
            this.fskSpecToolStripMenuItem.Click += new System.EventHandler(this.fskSpecToolStripMenuItem_Click);
            this.fskIfToolStripMenuItem.Name = "fskIfToolStripMenuItem";
            this.fskIfToolStripMenuItem.Text = "FSK IF";
            this.fskIfToolStripMenuItem.Click += new System.EventHandler(this.fskIfToolStripMenuItem_Click);
            this.fskRangeToolStripMenuItem.Name = "fskRangeToolStripMenuItem";
            this.fskRangeToolStripMenuItem.Text = "FSK Range";
            this.fskRangeToolStripMenuItem.Click += new System.EventHandler(this.fskRangeToolStripMenuItem_Click);
            this.fskLevelToolStripMenuItem.Name = "fskLevelToolStripMenuItem";
            this.fskLevelToolStripMenuItem.Text = "FSK Level";
            this.fskLevelToolStripMenuItem.Click += new System.EventHandler(this.fskLevelToolStripMenuItem_Click);
            this.fskSpeedToolStripMenuItem.Name = "fskSpeedToolStripMenuItem";
            this.fskSpeedToolStripMenuItem.Text = "FSK Speed";
            this.fskSpeedToolStripMenuItem.Click += new System.EventHandler(this.fskSpeedToolStripMenuItem_Click);
            this.fskAngleToolStripMenuItem.Name = "fskAngleToolStripMenuItem";
            this.fskAngleToolStripMenuItem.Text = "FSK Angle";
            this.fskAngleToolStripMenuItem.Click += new System.EventHandler(this.fskAngleToolStripMenuItem_Click);
            this.fskTargetToolStripMenuItem.Name = "fskTargetToolStripMenuItem";
            this.fskTargetToolStripMenuItem.Text = "FSK Target List";
            this.fskTargetToolStripMenuItem.Click += new System.EventHandler(this.fskTargetToolStripMenuItem_Click);
            this.histFskRangeToolStripMenuItem.Name = "histFskRangeToolStripMenuItem";
            this.histFskRangeToolStripMenuItem.Text = "FSK History Range";
            this.histFskRangeToolStripMenuItem.Click += new System.EventHandler(this.histFskRangeToolStripMenuItem_Click);
            this.histFskAngleToolStripMenuItem.Name = "histFskAngleToolStripMenuItem";
            this.histFskAngleToolStripMenuItem.Text = "FSK History Angle";
            this.histFskAngleToolStripMenuItem.Click += new System.EventHandler(this.histFskAngleToolStripMenuItem_Click);
            this.histFskSpeedToolStripMenuItem.Name = "histFskSpeedToolStripMenuItem";
            this.histFskSpeedToolStripMenuItem.Text = "FSK History Speed";
            this.histFskSpeedToolStripMenuItem.Click += new System.EventHandler(this.histFskSpeedToolStripMenuItem_Click);
            this.histFskLevelToolStripMenuItem.Name = "histFskLevelToolStripMenuItem";
            this.histFskLevelToolStripMenuItem.Text = "FSK History Level";
            this.histFskLevelToolStripMenuItem.Click += new System.EventHandler(this.histFskLevelToolStripMenuItem_Click);
            this.hist3dFskRangeToolStripMenuItem.Name = "hist3dFskRangeToolStripMenuItem";
            this.hist3dFskRangeToolStripMenuItem.Text = "FSK 3D Histogram Range";
            this.hist3dFskRangeToolStripMenuItem.Click += new System.EventHandler(this.hist3dFskRangeToolStripMenuItem_Click);
            this.hist3dFskAngleToolStripMenuItem.Name = "hist3dFskAngleToolStripMenuItem";
            this.hist3dFskAngleToolStripMenuItem.Text = "FSK 3D Histogram Angle";
            this.hist3dFskAngleToolStripMenuItem.Click += new System.EventHandler(this.hist3dFskAngleToolStripMenuItem_Click);
            this.ppiToolStripMenuItem.Name = "ppiToolStripMenuItem";
            this.ppiToolStripMenuItem.Text = "PPI";
            this.ppiToolStripMenuItem.Click += new System.EventHandler(this.ppiToolStripMenuItem_Click);
            this.levelMeterToolStripMenuItem.Name = "levelMeterToolStripMenuItem";
            this.levelMeterToolStripMenuItem.Text = "Level Meter";
            this.levelMeterToolStripMenuItem.Click += new System.EventHandler(this.levelMeterToolStripMenuItem_Click);
            this.camToolStripMenuItem.Name = "camToolStripMenuItem";
            this.camToolStripMenuItem.Text = "Camera";
            this.camToolStripMenuItem.Click += new System.EventHandler(this.camToolStripMenuItem_Click);
            this.judgeToolStripMenuItem.Name = "judgeToolStripMenuItem";
            this.judgeToolStripMenuItem.Text = "Judge";
            this.judgeToolStripMenuItem.Click += new System.EventHandler(this.judgeToolStripMenuItem_Click);
            this.iNFOToolStripMenuItem.Name = "iNFOToolStripMenuItem";
            this.iNFOToolStripMenuItem.Text = "INFO";
            this.iNFOToolStripMenuItem.Click += new System.EventHandler(this.iNFOToolStripMenuItem_Click);
            this.iNFOToolStripMenuItem.Visible = false;
            this.sliderToolStripMenuItem.Name = "sliderToolStripMenuItem";
            this.sliderToolStripMenuItem.Text = "Slider";
            this.sliderToolStripMenuItem.Click += new System.EventHandler(this.sliderToolStripMenuItem_Click);
            this.sliderToolStripMenuItem.Visible = false;
            this.settingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commSettingToolStripMenuItem,
            this.fskCommSettingToolStripMenuItem,
            this.judgeToolStripMenuItem1,
            this.judgeOutToolStripMenuItem,
            this.portOutGuiToolStripMenuItem,
            this.iFGainToolStripMenuItem,
            this.iFGainLtc6911ToolStripMenuItem1,
            this.iFGain4005ToolStripMenuItem,
            this.m162ToolStripMenuItem,
            this.nearToolStripMenuItem1,
            this.bGT24ToolStripMenuItem,
            this.freqSettingToolStripMenuItem,
            this.bATSettingToolStripMenuItem});
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Text = "Setting";
            this.commSettingToolStripMenuItem.Name = "commSettingToolStripMenuItem";
            this.commSettingToolStripMenuItem.Text = "Comm";
            this.commSettingToolStripMenuItem.Click += new System.EventHandler(this.commSettingToolStripMenuItem_Click);
            this.fskCommSettingToolStripMenuItem.Name = "fskCommSettingToolStripMenuItem";
            this.fskCommSettingToolStripMenuItem.Text = "FSK Comm";
            this.fskCommSettingToolStripMenuItem.Click += new System.EventHandler(this.fskCommSettingToolStripMenuItem_Click);
            this.judgeToolStripMenuItem1.Name = "judgeToolStripMenuItem1";
            this.judgeToolStripMenuItem1.Text = "Judge";
            this.judgeToolStripMenuItem1.Click += new System.EventHandler(this.judgeToolStripMenuItem1_Click);
            this.judgeOutToolStripMenuItem.Name = "judgeOutToolStripMenuItem";
            this.judgeOutToolStripMenuItem.Text = "Judge Out";
            this.judgeOutToolStripMenuItem.Click += new System.EventHandler(this.judgeOutToolStripMenuItem_Click);
            this.portOutGuiToolStripMenuItem.Name = "portOutGuiToolStripMenuItem";
            this.portOutGuiToolStripMenuItem.Text = "Port Out GUI";
            this.portOutGuiToolStripMenuItem.Click += new System.EventHandler(this.portOutGuiToolStripMenuItem_Click);
            this.iFGainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.x0ToolStripMenuItem,
            this.x1ToolStripMenuItem,
            this.x2ToolStripMenuItem,
            this.x5ToolStripMenuItem,
            this.x10ToolStripMenuItem,
            this.x20ToolStripMenuItem,
            this.x50ToolStripMenuItem,
            this.x100ToolStripMenuItem});
            this.iFGainToolStripMenuItem.Name = "iFGainToolStripMenuItem";
            this.iFGainToolStripMenuItem.Visible = false;
            this.iFGainToolStripMenuItem.Text = "IF Gain";
            this.x0ToolStripMenuItem.Name = "x0ToolStripMenuItem";
            this.x0ToolStripMenuItem.Text = "x0";
            this.x0ToolStripMenuItem.Click += new System.EventHandler(this.ifGainToolStripMenuItem_Click);
            this.x1ToolStripMenuItem.Name = "x1ToolStripMenuItem";
            this.x1ToolStripMenuItem.Text = "x1";
            this.x1ToolStripMenuItem.Click += new System.EventHandler(this.ifGainToolStripMenuItem_Click);
            this.x2ToolStripMenuItem.Name = "x2ToolStripMenuItem";
            this.x2ToolStripMenuItem.Text = "x2";
            this.x2ToolStripMenuItem.Click += new System.EventHandler(this.ifGainToolStripMenuItem_Click);
            this.x5ToolStripMenuItem.Name = "x5ToolStripMenuItem";
            this.x5ToolStripMenuItem.Text = "x5";
            this.x5ToolStripMenuItem.Click += new System.EventHandler(this.ifGainToolStripMenuItem_Click);
            this.x10ToolStripMenuItem.Name = "x10ToolStripMenuItem";
            this.x10ToolStripMenuItem.Text = "x10";
            this.x10ToolStripMenuItem.Click += new System.EventHandler(this.ifGainToolStripMenuItem_Click);
            this.x20ToolStripMenuItem.Name = "x20ToolStripMenuItem";
            this.x20ToolStripMenuItem.Text = "x20";
            this.x20ToolStripMenuItem.Click += new System.EventHandler(this.ifGainToolStripMenuItem_Click);
            this.x50ToolStripMenuItem.Name = "x50ToolStripMenuItem";
            this.x50ToolStripMenuItem.Text = "x50";
            this.x50ToolStripMenuItem.Click += new System.EventHandler(this.ifGainToolStripMenuItem_Click);
            this.x100ToolStripMenuItem.Name = "x100ToolStripMenuItem";
            this.x100ToolStripMenuItem.Text = "x100";
            this.x100ToolStripMenuItem.Click += new System.EventHandler(this.ifGainToolStripMenuItem_Click);
            this.iFGainLtc6911ToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dBToolStripMenuItemIfGain6911_0dB,
            this.dBToolStripMenuItemIfGain6911_1dB,
            this.dBToolStripMenuItemIfGain6911_2dB,
            this.dBToolStripMenuItemIfGain6911_5dB,
            this.dBToolStripMenuItemIfGain6911_10dB,
            this.dBToolStripMenuItemIfGain6911_20dB,
            this.dBToolStripMenuItemIfGain6911_50dB,
            this.dBToolStripMenuItemIfGain6911_100dB});
            this.iFGainLtc6911ToolStripMenuItem1.Name = "iFGainLtc6911ToolStripMenuItem1";
            this.iFGainLtc6911ToolStripMenuItem1.Visible = false;
            this.iFGainLtc6911ToolStripMenuItem1.Text = "IF Gain (LTC6911)";
            this.dBToolStripMenuItemIfGain6911_0dB.Name = "dBToolStripMenuItemIfGain6911_0dB";
            this.dBToolStripMenuItemIfGain6911_0dB.Text = "0dB";
            this.dBToolStripMenuItemIfGain6911_0dB.Click += new System.EventHandler(this.ifGain6911ToolStripMenuItem_Click);
            this.dBToolStripMenuItemIfGain6911_1dB.Name = "dBToolStripMenuItemIfGain6911_1dB";
            this.dBToolStripMenuItemIfGain6911_1dB.Text = "1dB";
            this.dBToolStripMenuItemIfGain6911_1dB.Click += new System.EventHandler(this.ifGain6911ToolStripMenuItem_Click);
            this.dBToolStripMenuItemIfGain6911_2dB.Name = "dBToolStripMenuItemIfGain6911_2dB";
            this.dBToolStripMenuItemIfGain6911_2dB.Text = "2dB";
            this.dBToolStripMenuItemIfGain6911_2dB.Click += new System.EventHandler(this.ifGain6911ToolStripMenuItem_Click);
            this.dBToolStripMenuItemIfGain6911_5dB.Name = "dBToolStripMenuItemIfGain6911_5dB";
            this.dBToolStripMenuItemIfGain6911_5dB.Text = "5dB";
            this.dBToolStripMenuItemIfGain6911_5dB.Click += new System.EventHandler(this.ifGain6911ToolStripMenuItem_Click);
            this.dBToolStripMenuItemIfGain6911_10dB.Name = "dBToolStripMenuItemIfGain6911_10dB";
            this.dBToolStripMenuItemIfGain6911_10dB.Text = "10dB";
            this.dBToolStripMenuItemIfGain6911_10dB.Click += new System.EventHandler(this.ifGain6911ToolStripMenuItem_Click);
            this.dBToolStripMenuItemIfGain6911_20dB.Name = "dBToolStripMenuItemIfGain6911_20dB";
            this.dBToolStripMenuItemIfGain6911_20dB.Text = "20dB";
            this.dBToolStripMenuItemIfGain6911_20dB.Click += new System.EventHandler(this.ifGain6911ToolStripMenuItem_Click);
            this.dBToolStripMenuItemIfGain6911_50dB.Name = "dBToolStripMenuItemIfGain6911_50dB";
            this.dBToolStripMenuItemIfGain6911_50dB.Text = "50dB";
            this.dBToolStripMenuItemIfGain6911_50dB.Click += new System.EventHandler(this.ifGain6911ToolStripMenuItem_Click);
            this.dBToolStripMenuItemIfGain6911_100dB.Name = "dBToolStripMenuItemIfGain6911_100dB";
            this.dBToolStripMenuItemIfGain6911_100dB.Text = "100dB";
            this.dBToolStripMenuItemIfGain6911_100dB.Click += new System.EventHandler(this.ifGain6911ToolStripMenuItem_Click);
            this.iFGain4005ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dBToolStripMenuItem,
            this.dBToolStripMenuItem1,
            this.dBToolStripMenuItem2});
            this.iFGain4005ToolStripMenuItem.Name = "iFGain4005ToolStripMenuItem";
            this.iFGain4005ToolStripMenuItem.Visible = false;
            this.iFGain4005ToolStripMenuItem.Text = "IF Gain (4005)";
            this.dBToolStripMenuItem.Name = "dBToolStripMenuItem";
            this.dBToolStripMenuItem.Text = "0dB";
            this.dBToolStripMenuItem.Click += new System.EventHandler(this.ifGain4005ToolStripMenuItem_Click);
            this.dBToolStripMenuItem1.Name = "dBToolStripMenuItem1";
            this.dBToolStripMenuItem1.Text = "+6dB";
            this.dBToolStripMenuItem1.Click += new System.EventHandler(this.ifGain4005ToolStripMenuItem_Click);
            this.dBToolStripMenuItem2.Name = "dBToolStripMenuItem2";
            this.dBToolStripMenuItem2.Text = "+12dB";
            this.dBToolStripMenuItem2.Click += new System.EventHandler(this.ifGain4005ToolStripMenuItem_Click);
            this.m162ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nearToolStripMenuItem,
            this.m162Gain0ToolStripMenuItem,
            this.m162Gain1ToolStripMenuItem,
            this.m162Gain2ToolStripMenuItem,
            this.m162Gain3ToolStripMenuItem});
            this.m162ToolStripMenuItem.Name = "m162ToolStripMenuItem";
            this.m162ToolStripMenuItem.Visible = false;
            this.m162ToolStripMenuItem.Text = "PSR162";
            this.nearToolStripMenuItem.Name = "nearToolStripMenuItem";
            this.nearToolStripMenuItem.Text = "Near";
            this.nearToolStripMenuItem.Click += new System.EventHandler(this.nearToolStripMenuItem_Click);
            this.m162Gain0ToolStripMenuItem.Name = "m162Gain0ToolStripMenuItem";
            this.m162Gain0ToolStripMenuItem.Text = "Gain 0";
            this.m162Gain0ToolStripMenuItem.Click += new System.EventHandler(this.psr162GainToolStripMenuItem_Click);
            this.m162Gain1ToolStripMenuItem.Name = "m162Gain1ToolStripMenuItem";
            this.m162Gain1ToolStripMenuItem.Text = "Gain 1";
            this.m162Gain1ToolStripMenuItem.Click += new System.EventHandler(this.psr162GainToolStripMenuItem_Click);
            this.m162Gain2ToolStripMenuItem.Name = "m162Gain2ToolStripMenuItem";
            this.m162Gain2ToolStripMenuItem.Text = "Gain 2";
            this.m162Gain2ToolStripMenuItem.Click += new System.EventHandler(this.psr162GainToolStripMenuItem_Click);
            this.m162Gain3ToolStripMenuItem.Name = "m162Gain3ToolStripMenuItem";
            this.m162Gain3ToolStripMenuItem.Text = "Gain 3";
            this.m162Gain3ToolStripMenuItem.Click += new System.EventHandler(this.psr162GainToolStripMenuItem_Click);
            this.nearToolStripMenuItem1.Name = "nearToolStripMenuItem1";
            this.nearToolStripMenuItem1.Visible = false;
            this.nearToolStripMenuItem1.Text = "Near Mode";
            this.nearToolStripMenuItem1.Click += new System.EventHandler(this.nearToolStripMenuItem_Click);
            this.bGT24ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txPowerToolStripMenuItem1});
            this.bGT24ToolStripMenuItem.Name = "bGT24ToolStripMenuItem";
            this.bGT24ToolStripMenuItem.Visible = false;
            this.bGT24ToolStripMenuItem.Text = "BGT24";
            this.txPowerToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txPowerLevel0ToolStripMenuItem,
            this.txPowerLevel1ToolStripMenuItem,
            this.txPowerLevel2ToolStripMenuItem,
            this.txPowerLevel3ToolStripMenuItem});
            this.txPowerToolStripMenuItem1.Name = "txPowerToolStripMenuItem1";
            this.txPowerToolStripMenuItem1.Visible = false;
            this.txPowerToolStripMenuItem1.Text = "TX Power";
            this.txPowerLevel0ToolStripMenuItem.Name = "txPowerLevel0ToolStripMenuItem";
            this.txPowerLevel0ToolStripMenuItem.Text = "Level 0";
            this.txPowerLevel0ToolStripMenuItem.Click += new System.EventHandler(this.txPowerToolStripMenuItem_Click);
            this.txPowerLevel1ToolStripMenuItem.Name = "txPowerLevel1ToolStripMenuItem";
            this.txPowerLevel1ToolStripMenuItem.Text = "Level 1";
            this.txPowerLevel1ToolStripMenuItem.Click += new System.EventHandler(this.txPowerToolStripMenuItem_Click);
            this.txPowerLevel2ToolStripMenuItem.Name = "txPowerLevel2ToolStripMenuItem";
            this.txPowerLevel2ToolStripMenuItem.Text = "Level 2";
            this.txPowerLevel2ToolStripMenuItem.Click += new System.EventHandler(this.txPowerToolStripMenuItem_Click);
            this.txPowerLevel3ToolStripMenuItem.Name = "txPowerLevel3ToolStripMenuItem";
            this.txPowerLevel3ToolStripMenuItem.Text = "Level 3";
            this.txPowerLevel3ToolStripMenuItem.Click += new System.EventHandler(this.txPowerToolStripMenuItem_Click);
            this.freqSettingToolStripMenuItem.Name = "freqSettingToolStripMenuItem";
            this.freqSettingToolStripMenuItem.Visible = false;
            this.freqSettingToolStripMenuItem.Text = "Freq Setting";
            this.bATSettingToolStripMenuItem.Name = "bATSettingToolStripMenuItem";
            this.bATSettingToolStripMenuItem.Visible = false;
            this.bATSettingToolStripMenuItem.Text = "BAT Setting";
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVConverterToolStripMenuItem,
            this.iFToCSVConverterToolStripMenuItem,
            this.maintenanceFskToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            this.cSVConverterToolStripMenuItem.Name = "cSVConverterToolStripMenuItem";
            this.cSVConverterToolStripMenuItem.Text = "CSV Converter";
            this.cSVConverterToolStripMenuItem.Click += new System.EventHandler(this.cSVConverterToolStripMenuItem_Click);
            this.iFToCSVConverterToolStripMenuItem.Name = "iFToCSVConverterToolStripMenuItem";
            this.iFToCSVConverterToolStripMenuItem.Text = "IF to CSV Converter";
            this.iFToCSVConverterToolStripMenuItem.Click += new System.EventHandler(this.iFToCSVConverterToolStripMenuItem_Click);
            this.maintenanceFskToolStripMenuItem.Name = "maintenanceFskToolStripMenuItem";
            this.maintenanceFskToolStripMenuItem.Text = "Maintenance FSK";
            this.maintenanceFskToolStripMenuItem.Click += new System.EventHandler(this.maintenanceFskToolStripMenuItem_Click);
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panelTop.Controls.Add(this.labelVer);
            this.panelTop.Controls.Add(this.buttonDataSave);
            this.panelTop.Controls.Add(this.buttonRec);
            this.panelTop.Controls.Add(this.buttonStop);
            this.panelTop.Controls.Add(this.buttonPb);
            this.panelTop.Controls.Add(this.buttonPause);
            this.panelTop.Controls.Add(this.buttonFile);
            this.panelTop.Controls.Add(this.textBoxDataFileName);
            this.panelTop.Controls.Add(this.trackBarPos);
            this.panelTop.Controls.Add(this.labelTrimStart);
            this.panelTop.Controls.Add(this.numericUpDownTrimStart);
            this.panelTop.Controls.Add(this.labelTrimEnd);
            this.panelTop.Controls.Add(this.numericUpDownTrimEnd);
            this.panelTop.Controls.Add(this.checkBoxRangeMinus);
            this.panelTop.Controls.Add(this.panelSdLog);
            this.panelTop.Controls.Add(this.panelPhaseResetBase);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 24);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1024, 116);
            this.panelTop.TabIndex = 1;
            // 
            // labelVer
            // 
            this.labelVer.ForeColor = System.Drawing.Color.White;
            this.labelVer.Location = new System.Drawing.Point(8, 8);
            this.labelVer.Name = "labelVer";
            this.labelVer.Size = new System.Drawing.Size(200, 20);
            this.labelVer.TabIndex = 0;
            this.labelVer.Text = "Model:";
            this.labelVer.Visible = false;
            // 
            // buttonDataSave
            // 
            this.buttonDataSave.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonDataSave.ForeColor = System.Drawing.Color.White;
            this.buttonDataSave.Location = new System.Drawing.Point(216, 4);
            this.buttonDataSave.Name = "buttonDataSave";
            this.buttonDataSave.Size = new System.Drawing.Size(96, 28);
            this.buttonDataSave.TabIndex = 1;
            this.buttonDataSave.TabStop = false;
            this.buttonDataSave.Text = "DATA SAVE";
            this.buttonDataSave.UseVisualStyleBackColor = false;
            // 
            // buttonRec
            // 
            this.buttonRec.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRec.Location = new System.Drawing.Point(320, 4);
            this.buttonRec.Name = "buttonRec";
            this.buttonRec.Size = new System.Drawing.Size(64, 28);
            this.buttonRec.TabIndex = 2;
            this.buttonRec.Text = "REC";
            this.buttonRec.UseVisualStyleBackColor = false;
            this.buttonRec.Click += new System.EventHandler(this.buttonRec_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStop.Location = new System.Drawing.Point(392, 4);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(64, 28);
            this.buttonStop.TabIndex = 3;
            this.buttonStop.Text = "STOP";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonPb
            // 
            this.buttonPb.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPb.Location = new System.Drawing.Point(464, 4);
            this.buttonPb.Name = "buttonPb";
            this.buttonPb.Size = new System.Drawing.Size(64, 28);
            this.buttonPb.TabIndex = 4;
            this.buttonPb.Text = "PLAY";
            this.buttonPb.UseVisualStyleBackColor = false;
            this.buttonPb.Click += new System.EventHandler(this.buttonPb_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPause.Location = new System.Drawing.Point(464, 4);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(64, 28);
            this.buttonPause.TabIndex = 5;
            this.buttonPause.Text = "PAUSE";
            this.buttonPause.UseVisualStyleBackColor = false;
            this.buttonPause.Visible = false;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonFile
            // 
            this.buttonFile.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFile.Location = new System.Drawing.Point(536, 4);
            this.buttonFile.Name = "buttonFile";
            this.buttonFile.Size = new System.Drawing.Size(64, 28);
            this.buttonFile.TabIndex = 6;
            this.buttonFile.Text = "FILE...";
            this.buttonFile.UseVisualStyleBackColor = false;
            this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
            // 
            // textBoxDataFileName
            // 
            this.textBoxDataFileName.Location = new System.Drawing.Point(608, 8);
            this.textBoxDataFileName.Name = "textBoxDataFileName";
            this.textBoxDataFileName.ReadOnly = true;
            this.textBoxDataFileName.Size = new System.Drawing.Size(400, 20);
            this.textBoxDataFileName.TabIndex = 7;
            // 
            // trackBarPos
            // 
            this.trackBarPos.Location = new System.Drawing.Point(8, 40);
            this.trackBarPos.Maximum = 0;
            this.trackBarPos.Name = "trackBarPos";
            this.trackBarPos.Size = new System.Drawing.Size(600, 45);
            this.trackBarPos.TabIndex = 8;
            this.trackBarPos.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarPos.Scroll += new System.EventHandler(this.trackBarPos_Scroll);
            // 
            // labelTrimStart
            // 
            this.labelTrimStart.ForeColor = System.Drawing.Color.White;
            this.labelTrimStart.Location = new System.Drawing.Point(616, 44);
            this.labelTrimStart.Name = "labelTrimStart";
            this.labelTrimStart.Size = new System.Drawing.Size(64, 20);
            this.labelTrimStart.TabIndex = 9;
            this.labelTrimStart.Text = "Trim Start";
            // 
            // numericUpDownTrimStart
            // 
            this.numericUpDownTrimStart.Location = new System.Drawing.Point(680, 42);
            this.numericUpDownTrimStart.Maximum = 0;
            this.numericUpDownTrimStart.Name = "numericUpDownTrimStart";
            this.numericUpDownTrimStart.Size = new System.Drawing.Size(72, 20);
            this.numericUpDownTrimStart.TabIndex = 10;
            this.numericUpDownTrimStart.ValueChanged += new System.EventHandler(this.numericUpDownTrimStart_ValueChanged);
            // 
            // labelTrimEnd
            // 
            this.labelTrimEnd.ForeColor = System.Drawing.Color.White;
            this.labelTrimEnd.Location = new System.Drawing.Point(760, 44);
            this.labelTrimEnd.Name = "labelTrimEnd";
            this.labelTrimEnd.Size = new System.Drawing.Size(56, 20);
            this.labelTrimEnd.TabIndex = 11;
            this.labelTrimEnd.Text = "Trim End";
            // 
            // numericUpDownTrimEnd
            // 
            this.numericUpDownTrimEnd.Location = new System.Drawing.Point(816, 42);
            this.numericUpDownTrimEnd.Maximum = 0;
            this.numericUpDownTrimEnd.Name = "numericUpDownTrimEnd";
            this.numericUpDownTrimEnd.Size = new System.Drawing.Size(72, 20);
            this.numericUpDownTrimEnd.TabIndex = 12;
            this.numericUpDownTrimEnd.ValueChanged += new System.EventHandler(this.numericUpDownTrimEnd_ValueChanged);
            // 
            // checkBoxRangeMinus
            // 
            this.checkBoxRangeMinus.ForeColor = System.Drawing.Color.White;
            this.checkBoxRangeMinus.Location = new System.Drawing.Point(896, 42);
            this.checkBoxRangeMinus.Name = "checkBoxRangeMinus";
            this.checkBoxRangeMinus.Size = new System.Drawing.Size(112, 20);
            this.checkBoxRangeMinus.TabIndex = 13;
            this.checkBoxRangeMinus.Text = "Range Minus";
            this.checkBoxRangeMinus.CheckedChanged += new System.EventHandler(this.checkBoxRangeMinus_CheckedChanged);
            // 
            // panelSdLog
            // 
            this.panelSdLog.BackColor = System.Drawing.Color.DarkSlateGray;
            this.panelSdLog.Controls.Add(this.labelSdLog);
            this.panelSdLog.Location = new System.Drawing.Point(8, 88);
            this.panelSdLog.Name = "panelSdLog";
            this.panelSdLog.Size = new System.Drawing.Size(120, 24);
            this.panelSdLog.TabIndex = 14;
            this.panelSdLog.Visible = false;
            // 
            // labelSdLog
            // 
            this.labelSdLog.ForeColor = System.Drawing.Color.White;
            this.labelSdLog.Location = new System.Drawing.Point(4, 4);
            this.labelSdLog.Name = "labelSdLog";
            this.labelSdLog.Size = new System.Drawing.Size(112, 16);
            this.labelSdLog.TabIndex = 0;
            this.labelSdLog.Text = "SD LOG";
            // 
            // panelPhaseResetBase
            // 
            this.panelPhaseResetBase.Location = new System.Drawing.Point(136, 88);
            this.panelPhaseResetBase.Name = "panelPhaseResetBase";
            this.panelPhaseResetBase.Size = new System.Drawing.Size(120, 24);
            this.panelPhaseResetBase.TabIndex = 15;
            this.panelPhaseResetBase.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerLog
            // 
            this.timerLog.Interval = 100;
            this.timerLog.Tick += new System.EventHandler(this.timerLog_Tick);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "PSR_STD_GUI2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrimStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrimEnd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelVer;
        private System.Windows.Forms.Button buttonDataSave;
        private System.Windows.Forms.Button buttonRec;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonPb;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Button buttonFile;
        private System.Windows.Forms.TextBox textBoxDataFileName;
        private System.Windows.Forms.TrackBar trackBarPos;
        private System.Windows.Forms.Label labelTrimStart;
        private System.Windows.Forms.NumericUpDown numericUpDownTrimStart;
        private System.Windows.Forms.Label labelTrimEnd;
        private System.Windows.Forms.NumericUpDown numericUpDownTrimEnd;
        private System.Windows.Forms.CheckBox checkBoxRangeMinus;
        private System.Windows.Forms.Panel panelSdLog;
        private System.Windows.Forms.Label labelSdLog;
        private System.Windows.Forms.Panel panelPhaseResetBase;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem specToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem specDiffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movDiffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ifToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem levelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem targetListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hist3dToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem histToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem histFmcwRangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem histFmcwAngleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fskSpecToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fskIfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fskRangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fskLevelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fskSpeedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fskAngleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fskTargetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem histFskRangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem histFskAngleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem histFskSpeedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem histFskLevelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hist3dFskRangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hist3dFskAngleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ppiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem levelMeterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem camToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem judgeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iNFOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sliderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fskCommSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem judgeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem judgeOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem portOutGuiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iFGainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x20ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x50ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x100ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iFGainLtc6911ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItemIfGain6911_0dB;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItemIfGain6911_1dB;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItemIfGain6911_2dB;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItemIfGain6911_5dB;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItemIfGain6911_10dB;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItemIfGain6911_20dB;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItemIfGain6911_50dB;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItemIfGain6911_100dB;
        private System.Windows.Forms.ToolStripMenuItem iFGain4005ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem m162ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m162Gain0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m162Gain1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m162Gain2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m162Gain3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nearToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem bGT24ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem txPowerToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem txPowerLevel0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem txPowerLevel1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem txPowerLevel2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem txPowerLevel3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem freqSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bATSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVConverterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iFToCSVConverterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem maintenanceFskToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timerLog;
    }
}
