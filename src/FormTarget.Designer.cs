namespace PSR_STD_GUI2
{
    partial class FormTarget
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
            // FormTarget
            // 
            this.ClientSize = new System.Drawing.Size(420, 200);
            this.DoubleBuffered = true;
            this.Name = "FormTarget";
            this.Text = "Target";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
