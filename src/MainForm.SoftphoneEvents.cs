/*
 * Reacts to events raised by the landline control (m_PSTN_IMControl) and the two softphone
 * controls (m_skypeIMControl, m_lyncIMControl): incoming ringing, mute, expiry, refusal, call
 * start, outgoing routing, availability and logout. Every event handler first re-invokes itself on
 * the UI thread, then does nothing further while m_statusCollection.SuspendPcLineHandling is set.
 * All handlers share state through m_statusCollection: the ordered list of incoming callers, the
 * active line, and the flags of the voice-announce and voice-recognition sessions. Each handler
 * sends the matching base requests through m_controller (mode change, off-hook, toggle, ring
 * indications). When a voice session is open, the handler stops it and stores the sender with a
 * VR_Action_Type instead of finishing the work. PlayPcLineRinger starts m_ringTimer, and its tick
 * drives the ring on/off cadence, starting the caller-id announcement when the headset is away
 * from the base.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Microsoft.Win32;


namespace VelvoNix {
    public  partial class MainForm : Form {
        /// <summary>
        /// Handles a softphone call going active. It stops any softphone ringing and breaks any
        /// caller-id announcement. If an announce session command was already sent, it stores the
        /// sender with ImControlCallStarted, asks the base to stop the session and returns early.
        /// Otherwise it marks the sender as the current line, updates the line icons, and either
        /// switches the base to USB_PSTN mode or takes the headset off hook, depending on which
        /// lines are connected.
        /// </summary>
        private void OnCallStarted(object sender)
        {
            // Events can arrive on a non-UI thread. The handler re-runs itself through Invoke, and
            // any exception from Invoke is only logged at debug level and then dropped.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(OnCallStarted), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }

            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }

            // If the ring timer is still running, the call was answered while ringing. RING_OFF
            // followed by RING_EXPIRE ends the ring indication on the base.
            if (this.m_ringTimer.Enabled)
            {
                this.m_ringTimer.Enabled = false;
                m_statusCollection.m_IsRinging = false;
                m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_OFF);
                m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_EXPIRE);

                m_statusCollection.IsStopPlayRinnger = false;
            }


            // Any caller-id announcement that is pending or playing must stop once a call starts.
            // The broken flag stops the ring timer tick from starting a new announcement.
            if (m_settingTab.AllowAnnouncePstnCallerId || m_settingTab.AllowAnnounceSkypeCallerId || m_settingTab.AllowAnnounceLyncCallerId)
            {
                m_statusCollection.m_isVA_Announce_Broken = true;
				m_SayCallFromTimer.Enabled = false;
                m_lyncIMControl.setLyncVoiceStatus(false);
                m_skypeIMControl.setSkypeVoiceStatus(false);
                m_incomingVRVATimer.Enabled = false;

                // If an announce session was opened, closing it has to happen first. The rest of
                // the call-start work is skipped here, and the sender is kept in
                // m_delayToProcessImControl together with the ImControlCallStarted action.
                if (m_statusCollection.m_isVA_Announce_Session_Cmd_Sent)
                {
                    m_statusCollection.m_skip_PC_CALL_STATUS_IND = true;
                    m_vaController.StopPlaySound();
                    m_voiceCtrl_VR_Form.Stop();
                    m_statusCollection.m_VoiceActionType = VR_Action_Type.ImControlCallStarted;
                    m_statusCollection.m_delayToProcessImControl = sender;
                    m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
                    m_statusCollection.m_isHeadsetConnectedToBaseForVoiceAnnouceSession = true;
                    m_statusCollection.m_skip_PC_CALL_STATUS_IND2 = true;

                    //To do this task if the headset does not send 0x03 response
                    System.Threading.Thread thread = new System.Threading.Thread(ChangeSkipPCCALLSTATUSIND2);
                    thread.Start();
                    return;
                }
               
            }
			// From here on, the normal path runs with no announce session in progress.
			m_statusCollection.m_IM_HasStarted = true;
            m_statusCollection.m_skip_PC_CALL_STATUS_IND = false;
			
			// The softphone only becomes the active line if it still has at least one call that is
			// not off. IndexOf < 0 keeps each call from being added to the started list twice. The
			// control is removed from the incoming order only the first time that call is seen.
			if (sender == m_skypeIMControl && m_skypeIMControl.IsAllCallOff() == false)
            {
                if (m_statusCollection.m_startedSkypeCallList.IndexOf(m_skypeIMControl.CurrentObject) < 0)
                {
                    m_statusCollection.m_startedSkypeCallList.Add(m_skypeIMControl.CurrentObject);
                    m_statusCollection.m_IncomingOrderList.Remove(m_skypeIMControl);
                }

                m_statusCollection.m_CurrentActiveLine = m_skypeIMControl;

                m_landlineLabel.Image = Properties.Resources.New_HS_Off;
                m_lyncLabel.Image = Properties.Resources.New_HS_Off;
                m_skypeLabel.Image = Properties.Resources.New_HS_On;
                m_hsImg.Image = Properties.Resources.New_Headset_On;
                this.m_activeHeadsetId.ForeColor = System.Drawing.Color.FromArgb(6, 122, 180);
            }
            // This branch mirrors the m_skypeIMControl branch above. Here the started list is
            // keyed by m_lyncIMControl.Tag instead of CurrentObject.
            if (sender == m_lyncIMControl && m_lyncIMControl.IsAllCallOff() == false)
            {
                if (m_statusCollection.m_startedLyncCallList.IndexOf(m_lyncIMControl.Tag) < 0)
                {
                    m_statusCollection.m_startedLyncCallList.Add(m_lyncIMControl.Tag);
                    m_statusCollection.m_IncomingOrderList.Remove(m_lyncIMControl);
                }

                m_statusCollection.m_CurrentActiveLine = m_lyncIMControl;

                m_landlineLabel.Image = Properties.Resources.New_HS_Off;
                m_lyncLabel.Image = Properties.Resources.New_HS_On;
                m_skypeLabel.Image = Properties.Resources.New_HS_Off;
                m_hsImg.Image = Properties.Resources.New_Headset_On;
                this.m_activeHeadsetId.ForeColor = System.Drawing.Color.FromArgb(6, 122, 180);
            }
            // This records the line chosen here as the one to return to when the base toggles
            // lines.
            m_statusCollection.m_lastActiveLineWhenToggledByBase = m_statusCollection.m_CurrentActiveLine;

            // With no line connected, any second headset is put on hook first, then the base is
            // asked for USB_PSTN mode. m_offHookAfterModeChanged marks that an off-hook should
            // follow once the mode change completes.
            if (m_statusCollection.m_isPSTNLineConnected == false && m_statusCollection.m_isPCLineConnected==false)
            {
                OnHookNonDefaultHeadset();

                m_statusCollection.m_offHookAfterModeChanged = true;
                m_controller.SEND_PC_MODE_REQ(BranoRo.MODE.USB_PSTN);
            }
            else
            {
                // A live landline call with the base in PSTN or LIFTER mode is shown as held
                // (Resume label, Tag = 1) before the mode switches. m_ToggledBySoftware marks that
                // this application caused the switch, not the base.
                if (m_statusCollection.m_isPSTNLineConnected &&
                    (m_statusCollection.m_baseStatus.mode == BranoRo.MODE.PSTN || m_statusCollection.m_baseStatus.mode == BranoRo.MODE.LIFTER))
                {
                    OnHookNonDefaultHeadset();
                    this.m_holdBtn.Text = VelvoNix.Properties.Resources.ResumeBtn;
                    this.m_popupForm.ToResumeLabel();
                    this.m_PSTN_IMControl.ToResumeLabel();
                    m_holdBtn.Tag = 1;

                    m_statusCollection.m_ToggledBySoftware = true;
                    m_statusCollection.m_offHookAfterModeChanged = true;
                    m_controller.SEND_PC_MODE_REQ(BranoRo.MODE.USB_PSTN);
                }
                else if (m_statusCollection.m_hasPCLine_Park && m_statusCollection.m_isHeadSetLeaveBase)
                {
                    OnHookNonDefaultHeadset();
                    m_controller.SEND_PC_HS_OFFHOOK_REQ(m_statusCollection.m_currentHeadsetId);
                }

            }
           
            this.m_autoUnMuteHeadset.Enabled = true;
        }

        /// <summary>
        /// Frees the current headset's line when two headsets are on, by asking the base to put the
        /// other headset (id 1 or 2) on hook. It then waits for m_isTwoHeadsetOn to clear, for at
        /// most 200 rounds of DoEvents plus a 10 ms sleep, which is about two seconds or more.
        /// DoEvents keeps the UI message loop running during the wait. If the flag never clears,
        /// the method still returns normally with no error. Headset ids other than 1 and 2 send
        /// nothing.
        /// </summary>
        private void OnHookNonDefaultHeadset()
        {
            if (m_statusCollection.m_isTwoHeadsetOn)
            {
                int count = 0;
                if (m_statusCollection.m_currentHeadsetId == 1)
                {
                    m_controller.SEND_PC_HS_ONHOOK_REQ(2);

                    while (m_statusCollection.m_isTwoHeadsetOn && count < 200) 
                    {
                        count++;
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    if (m_statusCollection.m_isTwoHeadsetOn)
                    {
                        return;
                    }
                }
                else if (m_statusCollection.m_currentHeadsetId == 2)
                {
                    m_controller.SEND_PC_HS_ONHOOK_REQ(1);

                    while (m_statusCollection.m_isTwoHeadsetOn && count < 200) 
                    {
                        count++;
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
            }
        }
        
        /// <summary>
        /// Puts every m_skypeIMControl call on hold and marks m_lyncIMControl as the current line
        /// with its icon lit. It does not check whether m_lyncIMControl has a call.
        /// </summary>
        private void HoldAllSkype(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(HoldAllSkype), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }
            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }
            m_skypeIMControl.HoldAllCall();
            m_statusCollection.m_CurrentActiveLine = m_lyncIMControl;
            m_statusCollection.m_lastActiveLineWhenToggledByBase = m_statusCollection.m_CurrentActiveLine;
            m_lyncLabel.Image = Properties.Resources.New_HS_On;
            m_skypeLabel.Image = Properties.Resources.New_HS_Off;
            m_landlineLabel.Image = Properties.Resources.New_HS_Off;
            m_hsImg.Image = Properties.Resources.New_Headset_On;
            this.m_activeHeadsetId.ForeColor = System.Drawing.Color.FromArgb(6, 122, 180);
        }

        /// <summary>
        /// This mirrors HoldAllSkype with the roles swapped: every m_lyncIMControl call is held and
        /// m_skypeIMControl becomes the current and last-toggled line.
        /// </summary>
        private void HoldAllLync(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(HoldAllLync), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }

            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }

            m_lyncIMControl.HoldAllCall();
            m_statusCollection.m_CurrentActiveLine = m_skypeIMControl;
            m_statusCollection.m_lastActiveLineWhenToggledByBase = m_statusCollection.m_CurrentActiveLine;
            m_skypeLabel.Image = Properties.Resources.New_HS_On;
            m_lyncLabel.Image = Properties.Resources.New_HS_Off;
            m_landlineLabel.Image = Properties.Resources.New_HS_Off;
            m_hsImg.Image = Properties.Resources.New_Headset_On;
            this.m_activeHeadsetId.ForeColor = System.Drawing.Color.FromArgb(6, 122, 180);
        }

        /// <summary>
        /// Handles muting of an incoming softphone ring. It stops the ring cadence and sends a
        /// ringer-mute request to the base.
        /// </summary>
        private void OnIncomingCallMute(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(OnIncomingCallMute), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }
            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }
            this.m_ringTimer.Enabled = false;
            m_statusCollection.m_IsRinging = false;
            m_controller.SEND_PC_RINGER_MUTE_REQ_T(BranoRo.BOOL.CMW_TRUE);

            // When the oldest waiting caller is a softphone and an announce session was opened,
            // the sender is recorded with action None and the call-status skip flag is set. Unlike
            // the expiry and refusal handlers, no session-stop request is sent here.
            if (m_settingTab.AllowAnnounceSkypeCallerId || m_settingTab.AllowAnnounceLyncCallerId)
            {
                if (m_statusCollection.m_IncomingOrderList.Count > 0 &&
                    m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl &&
                    m_statusCollection.m_isVA_Announce_Session_Cmd_Sent)
                {
                    m_statusCollection.m_VoiceActionType = VR_Action_Type.None;
                    m_statusCollection.m_delayToProcessImControl = sender;
                    m_statusCollection.m_skip_PC_CALL_STATUS_IND = true;
                }

            }
        }

        /// <summary>
        /// Handles an incoming softphone call that rang out. The sender must be an IMControl whose
        /// Tag is not null, because the cast and Tag.ToString() rely on it. Ringing is stopped only
        /// if the sender's Tag matches the caller name being announced, compared with case ignored.
        /// If an announce session is open for that caller, the handler defers with
        /// IncomingImControlExpired. Otherwise it removes the caller from the incoming order and
        /// resets the default mode.
        /// </summary>
        private void OnInComingCallExpired(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(OnInComingCallExpired), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }
            // These voice-status resets run before the suspend check, so they happen even while
            // PC-line handling is suspended.
            m_lyncIMControl.setLyncVoiceStatus(false);
            m_skypeIMControl.setSkypeVoiceStatus(false);
            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }
            if (m_statusCollection.m_IM_Control_CallerName.Equals(((IMControl)sender).Tag.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                this.m_ringTimer.Enabled = false;
                m_statusCollection.m_IsRinging = false;
                m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_OFF);
                m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_EXPIRE);

                m_statusCollection.IsStopPlayRinnger = false;
            }

            if (m_settingTab.AllowAnnounceSkypeCallerId || m_settingTab.AllowAnnounceLyncCallerId)
            {
                // On this deferred path the sender stays in m_IncomingOrderList. Only the
                // session-stop request is sent.
                if (m_statusCollection.AllowVAVROnSkypeLyncInComing && m_statusCollection.m_isVA_Announce_Session_Cmd_Sent &&
                    m_statusCollection.m_IM_Control_CallerName.Equals(((IMControl)sender).Tag.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    m_statusCollection.m_VoiceActionType = VR_Action_Type.IncomingImControlExpired;
                    m_statusCollection.m_delayToProcessImControl = sender;
                    m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
                    return;
                }
            }

            // A control can be listed more than once, because each ringing event appends it. For
            // example, with [m_skypeIMControl, m_lyncIMControl, m_skypeIMControl], only index 2 is
            // removed.
            int index = m_statusCollection.m_IncomingOrderList.LastIndexOf(sender);
            if (index > -1)
            {
                m_statusCollection.m_IncomingOrderList.RemoveAt(index);
            }
            this.ResetToDefaultMode(true);
        }

        /// <summary>
        /// Handles a refused incoming softphone call. The sender is taken out of the incoming
        /// order, ringing is stopped if it was this caller, and OnCallEnded finishes the cleanup.
        /// When an announce session is open for this caller, the handler instead stops voice
        /// recognition and ringing, and then defers with IncomingImControlRefused.
        /// </summary>
        private void OnInComingCallRefused(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(OnInComingCallRefused), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }
            m_lyncIMControl.setLyncVoiceStatus(false);
            m_skypeIMControl.setSkypeVoiceStatus(false);
            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }

            if (m_settingTab.AllowAnnounceSkypeCallerId || m_settingTab.AllowAnnounceLyncCallerId)
            {
                if (m_statusCollection.AllowVAVROnSkypeLyncInComing && m_statusCollection.m_isVA_Announce_Session_Cmd_Sent &&
                    m_statusCollection.m_IM_Control_CallerName.Equals(((IMControl)sender).Tag.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {

                    // List removal here takes the first occurrence of the sender, whereas the
                    // normal path below removes the last one.
                    m_statusCollection.m_IncomingOrderList.Remove(sender);

                    m_voiceCtrl_VR_Form.Stop();

                    this.m_ringTimer.Enabled = false;
                    m_statusCollection.m_IsRinging = false;
                    m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_OFF);
                    m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_EXPIRE);
                    m_statusCollection.IsStopPlayRinnger = false;

                    m_statusCollection.m_VoiceActionType = VR_Action_Type.IncomingImControlRefused;
                    m_statusCollection.m_delayToProcessImControl = sender;

                    m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
                    return;
                }
            }

            int index = m_statusCollection.m_IncomingOrderList.LastIndexOf(sender);
            if (index > -1)
            {
                m_statusCollection.m_IncomingOrderList.RemoveAt(index);
            }

            // This name comparison uses the caller name set by PlayPcLineRinger, so ringing is
            // stopped only when the refused call is the one being rung for.
            if (m_statusCollection.m_IM_Control_CallerName.Equals(((IMControl)sender).Tag.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                this.m_ringTimer.Enabled = false;
                m_statusCollection.m_IsRinging = false;
                m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_OFF);
                m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_EXPIRE);

                m_statusCollection.IsStopPlayRinnger = false;
            }

            OnCallEnded(sender);
        }

        /// <summary>
        /// Handles a new incoming softphone or landline ring. It first refreshes the call display,
        /// then stops any open voice-recognition session by deferring the ring. Otherwise it queues
        /// the sender as a waiting caller, may ask for USB_PSTN mode, and starts the PC-line ringer
        /// when the oldest waiting caller is a softphone.
        /// </summary>
        private void OnInComingCallRinging(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(OnInComingCallRinging), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }

            // The IsHaveCall update and the display refresh run before the suspend check, so the
            // control's view stays current even while handling is suspended.
            if (sender is IMControl)
            {
                m_statusCollection.IsHaveCall = m_PSTN_IMControl.IsHaveCall() || m_lyncIMControl.IsHaveCall() || m_skypeIMControl.IsHaveCall();

                (sender as IMControl).RefreshByCallListStatus(m_statusCollection, true);
            }
            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }

            // A connected voice-recognition session is closed first. Setting m_vrClose to a 1 ms
            // interval makes it fire on the next timer pass, and ImRinging with the stored sender
            // lets that close path carry on the ring.
            if(m_statusCollection.m_isVR_Connected)
            {
                m_voiceCtrl_VR_Form.Stop();
                m_vaController.StopPlaySound();
                m_vrClose.Enabled = false;
                m_statusCollection.m_VoiceActionType = VR_Action_Type.ImRinging;
                m_statusCollection.m_delayToProcessImControl = sender;
                m_vrClose.Interval = 1;
                m_vrClose.Enabled = true;
                return;
            }

            m_statusCollection.m_skip_PC_CALL_STATUS_IND2 = false;
            if (m_settingTab.IsStopiTune)
            {
                IMControl.StopiTune();
            }


            // When the PC line is already up and this ring brings the softphones to exactly one
            // call in total, OnHookHeadset is called. For example, one m_skypeIMControl call with
            // m_lyncIMControl all off matches, but two m_skypeIMControl calls do not.
            if (m_statusCollection.m_isPCLineConnected)
            {
                if ((m_skypeIMControl.GetAllCallSum() == 1 && m_lyncIMControl.IsAllCallOff()) || (m_skypeIMControl.IsAllCallOff() && m_lyncIMControl.GetAllCallSum() == 1))
                {
                    OnHookHeadset();
                }
            }
            // m_IncomingOrderList keeps arrival order. Index 0 is the oldest waiting caller, and
            // several checks below and in the ring timer look only at that entry.
            m_statusCollection.m_IncomingOrderList.Add(sender);

            // The base is moved to USB_PSTN mode only when nothing else is connected or already
            // incoming and it is in PSTN or LIFTER mode. No off-hook flag is set, because the call
            // is only ringing.
            if (m_statusCollection.m_isPSTNLineConnected == false && m_statusCollection.m_isPCLineConnected == false && m_statusCollection.m_hasIncomingCall == false)
            {
                if (m_statusCollection.m_baseStatus.mode == BranoRo.MODE.PSTN || m_statusCollection.m_baseStatus.mode == BranoRo.MODE.LIFTER)
                {
                    m_controller.SEND_PC_MODE_REQ(BranoRo.MODE.USB_PSTN);
                }
            }
            if (m_statusCollection.m_IncomingOrderList.Count > 0 &&
                m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl)
            {
                if (m_skypeIMControl.IsAllCallOff() == false ||
                    m_lyncIMControl.IsAllCallOff() == false)
                {
                    PlayPcLineRinger();
                }
                
            }
            
        }

        /// <summary>
        /// Starts the ring cadence for a waiting softphone call. It only starts if the cadence is
        /// not already running, the PC line is not connected, and the ringer has not been stopped.
        /// It copies the oldest waiting caller's contact name into m_IM_Control_CallerName, which
        /// the expiry and refusal handlers compare against. It resets the announce-session flags so
        /// the ring timer can open a new session. It then sends RING_OFF followed by RING_ON and
        /// starts m_ringTimer at 1500 ms.
        /// </summary>
        private void PlayPcLineRinger()
        {
            if (this.m_ringTimer.Enabled == false && 
                m_statusCollection.m_isPCLineConnected == false &&
                m_statusCollection.IsStopPlayRinnger == false)
            {
                if (m_statusCollection.m_IncomingOrderList.Count > 0 &&
                    m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl)
                {
                    // Any non-landline entry that is not m_skypeIMControl is treated as
                    // m_lyncIMControl. Its Tag is dropped from the started list so that a later
                    // call start adds it again.
                    if (m_statusCollection.m_IncomingOrderList[0] == m_skypeIMControl)
                    {
                        m_statusCollection.m_IM_Control_CallerName = m_skypeIMControl.CurrentContactName;
                    }
                    else
                    {
                        m_statusCollection.m_startedLyncCallList.Remove(m_lyncIMControl.Tag);
                        m_statusCollection.m_IM_Control_CallerName = m_lyncIMControl.CurrentContactName;
                    }
                }
                if (m_statusCollection.AllowVAVROnSkypeLyncInComing)
                {
                    if (m_settingTab.AllowAnnounceSkypeCallerId || m_settingTab.AllowAnnounceLyncCallerId)
                    {
                        if (m_statusCollection.m_IncomingOrderList.Count > 0 &&
                            m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl)
                        {
                            m_statusCollection.m_isVA_Announce_Session_Cmd_Sent = false;
                            m_statusCollection.m_should_Announce_CallerId = false;
                            // While a landline call is connected, the announcement starts out
                            // marked broken, so the ring timer will not open an announce session
                            // for this caller.
                            m_statusCollection.m_isVA_Announce_Broken = m_statusCollection.m_isPSTNLineConnected;
                        }
                    }
                }
                m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_OFF);
                m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_ON);
                m_statusCollection.m_IsRinging = true;
                // The first tick comes 1500 ms after RING_ON. The tick then alternates RING_OFF
                // and RING_ON and switches the interval to 2000 ms on the next RING_ON.
                m_ringTimer.Interval = 1500;
                m_ringTimer.Enabled = true;
            }
            
        }


        /// <summary>
        /// Handles a softphone call being dialled out. It follows the same early exits as
        /// OnCallStarted: an open announce session or a connected voice-recognition session is
        /// closed, and the call is deferred as ImControlCallOut. Otherwise the sender becomes the
        /// current line. The base is then moved to USB_PSTN mode or taken off hook, or the landline
        /// call is put on hold by a line toggle.
        /// </summary>
        private void OnOutgoingCallRouting(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(OnOutgoingCallRouting), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }

           
            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }

            if (m_settingTab.AllowAnnouncePstnCallerId || m_settingTab.AllowAnnounceSkypeCallerId || m_settingTab.AllowAnnounceLyncCallerId)
            {
                m_statusCollection.m_isVA_Announce_Broken = true;
                m_SayCallFromTimer.Enabled = false;
                m_lyncIMControl.setLyncVoiceStatus(false);
                m_skypeIMControl.setSkypeVoiceStatus(false);
                m_incomingVRVATimer.Enabled = false;

                // Unlike OnCallStarted, this path does not set the call-status skip flags and
                // starts no fallback thread before returning.
                if (m_statusCollection.m_isVA_Announce_Session_Cmd_Sent)
                {
                    m_vaController.StopPlaySound();
                    m_voiceCtrl_VR_Form.Stop();
                    m_statusCollection.m_VoiceActionType = VR_Action_Type.ImControlCallOut;
                    m_statusCollection.m_delayToProcessImControl = sender;
                    m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
                    return;
                }
                
            }
            

			// The announce check above may return first, so this branch only runs when no announce
			// session command was sent.
			if(m_statusCollection.m_isVR_Connected)
            {
                m_voiceCtrl_VR_Form.Stop();
                m_vaController.StopPlaySound();
                m_vrClose.Enabled = false;
                m_statusCollection.m_VoiceActionType = VR_Action_Type.ImControlCallOut;
                m_statusCollection.m_delayToProcessImControl = sender;
                m_vrClose.Interval = 1;
                m_vrClose.Enabled = true;
                return;
            }
            if (m_settingTab.IsStopiTune)
            {
                IMControl.StopiTune();
            }

            // A sender that is neither softphone control leaves m_CurrentActiveLine unchanged.
            if (sender == m_skypeIMControl)
            {
                m_statusCollection.m_CurrentActiveLine = m_skypeIMControl;
            }
            if (sender == m_lyncIMControl)
            {
                m_statusCollection.m_CurrentActiveLine = m_lyncIMControl;
            }
            // With no line connected, the base is asked for USB_PSTN mode when it is in PSTN or
            // LIFTER mode, with an off-hook to follow. In any other mode the current headset is
            // taken off hook at once.
            if (m_statusCollection.m_isPSTNLineConnected == false && m_statusCollection.m_isPCLineConnected == false)
            {
                if (m_statusCollection.m_baseStatus.mode == BranoRo.MODE.PSTN ||
                    m_statusCollection.m_baseStatus.mode == BranoRo.MODE.LIFTER)
                {
                    m_statusCollection.m_offHookAfterModeChanged = true;
                    m_controller.SEND_PC_MODE_REQ(BranoRo.MODE.USB_PSTN);
                }
                else
                {
                    m_controller.SEND_PC_HS_OFFHOOK_REQ(m_statusCollection.m_currentHeadsetId);
                }
            }
            else
            {
                // With the landline connected in PSTN or LIFTER mode, the landline is held by
                // asking the base to toggle lines, and the hold button shows Resume. When only the
                // PC line is connected, nothing is sent.
                if (m_statusCollection.m_isPSTNLineConnected) 
                {
                    if (m_statusCollection.m_baseStatus.mode == BranoRo.MODE.PSTN ||
                        m_statusCollection.m_baseStatus.mode == BranoRo.MODE.LIFTER)
                    {
                        m_statusCollection.m_ToggledBySoftware = true;
                        m_controller.SEND_PC_TOGGLE_LINE_REQ();
                        this.m_holdBtn.Text = VelvoNix.Properties.Resources.ResumeBtn;
                        this.m_popupForm.ToResumeLabel();
                        this.m_PSTN_IMControl.ToResumeLabel();
                        m_holdBtn.Tag = 1;
                    }
                }
            }
            m_statusCollection.m_lastActiveLineWhenToggledByBase = m_statusCollection.m_CurrentActiveLine;
        }
		


        /// <summary>
        /// Lights the people shortcut of the softphone control that reported itself available. Any
        /// other sender is ignored.
        /// </summary>
        private void OnImControlAvailable(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(OnImControlAvailable), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }
            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }
            if (sender == m_lyncIMControl)
            {
                m_lyncShortCut.Image = Properties.Resources.New_People_On;

            }
            else if (sender == m_skypeIMControl)
            {
                m_skypeShortCut.Image = Properties.Resources.New_People_On;
            }
        }

        /// <summary>
        /// Greys the people shortcut of the softphone control that logged out. For m_lyncIMControl,
        /// it also turns on m_lyncProgramCheckingTimer.
        /// </summary>
        private void OnImControlLogout(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(OnImControlLogout), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }

            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }

            if (sender == m_lyncIMControl)
            {
                this.m_lyncProgramCheckingTimer.Enabled = true;
                m_lyncShortCut.Image = Properties.Resources.New_People_Off;
            }
            else if (sender == m_skypeIMControl)
            {

                m_skypeShortCut.Image = Properties.Resources.New_People_Off;
            }
        }


        /// <summary>
        /// Acts on a click on a control's box. For the landline, it runs the landline button
        /// handler and then opens the call log if the badge is showing, or the phone book if not.
        /// For either softphone control, it calls StartIM on that control.
        /// </summary>
        private void OnControlBoxClicked(object sender)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ParameterMethod(OnControlBoxClicked), sender);
                }
                catch (Exception ex) { logger.Debug(ex.ToString(), ex); }
                return;
            }

            if (m_statusCollection.SuspendPcLineHandling)
            {
                return;
            }

            if (sender == m_PSTN_IMControl)
            {
                m_landLineBtn_Click(m_landLineBtn, EventArgs.Empty);
                if (m_badgePic.Visible)
                {
                    m_callLogTab_Click(m_callLogTab, EventArgs.Empty);
                }
                else
                {
                    m_phoneBookTab_Click(m_phoneBookTab, EventArgs.Empty);
                }
            }
            else if (sender == m_lyncIMControl)
            {
                m_lyncIMControl.StartIM();
            }
            else if (sender == m_skypeIMControl)
            {
                m_skypeIMControl.StartIM();
            }
        }

        /// <summary>
        /// Applies changed settings. It pushes the headset settings to the base, refreshes each
        /// line control's visual-alert and caller-id announce options, reloads the ringers, and
        /// resets the default mode.
        /// </summary>
        private void m_settingTab_OnSettingsChanged(object sender, EventArgs e)
        {
            // With two paired headsets, the same settings go to headset 2 and then headset 1.
            // Otherwise only the current headset receives them.
            if (m_statusCollection.m_baseStatus.paired_headsets == 2)
            {
                m_controller.SEND_PC_SETTINGS_REQ_T(2, m_settingTab.LowBatteryAlert, m_settingTab.Mute_Alert, m_settingTab.Range, m_settingTab.RingerTone, (byte)255, m_settingTab.DialType, m_settingTab.SecondCallAlertType);
                m_controller.SEND_PC_SETTINGS_REQ_T(1, m_settingTab.LowBatteryAlert, m_settingTab.Mute_Alert, m_settingTab.Range, m_settingTab.RingerTone, (byte)255, m_settingTab.DialType, m_settingTab.SecondCallAlertType);
            }
            else
            {
                m_controller.SEND_PC_SETTINGS_REQ_T(m_statusCollection.m_currentHeadsetId, m_settingTab.LowBatteryAlert, m_settingTab.Mute_Alert, m_settingTab.Range, m_settingTab.RingerTone, (byte)255, m_settingTab.DialType, m_settingTab.SecondCallAlertType);
            }
            this.ResetHeadsetRinger();

            //Reset landline IMControl
            m_PSTN_IMControl.CanVisualAlert = m_settingTab.IsLandVisualAlert;
            // When no landline is plugged in and the base is not in LIFTER or USB_LIFTER mode, the
            // not-plugged-in message and the greyed shortcut appear only if landline visual alert
            // is on. If visual alert is off, ShowMessage receives an empty string.
            if (m_statusCollection.m_baseStatus.pstn_line_available == BranoRo.BOOL.CMW_FALSE && m_statusCollection.m_baseStatus.mode != BranoRo.MODE.LIFTER && m_statusCollection.m_baseStatus.mode != BranoRo.MODE.USB_LIFTER)
            {
                string strMsg = m_PSTN_IMControl.CanVisualAlert ? VelvoNix.Properties.Resources.PSTN_LINE_NOT_PLUGIN : string.Empty;
                if (m_PSTN_IMControl.CanVisualAlert)
                {
                    m_landlineShortCut.Image = Properties.Resources.New_People_Off;
                }
                m_PSTN_IMControl.ShowMessage(strMsg);
            }

            //Reset skype IMControl
            m_skypeIMControl.AllowAnnounceCallerId = m_settingTab.AllowAnnounceSkypeCallerId;
            m_skypeIMControl.CanVisualAlert = m_settingTab.IsSkypeVisualAlert;

            //Reset lync IMControl
            m_lyncIMControl.AllowAnnounceCallerId = m_settingTab.AllowAnnounceLyncCallerId;
            m_lyncIMControl.CanVisualAlert = m_settingTab.IsLyncVisualAlert;

            // The visual-alert flags of both softphone controls are set just above, so refreshing
            // after them makes the new values take effect.
            m_skypeIMControl.RefreshVisualAlert();
            m_lyncIMControl.RefreshVisualAlert();

            this.InitialLandlineRinger();

            this.ResetToDefaultMode(true);
        }

     

        /// <summary>
        /// Drives the PC-line ring cadence: each tick flips between RING_OFF and RING_ON. On an
        /// off-phase, with announce enabled and the headset away from the base, it can open the
        /// caller-id announce session and then start the announcement for the oldest waiting
        /// softphone caller. The timer stops itself once the ringer is stopped or no softphone
        /// control is waiting.
        /// </summary>
        private void m_ringTimer_Tick(object sender, EventArgs e)
        {
            if (m_statusCollection.IsStopPlayRinnger)
            {
                this.m_ringTimer.Enabled = false;
                return;
            }

            // Only softphone entries keep this ringer alive. A list holding only m_PSTN_IMControl
            // stops the timer just as an empty list does.
            if (m_statusCollection.m_IncomingOrderList.Count == 0 ||
                (m_statusCollection.m_IncomingOrderList.IndexOf(m_skypeIMControl)<0 && 
                m_statusCollection.m_IncomingOrderList.IndexOf(m_lyncIMControl) < 0))
            {
                this.m_ringTimer.Enabled = false;
                return;
            }

            if (m_statusCollection.m_IsRinging)
            {

                m_statusCollection.m_IsRinging = false;
                m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_OFF);
                if (m_statusCollection.AllowVAVROnSkypeLyncInComing)
                {
                    // Announcing requires that announcing is allowed, that caller-id announcing is
                    // on for a softphone, and that the headset has left the base.
                    if ((m_settingTab.AllowAnnounceSkypeCallerId || m_settingTab.AllowAnnounceLyncCallerId) && m_statusCollection.m_isHeadSetLeaveBase)
                    {
                        if (m_statusCollection.m_isVA_Announce_Broken == false && m_statusCollection.m_isVA_Announce_Session_Cmd_Sent == false &&
                                m_statusCollection.m_IncomingOrderList.Count > 0 &&
                                m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl)
                        {
                            logger.Debug("Send Start_VA_Anouncement_Session to Base");
                            // The flag is set before the start request, so later ticks do not send
                            // it again while waiting.
                            m_statusCollection.m_isVA_Announce_Session_Cmd_Sent = true;

                            //Judge whether the headset is connected to base quickly by using 0x03 response of the headset to the command 0x22.
                            m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_START_IND(m_statusCollection.m_currentHeadsetId);
                            // This wait runs on the UI thread and blocks the tick. It is passed
                            // the m_should_Announce_CallerId condition, with spans of 500 ms and 1
                            // ms.
                            VelvoNix.Common.Waiter.WaitForCondition(() => m_statusCollection.m_should_Announce_CallerId, TimeSpan.FromMilliseconds(500), TimeSpan.FromMilliseconds(1));
                        }

                        // This check is evaluated right after the wait. If the session has not
                        // confirmed yet, this tick stays a plain RING_OFF, and later off-phases
                        // try again as long as the flags allow.
                        if (m_statusCollection.m_isVA_Announce_Broken == false && m_statusCollection.m_should_Announce_CallerId &&
                                m_statusCollection.m_IncomingOrderList.Count > 0 &&
                                m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl && m_vaController.IsPlaying()==false)
                        {
                            logger.Debug("Start voice announce");
                            // Cleared first, as for a landline caller, so later rings do not repeat it.
                            m_statusCollection.m_should_Announce_CallerId = false;

                            m_vaController.Prepare2();
                            m_controller.SEND_PC_VOICE_ANNOUNCE_START_IND(m_statusCollection.m_currentHeadsetId);

                            // m_SayCallFromTimer at 1 ms runs on the next timer pass. m_IsRinging
                            // stays false, so the tick 400 ms later takes the else branch, sends
                            // RING_ON, and goes back to 2000 ms.
                            m_SayCallFromTimer.Interval = 1;
                            m_SayCallFromTimer.Enabled = true;

                            m_ringTimer.Interval = 400;
                            return;
                        }
                    }
                }
            }
            else
            {
                // This is the on-phase. After RING_ON, every later tick uses 2000 ms until the
                // announce path shortens the interval again.
                if (m_ringTimer.Enabled)
                {
                    m_statusCollection.m_IsRinging = true;

                    m_controller.SEND_PC_RING_IND(BranoRo.RING_STATUS.RING_ON);

                    m_ringTimer.Interval = 2000;
                }
            }
        }

        /// <summary>
        /// Pressing Enter in m_recentCB dials, as if m_dialBtn had been clicked.
        /// </summary>
        private void m_recentCB_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.m_dialBtn_Click(m_dialBtn, EventArgs.Empty);
            }
        }
    }
}
