using System.IO;
using System.Linq;
using System.Windows.Forms;
using BranoRo;
using VelvoNix;
using Xunit;

namespace GarsaTo.Tests
{
    /// <summary>
    /// Voice commands through the main window: the base opens a recognition session, the
    /// recognizer hears what GARSATO_HEARD holds, and the base closes the session when asked.
    /// </summary>
    public class VoiceCommandTests : System.IDisposable
    {
        private MainWindow m_window;

        public void Dispose()
        {
            System.Environment.SetEnvironmentVariable("GARSATO_HEARD", null);
            m_window?.Dispose();
        }

        private void Start(System.Action beforeStart = null)
        {
            m_window = new MainWindow(beforeStart);
            // The voice dictionary the start builds from the phone book.
            Wait.For(() => File.Exists(ConstVariable.GetPhoneBookDictionary()) && SharedFile.Read(ConstVariable.GetPhoneBookDictionary()).Contains("adam green"), "the dictionary");
        }

        /// <summary>
        /// The headset's voice key: the base opens the session and the words are heard.
        /// </summary>
        private void Say(string words)
        {
            string heard = Path.Combine(m_window.Work.Home, "heard.txt");
            File.WriteAllText(heard, "");
            System.Environment.SetEnvironmentVariable("GARSATO_HEARD", heard);
            m_window.Base.Message(MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_REQ, 1);
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_CFM).Length == 1, "the session");
            // After the prompt to say a command.
            Wait.For(() => !m_window.Speaking(), "the prompt");
            File.WriteAllText(heard, words + "\n");
        }

        /// <summary>
        /// The program asks the base to end the session once it has spoken; the base ends it.
        /// </summary>
        private void SessionEnds()
        {
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_IND).Length == 1, "the end of the session", 20000);
            m_window.Base.Message(MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_REQ, 1);
        }

        [Fact]
        public void CallingAContactOnATypeIsAnnouncedAndDialled()
        {
            Start();
            Say("call adam green home");
            Wait.For(() => m_window.Spoken().Contains(Voice.PhoneCalling), "the announcement");
            Assert.Contains("adam green", m_window.Spoken().Select(line => line.ToLowerInvariant()));
            SessionEnds();

            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_HS_OFFHOOK_REQ).Length == 1, "the call");
            m_window.LineStatus(CALL_STATUS.LINE_CONNECTED);
            Assert.Equal("5551234", m_window.Digits());
        }

        [Fact]
        public void RedialDialsTheNewestRecentNumber()
        {
            Start(() => Ui.Run(() =>
            {
                PhoneLogView log = new PhoneLogView();
                log.AddOutgoingLog("5550000");
                log.AddOutgoingLog("5557777");
            }));
            Say("redial");
            SessionEnds();

            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_HS_OFFHOOK_REQ).Length == 1, "the call");
            Assert.Equal("5557777", m_window.Text("m_recentCB"));
        }

        [Fact]
        public void NamesThatFitAreListedToChooseFromEachWithItsFirstContact()
        {
            Start(() =>
            {
                MDBController.AddBookData("Adam Green", "", "5553333", "", "", "1");
                MDBController.AddBookData("Adam Greene", "5550000", "", "", "", "1");
            });
            Say("call adam");

            VRMessageForm choice = null;
            Wait.For(() => (choice = Ui.Run(() => Application.OpenForms.OfType<VRMessageForm>().SingleOrDefault(form => form.Visible))) != null
                && Ui.Run(() => Screen.Find<TreeView>(choice, "m_phoneBookView").Nodes.Count) == 2, "the choice");
            Assert.Equal(new[] { "Adam Green: 5551234 5559876", "Adam Greene: 5550000" }, Ui.Run(() => Screen.Find<TreeView>(choice, "m_phoneBookView").Nodes.Cast<TreeNode>()
                .Select(contact => contact.Text + ":" + string.Concat(contact.Nodes.Cast<TreeNode>().Select(number => " " + number.Text).OrderBy(number => number))).OrderBy(contact => contact).ToArray()));

            // The user's close only hides the choice; a Windows shutdown closes it.
            Assert.Equal(new[] { true, false }, Ui.Run(() => Screen.CancelsClose(choice)));
        }

        [Fact]
        public void WordsThatFitNothingAreCancelledWithTheNotRecognizedPrompt()
        {
            Start();
            Say("banana bread please");
            Wait.For(() => m_window.Spoken().Any(prompt => prompt == Voice.VR_Cancel_NotRecognize1 || prompt == Voice.VR_Cancel_NotRecognize2 || prompt == Voice.VR_Cancel_NotRecognize3),
                "the not-recognized prompt", 10000);
            SessionEnds();
            System.Threading.Thread.Sleep(1000);
            Assert.Empty(m_window.Sent(MESSAGE_ID.PC_HS_OFFHOOK_REQ));
        }
    }
}
