namespace PSR_STD_GUI2
{
    partial class FormSlider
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
            this.labelThresh = new System.Windows.Forms.Label();
            this.trackBarThresh = new System.Windows.Forms.TrackBar();
            this.labelGain = new System.Windows.Forms.Label();
            this.trackBarGain = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarThresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
            this.SuspendLayout();
            // 
            // labelThresh
            // 
            this.labelThresh.Location = new System.Drawing.Point(10, 10);
            this.labelThresh.Name = "labelThresh";
            this.labelThresh.Size = new System.Drawing.Size(280, 18);
            this.labelThresh.Text = "Thresh";
            // 
            // trackBarThresh
            // 
            this.trackBarThresh.Location = new System.Drawing.Point(10, 30);
            this.trackBarThresh.Maximum = 100;
            this.trackBarThresh.Name = "trackBarThresh";
            this.trackBarThresh.Size = new System.Drawing.Size(280, 45);
            this.trackBarThresh.TickFrequency = 10;
            this.trackBarThresh.Scroll += new System.EventHandler(this.trackBarThresh_Scroll);
            // 
            // labelGain
            // 
            this.labelGain.Location = new System.Drawing.Point(10, 80);
            this.labelGain.Name = "labelGain";
            this.labelGain.Size = new System.Drawing.Size(280, 18);
            this.labelGain.Text = "Gain";
            // 
            // trackBarGain
            // 
            this.trackBarGain.LargeChange = 10;
            this.trackBarGain.Location = new System.Drawing.Point(10, 100);
            this.trackBarGain.Maximum = 1000;
            this.trackBarGain.Minimum = 10;
            this.trackBarGain.Name = "trackBarGain";
            this.trackBarGain.Size = new System.Drawing.Size(280, 45);
            this.trackBarGain.TickFrequency = 100;
            this.trackBarGain.Value = 10;
            this.trackBarGain.Scroll += new System.EventHandler(this.trackBarGain_Scroll);
            // 
            // FormSlider
            // 
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Controls.Add(this.labelThresh);
            this.Controls.Add(this.trackBarThresh);
            this.Controls.Add(this.labelGain);
            this.Controls.Add(this.trackBarGain);
            this.Name = "FormSlider";
            this.Text = "Slider";
            this.Load += new System.EventHandler(this.FormSlider_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarThresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelThresh;
        private System.Windows.Forms.TrackBar trackBarThresh;
        private System.Windows.Forms.Label labelGain;
        private System.Windows.Forms.TrackBar trackBarGain;
    }
}
