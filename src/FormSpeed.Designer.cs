namespace PSR_STD_GUI2
{
    partial class FormSpeed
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
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mdiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mdiToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // mdiToolStripMenuItem
            // 
            this.mdiToolStripMenuItem.Name = "mdiToolStripMenuItem";
            this.mdiToolStripMenuItem.Text = "MDI";
            this.mdiToolStripMenuItem.Click += new System.EventHandler(this.mdiToolStripMenuItem_Click);
            // 
            // FormSpeed
            // 
            this.ClientSize = new System.Drawing.Size(360, 220);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.DoubleBuffered = true;
            this.Name = "FormSpeed";
            this.Text = "Speed";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mdiToolStripMenuItem;
    }
}
