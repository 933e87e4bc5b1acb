namespace PSR_STD_GUI2
{
    partial class FormPrefJudge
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
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownFrom = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownTo = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownLevel = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "Range from (m)";
            // 
            // numericUpDownFrom
            // 
            this.numericUpDownFrom.DecimalPlaces = 1;
            this.numericUpDownFrom.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownFrom.Location = new System.Drawing.Point(130, 12);
            this.numericUpDownFrom.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownFrom.Name = "numericUpDownFrom";
            this.numericUpDownFrom.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownFrom.TabIndex = 0;
            this.numericUpDownFrom.ValueChanged += new System.EventHandler(this.numericUpDownFrom_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Name = "label2";
            this.label2.Text = "Range to (m)";
            // 
            // numericUpDownTo
            // 
            this.numericUpDownTo.DecimalPlaces = 1;
            this.numericUpDownTo.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownTo.Location = new System.Drawing.Point(130, 42);
            this.numericUpDownTo.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownTo.Name = "numericUpDownTo";
            this.numericUpDownTo.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownTo.TabIndex = 1;
            this.numericUpDownTo.ValueChanged += new System.EventHandler(this.numericUpDownTo_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 76);
            this.label3.Name = "label3";
            this.label3.Text = "Level (dB)";
            // 
            // numericUpDownLevel
            // 
            this.numericUpDownLevel.Location = new System.Drawing.Point(130, 72);
            this.numericUpDownLevel.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownLevel.Name = "numericUpDownLevel";
            this.numericUpDownLevel.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownLevel.TabIndex = 2;
            this.numericUpDownLevel.ValueChanged += new System.EventHandler(this.numericUpDownLevel_ValueChanged);
            // 
            // FormPrefJudge
            // 
            this.ClientSize = new System.Drawing.Size(230, 110);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDownFrom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDownTo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUpDownLevel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormPrefJudge";
            this.Text = "Judge";
            this.Load += new System.EventHandler(this.FormPrefJudge_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownFrom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownTo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownLevel;
    }
}
