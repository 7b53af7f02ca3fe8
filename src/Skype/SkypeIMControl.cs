/*
 * Tracks the calls of an attached Skype client and keeps one of them current for a small panel
 * with an answer/resume button, an end button, a mute button and arrows for stepping between
 * calls. LoadSkype must run first: it attaches, subscribes Skype_CallStatus and switches the
 * client's ring tone off, and RestoreRingToneStatus switches it back. Each status event updates
 * m_currentCall and m_ringingCalls and raises the host's events. SetControl then redraws the panel
 * on the UI thread from a freshly read ActiveCalls list. The base-class overrides answer, hold,
 * end and count calls by reading that same list on every call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SKYPE4COMLib;
using VelvoNix.Common;
using VelvoNix.Properties;

namespace VelvoNix.Skype
{
    /// <summary>
    /// Follows the calls of the Skype client on the headset, as LyncIMControl follows Lync's: it
    /// rings for an incoming call, answers, declines, holds and resumes, ends calls, and tells
    /// MainForm through the notification fields, with the contact's name in Tag.
    /// </summary>
    public partial class SkypeIMControl : IMControl
    {
        private log4net.ILog logger;
        /// <summary>
        /// Used only by setSkypeVoiceStatus, which mutes or unmutes the client's audio.
        /// </summary>
        ApplicationVoiceController appVoiceController = new ApplicationVoiceController();
        /// <summary>
        /// Stays null until LoadSkype attaches, and goes back to null if attaching fails;
        /// GetCallList, RefreshVisualAlert and timerCallEnd_Tick all read null as "no client, no
        /// calls".
        /// </summary>
        SkypeClass m_skype = null;
        /// <summary>
        /// The call the panel shows. It can be any of the active calls, and it is moved to the
        /// first remaining call when it ends.
        /// </summary>
        CallClass m_currentCall = null;
        /// <summary>
        /// The host's last report on all calls, set by RefreshByCallListStatus. While it is still
        /// null, SetControl shows the mute button for a ringing call.
        /// </summary>
        StatusCollection latestStatusCollection;

        /// <summary>
        /// Incoming calls not yet answered; one that ends from here has expired.
        /// </summary>
        private List<CallClass> m_ringingCalls = new List<CallClass>();

        /// <summary>
        /// The client's own ring tone setting when the program attached; the base rings the headset
        /// instead while the program runs.
        /// </summary>
        private bool m_ringToneStatus;

        public SkypeIMControl()
        {
            logger = Utility.GetLogger();
            InitializeComponent();
        }

        /// <summary>
        /// Attaches to the client when Skype is installed, and shows its calls from then on.
        /// </summary>
        public void LoadSkype()
        {
            // With no installed client, only the visual alert is refreshed and m_skype stays null,
            // so every call query reports zero calls.
            if (!IsSkypeInstalled())
            {
                RefreshVisualAlert();
                return;
            }

            try
            {
                m_skype = new SkypeClass();
                m_skype.Attach(8, false);
                // The handler is subscribed only after Attach returns, so if Attach throws, no
                // status event is ever delivered.
                m_skype.CallStatus += Skype_CallStatus;
                // The client's setting is saved before it is switched off, so
                // RestoreRingToneStatus can write it back.
                m_ringToneStatus = m_skype.Settings.RingToneStatus;
                m_skype.Settings.RingToneStatus = false;

                m_SkypeStateLabel.Text = Resources.SoftPhoneLoggedIn;
                // These are raised only after a successful attach; the catch raises OnLogout
                // instead.
                OnImControlAvailable?.Invoke(this);
                OnReady?.Invoke(this);

                // Calls that already existed before the handler was subscribed are picked up here:
                // the first active call becomes current and the panel is drawn for it.
                List<CallClass> callList = GetCallList();
                if (callList.Count != 0)
                {
                    m_currentCall = callList[0];
                    SetControl();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                // On any failure the client object is dropped, so later queries see no calls and
                // the label keeps the logged-out text.
                m_skype = null;
                m_SkypeStateLabel.Text = Resources.SoftPhoneLoggedOut;
                OnLogout?.Invoke(this);
            }
        }

        public void RestoreRingToneStatus()
        {
            if (m_skype != null)
            {
                // Writes back the value saved in LoadSkype. It does nothing when the client was
                // never attached or attaching failed.
                m_skype.Settings.RingToneStatus = m_ringToneStatus;
            }
        }

        internal override void RefreshByCallListStatus(StatusCollection statusCollection, bool isIncomingCall)
        {
            latestStatusCollection = statusCollection;
            // When another call is already up, the mute button is hidden at once for the incoming
            // call; SetControl uses the stored collection for the same decision on later redraws.
            if (isIncomingCall && statusCollection.IsHaveCall)
            {
                m_muteBtn.Visible = false;
            }
        }

        /// <summary>
        /// The current call, a CallClass, or null.
        /// </summary>
        public object CurrentObject
        {
            get { return m_currentCall; }
        }

        public override string CurrentContactName
        {
            get { return m_currentCall == null ? string.Empty : m_currentCall.PartnerDisplayName; }
        }

        /// <summary>
        /// True while a call placed from the client is still being routed.
        /// </summary>
        public bool HasRoutingCall
        {
            get { return GetCallList().Any(call => call.Status == TCallStatus.clsRouting); }
        }

        private List<CallClass> GetCallList()
        {
            // A new list is built on every call, in the client's order, which the panel's i/n
            // counter and StepCurrentCall follow. With no client the list is empty, so all counts
            // are zero and SetControl shows the ended state.
            return m_skype == null ? new List<CallClass>() : m_skype.ActiveCalls.ToList();
        }

        /// <summary>
        /// The client reports each change of a call. The host hears of it first, then the panel is
        /// redrawn; a call that ended leaves the first remaining one current.
        /// </summary>
        private void Skype_CallStatus(CallClass call, TCallStatus status)
        {
            // Tag gets the partner of whichever call changed, even when it is not the current
            // call, before any event is raised.
            this.Tag = call.PartnerDisplayName;
            switch (status)
            {
                case TCallStatus.clsRinging:
                    // The newest ringing call becomes current, so the panel shows it ahead of a
                    // call already in progress; the client's audio is muted while it rings.
                    m_currentCall = call;
                    m_ringingCalls.Add(call);
                    setSkypeVoiceStatus(true);
                    OnIncomingCallRinging?.Invoke(this);
                    break;
                case TCallStatus.clsRouting:
                    m_currentCall = call;
                    OnOutgoingCallRouting?.Invoke(this);
                    break;
                case TCallStatus.clsInProgress:
                    // Once answered, the call no longer counts as ringing, so finishing it later
                    // is not reported as expired.
                    m_ringingCalls.Remove(call);
                    break;
                case TCallStatus.clsRefused:
                    m_ringingCalls.Remove(call);
                    OnIncomingCallRefused?.Invoke(this);
                    break;
                case TCallStatus.clsCancelled:
                case TCallStatus.clsFinished:
                    // Remove returns true only when the call was still ringing. So an incoming
                    // call that stops before being answered or refused raises
                    // OnIncomingCallExpired as well as OnCallEnded.
                    if (m_ringingCalls.Remove(call))
                    {
                        OnIncomingCallExpired?.Invoke(this);
                    }
                    OnCallEnded?.Invoke(this);
                    break;
            }

            // The comparison relies on the declaration order of the library's TCallStatus: every
            // status declared after clsLocalHold moves the current call on. For example, with
            // three calls where the second is current and then finishes, the list shrinks to two
            // and the first becomes current, so the counter shows 1/2. A change to a call that is
            // not current leaves the current call alone.
            if (status > TCallStatus.clsLocalHold && call == m_currentCall)
            {
                List<CallClass> callList = GetCallList();
                m_currentCall = callList.Count == 0 ? null : callList[0];
            }

            // Runs for every status, including ones the switch ignores.
            SetControl();
        }

        private void timerCallEnd_Tick(object sender, EventArgs e)
        {
            // The timer disables itself, so each "call ended" message is replaced only once, after
            // the timer's interval.
            timerCallEnd.Enabled = false;
            m_SkypeStateLabel.Text = m_skype == null ? Resources.SoftPhoneLoggedOut : Resources.SoftPhoneLoggedIn;
        }

        /// <summary>
        /// Redraws the panel for the current call on the UI thread, as LyncIMControl does.
        /// </summary>
        private void SetControl()
        {
            // The list is read on the thread that raised the event, and the lambda reads
            // m_currentCall on the UI thread. Control.Invoke waits until the redraw is done.
            List<CallClass> callList = GetCallList();
            this.Invoke(new MethodInvoker(() =>
            {
                // Every redraw cancels a pending switch-back. Without this, a call arriving within
                // the interval after another ended would have its text overwritten by the
                // logged-in text.
                timerCallEnd.Enabled = false;
                if (callList.Count == 0)
                {
                    m_SkypeNext.Visible = m_SkypeForward.Visible = m_ActiveCallCount.Visible
                    = m_SkypeCallFinish.Visible = m_SkypeCallControl.Visible = m_muteBtn.Visible = false;

                    m_SkypeStateLabel.Text = Resources.SoftPhoneCallEnded;
                    // Starts the timer that later replaces "call ended" with the login state.
                    timerCallEnd.Enabled = true;
                }
                else if (m_currentCall != null)
                {
                    // The arrows and the counter appear only when more than one call exists.
                    m_SkypeNext.Visible = m_SkypeForward.Visible = m_ActiveCallCount.Visible = callList.Count > 1;
                    // For example, with three calls and the third one current, the counter shows
                    // "3/3".
                    m_ActiveCallCount.Text = string.Format("{0}/{1}", callList.IndexOf(m_currentCall) + 1, callList.Count);

                    string displayName = m_currentCall.PartnerDisplayName;
                    switch (m_currentCall.Status)
                    {
                        case TCallStatus.clsRinging:
                            m_SkypeStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneIncomingCall, displayName);
                            m_SkypeCallControl.Text = string.Empty;
                            m_SkypeCallControl.BackgroundImage = Resources.New_AnswerCall;
                            m_SkypeCallControl.Visible = m_SkypeCallFinish.Visible = true;
                            // The mute button is offered for a ringing call only when the host
                            // reports no other call, or has not reported at all yet.
                            m_muteBtn.Visible = latestStatusCollection == null || !latestStatusCollection.IsHaveCall;
                            break;
                        case TCallStatus.clsRouting:
                            m_SkypeStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneCall, displayName);
                            m_SkypeCallFinish.Visible = true;
                            m_SkypeCallControl.Visible = m_muteBtn.Visible = false;
                            break;
                        case TCallStatus.clsInProgress:
                            m_SkypeStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneOnCallWith, displayName);
                            m_SkypeCallControl.Visible = m_muteBtn.Visible = false;
                            m_SkypeCallFinish.Visible = true;
                            this.Tag = displayName;
                            // These are raised again on every redraw while the current call is in
                            // progress, including redraws caused by other calls' events or by
                            // stepping, not only once when the call connects.
                            OnCallStarted?.Invoke(this);
                            HoldAllLync?.Invoke(this);
                            break;
                        case TCallStatus.clsLocalHold:
                            m_SkypeStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneOnHold, displayName);
                            // The same button becomes Resume, which matches the clsLocalHold
                            // branch of ResumeCurrentCall.
                            m_SkypeCallControl.Text = Resources.SoftPhoneButtonResume;
                            m_SkypeCallControl.BackgroundImage = Resources.New_ControlBtnOff;
                            m_SkypeCallControl.Visible = m_SkypeCallFinish.Visible = true;
                            m_muteBtn.Visible = false;
                            break;
                    }
                    // Re-enables the buttons that the click handlers disabled, so each one stays
                    // disabled from the click until the client reports the next change.
                    m_SkypeCallControl.Enabled = m_SkypeCallFinish.Enabled = m_muteBtn.Enabled = true;
                }

                // isAllHeld is also true when there are no calls at all, so OnAllCallHeld fires
                // after the last call ends as well.
                if (isAllHeld())
                {
                    OnAllCallHeld?.Invoke(this);
                }
            }));
        }

        #region Controls
        private void m_SkypeCallControl_Click(object sender, EventArgs e)
        {
            ResumeCurrentCall();
        }

        private void m_SkypeCallFinish_Click(object sender, EventArgs e)
        {
            // Unmutes the client's audio before the current call is finished; DeclineIncomingCall
            // ends ringing and connected calls the same way, with Finish.
            setSkypeVoiceStatus(false);
            DeclineIncomingCall();
        }

        private void m_muteBtn_Click(object sender, EventArgs e)
        {
            // Stays disabled until the next redraw; the muting itself is left to the OnMute
            // handler.
            m_muteBtn.Enabled = false;
            OnMute?.Invoke(this);
        }

        private void m_SkypeStateLabel_Click(object sender, EventArgs e)
        {
            OnControlClick?.Invoke(this);
        }

        private void m_SkypeForward_Click(object sender, EventArgs e)
        {
            StepCurrentCall(-1);
        }

        private void m_SkypeNext_Click(object sender, EventArgs e)
        {
            StepCurrentCall(1);
        }

        /// <summary>
        /// Steps back (-1) or forward (1) through the calls, wrapping round at the ends.
        /// </summary>
        private void StepCurrentCall(int step)
        {
            List<CallClass> callList = GetCallList();
            if (callList.Count == 0)
            {
                return;
            }

            // The list wraps around at both ends. For example, with three calls and index 0
            // current, step -1 moves to index 2; with index 2 current, step 1 moves to index 0.
            int index = callList.IndexOf(m_currentCall);
            if (step < 0)
            {
                m_currentCall = index == 0 ? callList[callList.Count - 1] : callList[index - 1];
            }
            else
            {
                m_currentCall = index < callList.Count - 1 ? callList[index + 1] : callList[0];
            }

            SetControl();
        }
        #endregion

        #region Calls
        /// <summary>
        /// Starts the desktop client from its registered path, or else the store app through its
        /// URI.
        /// </summary>
        public override void StartIM()
        {
            try
            {
                string skypePath = string.Empty;
                // The desktop client is started only when its registered path points to an
                // existing file; otherwise the shell opens the skype: URI if the app is detected.
                // Failures are only logged.
                if (IsSkypeInstalled(ref skypePath) && File.Exists(skypePath))
                {
                    Process.Start(skypePath);
                }
                else if (new SkypeURI().DetectSkypeApp())
                {
                    Process.Start("skype:");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        public override void RefreshVisualAlert()
        {
            // Once the client is attached, the label shows call or login text, so the alert does
            // not overwrite it.
            if (m_skype != null)
            {
                return;
            }

            m_SkypeStateLabel.Text = CanVisualAlert ? Resources.SoftPhoneNotInstalled : string.Empty;
        }

        public void setSkypeVoiceStatus(bool isMute)
        {
            // A true argument mutes the client's audio.
            if (isMute)
            {
                appVoiceController.MuteSkype();
            }
            else
            {
                appVoiceController.UnMuteSkype();
            }
        }

        /// <summary>
        /// A ringing call is refused; any other is finished.
        /// </summary>
        public override void DeclineIncomingCall()
        {
            // With no current call, the button just stays disabled until the next redraw.
            m_SkypeCallFinish.Enabled = false;
            if (m_currentCall != null)
            {
                m_currentCall.Finish();
            }
        }

        /// <summary>
        /// One button toggles by state: a ringing call is answered, a held call is resumed, and a
        /// connected call is held.
        /// </summary>
        public override void ResumeCurrentCall()
        {
            // Unmutes before anything else, even when there is no call.
            setSkypeVoiceStatus(false);
            if (m_currentCall == null)
            {
                return;
            }

            m_SkypeCallControl.Enabled = false;
            // Any other status, such as routing, sends nothing, and the button stays disabled
            // until the next redraw.
            switch (m_currentCall.Status)
            {
                case TCallStatus.clsRinging:
                    m_currentCall.Answer();
                    break;
                case TCallStatus.clsLocalHold:
                    m_currentCall.Resume();
                    break;
                case TCallStatus.clsInProgress:
                    m_currentCall.Hold();
                    break;
            }
        }

        public override bool Answer_Call_IF_Existance()
        {
            // Only the current call is answered; a ringing call that is not current is left alone.
            if (m_currentCall != null && m_currentCall.Status == TCallStatus.clsRinging)
            {
                m_currentCall.Answer();
                return true;
            }
            return false;
        }

        public override bool IsHaveCall()
        {
            // This is read from the panel. Only routing and in-progress calls show the end button
            // without the answer/resume button, because ringing and held calls show both.
            return !m_SkypeCallControl.Visible && m_SkypeCallFinish.Visible;
        }

        public override bool IsAllCallOff()
        {
            return GetCallList().Count == 0;
        }

        public override int GetAllCallSum()
        {
            return GetCallList().Count;
        }

        public override int GetCallIncomingSum()
        {
            return GetCallList().Count(call => call.Status == TCallStatus.clsRinging);
        }

        public override int GetCallOuttingSum()
        {
            return GetCallList().Count(call => call.Status == TCallStatus.clsRouting);
        }

        /// <summary>
        /// Ringing calls are left alone; the others are finished.
        /// </summary>
        public override void EndAllCall()
        {
            // For example, with one call in progress, one held and one ringing, the first two are
            // finished and the third keeps ringing.
            foreach (CallClass call in GetCallList().Where(call => call.Status != TCallStatus.clsRinging))
            {
                call.Finish();
            }
        }

        public override void HoldAllCall()
        {
            // Held, ringing and routing calls are left untouched.
            foreach (CallClass call in GetCallList().Where(call => call.Status == TCallStatus.clsInProgress))
            {
                call.Hold();
            }
        }

        public override bool isAllHeld()
        {
            // An empty list also counts as all held.
            return !GetCallList().Any(call => call.Status == TCallStatus.clsInProgress);
        }
        #endregion
    }
}
