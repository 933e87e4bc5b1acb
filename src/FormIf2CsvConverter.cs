using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PSR_STD_GUI2
{
    /// <summary>
    /// Writes the I/Q samples of an .if or .ifraw file as CSV beside it: one line a record or
    /// frame, the record number then I0,Q0,I1,Q1,...
    /// </summary>
    public partial class FormIf2CsvConverter : Form
    {
        private Setparam setparam;
        private RadarProc radarProc;

        public FormIf2CsvConverter()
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
            ofd.Filter = "IF file(*.if;*.ifraw)|*.if;*.ifraw|all files(*.*)|*.*";
            ofd.Title = "Please select an IF file.";
            ofd.CheckFileExists = true;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string csvFileName = Path.ChangeExtension(ofd.FileName, ".csv");
            byte[] data = File.ReadAllBytes(ofd.FileName);
            using (StreamWriter sw = new StreamWriter(csvFileName))
            {
                if (ofd.FileName.EndsWith(".ifraw"))
                {
                    writeIfRaw(data, sw);
                }
                else
                {
                    writeIf(data, sw);
                }
            }
            labelCsv.Text = csvFileName;
        }

        // .if: records of an 8-byte header ('$', -, -, k) and 1024 * k bytes of I/Q pairs.
        private void writeIf(byte[] data, StreamWriter sw)
        {
            int ofs = 0;
            int recNum = 0;
            while (ofs + 8 <= data.Length && data[ofs] == '$')
            {
                int len = 1024 * data[ofs + 3];
                if (ofs + 8 + len > data.Length)
                {
                    break;
                }
                StringBuilder sb = new StringBuilder(recNum.ToString());
                for (int j = 0; j < len / 2; j++)
                {
                    sb.Append("," + int16(data, ofs + 8 + j * 2));
                }
                sw.WriteLine(sb.ToString());
                ofs += 8 + len;
                recNum++;
            }
        }

        // .ifraw: frames 0x01, 0xB0|n, N*2 bytes ch0 (I), N*2 bytes ch1 (Q), 0x03, found as
        // IfRaw.IfRawTick finds them; N is the frame size that ends in 0x03 before the next
        // frame's 0x01 (or before the end of the data, where no whole frame follows).
        private void writeIfRaw(byte[] data, StreamWriter sw)
        {
            int i = 0;
            int recNum = 0;
            while (i + 2 <= data.Length)
            {
                int n = 0;
                if (data[i] == 0x01 && (data[i + 1] & 0xF0) == 0xB0)
                {
                    for (int size = 32; size <= 2048; size *= 2)
                    {
                        int end = i + size * 4 + 4;
                        if (end <= data.Length && data[end - 1] == 0x03 && (end + size * 4 + 4 > data.Length || data[end] == 0x01))
                        {
                            n = size;
                            break;
                        }
                    }
                }
                if (n == 0)
                {
                    i++;
                    continue;
                }
                StringBuilder sb = new StringBuilder(recNum.ToString());
                for (int j = 0; j < n; j++)
                {
                    sb.Append("," + int16(data, i + 2 + j * 2) + "," + int16(data, i + 2 + n * 2 + j * 2));
                }
                sw.WriteLine(sb.ToString());
                i += n * 4 + 4;
                recNum++;
            }
        }

        // Samples are int16 big-endian.
        private static short int16(byte[] data, int ofs)
        {
            return (short)((data[ofs] << 8) | data[ofs + 1]);
        }
    }
}
