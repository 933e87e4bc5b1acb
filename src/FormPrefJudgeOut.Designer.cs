namespace PSR_STD_GUI2
{
    partial class FormPrefJudgeOut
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
            this.labelPort = new System.Windows.Forms.Label();
            this.labelJudge = new System.Windows.Forms.Label();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonOn = new System.Windows.Forms.Button();
            this.buttonOff = new System.Windows.Forms.Button();
            this.timerJudge = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(12, 12);
            this.labelPort.Name = "labelPort";
            this.labelPort.Text = "Port not open";
            // 
            // labelJudge
            // 
            this.labelJudge.AutoSize = true;
            this.labelJudge.Location = new System.Drawing.Point(12, 40);
            this.labelJudge.Name = "labelJudge";
            this.labelJudge.Text = "Judge: -";
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(12, 66);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(120, 26);
            this.buttonSend.TabIndex = 0;
            this.buttonSend.Text = "Send to radar";
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonOn
            // 
            this.buttonOn.Location = new System.Drawing.Point(12, 40);
            this.buttonOn.Name = "buttonOn";
            this.buttonOn.Size = new System.Drawing.Size(80, 26);
            this.buttonOn.TabIndex = 1;
            this.buttonOn.Text = "ON (1)";
            this.buttonOn.Click += new System.EventHandler(this.buttonOn_Click);
            // 
            // buttonOff
            // 
            this.buttonOff.Location = new System.Drawing.Point(100, 40);
            this.buttonOff.Name = "buttonOff";
            this.buttonOff.Size = new System.Drawing.Size(80, 26);
            this.buttonOff.TabIndex = 2;
            this.buttonOff.Text = "OFF (0)";
            this.buttonOff.Click += new System.EventHandler(this.buttonOff_Click);
            // 
            // timerJudge
            // 
            this.timerJudge.Interval = 100;
            this.timerJudge.Tick += new System.EventHandler(this.timerJudge_Tick);
            // 
            // FormPrefJudgeOut
            // 
            this.ClientSize = new System.Drawing.Size(200, 104);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.labelJudge);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.buttonOn);
            this.Controls.Add(this.buttonOff);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormPrefJudgeOut";
            this.Text = "Judge Out";
            this.Load += new System.EventHandler(this.FormPrefJudgeOut_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPrefJudgeOut_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Label labelJudge;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.Button buttonOn;
        private System.Windows.Forms.Button buttonOff;
        private System.Windows.Forms.Timer timerJudge;
    }
}
