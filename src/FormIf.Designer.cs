namespace PSR_STD_GUI2
{
    partial class FormIf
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
            // FormIf
            // 
            this.ClientSize = new System.Drawing.Size(420, 220);
            this.DoubleBuffered = true;
            this.Name = "FormIf";
            this.Text = "IF";
            this.Load += new System.EventHandler(this.FormIf_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
