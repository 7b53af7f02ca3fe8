/*
 * Shows and controls the Lync client's audio calls in a small panel, tracking the client's
 * conversations and redrawing labels and buttons to match the current call. A background task
 * polls once a second until IsLyncInstalled is true, then InitLync runs on the UI thread and hooks
 * client and conversation events. Most event handlers update m_CurrentConversation or
 * remoteHoldConversationList and then call SetControl, which rebuilds the call list from the
 * client and sets visibility, text and images on the UI thread. Button clicks and the host's
 * overrides start answer, hold, retrieve and disconnect operations, and ModalityCallback completes
 * the asynchronous ones; the resulting state changes come back through the same events. The
 * control reports to the host through the base class's events, often leaving the contact's name in
 * Tag.
 */
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelvoNix.ButtonCtrl;
using VelvoNix.Common;
using VelvoNix.Properties;

namespace VelvoNix.ImControl
{
    public partial class LyncIMControl : IMControl
    {
        /// <summary>
        /// Conversations whose Hold action became unavailable while the conversation was inactive.
        /// Conversation_ActionAvailabilityChanged adds and removes entries, SetControl shows a
        /// listed current call as on hold, and isAllHeld accepts a listed connected call as held.
        /// </summary>
        private List<Conversation> remoteHoldConversationList = new List<Conversation>();
        private log4net.ILog logger;
        /// <summary>
        /// Used only by setLyncVoiceStatus, which calls MuteLync or UnMuteLync on it.
        /// </summary>
        ApplicationVoiceController appVoiceController = new ApplicationVoiceController();
        public LyncIMControl()
        {
            logger = Utility.GetLogger();
            InitializeComponent();
        }

        private void LyncIMControl_Load(object sender, EventArgs e)
        {
            // Runs on a thread-pool thread and checks once a second. BeginInvoke posts the work to
            // the UI thread without waiting. Once the client is installed, InitLync and OnReady
            // run there once and the loop ends. Until then, each pass refreshes the not-installed
            // notice.
            Task task = new Task(() =>
            {
                while (true)
                {
                    if (IsLyncInstalled())
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            InitLync();
                            OnReady?.Invoke(this);
                        }));

                        break;
                    }
                    else
                    {
                        this.BeginInvoke(new Action(() => { RefreshVisualAlert(); }));
                    }

