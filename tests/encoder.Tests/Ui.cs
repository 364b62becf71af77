using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one working folder and one display, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace encoder.Tests
{
    // Drives a form as a user does: its controls by Name, its timers through their Tick event.
    static class Ui
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // A new working folder holding the settings files the program reads at start.
        public static string Folder(string name = "1", string proxy = "", string domain = "")
        {
            string dir = Path.Combine(Path.GetTempPath(), "encoder-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            File.WriteAllText("name.txt", name + "\n");
            File.WriteAllText("proxy.txt", proxy + "\n");
            File.WriteAllText("domain.txt", domain + "\n");
            return dir;
        }

        public static Encoder Show()
        {
            var form = new Encoder();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, Private).GetValue(form);
        }

        public static void Tick(Form form, string timer)
        {
            typeof(Timer).GetMethod("OnTick", Private).Invoke(Field<Timer>(form, timer), new object[] { EventArgs.Empty });
        }

        // Pumps the form's messages until done holds, or fails after the given seconds.
        public static void WaitFor(Func<bool> done, int seconds, string what)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what);
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        // Runs body with ffmpeg_dradavex.exe off PATH, as on a machine without the encoder.
        public static void WithoutEncoder(Action body)
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", "/usr/bin:/bin");
            try { body(); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }

        public static string Run(string program, string arguments)
        {
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output.Trim();
            }
        }

        // A short test video made by ffmpeg, 320x240 with no sound.
        public static void Video(string path)
        {
            Run("ffmpeg", "-v error -f lavfi -i testsrc=duration=1:size=320x240:rate=10 -pix_fmt yuv420p -y \"" + path + "\"");
        }

        public static string Probe(string path, string entry)
        {
            return Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=" + entry + " -of csv=p=0 \"" + path + "\"");
        }
    }
}
