using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FilmPrint.Tests
{
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<App>
    {
    }

    /// <summary>
    /// Starts the program once for all tests, as Program.Main does (its IPC channel can be
    /// registered once a process), and connects to its RemoteFilmPrint as a remote caller.
    /// </summary>
    public sealed class App
    {
        public const string Printers = "Roll Printer A;Roll FileOutput;Sheet Printer;Roll Printer B";
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "FilmPrintTests-" + Guid.NewGuid().ToString("N"));
        public readonly Thread UiThread;
        public readonly Form1 Form;
        public readonly RemoteFilmPrint Remote;

        public App()
        {
            Directory.CreateDirectory(Dir);
            // The settings folder (and so the job log) goes under Dir; the printers are the stand-in's.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            Environment.SetEnvironmentVariable("GTXPRO_PRINTERS", Printers);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // A control touched off the thread that made it throws, as on Windows under a debugger.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = true;
            UiThread = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
            UiThread.SetApartmentState(ApartmentState.STA);
            UiThread.Start();
            Form = WaitFor(() => Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.Visible));
            ChannelServices.RegisterChannel(new IpcClientChannel(new Hashtable { ["name"] = "FilmPrint.Tests" }, null), false);
            Remote = (RemoteFilmPrint)Activator.GetObject(typeof(RemoteFilmPrint), "ipc://FilmPrintProcess/FilmPrint");
        }

        /// <summary>Runs the call with these printers installed, then installs the fixture's again.</summary>
        public static void WithPrinters(string printers, Action call)
        {
            Environment.SetEnvironmentVariable("GTXPRO_PRINTERS", printers);
            try
            {
                call();
            }
            finally
            {
                Environment.SetEnvironmentVariable("GTXPRO_PRINTERS", Printers);
            }
        }

        public static T WaitFor<T>(Func<T> probe, int seconds = 60)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                T value = probe();
                if (!Equals(value, default(T)))
                    return value;
                Thread.Sleep(100);
            }
            throw new TimeoutException("waited " + seconds + " s");
        }

        public T Ui<T>(Func<T> call)
        {
            return (T)Form.Invoke(call);
        }

        public void Ui(Action call)
        {
            Form.Invoke(call);
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public T Control<T>(string name) where T : Control
        {
            return Control<T>(Form, name);
        }

        /// <summary>Clicks a button on the UI thread without waiting, for a click that opens a modal window.</summary>
        public void ClickLater(Form form, string button)
        {
            form.BeginInvoke((MethodInvoker)(() => Control<Button>(form, button).PerformClick()));
        }

        public static T OpenForm<T>(Func<T, bool> match = null) where T : Form
        {
            return WaitFor(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f))));
        }

        /// <summary>The message box titled ErrMsgTitle and the text it shows; the box is closed.</summary>
        public static string CloseMessageBox()
        {
            Form box = OpenForm<Form>(f => f.Text == Properties.Resources.ErrMsgTitle);
            string text = string.Join("\n", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
            box.Invoke((MethodInvoker)box.Close);
            WaitFor(() => !box.Visible);
            return text;
        }

        /// <summary>Runs xdotool, as the X server would take input from a user; returns what it prints.</summary>
        public static string Xdotool(string arguments)
        {
            using (var xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return output;
            }
        }

        /// <summary>Clicks the window of that title and types the keys into it.</summary>
        public static void Keys(string title, string keys)
        {
            Xdotool("search --name ^" + title + "$ windowfocus mousemove --window %1 20 315 click 1 " + keys);
            Thread.Sleep(500);
        }

        public string NewData(string extension = ".arxpr")
        {
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + extension);
            File.WriteAllText(path, "print data");
            return path;
        }

        public string AddJob(uint copies)
        {
            string id = "";
            Assert.Equal(0, Remote.AddJob(NewData(), copies, ref id));
            return id;
        }

        /// <summary>What a remote query writes to its output file.</summary>
        public string Query(Func<string, int> query)
        {
            string file = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".txt");
            Assert.Equal(0, query(file));
            return File.ReadAllText(file);
        }

        public string Status()
        {
            return Query(Remote.GetFilmPrintStatus).Trim();
        }

        public string Log()
        {
            return Query(Remote.GetLog);
        }

        public string StatusBox()
        {
            return Ui(() => Control<TextBox>("TextBoxFilmPrintStatus").Text);
        }

        /// <summary>Ends any run and empties the queue, so each test starts in Pause.</summary>
        public void Idle()
        {
            if (!Status().StartsWith("0,"))
            {
                Remote.PauseFilmPrint();
                WaitFor(() => Status().StartsWith("0,"));
                // The print loop sees the pause on its next pass, up to a second later, and only
                // then stops monitoring: a run started before that would lose its monitoring.
                Thread.Sleep(1500);
            }
            Assert.Equal(0, Remote.ClearJob());
            Ui(() => Control<Button>("ButtonSearch").PerformClick());
        }
    }
}
