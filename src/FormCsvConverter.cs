/*
 * Lets the user pick several logs and converts each one in turn with a new MakeCsv. The writer is
 * chosen from setparam: info logs first, then FSK mode, then all-CSV, and otherwise the plain CSV.
 * A file is listed only if a .csv of the same name exists afterwards. Both setters must be called
 * before the button is used.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Converts chosen logs to CSV with MakeCsv, the way logStop does after recording, and lists
    /// the CSV files written.
    /// </summary>
    public partial class FormCsvConverter : Form
    {
        private Setparam setparam;
        private RadarProc radarProc;

        public FormCsvConverter()
        {
            InitializeComponent();
        }

        public Setparam SetSetparam
        {
            set { setparam = value; }
        }

        public RadarProc SetRadarProc
        {
            set { radarProc = value; }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "bin file(*.bin)|*.bin|all files(*.*)|*.*";
            ofd.Title = "Please select log files.";
            ofd.Multiselect = true;
            ofd.CheckFileExists = true;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Files are converted one after another inside the click handler.
            foreach (string fileName in ofd.FileNames)
            {
                convert(fileName);
            }
        }

        private void convert(string fileName)
        {
            // A new MakeCsv for each file, given the shared settings, processor and range step
            // before writing.
            MakeCsv mkCsv = new MakeCsv();
            mkCsv.SetSetparam = setparam;
            mkCsv.SetRadarProc = radarProc;
            mkCsv.RangeInterval = setparam.rangeInterval;
            mkCsv.BinFileName = fileName;
            // When several flags are set, info log mode wins over radarMode 1, which wins over
            // isAllCsvMake.
            if (setparam.isInfoLogMode || setparam.isInfoLogModeFsk)
            {
                mkCsv.writeCsvInfo();
            }
            else if (setparam.radarMode == 1)
            {
                mkCsv.writeCsvFsk();
            }
            else if (setparam.isAllCsvMake)
            {
                mkCsv.writeCsvAll(setparam.isAllCsvMake);
            }
            else
            {
                mkCsv.writeCsv();
            }
            // Only a .csv beside the log with the same name is checked; if none exists, the file
            // is not listed.
            string csvFileName = Path.ChangeExtension(fileName, ".csv");
            if (File.Exists(csvFileName))
            {
                listBoxCsv.Items.Add(csvFileName);
            }
        }
    }
}
