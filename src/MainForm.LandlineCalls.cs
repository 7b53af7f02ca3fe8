/*
 * Keeps the main window's landline (PSTN) and PC-line call display in step with status indications
 * from the base, and handles the hold/resume, dial-pad and flash buttons. Status changes arrive
 * through PC_CALL_STATUS_IND_PSTN and PC_CALL_STATUS_IND_PC_LINE. These update shared state in
 * m_statusCollection, such as the active line, the connected flags and the durations, and they
 * switch timers such as m_durationCounter, m_cleanerTimer and m_autoUnMuteHeadset on or off.
 * UpdateDeviceStatus turns the base status snapshot into volume, mute and headset displays. Button
 * handlers ignore clicks until mode or headset status text is present, then send requests through
 * m_controller. Button Tag values "0" and "1" act as state that several handlers read and write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Microsoft.DirectX.DirectSound;
using VelvoNix.ButtonCtrl;
using VelvoNix.ImControl;
using VelvoNix.Properties;
using VelvoNix.SettingControl;
using VelvoNix.VRControl;
using BranoRo;

namespace VelvoNix
{
    public partial class MainForm : Form
    {
        #region Internal Function
        /// <summary>
        /// Passes the contact values straight to the VR message form without checking them.
        /// </summary>
        private void UpdateVRMessageForm(string[] values) {
            m_VRMessageForm.SetPhoneContact(values);
        }
        /// <summary>
        /// Asks for call status at indices 0 to 3 in that order, pausing 200 ms between requests,
        /// so the calling thread is blocked for about 600 ms in total.
        /// </summary>
        private void GetActiveStatus() {
            m_controller.SEND_PC_CALL_STATUS_REQ(0);
            Thread.Sleep(200);
            m_controller.SEND_PC_CALL_STATUS_REQ(1);
            Thread.Sleep(200);
            m_controller.SEND_PC_CALL_STATUS_REQ(2);
            Thread.Sleep(200);
            m_controller.SEND_PC_CALL_STATUS_REQ(3);
        }
        /// <summary>
        /// Blocks the calling thread for 3 seconds before clearing the flag, so the skip flag stays
        /// set for at least that long after this method starts.
        /// </summary>
        private void ChangeSkipPCCALLSTATUSIND2() {
            System.Threading.Thread.Sleep(3000);
            m_statusCollection.m_skip_PC_CALL_STATUS_IND2 = false;
        }
        /// <summary>
        /// Derives the displayed state from m_baseStatus: speaker volume from the current headset's
        /// slot, mic volume from the mode, and the mute images and Tag flags, the lifter-mode flag
        /// and the headset status text. The Tag values 1 (muted) and 0 set here are read later by
        /// m_autoUnMuteHeadset_Tick and m_flashBtn_Click.
        /// </summary>
        private void UpdateDeviceStatus() {
            m_modeName.Text = ConvertModeToString(m_statusCollection.m_baseStatus.mode);

            // Any headset id other than 1 reads headset 2's volume, including an id of 0.
            if (m_statusCollection.m_currentHeadsetId == 1)
            {
                m_statusCollection.m_currentHeadsetVolume = m_statusCollection.m_baseStatus.headset1_spk_vol;
            }
            else
            {
                m_statusCollection.m_currentHeadsetVolume = m_statusCollection.m_baseStatus.headset2_spk_vol;
            }

            // The mic volume source depends on the mode: PSTN, LIFTER, or the shared USB value for
            // both USB modes. For any other mode the stored mic volume is left as it was.
            if (m_statusCollection.m_baseStatus.mode == MODE.PSTN) {
                m_statusCollection.m_currentMicVolume = m_statusCollection.m_baseStatus.bs_pstn_mic_vol;
            } else if (m_statusCollection.m_baseStatus.mode == MODE.LIFTER) {
                m_statusCollection.m_currentMicVolume = m_statusCollection.m_baseStatus.bs_rhl_mic_vol;
            } else if (m_statusCollection.m_baseStatus.mode == MODE.USB_PSTN || m_statusCollection.m_baseStatus.mode == MODE.USB_LIFTER) {
                m_statusCollection.m_currentMicVolume = m_statusCollection.m_baseStatus.bs_usb_mic_vol;
            }
            // The increment is stored in m_statusCollection, not only in the shown text, so the
            // current values sit one above the base's raw values: a raw volume of 4 is kept and
            // shown as 5.
            m_statusCollection.m_currentMicVolume++;
            m_statusCollection.m_currentHeadsetVolume++;
            m_micVolume.Text = m_statusCollection.m_currentMicVolume.ToString();
            m_speakerVolume.Text = m_statusCollection.m_currentHeadsetVolume.ToString();
            // Mic mute is shown only when the muted headset equals the current headset id. Tag 1
            // marks muted, and the auto-unmute tick reads it.
            if (m_statusCollection.m_baseStatus.mic_muted_headsets == m_statusCollection.m_currentHeadsetId) {
                m_micBtn.Image = Resources.New_HS_Mic;
                m_micVolume.ForeColor = Color.Gray;
                m_micBtn.Tag = 1;
            } else {
                m_micBtn.Image = Resources.New_HS_MIC_On;
                m_micVolume.ForeColor = Color.FromArgb(6, 122, 180);
                m_micBtn.Tag = 0;
            }

            // Speaker mute is shown when any headset is speaker-muted (non-zero), not only the
            // current one.
            if (m_statusCollection.m_baseStatus.spk_muted_headsets != 0) {
                m_speakerBtn.Image = Resources.New_HS_Off;
                m_speakerVolume.ForeColor = Color.Gray;
                m_speakerBtn.Tag = 1;
            } else {
                m_speakerBtn.Image = Resources.New_HS_On;
                m_speakerVolume.ForeColor = Color.FromArgb(6, 122, 180);
                m_speakerBtn.Tag = 0;
            }

            // Both lifter modes set the lifter flag, but only plain LIFTER replaces the mode name.
            // USB_LIFTER keeps the text from ConvertModeToString.
            if (m_statusCollection.m_baseStatus.mode == MODE.LIFTER || m_statusCollection.m_baseStatus.mode == MODE.USB_LIFTER) {
                m_statusCollection.m_isLifterMode = true;
                if (m_statusCollection.m_baseStatus.mode == MODE.LIFTER) {
                    m_modeName.Text = Resources.LifterModeDescription;
                }
            } else {
                m_statusCollection.m_isLifterMode = false;
            }
            // If it is paring or headset 
            if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_PAIRING) {
                m_headsetStatus.Text = Resources.HeadsetPairing;
                m_hsImg.Image = Resources.New_Headset_Off;
                m_activeHeadsetId.ForeColor = Color.Gray;
                m_activeHeadsetId.Text = "0";
            } else if (m_statusCollection.m_baseStatus.paired_headsets == 0) {
                m_headsetStatus.Text = Resources.HeadsetNotRegistered;
                m_hsImg.Image = Resources.New_Headset_Off;
                m_activeHeadsetId.ForeColor = Color.Gray;
                m_activeHeadsetId.Text = "0";
            }
            // If the status text is still empty, for example when neither branch above applied on
            // a first update, the current headset's status is requested. Text left over from an
            // earlier update suppresses the request.
            if (string.IsNullOrEmpty(m_headsetStatus.Text)) {
                m_controller.SEND_PC_HEADSET_STATUS_REQ(m_statusCollection.m_currentHeadsetId);
            }
        }
        /// <summary>
        /// Handles a landline status change. LINE_FREE builds the call-ended message, resets
        /// durations, logs a live-dialed call as outgoing, clears the display unless an incoming
        /// call is waiting, stops the duration counter, may show the end message, and releases the
        /// landline as active line. LINE_CONNECTED marks the line connected, shows on-call text,
        /// logs an answered incoming call or starts an auto dial, and starts the duration counter
        /// or restores the hold controls. Any other status only clears the connected flag. Every
        /// path re-enables m_autoUnMuteHeadset.
        /// </summary>
        private void PC_CALL_STATUS_IND_PSTN(CALL_STATUS status) {
            // Close popup window
            m_popupForm.Idle();
            // The flag is cleared for every status and set again only in the LINE_CONNECTED
            // branch, so any other status counts as disconnected.
            m_statusCollection.m_isPSTNLineConnected = false;
            if (status == CALL_STATUS.LINE_FREE) {
                // Clean FirstCallerName and FirstCallerNumberType, when call is ended.
                m_statusCollection.FirstCallerName = string.Empty;
                m_statusCollection.FirstCallerNumberType = string.Empty;
                string message = string.Empty;
                m_recentCB.Text = string.Empty;
                // When CallNumber holds a phone-type label such as home or mobile instead of
                // digits, it is shown as is. The caller name has the incoming and calling prefixes
                // stripped in both branches.
                if (m_PSTN_IMControl.CallNumber.Equals(Resources.PhoneNodeHome, StringComparison.InvariantCultureIgnoreCase) ||
                        m_PSTN_IMControl.CallNumber.Equals(Resources.PhoneNodeMobile, StringComparison.InvariantCultureIgnoreCase) ||
                        m_PSTN_IMControl.CallNumber.Equals(Resources.PhoneNodeOffice, StringComparison.InvariantCultureIgnoreCase) ||
                        m_PSTN_IMControl.CallNumber.Equals(Resources.PhoneNodeOther, StringComparison.InvariantCultureIgnoreCase) ||
                        m_PSTN_IMControl.CallNumber.Equals(Resources.PhoneNodeWork, StringComparison.InvariantCultureIgnoreCase)) {
                    message = Resources.CALL_ENDED + "\n" + m_PSTN_IMControl.CallerName.Replace(Resources.IncomingCall, string.Empty).Replace(Resources.CallingNumber, string.Empty).Trim() + "\n" + m_PSTN_IMControl.CallNumber;
                } else {
                    string formatPhoneNumber = ConstVariable.FormatNumber(m_PSTN_IMControl.CallNumber);
                    // Keeps the last 18 characters: a 20-character formatted number loses its
                    // first two.
                    formatPhoneNumber = formatPhoneNumber.Length > 18 ? formatPhoneNumber.Substring(formatPhoneNumber.Length - 18) : formatPhoneNumber;
                    message = Resources.CALL_ENDED + "\n" + m_PSTN_IMControl.CallerName.Replace(Resources.IncomingCall, string.Empty).Replace(Resources.CallingNumber, string.Empty).Trim() + "\n" + formatPhoneNumber;
                }
                // when receive line free, clear the call count down
                m_statusCollection.m_wholeDuration = 0;
                m_statusCollection.m_duration = 0;
                // A live-dialed call is logged as outgoing only when it ends. With a name shown, a
                // type label is turned back into the contact's number first. Without one, the log
                // gets at most the first 32 characters while the predial history gets the full
                // text.
                if (m_statusCollection.m_isLiveDial) {
                    m_statusCollection.m_isLiveDial = false;
                    if (!string.IsNullOrEmpty(m_personName.Text.Trim())) {
                        string converPhoneName = PhoneTypeToNumber(m_personName.Text.Trim(), m_phoneNumber.Text.Trim());
                        m_historyLogView.AddOutgoingLog(converPhoneName, m_personName.Text.Trim());
                        InsertToPredialHistory(converPhoneName);
                    } else {
                        m_historyLogView.AddOutgoingLog(m_phoneNumber.Text.Substring(0, m_phoneNumber.Text.Length > 32 ? 32 : m_phoneNumber.Text.Length));
                        InsertToPredialHistory(m_phoneNumber.Text);
                    }
                }

                // While an incoming call is pending, the display, popup and call button are left
                // alone for that call.
                if (!m_statusCollection.m_hasIncomingCall) {
                    m_personName.Text = string.Empty;
                    m_phoneNumber.Text = string.Empty;
                    m_landlineLcdBoard.Text = string.Empty;
                    // close the popup form
                    m_popupForm.Hide();
                    m_PSTN_IMControl.HideBG();
                    // change the drop button back to call button
                    SetDropBtnToCallBtn();
                }
                m_statusCollection.m_isCountingCallDuration = false;
                // disable timer
                m_durationCounter.Enabled = false;
                m_statusCollection.m_allowToggle = false;

                // m_ShowCallEnd is one-shot and is cleared here. The cleaner timer is enabled once
                // the message is up; other handlers treat a running cleaner timer as a sign that a
                // passing message is on screen and blank it before writing.
                if (m_statusCollection.m_ShowCallEnd) {
                    m_statusCollection.m_ShowCallEnd = false;
                    m_personName.Text = Resources.CALL_ENDED;
                    m_landlineLcdBoard.Text = message;
                    m_PSTN_IMControl.ShowMessage(m_landlineLcdBoard.Text);
                    // begin the timer
                    m_cleanerTimer.Enabled = true;
                }
                // Releases the active line only if it was the landline; an active Skype or Lync
                // line is kept.
                if (m_statusCollection.m_CurrentActiveLine == m_PSTN_IMControl) {
                    m_statusCollection.m_CurrentActiveLine = null;
                }

                m_landlineLabel.Image = Resources.New_HS_Off;
                // Update p2p UI
                m_PSTN_IMControl.Invalidate();
            } else if (status == CALL_STATUS.LINE_CONNECTED) {
                m_statusCollection.m_isVA_Announce_Session_Cmd_Sent = false;
                m_PSTN_IMControl.HeadsetIsReady();
                m_statusCollection.m_isPSTNLineConnected = true;
                // A message left up under the cleaner timer would otherwise be copied into the
                // control below as the new call's caller name and number.
                if (m_cleanerTimer.Enabled) {
                    //Bugzilla #2430
                    m_cleanerTimer.Enabled = false;
                    //Clear the screen before displaying the duration timer
                    m_personName.Text = string.Empty;
                    m_phoneNumber.Text = string.Empty;
                    m_landlineLcdBoard.Text = string.Empty;
                }
                // Copies whatever the display fields hold into the control, so a call that
                // connects with nothing shown gets the generic on-call text.
                m_PSTN_IMControl.CallerName = m_personName.Text;
                m_PSTN_IMControl.CallNumber = m_phoneNumber.Text;
                // && binds tighter than ||, so this reads as "name and number both empty, or plain
                // LIFTER mode".
                if (string.IsNullOrEmpty(m_PSTN_IMControl.CallerName) && string.IsNullOrEmpty(m_PSTN_IMControl.CallNumber) || m_statusCollection.m_baseStatus.mode == MODE.LIFTER) {
                    //Set label "ON CALL..."
                    m_PSTN_IMControl.ShowMessage(Resources.SoftPhoneOnCall);
                } else {
                    // While m_disappearTimer runs, the LCD text is still current and is shown as
                    // is; otherwise the control switches to its on-call-with message.
                    if (m_disappearTimer.Enabled) {
                        m_PSTN_IMControl.ShowMessage(m_landlineLcdBoard.Text);
                    } else {
                        m_PSTN_IMControl.ChangeMessageToOnCallWith();
                    }
                }

                m_holdBtn.Text = VelvoNix.Properties.Resources.PSTN_HOLD_BTN;
                // A stored m_incomingObj means this connect answers an incoming call, which is
                // logged here. Otherwise GoDial runs only when neither the settings panel nor the
                // softphone panel sits at Left 0, auto call is allowed, the dial buffer has text
                // and its Tag is "0".
                if (m_incomingObj != null) {
                    m_historyLogView.AddIncomingLog(m_incomingObj.CallerName, m_incomingObj.CallNumber, false);
                } else if (m_settingTabPanel.Left != 0 && m_softPhonePanel.Left != 0 && m_statusCollection.m_AllowAutoCall && !string.IsNullOrEmpty(m_recentCB.Text.Trim()) && m_recentCB.Tag.ToString().Equals("0")) {
                    GoDial();
                }
                // activate the call duration timer
                // Fix bugzilla ID 2238,  
                // initiate the count down timer
                if (!m_durationCounter.Enabled) {
                    m_durationCounter.Enabled = false;
                    m_statusCollection.m_duration = 0;
                    m_statusCollection.m_wholeDuration = 0;

                    if (m_incomingObj != null) {
                        // For incoming call
                        m_durationCounter.Interval = 1000;
                    } else if (m_recentCB.Text.Length > 0 && m_recentCB.Tag.ToString().Equals("0")) {
                        // For Live Dial
                        m_durationCounter.Interval = 2000 + m_recentCB.Text.Length * 250;
                    } else {
                        // For incoming call
                        m_durationCounter.Interval = 1000;
                    }
                    m_durationCounter.Enabled = true;
                } else {
                    m_holdBtn.Text = Resources.PSTN_HOLD_BTN;
                    m_popupForm.ToPauselabel();
                    m_PSTN_IMControl.ToHoldlabel();
                    m_holdBtn.Tag = 0;
                    m_endCalltimer.Enabled = false;
                }
                // Cleared so a later connect is not logged again as this incoming call.
                m_incomingObj = null;

                //Update the label of mode name
                m_modeName.Text = ConvertModeToString(m_statusCollection.m_baseStatus.mode);
                // Runs on every connect, including one that returns from hold, so the call button
                // always becomes the drop button.
                SetCallBtnToDropBtn();
            }
            m_autoUnMuteHeadset.Enabled = true;
        }

        /// <summary>
        /// Handles a PC-line status change. On LINE_FREE it ends calls on the active softphone. If
        /// the landline is active, it ends only a softphone with a routing call. With no active
        /// line, it ends both softphones if the line went free within 1.5 s of connecting. In every
        /// LINE_FREE case it then enables the PC-line ringer timer. On LINE_CONNECTED it records
        /// the off-hook time and lights the labels when the active softphone has a call. The second
        /// parameter is not read here.
        /// </summary>
        private void PC_CALL_STATUS_IND_PC_LINE(CALL_STATUS status, CALL_STATUS pstn_status) {
            // Set for every status, so only LINE_CONNECTED leaves it true. AnswerPC_LINE reads
            // this flag.
            m_statusCollection.m_isPCLineConnected = (status == CALL_STATUS.LINE_CONNECTED);
            if (status == CALL_STATUS.LINE_FREE) {
                // When current interface is Skype
                if (m_statusCollection.m_CurrentActiveLine == m_skypeIMControl) {
                    // Whether there is an incoming call, all outgoing and ongoing calls will be end.
                    m_skypeIMControl.EndAllCall();
                    m_statusCollection.m_startedSkypeCallList.Clear();
                    m_skypeLabel.Image = Resources.New_HS_Off;
                    // Reset the status
                    m_statusCollection.m_CurrentActiveLine = null;
                } else if (m_statusCollection.m_CurrentActiveLine == m_lyncIMControl) {
                    // Whether there is an incoming call, all outgoing and ongoing calls will be end.
                    m_lyncIMControl.EndAllCall();
                    m_statusCollection.m_startedLyncCallList.Clear();
                    m_lyncLabel.Image = Resources.New_HS_Off;
                    // Reset the status
                    m_statusCollection.m_CurrentActiveLine = null;
                } else if (m_statusCollection.m_CurrentActiveLine == m_PSTN_IMControl) {
                    //Fix bug: "Incoming call comes in, then the PSTN call became ON HOLD WITH INCOMING SKYPE ALLOW ME TO CALL WAITING. when user reject the skype call in 1/2s, the PSTN call cannot connect again"         
                    if (m_skypeIMControl.HasRoutingCall) {
                        //Whether there is an incoming call, all outgoing and ongoing calls will be end.
                        m_skypeIMControl.EndAllCall();
                        m_statusCollection.m_startedSkypeCallList.Clear();
                    } else if (m_lyncIMControl.HasRoutingCall) {
                        // Whether there is an incoming call, all outgoing and ongoing calls will be end.
                        m_lyncIMControl.EndAllCall();
                        m_statusCollection.m_startedLyncCallList.Clear();
                    }
                } else {
                    //Bugzilla#2345: Hookspull command confused the state of Offline, Connect, Free finally change the state to free because the invoking is too soon.
                    if (m_statusCollection.OffHookTime.AddSeconds(1.5) > DateTime.Now) {
                        //Whether there is an incoming call, all outgoing and ongoing calls will be end.
                        try {
                            m_skypeIMControl.EndAllCall();
                            m_statusCollection.m_IncomingOrderList.Remove(m_skypeIMControl);
                        } catch (Exception ex) {
                            logger.Error(ex.Message, ex);
                        }

                        m_statusCollection.m_startedSkypeCallList.Clear();
                        m_skypeLabel.Image = Resources.New_HS_Off;
                        // Reset the status
                        m_statusCollection.m_CurrentActiveLine = null;

                        try {
                            m_lyncIMControl.EndAllCall();
                            m_statusCollection.m_IncomingOrderList.Remove(m_lyncIMControl);
                        } catch (Exception ex) {
                            logger.Error(ex.Message, ex);
                        }
                        m_statusCollection.m_startedLyncCallList.Clear();
                        m_lyncLabel.Image = Resources.New_HS_Off;
                        // Reset the status
                        m_statusCollection.m_CurrentActiveLine = null;

                        logger.Debug("===================On/Off Hook in a short time. ==============================");

                    }
                }
                // Enabled on every LINE_FREE, whichever branch above ran.
                m_PlayPcLineRingerTimer.Enabled = true;
            } else if (status == CALL_STATUS.LINE_CONNECTED) {
                m_statusCollection.OffHookTime = DateTime.Now;
                m_statusCollection.m_isVA_Announce_Session_Cmd_Sent = false;
                if (m_statusCollection.m_CurrentActiveLine == m_skypeIMControl && m_skypeIMControl.IsHaveCall()) {
                    m_skypeLabel.Image = Resources.New_HS_On;
                    m_hsImg.Image = Resources.New_Headset_On;
                    m_activeHeadsetId.ForeColor = Color.FromArgb(6, 122, 180);
                } else if (m_statusCollection.m_CurrentActiveLine == m_lyncIMControl && m_lyncIMControl.IsHaveCall()) {
                    m_lyncLabel.Image = Resources.New_HS_On;
                    m_hsImg.Image = Resources.New_Headset_On;
                    m_activeHeadsetId.ForeColor = Color.FromArgb(6, 122, 180);
                }
            }

            // Remembers the last non-landline active line. When the current line is the PSTN
            // control the old value stays; otherwise it is overwritten, with null too.
            m_statusCollection.m_lastActiveLineWhenToggledByBase = m_statusCollection.m_CurrentActiveLine != m_PSTN_IMControl ? m_statusCollection.m_CurrentActiveLine : m_statusCollection.m_lastActiveLineWhenToggledByBase;
            m_autoUnMuteHeadset.Enabled = true;
        }

        /// <summary>
        /// Only while the PC line is connected, works through the incoming order list from the
        /// front. It asks each softphone control to answer and stops at the first that does,
        /// leaving that entry in the list. An entry that answers nothing is removed and the next
        /// one tried. An entry that is neither control stops the loop without being removed.
        /// </summary>
        private void AnswerPC_LINE() {
            if (m_statusCollection.m_isPCLineConnected) {
                while (m_statusCollection.m_IncomingOrderList.Count > 0) {
                    object entity = m_statusCollection.m_IncomingOrderList[0];
                    if (entity == m_skypeIMControl) {
                        if (m_skypeIMControl.Answer_Call_IF_Existance()) {
                            break;
                        }
                    } else if (entity == m_lyncIMControl) {
                        if (m_lyncIMControl.Answer_Call_IF_Existance()) {
                            break;
                        }
                    } else {
                        break;
                    }
                    m_statusCollection.m_IncomingOrderList.Remove(entity);
                }
            }
        }
        #endregion

        #region Buttons Event Handler

        /// <summary>
        /// holdBtn click event
        /// </summary>
        /// <param name="sender">trigger</param>
        /// <param name="e">arguments</param>
        private void m_holdBtn_Click(object sender, EventArgs e) {
            // Both texts empty means no device status has arrived yet, so the click is ignored;
            // the dial pad uses the same guard.
            if (string.IsNullOrEmpty(m_modeName.Text) && string.IsNullOrEmpty(m_headsetStatus.Text)) {
                return;
            }

            // With any caller-ID announcement enabled, the click first cancels a running
            // announcement and its timers.
            if (m_settingTab.AllowAnnouncePstnCallerId || m_settingTab.AllowAnnounceSkypeCallerId || m_settingTab.AllowAnnounceLyncCallerId) {
                // Fix BUG #11341, VA announce "Lync:CALLER XXXXXXX," when user clicked HOLD
                m_statusCollection.m_isVA_Announce_Broken = true;
                m_SayCallFromTimer.Enabled = false;
                m_lyncIMControl.setLyncVoiceStatus(false);
                m_skypeIMControl.setSkypeVoiceStatus(false);

                // Since the head will have a timer check whether to update the VR or VA to the base if the
                // incoming call timer is started. So here must disable this timer,
                // Otherwise when current call log in history is end, and new incomming call,
                // the timer will still check the VR/VR status.
                m_incomingVRVATimer.Enabled = false;

                // When an announce session is open, the return makes this click only end the
                // announcement; a second click is needed to hold or answer.
                if (m_statusCollection.m_isVA_Announce_Session_Cmd_Sent) {
                    m_vaController.StopPlaySound();
                    m_voiceCtrl_VR_Form.Stop();
                    m_statusCollection.m_VoiceActionType = VR_Action_Type.MuteButtonClicked;
                    // Base only accpect END IND after sending ANNOUNCE SESSION REQ
                    m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
                    return;
                }
            }

            // Sepcial for: PSTN call is ongoing and incoming PSTN call(Answer the incoming call here)
            m_statusCollection.m_hasCallWaiting = false;
            Button btn = sender as Button;
            // Answer the call
            if (m_statusCollection.m_hasIncomingCall) {
                if (m_ringerPlayer != null) {
                    m_ringerPlayer.Stop();
                }
                //Fixed Bugzilla bug, seems base does not mute the ringer, so add in 
                m_controller.SEND_PC_RINGER_MUTE_REQ_T(BOOL.CMW_TRUE);
                btn.Enabled = false;
                m_popupForm.DisableMuteButton();
                m_PSTN_IMControl.DisableMuteButton();
                return;
            }
            if (btn != null) {
                // Tag "0" means the call is not held, so the click holds it, switches the labels
                // to resume, sets Tag 1 and starts m_endCalltimer. Any other Tag resumes.
                if (btn.Tag.ToString().Equals("0")) {
                    // PSTN hold
                    OnHookNonDefaultHeadset();

                    m_controller.SEND_PC_HOLD_LINE_REQ_T(m_statusCollection.m_currentHeadsetId, 0);
                    // Update the UI
                    btn.Text = Resources.ResumeBtn;
                    m_popupForm.ToResumeLabel();
                    m_PSTN_IMControl.ToResumeLabel();
                    btn.Tag = 1;
                    m_PSTN_IMControl.ChangeMessageToOnHoldWith();
                    m_landlineLabel.Image = Resources.New_HS_Off;
                    m_endCalltimer.Enabled = true;

                } else {
                    // Resume the call
                    if (!m_statusCollection.m_isHeadSetLeaveBase) {
                        return;
                    }
                    // Release the last active status
                    OnHookNonDefaultHeadset();
                    //Bugzilla bug #2189
                    m_autoUnMuteHeadset.Enabled = true;
                    // For comfortview, use PP_USB_PSTN_TOGGLE
                    if (m_statusCollection.m_allowToggle
                        && (m_statusCollection.m_baseStatus.mode == MODE.USB_PSTN || m_statusCollection.m_baseStatus.mode == MODE.USB_LIFTER)) {
                        m_statusCollection.m_ToggledBySoftware = true;
                        m_controller.SEND_PC_TOGGLE_LINE_REQ();
                    } else {
                        //For MARS, use HS_OFFHOOK_REQ hook pull command
                        if (m_statusCollection.m_baseStatus.mode != MODE.PSTN && m_statusCollection.m_baseStatus.mode != MODE.LIFTER) {
                            m_controller.SEND_PC_MODE_REQ(MODE.PSTN);
                            // The mode request goes out before the off-hook request, with a 100 ms
                            // pause between them.
                            Thread.Sleep(100);
                        }
                        m_controller.SEND_PC_HS_OFFHOOK_REQ(m_statusCollection.m_currentHeadsetId);
                    }
                    m_endCalltimer.Enabled = false;
                    btn.Text = Resources.PSTN_HOLD_BTN;
                    m_popupForm.ToPauselabel();
                    m_PSTN_IMControl.ToHoldlabel();
                    btn.Tag = 0;
                    // The landline becomes the active line as soon as the resume request is sent.
                    m_statusCollection.m_CurrentActiveLine = m_PSTN_IMControl;
                }
                btn.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// A dial-buffer Tag of "1" means its text is replaced by the next key: the text is cleared
        /// and Tag set to 0. For example, a buffer holding "5551234" with Tag 1 becomes "9" after
        /// pressing 9.
        /// </summary>
        private void PrepareBufferDisplay() {
            if (m_recentCB.Tag.ToString().Equals("1")) {
                m_recentCB.Text = string.Empty;
                m_recentCB.Tag = 0;
            }
        }

        /// <summary>
        /// Runs once per enabling because it disables itself first; the call-status handlers and
        /// resume enable it. An unmute is sent only for a control whose Tag is "1", which
        /// UpdateDeviceStatus sets when that side is muted.
        /// </summary>
        private void m_autoUnMuteHeadset_Tick(object sender, EventArgs e) {
            m_autoUnMuteHeadset.Enabled = false;
            // Auto unmute headset
            if (m_micBtn.Tag.ToString().Equals("1")) {
                m_controller.SEND_PC_HS_UNMUTE_REQ(m_statusCollection.m_currentHeadsetId);
            }
            if (m_speakerBtn.Tag.ToString().Equals("1")) {
                m_controller.SEND_PC_HS_SPK_UNMUTE_REQ_T(m_statusCollection.m_currentHeadsetId);
            }
            // Fix bugzilla bug #2044, when Say Call From is speeding, micBtn is hide.
            if (m_statusCollection.SayCallConnected) {
                // Has the same effect as clearing the flag unconditionally.
                m_statusCollection.SayCallConnected = false;
            }
        }

        #region Button Click Events

        /// <summary>
        /// Handle dial pad button click event
        /// </summary>
        /// <param name="sender">trigger</param>
        /// <param name="e">arguments</param>
        private void button31_Click(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(m_modeName.Text) && string.IsNullOrEmpty(m_headsetStatus.Text)) {
                return;
            }

            // In lifter mode keys are not dialed. The lifter captions are shown instead, and the
            // cleaner timer is turned off and on, which restarts its countdown.
            if (m_statusCollection.m_isLifterMode) {
                m_personName.Text = Resources.LifterModeCaption1;
                m_phoneNumber.Text = Resources.LifterModeCaption2;
                m_landlineLcdBoard.Text = Resources.LifterModeCaption1 + "\n" + Resources.LifterModeCaption2;
                m_cleanerTimer.Enabled = false;
                m_cleanerTimer.Enabled = true;
                return;
            }

            // Blanks a passing message before the key is shown.
            if (m_cleanerTimer.Enabled) {
                m_cleanerTimer.Enabled = false;
                m_personName.Text = string.Empty;
                m_phoneNumber.Text = string.Empty;
                m_landlineLcdBoard.Text = string.Empty;
            }
            Button btn = sender as Button;
            if (btn != null) {
                PrepareBufferDisplay();
                string btnKey = string.Empty;
                byte btnTag = byte.Parse(btn.Tag.ToString());
                if (btnTag == 10) {
                    btnKey = "*";
                } else if (btnTag == 11) {
                    btnKey = "#";
                } else {
                    btnKey = btnTag.ToString();
                }
                LiveDial(btnKey);
            }
        }
        /// <summary>
        /// Turns a phone-type label into the contact's actual number. If the name, after the
        /// calling prefix is stripped, and the value are both present and the value is one of the
        /// labels, the phone book is searched. Office maps to the Work node. Otherwise the value is
        /// returned unchanged, for example a name with the value "Mobile" yields that contact's
        /// mobile number.
        /// </summary>
        private string PhoneTypeToNumber(string contactName, string numberValue) {
            contactName = contactName.Replace(Resources.CallingNumber, string.Empty).Trim();
            if (!string.IsNullOrEmpty(contactName) && !string.IsNullOrEmpty(numberValue)) {
                if (numberValue.Equals(Resources.PhoneNodeOffice, StringComparison.InvariantCultureIgnoreCase)) {
                    return m_phoneBookTreeView.GetPhoneContactNumber(contactName, Resources.PhoneNodeWork);
                } else if (numberValue.Equals(Resources.PhoneNodeOther, StringComparison.InvariantCultureIgnoreCase)) {
                    return m_phoneBookTreeView.GetPhoneContactNumber(contactName, Resources.PhoneNodeOther);
                } else if (numberValue.Equals(Resources.PhoneNodeMobile, StringComparison.InvariantCultureIgnoreCase)) {
                    return m_phoneBookTreeView.GetPhoneContactNumber(contactName, Resources.PhoneNodeMobile);
                } else if (numberValue.Equals(Resources.PhoneNodeHome, StringComparison.InvariantCultureIgnoreCase)) {
                    return m_phoneBookTreeView.GetPhoneContactNumber(contactName, Resources.PhoneNodeHome);
                }
            }
            return numberValue;
        }
        /// <summary>
        /// Send DTMF key 
        /// </summary>
        /// <param name="key">key value</param>
        private void LiveDial(string key) {
            key = key.Length > 32 ? key.Substring(0, 32) : key;
            // In the conversation, the live dial use P2P box to show the pressed key ASAP.
            if (m_statusCollection.m_isPSTNLineConnected) {
                if (m_statusCollection.m_isLifterMode) {
                    // In the lift handset mode, the live dial is not invaild
                    return;
                }
                string contactName = string.Empty;
                // for original caller is hidden or original caller click first key in the middle of call
                if (string.IsNullOrEmpty(m_phoneNumber.Text)) {
                    // An empty number at the first key marks the call as live-dialed, so LINE_FREE
                    // will log it as outgoing.
                    m_statusCollection.m_isLiveDial = true;
                }
                // With pending caller names, only the first entry in the dictionary's enumeration
                // order is used, then all are cleared. In this branch the pressed key is not added
                // to the shown number but is still sent as DTMF.
                if (m_statusCollection.m_PendingCallerName.Keys.Count > 0) {
                    foreach (string numKey in m_statusCollection.m_PendingCallerName.Keys) {
                        contactName = m_statusCollection.m_PendingCallerName[numKey];
                        m_personName.Text = contactName;
                        m_phoneNumber.Text = m_phoneBookTreeView.GetContactTypeName(numKey,contactName);
                        break;
                    }
                    m_statusCollection.m_PendingCallerName.Clear();
                } else {
                    // display the pressed key into main screen
                    m_phoneNumber.Text = PhoneTypeToNumber(m_personName.Text.Trim(), m_phoneNumber.Text.Trim()) + key;
                    // Match the phone node even input or set firstly
                    contactName = m_phoneBookTreeView.GetContactName(m_phoneNumber.Text);
                    // GetContactName returns the number itself when no contact matches, which is
                    // treated as no name.
                    contactName = contactName.Equals(m_phoneNumber.Text,StringComparison.InvariantCultureIgnoreCase) 
                                ? string.Empty : contactName;
                    if (!string.IsNullOrEmpty(contactName)) {
                        m_phoneNumber.Text = m_phoneBookTreeView.GetContactTypeName(m_phoneNumber.Text, contactName);
                    }
                    m_personName.Text = contactName;
                }
                // The LCD and the control show only the last 18 characters of the formatted
                // number.
                string formatPhoneNumber = ConstVariable.FormatNumber(m_phoneNumber.Text);
                m_landlineLcdBoard.Text = Resources.SoftPhoneOnCallWith2 + " "
                                        + m_PSTN_IMControl.DurationTimer + "\n"
                                        + contactName + "\n"
                                        + (formatPhoneNumber.Length > 18 ? formatPhoneNumber.Substring(formatPhoneNumber.Length - 18) : formatPhoneNumber);
                m_PSTN_IMControl.CallerName = m_personName.Text;
                m_PSTN_IMControl.CallNumber = m_phoneNumber.Text;
                if (string.IsNullOrEmpty(m_PSTN_IMControl.CallerName) && string.IsNullOrEmpty(m_PSTN_IMControl.CallNumber)) {
                    //Set label "ON CALL..."
                    m_PSTN_IMControl.ShowMessage(Resources.SoftPhoneOnCall);
                } else {
                    m_PSTN_IMControl.ShowMessage(m_personName.Text + "\n" + (formatPhoneNumber.Length > 18 ? formatPhoneNumber.Substring(formatPhoneNumber.Length - 18) : formatPhoneNumber));
                }
                // send dtmf key to HS
                // Fix bugzilla ID 2299, - is ok for MARS, not ok for COMFORTVIEW
                key = key.Replace("-", string.Empty);
                // Fix bugzilla ID 2303, P is ok for MARS, not ok for COMFORTVIEW
                key = key.Replace('P', '\u0005');
                key = key.Replace('p', '\u0005');
                // Encoding.Default turns the key string into bytes using the system's default code
                // page.
                m_controller.SEND_PC_DTMF_REQ(Encoding.Default.GetBytes(key));

                // Turning the timer off and on restarts its countdown, but only if it was already
                // running.
                if (m_disappearTimer.Enabled) {
                    m_disappearTimer.Enabled = false;
                    m_disappearTimer.Enabled = true;
                }
                m_recentCBTimer.Enabled = true;
            } else {
                // Not connected: the key is added to the buffer, and focus and the caret move to
                // its end so typing carries on after it.
                m_recentCB.Text = m_recentCB.Text + key;
                m_recentCB.ForeColor = System.Drawing.Color.Black;
                m_recentCB.Focus();
                // Set the current active caret position to end.
                m_recentCB.SelectionStart = m_recentCB.Text.Length;
            }
        }
        /// <summary>
        /// Handle flach button click event
        /// </summary>
        /// <param name="sender">trigger</param>
        /// <param name="e">arguments</param>
        private void m_flashBtn_Click(object sender, EventArgs e) {
            if (m_statusCollection.m_isLifterMode) {
                m_personName.Text = Resources.LifterModeCaption1;
                m_phoneNumber.Text = Resources.LifterModeCaption2;
                m_landlineLcdBoard.Text = Resources.LifterModeCaption1 + "\n" + Resources.LifterModeCaption2;
                m_cleanerTimer.Enabled = false;
                m_cleanerTimer.Enabled = true;
                return;
            }
            if (string.IsNullOrEmpty(m_modeName.Text) && string.IsNullOrEmpty(m_headsetStatus.Text)) {
                return;
            }
            if (m_statusCollection.m_hasIncomingCall) {
                return;
            }
            if (m_holdBtn.Tag.ToString().Equals("1") || m_holdBtn.Text.Equals(Resources.PauseBtn)) {
                return;
            }
            // If the Mute led is on, after flash and dial mute led will be off
            if (m_micBtn.Tag.ToString().Equals("1")) {
                // A muted mic (Tag "1") is unmuted by calling the mic button's own handler before
                // the flash.
                m_micBtn_Click(m_micBtn, EventArgs.Empty);
            }
            // In USB modes with toggling allowed and the PC line connected, no flash is sent here.
            // The flag is set and the hold handler runs instead, leaving m_FlashAfterToggle for
            // code elsewhere to act on.
            if (m_statusCollection.m_allowToggle && m_statusCollection.m_isPCLineConnected) {
                // VALUE=16 on the main screen,will hold caller down first.
                if (m_statusCollection.m_baseStatus.mode == MODE.USB_PSTN || m_statusCollection.m_baseStatus.mode == MODE.USB_LIFTER) {
                    m_statusCollection.m_FlashAfterToggle = true;
                    m_holdBtn_Click(m_holdBtn, EventArgs.Empty);
                    return;
                }
            }
            // The control's caller fields and the call-waiting flag are cleared before the flash
            // request is sent.
            m_PSTN_IMControl.CallerName = string.Empty;
            m_PSTN_IMControl.CallNumber = string.Empty;
            m_statusCollection.m_hasCallWaiting = false;
            m_controller.SEND_PC_FLASH_REQ();
        }
        #endregion
    }
}
