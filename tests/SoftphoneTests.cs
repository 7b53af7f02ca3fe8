/*
 * Runs the whole main window against the Skype and Lync clients and plays the base's side of the
 * headset protocol. The constructor resets both clients, registers them and creates MainWindow,
 * and returns only once the Lync panel shows signed in. State and Click reach named controls
 * inside named panels on the UI thread. Base traffic is checked through m_window.Sent, which gives
 * the payloads sent under a message ID. Replies are made with m_window.Base.Message and
 * LineStatus. Many waits first count the messages already sent, so that only a new message can
 * satisfy them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BranoRo;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.DirectX.DirectSound;
using Microsoft.Win32;
using SKYPE4COMLib;
using VelvoNix.Properties;
using Xunit;

namespace GarsaTo.Tests
{
    /// <summary>
    /// Skype and Lync calls on the headset through the main window, with both clients installed
    /// and signed in, and the landline as the default mode.
    /// </summary>
    public class SoftphoneTests : System.IDisposable
    {
        private readonly MainWindow m_window;

        public SoftphoneTests()
        {
            // Both clients are reset and their registry entries written before MainWindow is
            // created, so everything is in place when it starts.
            SkypeClient.Restart();
            LyncClientStandIn.Restart();
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Skype\Phone").SetValue("SkypePath", "/usr/bin/skype");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\IM Providers\Communicator").SetValue("ProcessName", "lync.exe");
            try
            {
                // The callback writes a settings file that selects index 1 of m_DefaultModeCbo.
                // The Skype test later expects the mode request after a call to be MODE.PSTN.
                m_window = new MainWindow(() => File.WriteAllText(ConstVariable.GetSettingPath(), "<Content><m_DefaultModeCbo>1</m_DefaultModeCbo></Content>"));
                Wait.For(() => State("m_lyncIMControl", "m_LyncStateLabel") == Resources.SoftPhoneLoggedIn, "Lync");
            }
            catch
            {
                // xUnit never calls Dispose on an instance whose constructor threw, so cleanup
                // runs here before the exception is passed on.
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            try
            {
                // Every call that is still open is ended from the far end. The wait then covers
                // both call lists and both clients' busy flags, so nothing is still being reported
                // when the window is disposed.
                foreach (CallClass call in new SkypeClass().ActiveCalls)
                {
                    call.FarEndHangsUp();
                }
                foreach (Conversation call in LyncClient.GetClient().ConversationManager.Conversations)
                {
                    call.FarEndHangsUp();
                }
                Wait.For(() => !new SkypeClass().ActiveCalls.Any() && !LyncClient.GetClient().ConversationManager.Conversations.Any()
                    && !SkypeClient.Busy && !LyncClientStandIn.Busy, "the calls to end");
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Skype");
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\IM Providers");
                // m_window is null when MainWindow's constructor threw.
                m_window?.Dispose();
            }
        }

        private string State(string control, string label)
        {
            // Looks up the named child panel inside the form, then the named label inside that
            // panel, and reads its text on the UI thread.
            return Ui.Run(() => Screen.Find<Control>(Screen.Find<Control>(m_window.Form, control), label).Text);
        }

        private void Click(string control, string button)
        {
            // Clicks the named button inside the named panel, on the UI thread.
            Ui.Run(() => Screen.Click(Screen.Find<Control>(m_window.Form, control), button));
        }

        /// <summary>
        /// A call rings: the base is asked into PC mode and confirms it, and the headset rings.
        /// </summary>
        private void RingsTheHeadset()
        {
            // The first byte of a mode request is the mode, and the second byte of a ring
            // indication is the ring status.
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_MODE_REQ).Any(mode => mode[0] == (byte)MODE.USB_PSTN), "the PC mode request");
            // The test confirms USB_PSTN as the base would, and only then waits for the ring
            // indication.
            m_window.Base.Message(MESSAGE_ID.PC_MODE_CFM, (byte)MODE.USB_PSTN);
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_RING_IND).Any(ring => ring[1] == (byte)RING_STATUS.RING_ON), "the headset to ring");
        }

        [Fact]
        public void SkypeCallRingsTheHeadsetIsAnsweredThereAndEndsByTheFarEnd()
        {
            CallClass call = SkypeClass.ReceiveCall("Bob Brown");
            RingsTheHeadset();
            Wait.For(() => State("m_skypeIMControl", "m_SkypeStateLabel").Contains("Bob Brown"), "the caller on the panel");

            // The headset goes off hook: the base connects the PC line.
            m_window.LineStatus(CALL_STATUS.LINE_FREE, CALL_STATUS.LINE_CONNECTED);
            Wait.For(() => call.Status == TCallStatus.clsInProgress, "the answer");
            Wait.For(() => State("m_skypeIMControl", "m_SkypeStateLabel").StartsWith(Resources.SoftPhoneOnCallWith), "the call on the panel");

            // Counted before the hang-up, so the later wait passes only on a mode request sent
            // after the call.
            int modeRequests = m_window.Sent(MESSAGE_ID.PC_MODE_REQ).Length;
            call.FarEndHangsUp();
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_HS_ONHOOK_REQ).Length > 0, "the headset hung up");
            // Reporting the line free after the on-hook request leads to a new mode request. The
            // last request must carry MODE.PSTN, the landline default.
            m_window.LineStatus(CALL_STATUS.LINE_FREE);
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_MODE_REQ).Length > modeRequests, "the default mode");
            Assert.Equal((byte)MODE.PSTN, m_window.Sent(MESSAGE_ID.PC_MODE_REQ).Last()[0]);
        }

        /// <summary>
        /// State of the conversation's AudioVideo modality, used to tell a connected Lync call from
        /// a held one.
        /// </summary>
        private static ModalityState Audio(Conversation call)
        {
            return call.Modalities[ModalityTypes.AudioVideo].State;
        }

        [Fact]
        public void AnsweredLyncAndSkypeCallsHoldEachOtherAndALaterLyncCallEndedByTheFarEndHangsUpTheHeadset()
        {
            CallClass skype = SkypeClass.ReceiveCall("Bob Brown");
            RingsTheHeadset();
            // Clicking the Skype call button while the call rings answers it. The base then
            // reports the PC line connected.
            Click("m_skypeIMControl", "m_SkypeCallControl");
            Wait.For(() => skype.Status == TCallStatus.clsInProgress, "the Skype answer");
            m_window.LineStatus(CALL_STATUS.LINE_FREE, CALL_STATUS.LINE_CONNECTED);

            Conversation lync = LyncClient.GetClient().ReceiveCall("Dave Lee");
            Wait.For(() => State("m_lyncIMControl", "m_LyncStateLabel").Contains("Dave Lee"), "the Lync call");
            // Answering Lync from its panel must put the connected Skype call on local hold, and
            // clicking Skype again must swap the two back.
            Click("m_lyncIMControl", "m_LyncCallControl");
            Wait.For(() => Audio(lync) == ModalityState.Connected && skype.Status == TCallStatus.clsLocalHold, "the Lync answer, holding Skype");
            Click("m_skypeIMControl", "m_SkypeCallControl");
            Wait.For(() => skype.Status == TCallStatus.clsInProgress && Audio(lync) == ModalityState.OnHold, "Skype resumed, holding Lync");

            // The held Lync call ends at the far end, then Skype's on the window.
            lync.FarEndHangsUp();
            Wait.For(() => !LyncClient.GetClient().ConversationManager.Conversations.Any(), "the Lync call to end");
            // Taken before Skype is finished, so only an on-hook request caused by that finish
            // passes the wait.
            int onHook = m_window.Sent(MESSAGE_ID.PC_HS_ONHOOK_REQ).Length;
            Click("m_skypeIMControl", "m_SkypeCallFinish");
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_HS_ONHOOK_REQ).Length > onHook, "the headset hung up after Skype");
            m_window.LineStatus(CALL_STATUS.LINE_FREE);

            // A new Lync call, answered on the headset and ended by the far end.
            int rings = m_window.Sent(MESSAGE_ID.PC_RING_IND).Count(ring => ring[1] == (byte)RING_STATUS.RING_ON);
            lync = LyncClient.GetClient().ReceiveCall("Frank Moss");
            Wait.For(() => State("m_lyncIMControl", "m_LyncStateLabel").Contains("Frank Moss"), "the second Lync call");
            m_window.Base.Message(MESSAGE_ID.PC_MODE_CFM, (byte)MODE.USB_PSTN);
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_RING_IND).Count(ring => ring[1] == (byte)RING_STATUS.RING_ON) > rings, "the headset to ring");
            m_window.LineStatus(CALL_STATUS.LINE_FREE, CALL_STATUS.LINE_CONNECTED);
            Wait.For(() => Audio(lync) == ModalityState.Connected, "the headset's answer");
            onHook = m_window.Sent(MESSAGE_ID.PC_HS_ONHOOK_REQ).Length;
            lync.FarEndHangsUp();
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_HS_ONHOOK_REQ).Length > onHook, "the headset hung up after Lync");
        }

        [Fact]
        public void LyncSigningOutAndBackInShowsOnThePanel()
        {
            // Signing back in sits in finally, so the client is left signed in even when the
            // sign-out wait fails. The panel must then return to the signed-in text.
            LyncClient.GetClient().SignOut();
            try
            {
                Wait.For(() => State("m_lyncIMControl", "m_LyncStateLabel") == Resources.SoftPhoneLoggedOut, "the sign-out");
            }
            finally
            {
                LyncClient.GetClient().SignIn();
            }
            Wait.For(() => State("m_lyncIMControl", "m_LyncStateLabel") == Resources.SoftPhoneLoggedIn, "the sign-in");
        }

        [Fact]
        public void DeclinedCallIsRefusedOnTheClient()
        {
            CallClass call = SkypeClass.ReceiveCall("Bob Brown");
            RingsTheHeadset();
            // Finishing while the call still rings refuses it on the client and stops the headset
            // ringing with RING_EXPIRE.
            Click("m_skypeIMControl", "m_SkypeCallFinish");
            Wait.For(() => call.Status == TCallStatus.clsRefused, "the refusal");
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_RING_IND).Any(ring => ring[1] == (byte)RING_STATUS.RING_EXPIRE), "the headset to stop ringing");
        }

        private void Setting(string combo, int index)
        {
            // On the UI thread, selects the entry in the settings tab's combo box and clicks
            // Apply, so the choice takes effect as a user's would.
            Ui.Run(() =>
            {
                Control settings = Screen.Find<Control>(m_window.Form, "m_settingTab");
                Screen.Find<ComboBox>(settings, combo).SelectedIndex = index;
                Screen.Click(settings, "m_ApplyBtn");
            });
        }

        /// <summary>
        /// A Skype call rings on the headset, off the base; the base opens the announcement
        /// session the program asks for.
        /// </summary>
        private CallClass RingsWithTheHeadsetOffTheBase()
        {
            // Reports the headset idle with a full battery before the call. The played list is
            // cleared, so only sounds from this call are seen.
            m_window.Base.Message(MESSAGE_ID.PC_HEADSET_STATUS_IND, 1, (byte)HEADSET_STATUS.IDLE, (byte)BATT_STATUS.FULL_BATT);
            SecondaryBuffer.Played.Clear();
            CallClass call = SkypeClass.ReceiveCall("Bob Brown");
            RingsTheHeadset();
            return call;
        }

        private void OpensTheAnnouncement()
        {
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_VOICE_ANNOUNCE_SESSION_START_IND).Length > 0, "the announcement session");
            // Answers the session start with a call status report in which one entry is
            // LINE_CONNECTED and the rest are LINE_FREE.
            m_window.Base.Message(MESSAGE_ID.PC_CALL_STATUS_IND, 0, (byte)CALL_STATUS.LINE_FREE, 0, 1, (byte)CALL_STATUS.LINE_FREE, 0,
                2, (byte)CALL_STATUS.LINE_CONNECTED, 1, 3, (byte)CALL_STATUS.LINE_FREE, 0);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void CallerIsAnnouncedOnTheHeadsetOnlyWhenTheSettingsSaySo(int announce)
        {
            // Index 0 of both announce combos turns the caller announcement on and index 1 turns
            // it off, as the two branches below check.
            Setting("m_skypeAnnounceCallId", announce);
            Setting("m_lyncAnnounceCallId", announce);
            RingsWithTheHeadsetOffTheBase();
            if (announce == 0)
            {
                OpensTheAnnouncement();
                // The announcement is the TTS wave file played through a secondary buffer, and the
                // spoken text must name the caller.
                Wait.For(() => SecondaryBuffer.Played.Contains(ConstVariable.GetTTS_WaveFilePath()), "the announcement");
                Assert.Contains("Bob Brown", m_window.Spoken());
                Assert.NotEmpty(m_window.Sent(MESSAGE_ID.PC_VOICE_ANNOUNCE_START_IND));
            }
            else
            {
                // Two rings go by.
                System.Threading.Thread.Sleep(4000);
                Assert.Empty(m_window.Sent(MESSAGE_ID.PC_VOICE_ANNOUNCE_SESSION_START_IND));
                Assert.Empty(SecondaryBuffer.Played);
            }
        }

        [Theory]
        [InlineData("answer", TCallStatus.clsInProgress)]
        [InlineData("reject", TCallStatus.clsRefused)]
        public void SpokenCommandAnswersOrRejectsTheAnnouncedCall(string command, TCallStatus result)
        {
            // The command goes into heard.txt in the work folder and GARSATO_HEARD points at it.
            // The variable is cleared in finally so later tests do not pick it up.
            string heard = Path.Combine(m_window.Work.Home, "heard.txt");
            File.WriteAllText(heard, command + "\n");
            System.Environment.SetEnvironmentVariable("GARSATO_HEARD", heard);
            try
            {
                CallClass call = RingsWithTheHeadsetOffTheBase();
                OpensTheAnnouncement();
                Wait.For(() => m_window.Sent(MESSAGE_ID.PC_VOICE_RECOG_START_IND).Length > 0, "the recognition after the announcement");
                Wait.For(() => m_window.Sent(MESSAGE_ID.PC_VOICE_ANNOUNCE_SESSION_STOP_IND).Length > 0, "the command");
                // The base confirms the end of the session. Only for answer does the program then
                // ask for the headset off hook, and the test connects the line so the call can go
                // in progress.
                m_window.Base.Message(MESSAGE_ID.PC_VOICE_ANNOUNCE_SESSION_STOP_REQ, 1);
                if (result == TCallStatus.clsInProgress)
                {
                    Wait.For(() => m_window.Sent(MESSAGE_ID.PC_HS_OFFHOOK_REQ).Length > 0, "the headset off hook");
                    m_window.LineStatus(CALL_STATUS.LINE_FREE, CALL_STATUS.LINE_CONNECTED);
                }
                Wait.For(() => call.Status == result, command);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("GARSATO_HEARD", null);
            }
        }

        [Theory]
        [InlineData(0, iTunesLib.ITPlayerState.ITPlayerStatePaused)]
        [InlineData(1, iTunesLib.ITPlayerState.ITPlayerStatePlaying)]
        public void PlayingITunesIsPausedWhenACallComesInIfTheSettingsSaySo(int callsBegin, iTunesLib.ITPlayerState result)
        {
            // Index 0 pauses a playing iTunes when a call begins, and index 1 leaves it playing.
            Setting("m_MediaPlayer_CallsBeginCbo", callsBegin);
            string player = Path.Combine(m_window.Work.Home, "iTunes");
            // A copy of /bin/sleep named iTunes, started with 60, gives a process of that name for
            // up to 60 seconds. It is stopped in finally.
            File.Copy("/bin/sleep", player);
            System.Diagnostics.Process iTunes = System.Diagnostics.Process.Start(player, "60");
            try
            {
                iTunesLib.iTunesAppClass playing = new iTunesLib.iTunesAppClass();
                // PlayPause toggles, so it is called only when the player is not already playing.
                if (playing.PlayerState != iTunesLib.ITPlayerState.ITPlayerStatePlaying)
                {
                    playing.PlayPause();
                }

                SkypeClass.ReceiveCall("Bob Brown");
                RingsTheHeadset();
                // The player state is read once the headset rings.
                Assert.Equal(result, playing.PlayerState);
            }
            finally
            {
                ProgramRun.Stop(iTunes);
            }
        }
    }
}
