using System;
using System.IO;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Asks for the name of a log just recorded. logStop uses BinFileName as the new folder name
    /// and file base name, so it holds the name without extension or part number; Cancel keeps
    /// the log's own base name.
    /// </summary>
    public partial class FormBinFileName : Form
    {
        public FormBinFileName()
        {
            InitializeComponent();
        }

        private string binFileName;
        public string BinFileName
        {
            get { return binFileName; }
            set { binFileName = value; }
        }

        private string sSaveFileNameBase;
        public string SSaveFileNameBase
        {
            set { sSaveFileNameBase = value; }
        }

        private string sSaveFileNameSuffix;
        public string SSaveFileNameSuffix
        {
            set { sSaveFileNameSuffix = value; }
        }

        private Setparam setparam;
        public Setparam setSetParam
        {
            set { setparam = value; }
        }

        private void FormBinFileName_Load(object sender, EventArgs e)
        {
            labelFileName.Text = binFileName;
            // The base name drops the extension and, for split logs, the "_00000000" part number.
            if (sSaveFileNameBase != null)
            {
                binFileName = sSaveFileNameBase;
            }
            else
            {
                binFileName = Path.GetFileNameWithoutExtension(binFileName);
            }
            textBoxFileName.Text = binFileName;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (textBoxFileName.Text.Trim().Length > 0)
            {
                binFileName = textBoxFileName.Text.Trim();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
