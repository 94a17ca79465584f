using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace V_Radio_II.Tests
{
    /// <summary>
    /// Shared set-up of the tests: a fresh working folder for each test (the program works from
    /// its current directory), the stand-ins of stubs/ started on this machine, the main window
    /// created as Program.Main creates it, and message boxes answered so that no test waits.
    /// </summary>
    public static class TestEnv
    {
        public const int WebPort = 18079;
        public const int VNetPort = 35786;
        public static readonly string DataDir = Find_Data_Folder();

        private static StandIns.WebStandIn Web;
        private static StandIns.VNetServer VNet;
        private static readonly List<string> Messages = new List<string>();
        private static DialogResult Answer = DialogResult.OK;
        private static System.Threading.Timer MessageBoxWatcher;

        static TestEnv()
        {
            // Each form a test starts keeps its song-info worker on a pool thread for the rest of
            // the run (the program has one form a process); without room for them the pool starts
            // its threads slowly and a web download of a later test waits for seconds.
            ThreadPool.SetMinThreads(200, 200);
        }

        private static string Find_Data_Folder()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "data")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(dir, "stubs", "data");
        }

        /// <summary>Makes a new empty working folder the current directory and returns it.</summary>
        public static string Work_Folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vradio-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            return dir;
        }

        /// <summary>Starts the web stand-in once and points the program's web requests at it.</summary>
        public static void Start_Web()
        {
            if (Web == null)
            {
                Web = new StandIns.WebStandIn(Path.Combine(DataDir, "web"), WebPort);
                Web.Start();
            }
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + WebPort + "/");
        }

        /// <summary>
        /// Starts the station network's server stand-in on a copy of the catalogue (so that the
        /// files it writes stay out of stubs/data) and returns the copy's folder.
        /// </summary>
        public static string Start_VNet()
        {
            if (VNet != null)
                VNet.Stop();
            string catalogue = Path.Combine(Path.GetTempPath(), "vradio-tests", "vnet-" + Guid.NewGuid().ToString("N"));
            Copy_Folder(Path.Combine(DataDir, "vnet"), catalogue);
            VNet = new StandIns.VNetServer(catalogue, VNetPort);
            VNet.Start();
            return catalogue;
        }

        public static void Stop_VNet()
        {
            if (VNet != null)
                VNet.Stop();
            VNet = null;
        }

        public static void Copy_Folder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                Copy_Folder(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>Creates the main window as Program.Main does and shows it.</summary>
        public static Form1 Start_Form()
        {
            Form1 form = new Form1();
            form.Show();
            Pump(300);
            return form;
        }

        public static void Close_Form(Form1 form)
        {
            try
            {
                form.Dispose();
            }
            catch { }
            Pump(100);
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Pump_Until(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            Pump_Until(() => false, milliseconds);
        }

        /// <summary>
        /// From now on every message box, on any thread, is answered with the given result; the
        /// texts shown are returned by Shown_Messages.
        /// </summary>
        public static void Answer_MessageBoxes(DialogResult answer)
        {
            Answer = answer;
            lock (Messages)
                Messages.Clear();
            if (MessageBoxWatcher == null)
                MessageBoxWatcher = new System.Threading.Timer(Close_MessageBoxes, null, 50, 50);
        }

        public static List<string> Shown_Messages()
        {
            lock (Messages)
                return new List<string>(Messages);
        }

        private static void Close_MessageBoxes(object state)
        {
            Form[] forms;
            try
            {
                forms = new Form[Application.OpenForms.Count];
                for (int i = 0; i < forms.Length; i++)
                    forms[i] = Application.OpenForms[i];
            }
            catch
            {
                return;
            }
            foreach (Form form in forms)
            {
                if (form == null || form.GetType().Name != "MessageBoxForm" || form.Tag != null)
                    continue;
                form.Tag = "answered";
                string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                lock (Messages)
                    Messages.Add(text);
                DialogResult answer = Answer;
                form.BeginInvoke(new Action(() => form.DialogResult = answer));
            }
        }

        /// <summary>Calls a method of the program that is not public (an event handler, say).</summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Reads a field of the program that is not public.</summary>
        public static object Field(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
