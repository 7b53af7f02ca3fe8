using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using BranoRo;
using UsbLibrary;
using Xunit;

// The tests share process-wide state (environment variables, the work folder, one Windows Forms
// thread), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarsaTo.Tests
{
    internal static class Wait
    {
        /// <summary>
        /// Polls the condition until it holds, failing the test after the timeout: 15 s by default,
        /// room enough for the program on a loaded machine.
        /// </summary>
        public static void For(Func<bool> condition, string what, int timeoutMs = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Thread.Sleep(10);
            }
        }
    }

    internal static class SharedFile
    {
        /// <summary>
        /// Reads a file that the program or its helpers write, shared, so that a test polling it
        /// does not make their writes fail (Mono checks the sharing as Windows does).
        /// </summary>
        public static string Read(string file)
        {
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// The base stand-in's folder: what the program sent, and reports written as the base would
    /// send them.
    /// </summary>
    internal sealed class BaseFolder : IDisposable
    {
        public readonly string Folder;

        public BaseFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "garsato-base-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("GARSATO_BASE", Folder);
        }

        public string[] Sent()
        {
            string file = Path.Combine(Folder, "to-base.txt");
            return File.Exists(file) ? SharedFile.Read(file).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
        }

        public void Report(params byte[] report)
        {
            File.AppendAllText(Path.Combine(Folder, "from-base.txt"),
                string.Join(" ", report.Select(b => b.ToString("x2")).ToArray()) + "\n");
        }

        /// <summary>
        /// A message from the base, in reports of 62 bytes of it each, after the report's type
        /// and fragment number.
        /// </summary>
        public void Message(MESSAGE_ID id, params byte[] fields)
        {
            byte[] message = new byte[] { 0x40, 0x20, (byte)id, 0, (byte)(6 + fields.Length), 0 }.Concat(fields).ToArray();
            for (int at = 0; at < message.Length; at += 62)
            {
                Report(new byte[] { (byte)(message.Length - at <= 62 ? 1 : 2), (byte)(at / 62) }.Concat(message.Skip(at).Take(62)).ToArray());
            }
        }

        /// <summary>
        /// The messages the program sent with this id, each from its first field on.
        /// </summary>
        public byte[][] Sent(MESSAGE_ID id)
        {
            return Sent().Select(line => line.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray())
                .Where(report => report[0] == 1 && report[4] == (byte)id).Select(report => report.Skip(8).ToArray()).ToArray();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GARSATO_BASE", null);
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}

namespace GarsaTo.Tests
{
    /// <summary>
    /// A fresh per-user work folder (the XDG folders Mono's Environment.GetFolderPath reads), with
    /// a copy of the shipped phone book database in it.
    /// </summary>
    internal sealed class WorkFolder : IDisposable
    {
        public readonly string Home;

        public WorkFolder(bool withDatabase = true)
        {
            Home = Path.Combine(Path.GetTempPath(), "garsato-home-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            if (withDatabase)
            {
                File.WriteAllBytes(ConstVariable.GetDatabasePath(), VelvoNix.Properties.Resources.PhoneBook);
                VelvoNix.MDBController.MdbPath = ConstVariable.GetDatabasePath();
                // The empty settings Program lays down before the first window.
                File.WriteAllText(ConstVariable.GetSettingPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Content></Content>");
            }
        }

        public void Dispose()
        {
            // The program's helpers (the dictionary builder, the speech) may still be writing.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    Directory.Delete(Home, true);
                    return;
                }
                catch (IOException) when (tries < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}

namespace GarsaTo.Tests
{
    /// <summary>
    /// One Windows Forms thread for all the tests, running its message loop, as the program's own
    /// would; controls are made and driven on it through Run.
    /// </summary>
    internal static class Ui
    {
        public static readonly System.Windows.Forms.Form Host;

        static Ui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            System.Windows.Forms.Form host = null;
            Thread thread = new Thread(() =>
            {
                // Shown, so that the controls put on it load as on the program's window.
                host = new System.Windows.Forms.Form();
                host.Show();
                ready.Set();
                System.Windows.Forms.Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            Host = host;
            // The loop is ended before the tests' domain is unloaded. Mono unloads it only once it
            // has aborted each of its threads, and in the runs that hung there, this one was still
            // in its loop.
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                Host.Invoke((Action)System.Windows.Forms.Application.ExitThread);
                thread.Join(5000);
            };
        }

        public static T Run<T>(Func<T> work)
        {
            return (T)Host.Invoke(work);
        }

        public static void Run(Action work)
        {
            Host.Invoke(work);
        }
    }
}

namespace GarsaTo.Tests
{
    /// <summary>
    /// What a control told its host, from whichever thread it did.
    /// </summary>
    internal sealed class Heard
    {
        private readonly System.Collections.Generic.List<string> m_heard = new System.Collections.Generic.List<string>();

        public void Add(string what)
        {
            lock (m_heard)
            {
                m_heard.Add(what);
            }
        }

        public bool Has(string what)
        {
            lock (m_heard)
            {
                return m_heard.Contains(what);
            }
        }
    }
}

namespace GarsaTo.Tests
{
    internal static class Engines
    {
        /// <summary>
        /// The recognizer, the dictionary builder and the dictionaries, laid down as Program does.
        /// </summary>
        public static void Deploy()
        {
            File.WriteAllBytes(ConstVariable.GetVRExeFilePath(), VelvoNix.Properties.Resources.RecogPipe_vc9);
            File.WriteAllBytes(ConstVariable.GetVR_BuildList_ExeFilePath(), VelvoNix.Properties.Resources.BuildList_vc9);
            File.WriteAllBytes(ConstVariable.GetIncomingCmdDictionary(), VelvoNix.Properties.Resources.Incoming);
            File.WriteAllBytes(ConstVariable.GetItemChoiceDictionary(), VelvoNix.Properties.Resources.ItemChoice);
            File.WriteAllBytes(ConstVariable.GetPhoneBookTypeChoiceDictionary(), VelvoNix.Properties.Resources.PhoneChoice);
            BranoRo.Voice.VoicePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
        }
    }
}

namespace GarsaTo.Tests
{
    internal static class ProgramRun
    {
        /// <summary>
        /// Starts GarsaTo.exe under Mono, as the README's start command does, in this process's
        /// environment.
        /// </summary>
        public static System.Diagnostics.Process Start(string arguments = "")
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GarsaTo.exe");
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + exe + "\" " + arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            return System.Diagnostics.Process.Start(start);
        }

        public static void Stop(System.Diagnostics.Process program)
        {
            if (!program.HasExited)
            {
                program.Kill();
            }
            program.WaitForExit();
        }
    }
}

namespace GarsaTo.Tests
{
    /// <summary>
    /// The program's windows as the user meets them: controls found by name and clicked.
    /// </summary>
    internal static class Screen
    {
        public static T Find<T>(System.Windows.Forms.Control parent, string name) where T : System.Windows.Forms.Control
        {
            // Find ignores case, and SettingTab has an m_SoftPhonePanel beside MainForm's m_softPhonePanel;
            // a name used again inside a child control (m_flashBtn) means the one nearest the parent.
            return (T)parent.Controls.Find(name, true).Where(control => control.Name == name)
                .OrderBy(control => Enumerable.Range(0, 99).TakeWhile(up => (control = control.Parent) != parent).Count()).First();
        }

        /// <summary>
        /// A click, as the control raises it, through whatever handler the designer attached.
        /// </summary>
        public static void Click(System.Windows.Forms.Control parent, string name)
        {
            Raise(Find<System.Windows.Forms.Control>(parent, name), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Whether the form cancels its closing when the user closes it and when Windows shuts
        /// down, in that order.
        /// </summary>
        public static bool[] CancelsClose(System.Windows.Forms.Form form)
        {
            return new[] { System.Windows.Forms.CloseReason.UserClosing, System.Windows.Forms.CloseReason.WindowsShutDown }.Select(reason =>
            {
                System.Windows.Forms.FormClosingEventArgs close = new System.Windows.Forms.FormClosingEventArgs(reason, false);
                Raise(form, "OnFormClosing", close);
                return close.Cancel;
            }).ToArray();
        }

        /// <summary>
        /// An event as the control raises it (OnDoubleClick, OnNodeMouseDoubleClick, ...).
        /// </summary>
        public static void Raise(System.Windows.Forms.Control control, string onEvent, EventArgs args)
        {
            control.GetType().GetMethod(onEvent, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { args });
        }
    }
}

namespace GarsaTo.Tests
{
    /// <summary>
    /// The stand-in update server (stubs/update/serve.py) on a free port of this machine, serving a
    /// copy of its files, with the program's update settings pointed at it.
    /// </summary>
    internal sealed class UpdateServer : IDisposable
    {
        public readonly string Files = Path.Combine(Path.GetTempPath(), "garsato-update-" + Guid.NewGuid().ToString("N"));
        private readonly System.Diagnostics.Process m_server;

        public UpdateServer()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
            {
                stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            }
            stubs = Path.Combine(stubs, "stubs", "update");
            Directory.CreateDirectory(Files);
            foreach (string file in Directory.GetFiles(Path.Combine(stubs, "files")))
            {
                File.Copy(file, Path.Combine(Files, Path.GetFileName(file)));
            }

            m_server = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("python3", string.Format("\"{0}\" 0 \"{1}\"", Path.Combine(stubs, "serve.py"), Files))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            m_server.ErrorDataReceived += (s, e) => { };
            m_server.BeginErrorReadLine();
            PointSettingsAt("http://127.0.0.1:" + m_server.StandardOutput.ReadLine());
        }

        /// <summary>
        /// The program reads UpdateLink and UpdateFirmwareLink from its configuration file. Mono
        /// reads that file only once, so the settings are changed where the program reads them.
        /// </summary>
        private static void PointSettingsAt(string server)
        {
            const System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            object system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", hidden).GetValue(null);
            System.Configuration.Configuration config = (System.Configuration.Configuration)system.GetType().GetProperty("Configuration", hidden).GetValue(system);
            foreach (string name in new[] { "UpdateLink", "UpdateFirmwareLink" })
            {
                config.AppSettings.Settings.Remove(name);
                config.AppSettings.Settings.Add(name, server + (name == "UpdateLink" ? "/version.xml" : "/firmware.xml"));
            }
        }

        public void Dispose()
        {
            ProgramRun.Stop(m_server);
            Directory.Delete(Files, true);
        }
    }
}

namespace GarsaTo.Tests
{
    /// <summary>
    /// The main window as the program opens it, on the shipped database with one contact in it,
    /// the voice engines laid down, and the base stand-in plugged in: it has pinged and reported
    /// itself idle in landline mode.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        public readonly WorkFolder Work = new WorkFolder();
        public readonly BaseFolder Base = new BaseFolder();
        public readonly VelvoNix.MainForm Form;

        public MainWindow(Action beforeStart = null)
        {
            try
            {
                VelvoNix.MDBController.AddBookData("Adam Green", "5551234", "", "5559876", "", "1");
                beforeStart?.Invoke();
                Engines.Deploy();
                Form = Ui.Run(() =>
                {
                    VelvoNix.MainForm form = new VelvoNix.MainForm();
                    form.Show();
                    return form;
                });
                Base.Message(MESSAGE_ID.PC_PING_REQ);
                Wait.For(() => Base.Sent(MESSAGE_ID.PC_VERSION_REQ).Length == 1 && Base.Sent(MESSAGE_ID.PC_BASE_STATUS_REQ).Length == 1, "the status requests");
                // Idle, one headset, landline mode, headset 1 at speaker volume 3, landline microphone at 2.
                Base.Message(MESSAGE_ID.PC_BASE_STATUS_CFM, (byte)BASE_STATUS.BS_IDLE, 1, (byte)MODE.PSTN, 0, 0, 3, 0, 2, 0, 4, 0, 1);
                Wait.For(() => Text("m_modeName") == VelvoNix.Properties.Resources.PSTNMODE, "the mode");
            }
            catch
            {
                // The test class never gets to dispose a window that failed to open.
                Dispose();
                throw;
            }
        }

        public string Text(string control)
        {
            return Ui.Run(() => Screen.Find<System.Windows.Forms.Control>(Form, control).Text);
        }

        public void Click(string control)
        {
            Ui.Run(() => Screen.Click(Form, control));
        }

        /// <summary>
        /// The line states of the base's PC_CALL_STATUS_IND: landline, PC line, announcement and
        /// recognition, each with its line id and the headset on it.
        /// </summary>
        public void LineStatus(CALL_STATUS landline, CALL_STATUS pcLine = CALL_STATUS.LINE_FREE)
        {
            Base.Message(MESSAGE_ID.PC_CALL_STATUS_IND, 0, (byte)landline, (byte)(landline == CALL_STATUS.LINE_FREE ? 0 : 1),
                1, (byte)pcLine, (byte)(pcLine == CALL_STATUS.LINE_FREE ? 0 : 1), 2, (byte)CALL_STATUS.LINE_FREE, 0, 3, (byte)CALL_STATUS.LINE_FREE, 0);
        }

        /// <summary>
        /// The call log as the window shows it in one of its filters.
        /// </summary>
        public VelvoNix.PhoneLogData[] Log(VelvoNix.PhoneLogMode mode)
        {
            return Ui.Run(() =>
            {
                VelvoNix.PhoneLogView log = Screen.Find<VelvoNix.PhoneLogView>(Form, "m_historyLogView");
                log.ChangeModeTo(mode);
                return log.Items.Cast<VelvoNix.PhoneLogData>().ToArray();
            });
        }

        public byte[][] Sent(MESSAGE_ID id)
        {
            return Base.Sent(id);
        }

        /// <summary>
        /// The digits of the one DTMF request the call sent out.
        /// </summary>
        public string Digits()
        {
            Wait.For(() => Sent(MESSAGE_ID.PC_DTMF_REQ).Length == 1, "the digits");
            return System.Text.Encoding.ASCII.GetString(Sent(MESSAGE_ID.PC_DTMF_REQ)[0]).TrimEnd('\0');
        }

        private VelvoNix.VAController Voice
        {
            get { return (VelvoNix.VAController)typeof(VelvoNix.MainForm).GetField("m_vaController", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Form); }
        }

        /// <summary>
        /// What the voice controller was last given to say.
        /// </summary>
        public string[] Spoken()
        {
            return ((System.Collections.Generic.List<string>)typeof(VelvoNix.VAController).GetField("m_FileList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Voice)).ToArray();
        }

        public bool Speaking()
        {
            return Voice.IsPlaying();
        }

        /// <summary>
        /// Whether the voice dictionary is built from the phone book as it stands: every contact's
        /// name in the names file, and the dictionary written after it.
        /// </summary>
        private static bool DictionaryBuilt()
        {
            string names = ConstVariable.GetPhoneBookTxt();
            string dictionary = ConstVariable.GetPhoneBookDictionary();
            return File.Exists(names) && File.Exists(dictionary) && File.GetLastWriteTimeUtc(dictionary) >= File.GetLastWriteTimeUtc(names)
                && VelvoNix.MDBController.GetContactList().Select(ConstVariable.ToVRName).All(SharedFile.Read(names).Split('\n').Select(line => line.Trim()).Contains);
        }

        public void Dispose()
        {
            try
            {
                // The start and each change of the phone book build the voice dictionary on a
                // thread of their own, which starts the builder from the work folder. A window
                // closed before that had the builder started on a deleted folder, and Mono's
                // process handling then crashed or hung the test host now and then.
                Wait.For(() => Form == null || DictionaryBuilt(), "the voice dictionary");
            }
            finally
            {
                try
                {
                    Ui.Run(() =>
                    {
                        // The popups outlive the main window, as they do in the program.
                        foreach (System.Windows.Forms.Form popup in System.Windows.Forms.Application.OpenForms.OfType<System.Windows.Forms.Form>()
                            .Where(form => form is VelvoNix.LandlinePopupForm || form is VelvoNix.VRMessageForm).ToArray())
                        {
                            popup.Dispose();
                        }
                        Form?.Dispose();
                    });
                }
                finally
                {
                    Base.Dispose();
                    Work.Dispose();
                }
            }
        }
    }
}

namespace GarsaTo.Tests
{
    /// <summary>
    /// A client stand-in's events reach a window through Control.Invoke. Under Mono, an Invoke that
    /// meets the disposal of its window waits for ever, and so does every later one on that
    /// window; so a window is disposed only once its clients have no change still under way.
    /// </summary>
    internal static class SkypeClient
    {
        /// <summary>
        /// The Skype stand-in as a client just started: no calls, and none of the controls of the
        /// windows that earlier tests closed attached to it.
        /// </summary>
        public static void Restart()
        {
            foreach (string list in new[] { "s_calls", "s_attached" })
            {
                System.Collections.IList items = (System.Collections.IList)typeof(SKYPE4COMLib.SkypeClass)
                    .GetField(list, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
                lock (items)
                {
                    items.Clear();
                }
            }
        }

        public static bool Busy
        {
            get { return (int)typeof(SKYPE4COMLib.CallClass).GetField("s_underway", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null) > 0; }
        }
    }

    internal static class LyncClientStandIn
    {
        /// <summary>
        /// The Lync stand-in as a client just started: signed in, with no conversations, and none
        /// of the controls of the windows that earlier tests closed subscribed to it.
        /// </summary>
        public static void Restart()
        {
            const System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            Microsoft.Lync.Model.LyncClient client = Microsoft.Lync.Model.LyncClient.GetClient();
            typeof(Microsoft.Lync.Model.LyncClient).GetField("StateChanged", hidden).SetValue(client, null);
            typeof(Microsoft.Lync.Model.LyncClient).GetProperty("State").SetValue(client, Microsoft.Lync.Model.ClientState.SignedIn);
            Type manager = typeof(Microsoft.Lync.Model.Conversation.ConversationManager);
            foreach (string handlers in new[] { "ConversationAdded", "ConversationRemoved" })
            {
                manager.GetField(handlers, hidden).SetValue(client.ConversationManager, null);
            }
            System.Collections.IList conversations = (System.Collections.IList)manager.GetField("m_conversations", hidden).GetValue(client.ConversationManager);
            lock (conversations)
            {
                conversations.Clear();
            }
        }

        public static bool Busy
        {
            get
            {
                return (int)typeof(Microsoft.Lync.Model.LyncClient).Assembly.GetType("Microsoft.Lync.Model.Conversation.ClientThread")
                    .GetField("s_underway", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null) > 0;
            }
        }
    }
}
