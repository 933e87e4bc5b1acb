namespace PSR_STD_GUI2
{
    partial class FormJudge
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
            this.SuspendLayout();
            // 
            // FormJudge
            // 
            this.ClientSize = new System.Drawing.Size(260, 120);
            this.DoubleBuffered = true;
            this.Name = "FormJudge";
            this.Text = "Judge";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
