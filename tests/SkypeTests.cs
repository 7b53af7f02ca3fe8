/*
 * Drives one SkypeIMControl, hosted on the shared Ui.Host form, through incoming Skype calls and
 * checks what it reports. The constructor resets SkypeClient, registers a Skype path and builds
 * the control on the UI thread. It hooks the control's call events so that each one appends a line
 * such as "ringing Adam Green" to m_heard. The tests then start calls with SkypeClass and wait for
 * those lines to appear. Dispose waits for the client to go idle, then removes the registry key
 * and the control.
 */
using Microsoft.Win32;
using SKYPE4COMLib;
using VelvoNix;
using VelvoNix.Skype;
using Xunit;

namespace GarsaTo.Tests
{
    public class SkypeTests : System.IDisposable
    {
        private readonly SkypeIMControl m_control;
        /// <summary>
        /// Event record that the tests poll: each entry is an event word followed by the control's
        /// Tag, or by the call status for an ended call.
        /// </summary>
        private readonly Heard m_heard = new Heard();

        public SkypeTests()
        {
            SkypeClient.Restart();
            // Skype counts as installed where its path is registered.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Skype\Phone").SetValue("SkypePath", "/usr/bin/skype");
            m_control = Ui.Run(() =>
            {
                SkypeIMControl control = new SkypeIMControl();
                // The handlers are set before LoadSkype, so events raised while it loads are still
                // recorded. On ringing, the control is refreshed first, so the ringing entry
                // appears only after that refresh returns.
                control.OnIncomingCallRinging = s =>
                {
                    control.RefreshByCallListStatus(new StatusCollection(), true);
                    m_heard.Add("ringing " + control.Tag);
                };
                control.OnCallStarted = s => m_heard.Add("started " + control.Tag);
                control.OnIncomingCallExpired = s => m_heard.Add("expired " + control.Tag);
                // The status is read from CurrentObject, so the ended entry relies on the call
                // still being current when this handler runs.
                control.OnCallEnded = s => m_heard.Add("ended " + ((CallClass)control.CurrentObject).Status);
                Ui.Host.Controls.Add(control);
                control.LoadSkype();
                return control;
            });
        }

        public void Dispose()
        {
            try
            {
                Wait.For(() => !SkypeClient.Busy, "the client's last report");
            }
            finally
            {
                // Runs even when the wait gives up, so the registry key and the control never
                // outlive the test.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Skype");
                Ui.Run(() => m_control.Dispose());
            }
        }

        private CallClass Ringing()
        {
            // Ringing passes only once the control's Tag carries this caller name, because the
            // ringing entry is built from Tag.
            CallClass call = SkypeClass.ReceiveCall("Adam Green");
            Wait.For(() => m_heard.Has("ringing Adam Green"), "the call to ring");
            return call;
        }

        [Fact]
        public void IncomingCallIsAnsweredHeldResumedAndEndedByTheFarEnd()
        {
            CallClass call = Ringing();

            Assert.True(Ui.Run(() => m_control.Answer_Call_IF_Existance()));
            Wait.For(() => m_heard.Has("started Adam Green"), "the call to start");
            Assert.Same(call, m_control.CurrentObject);

            m_control.HoldAllCall();
            Wait.For(() => call.Status == TCallStatus.clsLocalHold, "the hold");
            Assert.True(m_control.isAllHeld());

            Ui.Run(() => m_control.ResumeCurrentCall());
            Wait.For(() => call.Status == TCallStatus.clsInProgress, "the resume");

            call.FarEndHangsUp();
            Wait.For(() => m_heard.Has("ended clsFinished"), "the end of the call");
            Assert.True(m_control.IsAllCallOff());
            Assert.Null(m_control.CurrentObject);
        }

        [Fact]
        public void CallCancelledBeforeAnswerEndsAsCancelled()
        {
            CallClass call = Ringing();

            call.FarEndHangsUp();

            Wait.For(() => m_heard.Has("ended clsCancelled"), "the cancelled call to end");
            Assert.True(m_heard.Has("expired Adam Green"));
            Assert.False(m_heard.Has("started Adam Green"));
        }
    }
}
