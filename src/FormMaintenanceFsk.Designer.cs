namespace PSR_STD_GUI2
{
    partial class FormMaintenanceFsk
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelButton = new System.Windows.Forms.Panel();
            this.buttonFlashWrite = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.buttonFlashRead = new System.Windows.Forms.Button();
            this.groupBoxThresh = new System.Windows.Forms.GroupBox();
            this.trackBarThresh = new System.Windows.Forms.TrackBar();
            this.labelThresh = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxGain = new System.Windows.Forms.GroupBox();
            this.trackBarGain = new System.Windows.Forms.TrackBar();
            this.labelGain = new System.Windows.Forms.Label();
            this.groupBoxLimit = new System.Windows.Forms.GroupBox();
            this.panel25 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownLSide = new System.Windows.Forms.NumericUpDown();
            this.checkBoxLSide = new System.Windows.Forms.CheckBox();
            this.panel24 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDownHSide = new System.Windows.Forms.NumericUpDown();
            this.checkBoxHSide = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxIfGain = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxInitIfGain = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonSortByLevel = new System.Windows.Forms.RadioButton();
            this.radioButtonSortByRange = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownSpeedLimitMinus = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSpeedLimitMinus = new System.Windows.Forms.CheckBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownSpeedLimitPlus = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSpeedLimitPlus = new System.Windows.Forms.CheckBox();
            this.panelButton.SuspendLayout();
            this.groupBoxThresh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarThresh)).BeginInit();
            this.groupBoxGain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
            this.groupBoxLimit.SuspendLayout();
            this.panel25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSide)).BeginInit();
            this.panel24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHSide)).BeginInit();
            this.groupBoxIfGain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedLimitMinus)).BeginInit();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedLimitPlus)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.buttonFlashWrite);
            this.panelButton.Controls.Add(this.panel7);
            this.panelButton.Controls.Add(this.buttonFlashRead);
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButton.Location = new System.Drawing.Point(0, 0);
            this.panelButton.Name = "panelButton";
            this.panelButton.Padding = new System.Windows.Forms.Padding(0, 0, 10, 2);
            this.panelButton.Size = new System.Drawing.Size(280, 26);
            this.panelButton.TabIndex = 12;
            // 
            // buttonFlashWrite
            // 
            this.buttonFlashWrite.BackColor = System.Drawing.Color.PaleTurquoise;
            this.buttonFlashWrite.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonFlashWrite.Location = new System.Drawing.Point(69, 0);
            this.buttonFlashWrite.Name = "buttonFlashWrite";
            this.buttonFlashWrite.Size = new System.Drawing.Size(95, 24);
            this.buttonFlashWrite.TabIndex = 18;
            this.buttonFlashWrite.Text = "Flash Write";
            this.buttonFlashWrite.UseVisualStyleBackColor = false;
            this.buttonFlashWrite.Click += new System.EventHandler(this.buttonFlashWrite_Click);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(164, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(11, 24);
            this.panel7.TabIndex = 17;
            // 
            // buttonFlashRead
            // 
            this.buttonFlashRead.BackColor = System.Drawing.Color.LavenderBlush;
            this.buttonFlashRead.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonFlashRead.Location = new System.Drawing.Point(175, 0);
            this.buttonFlashRead.Name = "buttonFlashRead";
            this.buttonFlashRead.Size = new System.Drawing.Size(95, 24);
            this.buttonFlashRead.TabIndex = 16;
            this.buttonFlashRead.Text = "Flash Read";
            this.buttonFlashRead.UseVisualStyleBackColor = false;
            this.buttonFlashRead.Click += new System.EventHandler(this.buttonFlashRead_Click);
            // 
            // groupBoxThresh
            // 
            this.groupBoxThresh.Controls.Add(this.trackBarThresh);
            this.groupBoxThresh.Controls.Add(this.labelThresh);
            this.groupBoxThresh.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxThresh.ForeColor = System.Drawing.Color.Navy;
            this.groupBoxThresh.Location = new System.Drawing.Point(0, 71);
            this.groupBoxThresh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxThresh.Name = "groupBoxThresh";
            this.groupBoxThresh.Padding = new System.Windows.Forms.Padding(6, 0, 3, 2);
            this.groupBoxThresh.Size = new System.Drawing.Size(280, 37);
            this.groupBoxThresh.TabIndex = 60;
            this.groupBoxThresh.TabStop = false;
            this.groupBoxThresh.Text = "Level Threshold";
            // 
            // trackBarThresh
            // 
            this.trackBarThresh.AutoSize = false;
            this.trackBarThresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBarThresh.Location = new System.Drawing.Point(6, 18);
            this.trackBarThresh.Maximum = 1500;
            this.trackBarThresh.Name = "trackBarThresh";
            this.trackBarThresh.Size = new System.Drawing.Size(221, 17);
            this.trackBarThresh.TabIndex = 13;
            this.trackBarThresh.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarThresh.Scroll += new System.EventHandler(this.trackBarThresh_Scroll);
            // 
            // labelThresh
            // 
            this.labelThresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelThresh.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelThresh.ForeColor = System.Drawing.Color.Navy;
            this.labelThresh.Location = new System.Drawing.Point(227, 18);
            this.labelThresh.Name = "labelThresh";
            this.labelThresh.Size = new System.Drawing.Size(50, 17);
            this.labelThresh.TabIndex = 12;
            this.labelThresh.Text = "0";
            this.labelThresh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 8);
            this.panel1.TabIndex = 59;
            // 
            // groupBoxGain
            // 
            this.groupBoxGain.Controls.Add(this.trackBarGain);
            this.groupBoxGain.Controls.Add(this.labelGain);
            this.groupBoxGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxGain.ForeColor = System.Drawing.Color.Navy;
            this.groupBoxGain.Location = new System.Drawing.Point(0, 26);
            this.groupBoxGain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxGain.Name = "groupBoxGain";
            this.groupBoxGain.Padding = new System.Windows.Forms.Padding(6, 0, 3, 2);
            this.groupBoxGain.Size = new System.Drawing.Size(280, 37);
            this.groupBoxGain.TabIndex = 58;
            this.groupBoxGain.TabStop = false;
            this.groupBoxGain.Text = "Gain";
            // 
            // trackBarGain
            // 
            this.trackBarGain.AutoSize = false;
            this.trackBarGain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBarGain.Location = new System.Drawing.Point(6, 18);
            this.trackBarGain.Maximum = 1000;
            this.trackBarGain.Minimum = 10;
            this.trackBarGain.Name = "trackBarGain";
            this.trackBarGain.Size = new System.Drawing.Size(221, 17);
            this.trackBarGain.TabIndex = 16;
            this.trackBarGain.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarGain.Value = 10;
            this.trackBarGain.Scroll += new System.EventHandler(this.trackBarGain_Scroll);
            // 
            // labelGain
            // 
            this.labelGain.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelGain.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGain.ForeColor = System.Drawing.Color.Navy;
            this.labelGain.Location = new System.Drawing.Point(227, 18);
            this.labelGain.Name = "labelGain";
            this.labelGain.Size = new System.Drawing.Size(50, 17);
            this.labelGain.TabIndex = 15;
            this.labelGain.Text = "x1.0";
            this.labelGain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxLimit
            // 
            this.groupBoxLimit.Controls.Add(this.panel25);
            this.groupBoxLimit.Controls.Add(this.panel24);
            this.groupBoxLimit.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxLimit.ForeColor = System.Drawing.Color.Navy;
            this.groupBoxLimit.Location = new System.Drawing.Point(0, 221);
            this.groupBoxLimit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxLimit.Name = "groupBoxLimit";
            this.groupBoxLimit.Padding = new System.Windows.Forms.Padding(6, 0, 3, 2);
            this.groupBoxLimit.Size = new System.Drawing.Size(280, 71);
            this.groupBoxLimit.TabIndex = 62;
            this.groupBoxLimit.TabStop = false;
            this.groupBoxLimit.Text = "Range Limit";
            // 
            // panel25
            // 
            this.panel25.Controls.Add(this.label2);
            this.panel25.Controls.Add(this.numericUpDownLSide);
            this.panel25.Controls.Add(this.checkBoxLSide);
            this.panel25.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel25.Location = new System.Drawing.Point(6, 43);
            this.panel25.Name = "panel25";
            this.panel25.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.panel25.Size = new System.Drawing.Size(271, 22);
            this.panel25.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(120, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 18);
            this.label2.TabIndex = 22;
            this.label2.Text = "[m]";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // numericUpDownLSide
            // 
            this.numericUpDownLSide.DecimalPlaces = 1;
            this.numericUpDownLSide.Dock = System.Windows.Forms.DockStyle.Left;
            this.numericUpDownLSide.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDownLSide.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLSide.Location = new System.Drawing.Point(65, 2);
            this.numericUpDownLSide.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownLSide.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numericUpDownLSide.Name = "numericUpDownLSide";
            this.numericUpDownLSide.Size = new System.Drawing.Size(55, 25);
            this.numericUpDownLSide.TabIndex = 24;
            this.numericUpDownLSide.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLSide.ValueChanged += new System.EventHandler(this.numericUpDownLSide_ValueChanged);
            // 
            // checkBoxLSide
            // 
            this.checkBoxLSide.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxLSide.ForeColor = System.Drawing.Color.Navy;
            this.checkBoxLSide.Location = new System.Drawing.Point(0, 2);
            this.checkBoxLSide.Name = "checkBoxLSide";
            this.checkBoxLSide.Size = new System.Drawing.Size(65, 18);
            this.checkBoxLSide.TabIndex = 23;
            this.checkBoxLSide.Text = "LSide";
            this.checkBoxLSide.UseVisualStyleBackColor = true;
            this.checkBoxLSide.CheckedChanged += new System.EventHandler(this.checkBoxLSide_CheckedChanged);
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.label13);
            this.panel24.Controls.Add(this.numericUpDownHSide);
            this.panel24.Controls.Add(this.checkBoxHSide);
            this.panel24.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel24.Location = new System.Drawing.Point(6, 18);
            this.panel24.Name = "panel24";
            this.panel24.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.panel24.Size = new System.Drawing.Size(271, 25);
            this.panel24.TabIndex = 3;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.ForeColor = System.Drawing.Color.Navy;
            this.label13.Location = new System.Drawing.Point(120, 2);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 21);
            this.label13.TabIndex = 22;
            this.label13.Text = "[m]";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // numericUpDownHSide
            // 
            this.numericUpDownHSide.DecimalPlaces = 1;
            this.numericUpDownHSide.Dock = System.Windows.Forms.DockStyle.Left;
            this.numericUpDownHSide.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDownHSide.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownHSide.Location = new System.Drawing.Point(65, 2);
            this.numericUpDownHSide.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownHSide.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numericUpDownHSide.Name = "numericUpDownHSide";
            this.numericUpDownHSide.Size = new System.Drawing.Size(55, 25);
            this.numericUpDownHSide.TabIndex = 24;
            this.numericUpDownHSide.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHSide.ValueChanged += new System.EventHandler(this.numericUpDownHSide_ValueChanged);
            // 
            // checkBoxHSide
            // 
            this.checkBoxHSide.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxHSide.ForeColor = System.Drawing.Color.Navy;
            this.checkBoxHSide.Location = new System.Drawing.Point(0, 2);
            this.checkBoxHSide.Name = "checkBoxHSide";
            this.checkBoxHSide.Size = new System.Drawing.Size(65, 21);
            this.checkBoxHSide.TabIndex = 23;
            this.checkBoxHSide.Text = "HSide";
            this.checkBoxHSide.UseVisualStyleBackColor = true;
            this.checkBoxHSide.CheckedChanged += new System.EventHandler(this.checkBoxHSide_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 213);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(280, 8);
            this.panel2.TabIndex = 61;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 108);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(280, 8);
            this.panel3.TabIndex = 63;
            // 
            // groupBoxIfGain
            // 
            this.groupBoxIfGain.Controls.Add(this.label6);
            this.groupBoxIfGain.Controls.Add(this.comboBoxInitIfGain);
            this.groupBoxIfGain.Controls.Add(this.label5);
            this.groupBoxIfGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxIfGain.ForeColor = System.Drawing.Color.Navy;
            this.groupBoxIfGain.Location = new System.Drawing.Point(0, 116);
            this.groupBoxIfGain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxIfGain.Name = "groupBoxIfGain";
            this.groupBoxIfGain.Padding = new System.Windows.Forms.Padding(6, 0, 3, 2);
            this.groupBoxIfGain.Size = new System.Drawing.Size(280, 41);
            this.groupBoxIfGain.TabIndex = 64;
            this.groupBoxIfGain.TabStop = false;
            this.groupBoxIfGain.Text = "IF Gain";
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Left;
            this.label6.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.ForeColor = System.Drawing.Color.Navy;
            this.label6.Location = new System.Drawing.Point(166, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 21);
            this.label6.TabIndex = 47;
            this.label6.Text = "dB";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboBoxInitIfGain
            // 
            this.comboBoxInitIfGain.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboBoxInitIfGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInitIfGain.FormattingEnabled = true;
            this.comboBoxInitIfGain.Items.AddRange(new object[] {
            "-120",
            "0",
            "+6",
            "+14",
            "+20",
            "+26",
            "+34",
            "+40"});
            this.comboBoxInitIfGain.Location = new System.Drawing.Point(96, 18);
            this.comboBoxInitIfGain.Name = "comboBoxInitIfGain";
            this.comboBoxInitIfGain.Size = new System.Drawing.Size(70, 26);
            this.comboBoxInitIfGain.TabIndex = 45;
            this.comboBoxInitIfGain.SelectedIndexChanged += new System.EventHandler(this.comboBoxInitIfGain_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Left;
            this.label5.ForeColor = System.Drawing.Color.Navy;
            this.label5.Location = new System.Drawing.Point(6, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 21);
            this.label5.TabIndex = 46;
            this.label5.Text = "Initial Gain";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 157);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(280, 8);
            this.panel4.TabIndex = 65;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonSortByLevel);
            this.groupBox1.Controls.Add(this.radioButtonSortByRange);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.ForeColor = System.Drawing.Color.Navy;
            this.groupBox1.Location = new System.Drawing.Point(0, 165);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(20, 3, 3, 5);
            this.groupBox1.Size = new System.Drawing.Size(280, 48);
            this.groupBox1.TabIndex = 66;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sort";
            // 
            // radioButtonSortByLevel
            // 
            this.radioButtonSortByLevel.AutoSize = true;
            this.radioButtonSortByLevel.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioButtonSortByLevel.Location = new System.Drawing.Point(129, 21);
            this.radioButtonSortByLevel.Name = "radioButtonSortByLevel";
            this.radioButtonSortByLevel.Size = new System.Drawing.Size(104, 22);
            this.radioButtonSortByLevel.TabIndex = 1;
            this.radioButtonSortByLevel.TabStop = true;
            this.radioButtonSortByLevel.Text = "Sort by Level";
            this.radioButtonSortByLevel.UseVisualStyleBackColor = true;
            this.radioButtonSortByLevel.CheckedChanged += new System.EventHandler(this.radioButtonSortByLevel_CheckedChanged);
            // 
            // radioButtonSortByRange
            // 
            this.radioButtonSortByRange.AutoSize = true;
            this.radioButtonSortByRange.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioButtonSortByRange.Location = new System.Drawing.Point(20, 21);
            this.radioButtonSortByRange.Name = "radioButtonSortByRange";
            this.radioButtonSortByRange.Size = new System.Drawing.Size(109, 22);
            this.radioButtonSortByRange.TabIndex = 0;
            this.radioButtonSortByRange.TabStop = true;
            this.radioButtonSortByRange.Text = "Sort by Range";
            this.radioButtonSortByRange.UseVisualStyleBackColor = true;
            this.radioButtonSortByRange.CheckedChanged += new System.EventHandler(this.radioButtonSortByRange_CheckedChanged);
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 292);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(280, 8);
            this.panel5.TabIndex = 67;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel6);
            this.groupBox2.Controls.Add(this.panel8);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.ForeColor = System.Drawing.Color.Navy;
            this.groupBox2.Location = new System.Drawing.Point(0, 300);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(6, 0, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(280, 71);
            this.groupBox2.TabIndex = 68;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Speed Limit";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.numericUpDownSpeedLimitMinus);
            this.panel6.Controls.Add(this.checkBoxSpeedLimitMinus);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(6, 43);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.panel6.Size = new System.Drawing.Size(271, 22);
            this.panel6.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(120, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 18);
            this.label1.TabIndex = 22;
            this.label1.Text = "[km/h]";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // numericUpDownSpeedLimitMinus
            // 
            this.numericUpDownSpeedLimitMinus.DecimalPlaces = 1;
            this.numericUpDownSpeedLimitMinus.Dock = System.Windows.Forms.DockStyle.Left;
            this.numericUpDownSpeedLimitMinus.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDownSpeedLimitMinus.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSpeedLimitMinus.Location = new System.Drawing.Point(65, 2);
            this.numericUpDownSpeedLimitMinus.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownSpeedLimitMinus.Name = "numericUpDownSpeedLimitMinus";
            this.numericUpDownSpeedLimitMinus.Size = new System.Drawing.Size(55, 25);
            this.numericUpDownSpeedLimitMinus.TabIndex = 24;
            this.numericUpDownSpeedLimitMinus.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpeedLimitMinus.ValueChanged += new System.EventHandler(this.numericUpDownSpeedLimitMinus_ValueChanged);
            // 
            // checkBoxSpeedLimitMinus
            // 
            this.checkBoxSpeedLimitMinus.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxSpeedLimitMinus.ForeColor = System.Drawing.Color.Navy;
            this.checkBoxSpeedLimitMinus.Location = new System.Drawing.Point(0, 2);
            this.checkBoxSpeedLimitMinus.Name = "checkBoxSpeedLimitMinus";
            this.checkBoxSpeedLimitMinus.Size = new System.Drawing.Size(65, 18);
            this.checkBoxSpeedLimitMinus.TabIndex = 23;
            this.checkBoxSpeedLimitMinus.Text = "Minus";
            this.checkBoxSpeedLimitMinus.UseVisualStyleBackColor = true;
            this.checkBoxSpeedLimitMinus.CheckedChanged += new System.EventHandler(this.checkBoxSpeedLimitMinus_CheckedChanged);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label3);
            this.panel8.Controls.Add(this.numericUpDownSpeedLimitPlus);
            this.panel8.Controls.Add(this.checkBoxSpeedLimitPlus);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(6, 18);
            this.panel8.Name = "panel8";
            this.panel8.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.panel8.Size = new System.Drawing.Size(271, 25);
            this.panel8.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Left;
            this.label3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(120, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 21);
            this.label3.TabIndex = 22;
            this.label3.Text = "[km/h]";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // numericUpDownSpeedLimitPlus
            // 
            this.numericUpDownSpeedLimitPlus.DecimalPlaces = 1;
            this.numericUpDownSpeedLimitPlus.Dock = System.Windows.Forms.DockStyle.Left;
            this.numericUpDownSpeedLimitPlus.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDownSpeedLimitPlus.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSpeedLimitPlus.Location = new System.Drawing.Point(65, 2);
            this.numericUpDownSpeedLimitPlus.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownSpeedLimitPlus.Name = "numericUpDownSpeedLimitPlus";
            this.numericUpDownSpeedLimitPlus.Size = new System.Drawing.Size(55, 25);
            this.numericUpDownSpeedLimitPlus.TabIndex = 24;
            this.numericUpDownSpeedLimitPlus.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpeedLimitPlus.ValueChanged += new System.EventHandler(this.numericUpDownSpeedLimitPlus_ValueChanged);
            // 
            // checkBoxSpeedLimitPlus
            // 
            this.checkBoxSpeedLimitPlus.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxSpeedLimitPlus.ForeColor = System.Drawing.Color.Navy;
            this.checkBoxSpeedLimitPlus.Location = new System.Drawing.Point(0, 2);
            this.checkBoxSpeedLimitPlus.Name = "checkBoxSpeedLimitPlus";
            this.checkBoxSpeedLimitPlus.Size = new System.Drawing.Size(65, 21);
            this.checkBoxSpeedLimitPlus.TabIndex = 23;
            this.checkBoxSpeedLimitPlus.Text = "Plus";
            this.checkBoxSpeedLimitPlus.UseVisualStyleBackColor = true;
            this.checkBoxSpeedLimitPlus.CheckedChanged += new System.EventHandler(this.checkBoxSpeedLimitPlus_CheckedChanged);
            // 
            // FormMaintenanceFsk
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(280, 402);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.groupBoxLimit);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.groupBoxIfGain);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupBoxThresh);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBoxGain);
            this.Controls.Add(this.panelButton);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Navy;
            this.Name = "FormMaintenanceFsk";
            this.Text = "Maintenance - FSK";
            this.Load += new System.EventHandler(this.FormMaintenanceFsk_Load);
            this.Shown += new System.EventHandler(this.FormMaintenanceFsk_Shown);
            this.panelButton.ResumeLayout(false);
            this.groupBoxThresh.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarThresh)).EndInit();
            this.groupBoxGain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
            this.groupBoxLimit.ResumeLayout(false);
            this.panel25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSide)).EndInit();
            this.panel24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHSide)).EndInit();
            this.groupBoxIfGain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedLimitMinus)).EndInit();
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedLimitPlus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.Button buttonFlashWrite;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button buttonFlashRead;
        private System.Windows.Forms.GroupBox groupBoxThresh;
        private System.Windows.Forms.TrackBar trackBarThresh;
        private System.Windows.Forms.Label labelThresh;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBoxGain;
        private System.Windows.Forms.TrackBar trackBarGain;
        private System.Windows.Forms.Label labelGain;
        private System.Windows.Forms.GroupBox groupBoxLimit;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownLSide;
        private System.Windows.Forms.CheckBox checkBoxLSide;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDownHSide;
        private System.Windows.Forms.CheckBox checkBoxHSide;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBoxIfGain;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxInitIfGain;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonSortByLevel;
        private System.Windows.Forms.RadioButton radioButtonSortByRange;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownSpeedLimitMinus;
        private System.Windows.Forms.CheckBox checkBoxSpeedLimitMinus;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownSpeedLimitPlus;
        private System.Windows.Forms.CheckBox checkBoxSpeedLimitPlus;
    }
}