                    Thread.Sleep(1000);
                }
            });

            task.Start();
        }

        /// <summary>
        /// The last status the host passed in. SetControl reads its IsHaveCall when the current
        /// call is ringing, to decide whether the mute button stays hidden.
        /// </summary>
        StatusCollection latestStatusCollection;
        internal override void RefreshByCallListStatus(StatusCollection statusCollection, bool isIncomingCall)
        {
            latestStatusCollection = statusCollection;
            // When the host reports an incoming call while it already has a call, the mute button
            // is hidden at once. SetControl applies the same rule each time it redraws a ringing
            // call.
            if (isIncomingCall && statusCollection.IsHaveCall)
            {
                m_muteBtn.Visible = false;
            }
        }


        public override string CurrentContactName
        {
            // The current conversation's contact name, or an empty string when there is no current
            // conversation.
            get { return GetContactName(m_CurrentConversation); }
        }

        private string GetContactName(Conversation conversation)
        {
            string contactName = string.Empty;
            // Takes the display name of the second participant. The result stays empty when there
            // is no conversation, no participant list or fewer than two participants. It also
            // stays empty if the lookup throws; the exception is logged.
            if (conversation != null && conversation.Participants != null && conversation.Participants.Count > 1)
            {
                try
                {
                    contactName = conversation.Participants[1].Contact.GetContactInformation(ContactInformationType.DisplayName).ToString();
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                }
            }
            return contactName;
        }

        #region Lync operations

        /// <summary>
        /// True for about 7 seconds after a call is answered through this control. While it is
        /// true, a Hold action that turns unavailable does not add the conversation to
        /// remoteHoldConversationList.
        /// </summary>
        bool m_AcceptCall = false;

        LyncClient m_LyncClient = null;
        /// <summary>
        /// The call the panel shows and the buttons act on. It is null when there are no calls. The
        /// event handlers and the arrow buttons change it; SetControl reads it.
        /// </summary>
        Conversation m_CurrentConversation = null;

        public void InitLync()
        {
            // Clears any contact name left from an earlier event.
            this.Tag = string.Empty;
            m_LyncClient = GetLyncClient();
            // With no usable client, the panel shows the logged-out text and the host gets
            // OnLogout. No events are hooked, so the panel stays that way.
            if (m_LyncClient == null)
            {
                m_LyncStateLabel.Text = Resources.SoftPhoneLoggedOut;
                OnLogout?.Invoke(this);
            }
            else
            {
                // Shows the signed-in or logged-out text for the client's current state before any
                // call is considered.
                SetControl(m_LyncClient.State);

                m_LyncClient.StateChanged += m_LyncClient_StateChanged;
                m_LyncClient.ConversationManager.ConversationAdded += ConversationManager_ConversationAdded;
                m_LyncClient.ConversationManager.ConversationRemoved += ConversationManager_ConversationRemoved;

                // Conversations already open get the same three handlers that
                // ConversationManager_ConversationAdded attaches to new ones.
                foreach (Conversation call in m_LyncClient.ConversationManager.Conversations)
                {
                    call.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += LyncIMControl_ModalityStateChanged;
                    call.ActionAvailabilityChanged += Conversation_ActionAvailabilityChanged;
                    call.StateChanged += Conversation_StateChanged;
                }

                // If calls are already in progress, the first listed one becomes current and the
                // panel is drawn for it.
                List<Conversation> callList = GetCallList();
                if (callList.Count != 0)
                {
                    m_CurrentConversation = callList[0];

                    SetControl();
                }
            }
        }

        private void shutdowncallback(IAsyncResult ar)
        {
            if (ar.IsCompleted)
            {
                m_LyncClient.EndShutdown(ar);
            }
        }
        private LyncClient GetLyncClient()
        {
            LyncClient lyncClient = null;
            try
            {
                // GetClient can throw, for example when no client is running. Both that case and a
                // client with no capabilities give null, which callers treat as logged out.
                lyncClient = LyncClient.GetClient();
                if (lyncClient.Capabilities == ClientCapabilities.None)
                {
                    lyncClient = null;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                lyncClient = null;
            }

            return lyncClient;
        }

        private void ConversationManager_ConversationRemoved(object sender, ConversationManagerEventArgs data)
        {
            // The host hears of the ending first, with the removed conversation's contact in Tag.
            // This happens whatever the conversation's audio state was.
            if (OnCallEnded != null)
            {
                this.Tag = GetContactName(data.Conversation);
                OnCallEnded.Invoke(this);
            }

            // If the audio had already reached Disconnected, LyncIMControl_ModalityStateChanged
            // has already picked a new current call and redrawn, so nothing more is done.
            // Otherwise the first remaining call becomes current, or null when none is left.
            if (data.Conversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Disconnected)
            {
                return;
            }

            List<Conversation> callList = GetCallList();
            if (callList.Count == 0)
            {
                m_CurrentConversation = null;
            }
            else
            {
                m_CurrentConversation = callList[0];
            }

            SetControl();
        }

        private void ConversationManager_ConversationAdded(object sender, ConversationManagerEventArgs data)
        {
            // Without these handlers, the audio, action and state changes of conversations opened
            // after InitLync would not reach this control.
            data.Conversation.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += LyncIMControl_ModalityStateChanged;
            data.Conversation.ActionAvailabilityChanged += Conversation_ActionAvailabilityChanged;
            data.Conversation.StateChanged += Conversation_StateChanged;
        }

        private void Conversation_StateChanged(object sender, ConversationStateChangedEventArgs e)
        {
        }

        /// <summary>
        /// Follows the audio of each call. A call that starts ringing, or goes out, becomes current
        /// and is reported to the host with the contact's name in Tag. When a call's audio ends,
        /// the first remaining call becomes current if it was the current one, and the end is
        /// reported; the client reports it again when it removes the conversation, and the host
        /// takes the two as one. Every change redraws the panel.
        /// </summary>
        private void LyncIMControl_ModalityStateChanged(object sender, ModalityStateChangedEventArgs e)
        {
            // Finds the conversation whose audio modality raised the event. With no match, call
            // stays null and GetContactName returns an empty name.
            Conversation call = null;
            foreach (Conversation conversation in m_LyncClient.ConversationManager.Conversations)
            {
                if (conversation.Modalities[ModalityTypes.AudioVideo] == sender)
                {
                    call = conversation;
                }
            }

            // States other than Notified, Connecting and Disconnected only lead to a redraw.
            switch (e.NewState)
            {
                case ModalityState.Notified:
                    m_CurrentConversation = call;
                    if (OnIncomingCallRinging != null)
                    {
                        this.Tag = GetContactName(call);
                        OnIncomingCallRinging.Invoke(this);
                    }
                    break;
                case ModalityState.Connecting:
                    m_CurrentConversation = call;
                    if (OnOutgoingCallRouting != null)
                    {
                        this.Tag = GetContactName(call);
                        OnOutgoingCallRouting.Invoke(this);
                    }
                    break;
                case ModalityState.Disconnected:
                    // Ending a call that is not the current one leaves the current selection
                    // alone. Example: calls A, B and C with B current; when A disconnects, B stays
                    // current and the counter becomes 1/2.
                    if (call == m_CurrentConversation)
                    {
                        List<Conversation> callList = GetCallList();
                        m_CurrentConversation = callList.Count == 0 ? null : callList[0];
                    }
                    if (OnCallEnded != null)
                    {
                        this.Tag = GetContactName(call);
                        OnCallEnded.Invoke(this);
                    }
                    break;
            }

            SetControl();
        }

        private void Conversation_ActionAvailabilityChanged(object sender, Microsoft.Lync.Model.Conversation.ConversationActionAvailabilityEventArgs e)
        {
            Conversation call = sender as Conversation;

            // Changes on a conversation with a ringing instant-message invitation are ignored. So
            // are all changes while no audio call is listed.
            if (call.Modalities[ModalityTypes.InstantMessage].State == ModalityState.Notified)
            {
                return;
            }

            List<Conversation> callist = GetCallList();

            if (callist.Count == 0)
            {
                return;
            }

            string displayName = GetContactName(call);

            // A ringing audio call mutes the client through the voice controller. Answering or
            // ending it through this control unmutes it again.
            if (call.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
            {
                setLyncVoiceStatus(true);
            }

            if (call.Modalities[ModalityTypes.AudioVideo].State != ModalityState.Notified)
            {
                // On an inactive conversation, Hold turning unavailable marks the call as held,
                // unless a call was answered here in the last 7 seconds. Hold turning available
                // again clears the mark. The Contains checks keep the list free of duplicates.
                if (call.State == ConversationState.Inactive && e.Action == ConversationAction.Hold)
                {
                    if (!e.IsAvailable)
                    {
                        if (!remoteHoldConversationList.Contains(call))
                        {
                            if (!m_AcceptCall)
                                remoteHoldConversationList.Add(call);
                        }
                    }
                    else
                    {
                        if (remoteHoldConversationList.Contains(call))
                        {
                            remoteHoldConversationList.Remove(call);
                        }
                    }
                }

                // A conversation that is terminated, with its audio disconnected and Hold turned
                // available, is reported to the host as an expired incoming call.
                if (call.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Disconnected && call.State == ConversationState.Terminated && e.Action == ConversationAction.Hold && e.IsAvailable)
                {
                    if (OnIncomingCallExpired != null)
                    {
                        this.Tag = GetContactName(call);
                        OnIncomingCallExpired.Invoke(this);
                    }
                }
            }

            SetControl();
        }

        private void m_LyncClient_StateChanged(object sender, ClientStateChangedEventArgs e)
        {
            // While any call is listed, client state changes are ignored, so the call display is
            // not replaced by signed-in or logged-out text.
            if (GetCallList().Count != 0)
            {
                return;
            }

            if (e.NewState == ClientState.SignedOut)
            {
                if (OnLogout != null)
                {
                    OnLogout.Invoke(this);
                }
            }

            SetControl(e.NewState);
        }

        private List<Conversation> GetCallList()
        {
            // An empty list is returned when there is no client or it has no delegator collection.
            // Callers treat an empty list as no calls.
            List<Conversation> callList = new List<Conversation>();
            if (m_LyncClient == null)
            {
                return callList;
            }

            // whether the Lync Client exist
            if (m_LyncClient.DelegatorClients == null)
            {
                return callList;
            }

            // The list keeps the client's own conversation order. SetControl's n/m counter and the
            // arrow buttons' wrapping index into this order.
            foreach (Conversation call in m_LyncClient.ConversationManager.Conversations)
            {
                if (call.Modalities[ModalityTypes.AudioVideo] != null)
                {
                    ModalityState state = call.Modalities[ModalityTypes.AudioVideo].State;
                    // Only these audio states count as a call. Invalid, Disconnected and any other
                    // states leave the conversation out.
                    if (
                        state == ModalityState.Connecting
                        || state == ModalityState.Notified
                        || state == ModalityState.Joining
                        || state == ModalityState.ConnectingToCaller
                        || state == ModalityState.Connected
                        || state == ModalityState.Suspended
                        || state == ModalityState.OnHold
                        || state == ModalityState.Forwarding
                        || state == ModalityState.Transferring
                        )
                    {
                        callList.Add(call);
                    } }
            }
            return callList;
        }

        private int GetCallIndex(Conversation call, List<Conversation> callList)
        {
            // Returns -1 when the call is not in the list, including when it is null. The arrow
            // handlers and the counter depend on that value.
            return callList.IndexOf(call);
        }

        private void SetControl(ClientState state)
        {
            try
            {
                // Sets the UI culture from the Language app setting on the calling thread, so the
                // resource strings read below follow it. A missing or unknown setting throws and
                // is logged, and the culture stays as it was.
                string currentLang = ConfigurationManager.AppSettings["Language"];
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(currentLang);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }

            string text = string.Empty;
            switch (state)
            {
                // Only SignedIn shows the logged-in text, and it also raises OnImControlAvailable.
                // Every other client state shows the logged-out text.
                case ClientState.SignedIn:
                    {
                        text = Resources.SoftPhoneLoggedIn;
                        OnImControlAvailable?.Invoke(this);

                    }
                    break;
                default:
                    text = Resources.SoftPhoneLoggedOut;
                    break;
            }

            // Invoke runs the label change on the control's UI thread and waits for it to finish.
            this.Invoke(new MethodInvoker(() =>
            {
                m_LyncStateLabel.Text = text;
            }));
        }

        private void timerCallEnd_Tick(object sender, EventArgs e)
        {
            // Fires once, 2 seconds after the panel showed call-ended, and replaces that text with
            // the client's signed-in or logged-out text. Disabling the timer keeps it from firing
            // again.
            SetControl(m_LyncClient.State);
            timerCallEnd.Enabled = false;
        }

        private void SetControl()
        {
            // The call list is read before Invoke; the UI changes below run on the UI thread while
            // the caller waits.
            List<Conversation> callList = GetCallList();
            this.Invoke(new MethodInvoker(() =>
            {
                // Any pending call-ended revert is cancelled first. A later redraw with calls
                // present therefore keeps its own text, and only the no-call branch restarts the
                // timer.
                timerCallEnd.Enabled = false;
                if (callList.Count == 0)
                {
                    // With no calls, every call button and the counter are hidden and call-ended
                    // is shown. The 2-second timer then swaps in the client state text.
                    m_LyncNext.Visible = m_LyncForward.Visible = m_ActiveCallCount.Visible
                    = m_LyncCallFinish.Visible = m_LyncCallControl.Visible = m_muteBtn.Visible = false;

                    m_LyncStateLabel.Text = Resources.SoftPhoneCallEnded;
                    timerCallEnd.Enabled = true;
                }
                else
                {
                    // These returns leave the whole lambda, so the panel keeps its previous look
                    // and OnAllCallHeld is not checked.
                    if (m_CurrentConversation == null)
                    {
                        return;
                    }
                    if (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo] == null)
                    {
                        return;
                    }

                    // Arrows and counter appear only with two or more calls.
                    if (callList.Count == 1)
                    {
                        m_LyncNext.Visible = m_LyncForward.Visible = m_ActiveCallCount.Visible = false;
                    }
                    else
                    {
                        m_LyncNext.Visible = m_LyncForward.Visible = m_ActiveCallCount.Visible = true;

                        int totalCount = callList.Count;
                        // The counter is one-based. Example: three calls with the current one at
                        // list index 1 shows 2/3. A current call missing from the list gives index
                        // -1 and shows 0/3.
                        int curIndex = GetCallIndex(m_CurrentConversation, callList) + 1;
                        m_ActiveCallCount.Text = string.Format("{0}/{1}", curIndex, totalCount);
                    }

                    bool isConferenceCall = false;
                    string displayName = string.Empty;
                    // Any value in the CurrentMediaState property marks the call as a conference.
                    // That changes the Connecting and Connected texts and how a held-listed call
                    // is drawn.
                    if (m_CurrentConversation.Properties[ConversationProperty.CurrentMediaState] != null)
                    {
                        isConferenceCall = true;
                    }

                    if (m_CurrentConversation.Participants.Count > 1)
                    {
                        try
                        {
                            displayName = m_CurrentConversation.Participants[1].Contact.GetContactInformation(ContactInformationType.DisplayName).ToString();
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex.Message, ex);
                        }
                    }
                    switch (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].State)
                    {
                        // Ringing shows answer, end and mute. The mute button is hidden again when
                        // the host's last status says it already has a call.
                        case ModalityState.Notified:
                            {
                                m_LyncStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneIncomingCall, displayName);
                                m_LyncCallControl.Text = string.Empty;
                                m_LyncCallControl.BackgroundImage = Resources.New_AnswerCall;
                                m_LyncCallControl.MouseHoverImage = Resources.New_AnswerCall;
                                m_LyncCallControl.Visible = m_LyncCallFinish.Visible = m_muteBtn.Visible = true;
                                if (latestStatusCollection.IsHaveCall)
                                {
                                    m_muteBtn.Visible = false;
                                }
                            }
                            break;
                        case ModalityState.Connecting:
                            {
                                // A conference call, or one with exactly one participant, leaves
                                // the panel as it was while connecting.
                                if (!isConferenceCall && m_CurrentConversation.Participants.Count != 1)
                                {
                                    m_LyncStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneCall, displayName);
                                    m_LyncCallFinish.Visible = true;
                                    m_LyncCallControl.Visible = m_muteBtn.Visible = false;
                                }
                            }
                            break;
                        case ModalityState.Connected:
                            {
                                // A conference with more than one participant and one with a
                                // single participant use different texts; a non-conference call
                                // shows the on-call text.
                                if (isConferenceCall)
                                {
                                    if (m_CurrentConversation.Participants.Count > 1)
                                    {
                                        m_LyncStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneConferenceCall, displayName);
                                    }
                                    else
                                    {
                                        m_LyncStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneConferenceCallSingle, displayName);
                                    }
                                }
                                else
                                {
                                    m_LyncStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneOnCallWith, displayName);
                                }

                                m_LyncCallControl.Visible = false;
                                m_LyncCallFinish.Visible = true;
                                m_muteBtn.Visible = false;

                                // These run on every redraw while the current call is connected,
                                // not once per call. They also fire when a redraw is caused by
                                // another call or by an arrow click.
                                if (OnCallStarted != null)
                                {
                                    this.Tag = GetContactName(m_CurrentConversation);
                                    OnCallStarted.Invoke(this);
                                }
                                if (HoldAllSkype != null) HoldAllSkype.Invoke(this);
                            }
                            break;
                        case ModalityState.OnHold:
                            {
                                m_LyncStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneOnHold, displayName);
                                // The same button that answers a ringing call becomes Resume here.
                                // ResumeCurrentCall picks the action from the state.
                                m_LyncCallControl.Text = Resources.SoftPhoneButtonResume;
                                m_LyncCallControl.BackgroundImage = Resources.New_ControlBtnOff;
                                m_LyncCallControl.MouseHoverImage = Resources.New_ControlBtnOn;
                                m_LyncCallControl.Visible = m_LyncCallFinish.Visible = true;
                                m_muteBtn.Visible = false;
                            }
                            break;
                        case ModalityState.Invalid:
                            break;
                        case ModalityState.Disconnected:
                            break;
                        case ModalityState.Forwarding:
                            break;
                        case ModalityState.Transferring:
                            break;
                        default:
                            break;
                    }

                    // Re-enables the buttons that the click handlers disable while an operation is
                    // pending. Each action therefore unlocks on the next redraw.
                    m_LyncCallControl.Enabled = m_LyncCallFinish.Enabled = m_muteBtn.Enabled = true;

                    // A non-conference current call in remoteHoldConversationList is shown as on
                    // hold, and the answer/resume button is hidden, whatever its own audio state.
                    if (remoteHoldConversationList.Contains(m_CurrentConversation))
                    {
                        if (!isConferenceCall)
                        {
                            m_LyncCallControl.Visible = false;
                            m_LyncStateLabel.Text = string.Format("{0}\n\n{1}", Resources.SoftPhoneOnHold, displayName);
                        }
                    }
                }

                // Checked after each redraw that gets past the early returns, including the
                // no-call case, where isAllHeld is true.
                if (isAllHeld())
                {
                    OnAllCallHeld?.Invoke(this);
                }

            }));
            // Queues a repaint of the control after the UI changes have run.
            this.Invalidate();
        }


        #endregion

        #region Controls
        private void m_LyncCallControl_Click(object sender, EventArgs e)
        {
            ResumeCurrentCall();
        }

        public override void DeclineIncomingCall()
        {
            base.DeclineIncomingCall();
            // The end button stays disabled until the next SetControl re-enables it.
            m_LyncCallFinish.Enabled = false;
            EndCall(m_CurrentConversation);
        }

        private void m_LyncCallFinish_Click(object sender, EventArgs e)
        {
            // Undoes the mute applied while the call was ringing, before ending it.
            setLyncVoiceStatus(false);

            DeclineIncomingCall();
        }

        private void EndCall(Conversation c)
        {
            try
            {
                // A ringing call is rejected directly. Any other call is disconnected
                // asynchronously, and ModalityCallback completes that by the operation name in the
                // state array. A null conversation throws inside the try and is only logged.
                if (c.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                {
                    c.Modalities[ModalityTypes.AudioVideo].Reject(ModalityDisconnectReason.Rejected);
                }
                else
                {
                    object[] asyncState = new object[] { c.Modalities[ModalityTypes.AudioVideo], "DISCONNECT" };

                    c.Modalities[ModalityTypes.AudioVideo].BeginDisconnect(ModalityDisconnectReason.Rejected, new AsyncCallback(ModalityCallback), asyncState);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }


        /// <summary>
        /// Completes a hold, retrieve or disconnect started with the modality and the operation's
        /// name as its state. The new call state itself arrives through ModalityStateChanged.
        /// </summary>
        private void ModalityCallback(IAsyncResult ar)
        {
            // The state array always holds the modality first and the operation name second, as
            // built by EndCall, ResumeCurrentCall and HoldAllCall. An unknown name is ignored, and
            // an End call that throws is logged.
            object[] asyncState = (object[])ar.AsyncState;
            Modality modality = (Modality)asyncState[0];
            try
            {
                if (ar.IsCompleted)
                {
                    switch ((string)asyncState[1])
                    {
                        case "HOLD":
                            modality.EndHold(ar);
                            break;
                        case "RETRIEVE":
                            modality.EndRetrieve(ar);
                            break;
                        case "DISCONNECT":
                            modality.EndDisconnect(ar);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Steps back through the calls. From the first it wraps to the last, as it does from a
        /// current call that is no longer listed.
        /// </summary>
        private void m_LyncForward_Click(object sender, EventArgs e)
        {
            List<Conversation> callList = GetCallList();
            if (callList.Count == 0)
            {
                return;
            }

            int index = GetCallIndex(m_CurrentConversation, callList);
            // Index 0 and index -1 (current call not listed) both wrap to the last call. Example:
            // with three calls and index 0, the last call, at index 2, becomes current.
            if (index <= 0)
            {
                m_CurrentConversation = callList[callList.Count - 1];
            }
            else
            {
                m_CurrentConversation = callList[index - 1];
            }

            SetControl();
        }

        private void m_LyncNext_Click(object sender, EventArgs e)
        {
            List<Conversation> callList = GetCallList();
            if (callList.Count == 0)
            {
                return;
            }

            int index = GetCallIndex(m_CurrentConversation, callList);
            // Stepping forward from the last call wraps to the first. A current call that is not
            // listed has index -1, so index + 1 also selects the first call.
            if (index < callList.Count - 1)
            {
                m_CurrentConversation = callList[index + 1];
            }
            else
            {
                m_CurrentConversation = callList[0];
            }

            SetControl();
        }

        private void m_muteBtn_Click(object sender, EventArgs e)
        {
            // The button stays disabled until the next SetControl re-enables it. What muting does
            // is left to OnMute's handlers.
            m_muteBtn.Enabled = false;

            if (OnMute != null)
            {
                OnMute.Invoke(this);
            }
        }
        #endregion

        #region common functions
        public override void StartIM()
        {
            if (!IsLyncInstalled())
            {
                return;
            }

            try
            {
                // GetLyncPath leaves an empty string when no App Paths key is found, and
                // Directory.Exists then fails, so nothing starts. communicator.exe is tried before
                // lync.exe in that folder.
                string lyncExePath = string.Empty;
                GetLyncPath(out lyncExePath);
                if (Directory.Exists(lyncExePath))
                {
                    string communicatorExePath = System.IO.Path.Combine(lyncExePath, "communicator.exe");
                    if (System.IO.File.Exists(communicatorExePath))
                    {
                        Process.Start(communicatorExePath);
                    }
                    else
                    {
                        string lyncExeFullPath = System.IO.Path.Combine(lyncExePath, "lync.exe");
                        if (System.IO.File.Exists(lyncExeFullPath))
                        {
                            Process.Start(lyncExeFullPath);
                        }
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        static void GetLyncPath(out string lyncPath)
        {
            // Looks under three App Paths keys in order: communicator.exe, Lync.exe, then Lync.exe
            // under Wow6432Node. The Path value of the first key found becomes the result; if none
            // exists, the result stays empty.
            string keyRegPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\communicator.exe";
            lyncPath = string.Empty;
            string tempLyncPath = string.Empty;
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine;
            try
            {
                using (Microsoft.Win32.RegistryKey regKeyLocalMachine = Microsoft.Win32.Registry.LocalMachine)
                {
                    // regKey starts as the LocalMachine root, so this branch always runs. After
                    // the lookup, a null regKey means no key was found.
                    if (regKey == Microsoft.Win32.Registry.LocalMachine)
                    {
                        regKey = regKeyLocalMachine.OpenSubKey(keyRegPath, false);
                        if (regKey == null)
                        {
                            keyRegPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
                            regKey = regKeyLocalMachine.OpenSubKey(keyRegPath, false);

                            if (regKey == null)
                            {
                                keyRegPath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
                                regKey = regKeyLocalMachine.OpenSubKey(keyRegPath, false);
                            }
                        }
                        if (regKey != null)
                        {
                            tempLyncPath = regKey.GetValue("Path").ToString();
                        }
                    }

                    if (regKey != null)
                    {
                        lyncPath = tempLyncPath;
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions reach the caller after finally closes any opened key. StartIM catches
                // and logs them.
                throw;
            }
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                    regKey = null;
                }
            }
        }

        public override void RefreshVisualAlert()
        {
            // Once the client is installed, the label is left to the call and sign-in logic.
            if (IsLyncInstalled())
            {
                return;
            }

            // When visual alerts are off, the not-installed notice is cleared rather than shown.
            if (CanVisualAlert)
                m_LyncStateLabel.Text = Resources.SoftPhoneNotInstalled;
            else
                m_LyncStateLabel.Text = string.Empty;

        }

        public override int GetCallIncomingSum()
        {
            int sum = 0;

            if (m_LyncClient == null)
            {
                return sum;
            }

            // whether the Lync Client exist
            if (m_LyncClient.DelegatorClients == null)
            {
                return sum;
            }

            try
            {
                // Counts ringing audio calls across all of the client's conversations, not only
                // those in GetCallList. Any exception during the count is logged and gives 0.
                foreach (Conversation call in m_LyncClient.ConversationManager.Conversations)
                {
                    if (call.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                    {
                        sum++;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                sum = 0;
            }

            return sum;

        }

        public bool HasRoutingCall
        {
            get
            {
                if (m_LyncClient == null)
                {
                    return false;
                }

                // whether the Lync Client exist
                if (m_LyncClient.DelegatorClients == null)
                {
                    return false;
                }

                try
                {
                    // True as soon as any conversation's audio is Connecting. An exception is
                    // logged and gives false.
                    foreach (Conversation call in m_LyncClient.ConversationManager.Conversations)
                    {
                        if (call.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connecting)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                }
                return false;
            }
        }

        public object CurrentObject
        {
            get { return m_CurrentConversation; }
        }

        public override int GetCallOuttingSum()
        {
            int sum = 0;
            if (m_LyncClient == null)
            {
                return sum;
            }

            // whether the Lync Client exist
            if (m_LyncClient.DelegatorClients == null)
            {
                return sum;
            }

            try
            {
                foreach (Conversation call in m_LyncClient.ConversationManager.Conversations)
                {
                    // Counts outgoing calls still connecting. An exception resets the count to 0.
                    if (call.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connecting)
                    {
                        sum++;
                    }

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                sum = 0;
            }

            return sum;
        }

        /// <summary>
        /// One button toggles by state: a ringing call is answered, a held call is resumed, and a
        /// connected call is held. Only the first check that holds acts, so a call answered here
        /// is not held at once.
        /// </summary>
        public override void ResumeCurrentCall()
        {
            // Unmutes first, undoing the mute applied while a call rings.
            setLyncVoiceStatus(false);

            base.ResumeCurrentCall();

            if (m_CurrentConversation != null)
            {
                // The button stays disabled until the next SetControl re-enables it.
                m_LyncCallControl.Enabled = false;
                try
                {
                    if (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                    {
                        m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].Accept();
                        // Opens the 7-second window in which
                        // Conversation_ActionAvailabilityChanged does not treat a Hold that turns
                        // unavailable as held.
                        m_AcceptCall = true;
                        Task.Run(() =>
                        {
                            System.Threading.Thread.Sleep(7000);
                            m_AcceptCall = false;
                            logger.Info("set m_AcceptCall = false");
                        });
                    }
                    else if (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                    {
                        object[] asyncState = new object[] { m_CurrentConversation.Modalities[ModalityTypes.AudioVideo], "RETRIEVE" };
                        // Retrieve and hold are asynchronous; ModalityCallback ends them, and the
                        // new state arrives through LyncIMControl_ModalityStateChanged.
                        m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].BeginRetrieve(new AsyncCallback(ModalityCallback), asyncState);
                    }
                    else if (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                    {
                        object[] asyncState = new object[] { m_CurrentConversation.Modalities[ModalityTypes.AudioVideo], "HOLD" };
                        m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].BeginHold(new AsyncCallback(ModalityCallback), asyncState);
                    }

                    System.Threading.Thread.Sleep(200);
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                }
            }
        }
        private void m_LyncStateLabel_Click(object sender, EventArgs e)
        {
            OnControlClick?.Invoke(this);
        }

        public void setLyncVoiceStatus(bool isMute)
        {
            if (isMute == true)
            {
                appVoiceController.MuteLync();
            }
            else
            {
                appVoiceController.UnMuteLync();
            }
        }
        public override bool IsHaveCall()
        {
            // Reads the answer from the buttons SetControl last drew. The end button is visible
            // and the answer/resume button hidden for a connected call, for a connecting
            // non-conference call, and for a held-listed non-conference call.
            if (!m_LyncCallControl.Visible && m_LyncCallFinish.Visible)
            {
                return true;
            }

            return false;
        }

        public override bool Answer_Call_IF_Existance()
        {
            if (m_CurrentConversation != null)
            {
                try
                {
                    // Only a ringing current call is answered, with the same 7-second window as
                    // ResumeCurrentCall. Any other state, a null current call or an exception
                    // returns false.
                    if (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                    {
                        m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].Accept();
                        m_AcceptCall = true;
                        Task.Run(() =>
                        {
                            System.Threading.Thread.Sleep(7000);
                            m_AcceptCall = false;
                        });
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                }
            }
            return false;
        }

        public override bool IsAllCallOff()
        {
            // No client, a client with no capabilities, an empty call list or an exception all
            // count as no calls.
            if (m_LyncClient == null)
            {
                return true;
            }

            if (m_LyncClient.Capabilities == ClientCapabilities.None)
            {
                return true;
            }

            try
            {
                List<Conversation> calls = GetCallList();
                if (calls.Count == 0)
                { return true; }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }

            return true;
        }

        public override void EndAllCall()
        {
            try
            {
                foreach (Conversation lyncCall in GetCallList())
                {
                    // Ringing calls are skipped and keep ringing; every other listed call is ended
                    // through EndCall.
                    if (lyncCall.Modalities[ModalityTypes.AudioVideo].State != ModalityState.Notified)
                    {
                        EndCall(lyncCall);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }

        }

        public override void HoldAllCall()
        {
            try
            {
                // Waits 200 ms before reading the call list.
                Thread.Sleep(200);

                List<Conversation> calls = GetCallList();
                // The list is read once, and only calls connected at that moment are put on hold.
                // Completion is handled in ModalityCallback.
                for (int i = calls.Count, j = 0; j < i; j++)
                {
                    if (calls[j].Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                    {
                        object[] asyncState = new object[] { calls[j].Modalities[ModalityTypes.AudioVideo], "HOLD" };
                        calls[j].Modalities[ModalityTypes.AudioVideo].BeginHold(new AsyncCallback(ModalityCallback), asyncState);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        public override bool isAllHeld()
        {
            // With no calls, everything counts as held.
            if (IsAllCallOff())
            {
                return true;
            }

            try
            {
                foreach (Conversation lyncCall in GetCallList())
                {
                    // Calls that are OnHold are not Connected, so they pass. A connected call
                    // passes only if it is in remoteHoldConversationList. Example: one call on
                    // hold and one connected but not listed gives false.
                    if (lyncCall.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                    {
                        if (!remoteHoldConversationList.Contains(lyncCall))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                // An exception while checking is logged and treated as all held.
                return true;
            }

            return true;
        }
        public override int GetAllCallSum()
        {
            int sum = 0;
            if (m_LyncClient == null)
            {
                return sum;
            }

            // whether the Lync Client exist
            if (m_LyncClient.DelegatorClients == null)
            {
                return sum;
            }

            try
            {
                // The total of all listed calls, in every state GetCallList accepts. An exception
                // is logged and gives 0.
                sum = GetCallList().Count;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                sum = 0;
            }

            return sum;

        }
        #endregion

    }
}
