using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

// The tests drive one main window at a time, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PSR_STD_GUI2.Tests
{
    /// <summary>
    /// Shared setup of the tests: the objects as Form1 joins them, frames as the radar sends them,
    /// a temp folder a test, the radar stand-in and the program's main window.
    /// </summary>
    public static class TestKit
    {
        public static readonly DateTime T0 = new DateTime(2026, 1, 2, 3, 4, 5);

        // RadarProc with its FFT sized from the settings, as Form1.setFft does.
        public static RadarProc newRadarProc(Setparam p)
        {
            FftProcess fft = new FftProcess();
            fft.DataSize = p.GuiFftDataSize;
            fft.FftSize = p.GuiFftFftSize;
            fft.IsRawNum = p.isRawNum;
            fft.initFft(false);
            RadarProc rp = new RadarProc();
            rp.setSetParam = p;
            rp.SetFftProcess = fft;
            rp.setDataSize();
            return rp;
        }

        public static SerialComm newSerialComm(Setparam p, RadarProc rp)
        {
            SerialComm sc = new SerialComm();
            sc.setSetParam = p;
            sc.SetRadarProc = rp;
            return sc;
        }

        public static void be16(byte[] b, int ofs, double v)
        {
            short s = (short)Math.Round(v);
            b[ofs] = (byte)(s >> 8);
            b[ofs + 1] = (byte)s;
        }

        // 1-antenna FMCW frame, N = 256: a tone at bin k of lev dB for each pair (k, lev); the
        // radar's own spectrum column holds spec(n) (the tones' levels when null), phase 0.3.
        public static byte[] fmcwFrame(Func<int, float> spec, params double[] kLev)
        {
            byte[] f = new byte[100 + 256 * 12];
            f[0] = 2;
            for (int n = 0; n < 256; n++)
            {
                double re = 0;
                double im = 0;
                float s = 0;
                for (int t = 0; t < kLev.Length; t += 2)
                {
                    double a = Math.Pow(10, kLev[t + 1] / 20);
                    double w = 2 * Math.PI * kLev[t] * n / 256;
                    re += a * Math.Cos(w);
                    im += a * Math.Sin(w);
                    s = n == kLev[t] ? (float)kLev[t + 1] : s;
                }
                int o = 100 + n * 12;
                be16(f, o, re);
                be16(f, o + 2, im);
                BitConverter.GetBytes(spec != null ? spec(n) : s).CopyTo(f, o + 4);
                BitConverter.GetBytes(0.3f).CopyTo(f, o + 8);
            }
            return f;
        }

        // FSK frame for targets {R m, V m/s, A deg, L dB}: Doppler bin round(V * 3.6 / 0.33),
        // fsk_width 2000 kHz.
        public static byte[] fskFrame(params double[][] ts)
        {
            byte[] f = new byte[16385];
            f[0] = 3;
            for (int c = 0; c < 4; c++)
            {
                for (int n = 0; n < 1024; n++)
                {
                    double re = 0;
                    double im = 0;
                    foreach (double[] t in ts)
                    {
                        double ph = 2 * Math.PI * Math.Round(t[1] * 3.6 / 0.33) * n / 1024
                            + (c >= 2 ? 4 * Math.PI * 2e6 * t[0] / 3e8 : 0) + (c % 2 == 1 ? Math.PI * Math.Sin(t[2] * Math.PI / 180) : 0);
                        re += Math.Pow(10, t[3] / 20) * Math.Cos(ph);
                        im += Math.Pow(10, t[3] / 20) * Math.Sin(ph);
                    }
                    be16(f, 1 + c * 4096 + n * 2, re);
                    be16(f, 1 + c * 4096 + 2048 + n * 2, im);
                }
            }
            return f;
        }

        // One log record: time, info word, frame.
        public static void writeRecord(Stream s, DateTime t, int info, byte[] frame)
        {
            s.Write(BitConverter.GetBytes(t.ToBinary()), 0, 8);
            s.Write(BitConverter.GetBytes(info), 0, 4);
            s.Write(frame, 0, frame.Length);
        }

        // Runs the message loop until cond holds or ms have passed.
        public static bool waitFor(Func<bool> cond, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!cond())
            {
                if (sw.ElapsedMilliseconds > ms)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        // Answers the first open window (a dialog or message box) of this title from the message
        // loop, as a user would.
        public static System.Windows.Forms.Timer answer(string title, Action<Form> act)
        {
            System.Windows.Forms.Timer tm = new System.Windows.Forms.Timer();
            tm.Interval = 50;
            tm.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Text == title && f.Visible)
                    {
                        tm.Stop();
                        act(f);
                        return;
                    }
                }
            };
            tm.Start();
            return tm;
        }

        // Names the log in logStop's dialog.
        public static System.Windows.Forms.Timer answerName(string name)
        {
            return answer("Log file name", f =>
            {
                ctl<TextBox>(f, "textBoxFileName").Text = name;
                ctl<Button>(f, "buttonOk").PerformClick();
            });
        }

        public static T ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        public static object call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        public static T get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }
    }

    /// <summary>A temp folder of one test, removed with it.</summary>
    public sealed class TempDir : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "psrtest" + Guid.NewGuid().ToString("N"));

        public TempDir()
        {
            Directory.CreateDirectory(Dir);
        }

        public string this[string name]
        {
            get { return Path.Combine(Dir, name); }
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// The radar stand-in (stubs/radar/radar.py) on a pty linked in the test's folder; Log holds
    /// what it received. The test process needs stubs/radar/libptyline.so preloaded.
    /// </summary>
    public sealed class Radar : IDisposable
    {
        public readonly string Link;
        private readonly string logFile;
        private readonly Process proc;

        private static int count;

        public Radar(TempDir dir, string args)
        {
            count++;
            Link = dir["tty" + count];
            logFile = Link + ".log";
            string py = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "radar", "radar.py");
            ProcessStartInfo psi = new ProcessStartInfo("python3", "\"" + py + "\" --link \"" + Link + "\" --log \"" + logFile + "\" " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            proc = Process.Start(psi);
            proc.OutputDataReceived += delegate { };
            proc.BeginOutputReadLine();
            Assert.True(TestKit.waitFor(() => File.Exists(Link), 5000));
        }

        public string Log
        {
            get { return File.Exists(logFile) ? File.ReadAllText(logFile) : ""; }
        }

        public void Dispose()
        {
            if (!proc.HasExited)
            {
                proc.Kill();
            }
            proc.WaitForExit();
        }
    }

    /// <summary>
    /// The program's main window, started with the test's folder as its own: setparam.xml made
    /// from the given settings, and the logs, go there.
    /// </summary>
    public sealed class App : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public readonly Setparam P;

        public App(TempDir dir, Setparam p)
        {
            p.sSaveFolderName = dir["log"];
            using (FileStream fs = new FileStream(dir["setparam.xml"], FileMode.Create))
            {
                new XmlSerializer(typeof(Setparam)).Serialize(fs, p);
            }
            typeof(Form1).GetField("sCurrentDir", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, dir.Dir);
            Form.Show();
            Application.DoEvents();
            P = get<Setparam>("setparam");
        }

        public T get<T>(string field)
        {
            return TestKit.get<T>(Form, field);
        }

        public object call(string method, params object[] args)
        {
            return TestKit.call(Form, method, args);
        }

        public SerialComm Comm
        {
            get { return get<SerialComm>("serialComm"); }
        }

        public RadarProc Proc
        {
            get { return get<RadarProc>("radarProc"); }
        }

        // Comm > Connect to the stand-in.
        public void connect(Radar r)
        {
            P.sComNum = r.Link;
            call("connectProc");
        }

        // Chooses a log as FILE... does after its dialog.
        public void openLog(string file)
        {
            P.sPbFileName = file;
            call("setpbMaxPos");
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
