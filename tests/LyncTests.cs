/*
 * Checks LyncIMControl against the Lync client model. The constructor registers the IM provider
 * key so the control sees Lync as installed, hosts the control on the UI thread and records each
 * callback as a text line in m_heard. It waits for "ready" before any test runs. Tests ring a call
 * from Adam Green and drive answer, hold, resume, far-end hang-up and decline, reading the state
 * of the call's audio modality. Dispose hangs up any remaining calls, waits for the client to go
 * idle, then removes the key and the control.
 */
using System.Linq;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Win32;
using VelvoNix;
using VelvoNix.ImControl;
using Xunit;

namespace GarsaTo.Tests
{
    public class LyncTests : System.IDisposable
    {
        private readonly LyncIMControl m_control;
        private readonly Heard m_heard = new Heard();

        public LyncTests()
        {
            // Called before the control is created, so the control finds the restarted client.
            LyncClientStandIn.Restart();
            // Lync counts as installed where its IM provider is registered.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\IM Providers\Communicator").SetValue("ProcessName", "lync.exe");
            m_control = Ui.Run(() =>
            {
                LyncIMControl control = new LyncIMControl();
                control.OnReady = s => m_heard.Add("ready");
                // Each heard line carries control.Tag, so tests can wait on text such as "ringing
                // Adam Green".
                control.OnIncomingCallRinging = s =>
                {
                    // As MainForm does before the panel shows the ringing call.
                    control.RefreshByCallListStatus(new StatusCollection(), true);
                    m_heard.Add("ringing " + control.Tag);
                };
                control.OnCallStarted = s => m_heard.Add("started " + control.Tag);
                control.OnCallEnded = s => m_heard.Add("ended " + control.Tag);
                Ui.Host.Controls.Add(control);
                return control;
            });
            try
            {
                Wait.For(() => m_heard.Has("ready"), "the control to find the client");
            }
            catch
            {
                // The test class is never disposed when its constructor throws, so the key and
                // control are removed here before rethrowing.
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            try
            {
                foreach (Conversation call in LyncClient.GetClient().ConversationManager.Conversations)
                {
                    call.FarEndHangsUp();
                }
                // Both the conversation list must be empty and the client no longer busy before
                // the next test starts.
                Wait.For(() => !LyncClient.GetClient().ConversationManager.Conversations.Any() && !LyncClientStandIn.Busy, "the calls to end");
            }
            finally
            {
                // In finally so the registry key and the control are removed even when the wait
                // times out.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\IM Providers");
                Ui.Run(() => m_control.Dispose());
            }
        }

        private Conversation Ringing()
        {
            Conversation call = LyncClient.GetClient().ReceiveCall("Adam Green");
            Wait.For(() => m_heard.Has("ringing Adam Green"), "the call to ring");
            return call;
        }

        private static ModalityState Audio(Conversation call)
        {
            return call.Modalities[ModalityTypes.AudioVideo].State;
        }

        [Fact]
        public void IncomingCallIsAnsweredHeldResumedAndEndedByTheFarEnd()
        {
            Conversation call = Ringing();

            Assert.True(Ui.Run(() => m_control.Answer_Call_IF_Existance()));
            Wait.For(() => m_heard.Has("started Adam Green"), "the call to start");
            Assert.Equal(ModalityState.Connected, Audio(call));
            Assert.False(m_control.isAllHeld());

            m_control.HoldAllCall();
            Wait.For(() => Audio(call) == ModalityState.OnHold, "the hold");

            Ui.Run(() => m_control.ResumeCurrentCall());
            Wait.For(() => Audio(call) == ModalityState.Connected, "the resume");
            // After the resume, the state must still be Connected 300 ms later, not just reach
            // Connected once.
            System.Threading.Thread.Sleep(300);
            Assert.Equal(ModalityState.Connected, Audio(call));

            call.FarEndHangsUp();
            Wait.For(() => m_heard.Has("ended Adam Green"), "the end of the call");
            Assert.True(m_control.IsAllCallOff());
        }

        [Fact]
        public void RingingCallIsDeclined()
        {
            Conversation call = Ringing();

            Ui.Run(() => m_control.DeclineIncomingCall());

            Wait.For(() => m_heard.Has("ended Adam Green"), "the refused call to end");
            Assert.Equal(ModalityState.Disconnected, Audio(call));
            // A declined call ends without ever having started.
            Assert.False(m_heard.Has("started Adam Green"));
        }
    }
}
