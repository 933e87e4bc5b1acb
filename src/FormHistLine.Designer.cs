namespace PSR_STD_GUI2
{
    partial class FormHistLine
    {
        /// <summary>
        /// Designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Cleans up the resources in use.
        /// </summary>
        /// <param name="disposing">true to dispose managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer support method.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormHistLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 240);
            this.DoubleBuffered = true;
            this.Name = "FormHistLine";
            this.Text = "History";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormHistLine_Paint);
            this.Resize += new System.EventHandler(this.FormHistLine_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
