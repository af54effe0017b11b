using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share Program's and Profile's static state and the exe's folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FPUpdater.Tests
{
    /// <summary>
    /// Each test starts as a first run would: nothing kept beside the test exe, a fresh copy of the
    /// stand-in pack host (stubs/packs) as the base address, and an empty working folder.
    /// </summary>
    public abstract class UpdaterTest
    {
        protected readonly string exe = Program.getPath();
        protected readonly string host;
        protected readonly string work;

        protected UpdaterTest()
        {
            host = exe + "host/";
            work = exe + "work";
            foreach (string dir in new[] { "Persistent", "Updater", "temp", "host", "work" })
            {
                if (Directory.Exists(exe + dir))
                {
                    Directory.Delete(exe + dir, true);
                }
            }
            foreach (string file in Directory.GetFiles(exe, "*.txt"))
            {
                File.Delete(file);
            }
            foreach (string file in Directory.GetFiles(exe, "*_info.json"))
            {
                File.Delete(file);
            }
            foreach (string file in Directory.GetFiles(exe + "packs", "*", SearchOption.AllDirectories))
            {
                string copy = host + file.Substring(exe.Length + "packs/".Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            Directory.CreateDirectory(work);
            // The base address in App.config, ../host/, is read from here.
            Environment.CurrentDirectory = work;
            newProcess();
        }

        /// <summary>
        /// Forgets the checks and paths that a new process has not made or read yet.
        /// </summary>
        protected static void newProcess()
        {
            Program.refreshVersion();
            typeof(Program).GetField("installerVersionStat", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "unchecked");
            typeof(Profile).GetField("installDirs", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        protected static int main(params string[] args)
        {
            return (int)typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        /// <summary>
        /// Starts the program with its window; act runs once the window is open, then it closes.
        /// Returns whether the window opened.
        /// </summary>
        protected static bool window(Action<Form1> act)
        {
            bool opened = false;
            Exception error = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Application.Idle -= idle;
                opened = true;
                Form1 form = (Form1)Application.OpenForms[0];
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (!form.IsDisposed)
                {
                    form.Close();
                }
            };
            Application.Idle += idle;
            main();
            Application.Idle -= idle;
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return opened;
        }

        protected static T control<T>(Form1 form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        /// <summary>
        /// Presses the update button and runs the window until the update has finished, closing
        /// any message box it shows. Returns whether one was shown.
        /// </summary>
        protected static bool update(Form1 form)
        {
            bool message = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open != form)
                    {
                        message = true;
                        open.Close();
                        return;
                    }
                }
            };
            timer.Start();
            Button button = control<Button>(form, "button1");
            button.PerformClick();
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!button.Enabled && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            timer.Dispose();
            Assert.True(button.Enabled, "update did not finish");
            return message;
        }

        protected void writeSettings(string json)
        {
            Directory.CreateDirectory(exe + "Persistent");
            File.WriteAllText(exe + "Persistent/settings.json", json);
        }
    }
}
