/*
 * Turns each message from the base unit into form updates, changes to the shared
 * m_statusCollection flags and follow-up requests sent through m_controller. UpdateValues first
 * moves itself onto the UI thread. It then picks a case by the controller's current message id and
 * unpacks the payload with QuadarixController.ArryToStruct into the struct for that message. Many
 * cases call FinishWaiting with the matching MESSAGE_ID once their updates are done. The cases
 * depend on each other through the shared flags: PC_RING_IND sets up the incoming-call and
 * voice-announce state that later ring-off, call-status and mode confirmations read. Any id
 * without a case only enables the volume timer.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using UsbLibrary;
using VelvoNix.Properties;
using BranoRo;
using AudioSwitcher.AudioApi.CoreAudio;
using Microsoft.DirectX.DirectSound;

namespace VelvoNix
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Handles one payload from the base. When called off the UI thread it calls itself again
		/// through Invoke, so every control and status update below runs on the form's thread.
		/// Invoke waits until that run ends. An exception from Invoke, for example once the form is
		/// disposed, is only logged at debug level and not rethrown.
		/// </summary>
		private void UpdateValues(byte[] data)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new UpdateValuesMethod(UpdateValues), data);
				}
				catch (Exception ex)
				{
					logger.Debug(ex.ToString(), ex);
				}
				// Without this return, the worker-thread call would also run the switch, off the
				// UI thread.
				return;
			}
			// The message kind comes from the controller's CurrentMessageId, read when the UI
			// thread runs, and not from data. Each case reads data as the struct that belongs to
			// that id.
			ushort currentMessageId = m_controller.CurrentMessageId;
			switch (currentMessageId)
			{
				case ConstVariable.PC_VERSION_CFM:
				{
					// Both version fields are byte arrays turned into strings. The software
					// version is also stored in the static ConstVariable.FirmwareVersion, so code
					// outside this form can read it.
					PC_VERSION_CFM_T version = (PC_VERSION_CFM_T)QuadarixController.ArryToStruct(typeof(PC_VERSION_CFM_T), data);
                    string firmwareVersion = QuadarixController.ConvertByteAryToString(version.sw_ver);
                    string patch_ver = QuadarixController.ConvertByteAryToString(version.patch_ver);
                    ConstVariable.FirmwareVersion = firmwareVersion;
					m_settingTab.SetFirmwareVersion(firmwareVersion, patch_ver);
					break;
				}
                // status0 is passed to the PSTN handler and status1 to the PC-line handler below,
                // so slot 0 is the landline and slot 1 the PC line. Slots 2 and 3 are only checked
                // for a connected headset, and that check ends processing early.
                case ConstVariable.PC_CALL_STATUS_IND:
                {
                    PC_CALL_STATUS_IND_T callStatus = (PC_CALL_STATUS_IND_T)QuadarixController.ArryToStruct(typeof(PC_CALL_STATUS_IND_T), data);
                    // While the skip flag is set, an indication in which both lines are only free
                    // or ringing updates the headset icon and colour and then returns. Any other
                    // combination falls through to full processing, even with the flag set.
                    if (m_statusCollection.m_skip_PC_CALL_STATUS_IND)
                    {
                        if ((callStatus.status0 == CALL_STATUS.LINE_FREE || callStatus.status0 == CALL_STATUS.LINE_RINGING)
                          && (callStatus.status1 == CALL_STATUS.LINE_FREE || callStatus.status1 == CALL_STATUS.LINE_RINGING)
                           )
                        {
                            m_hsImg.Image = callStatus.status0 == CALL_STATUS.LINE_CONNECTED ||
                                                    callStatus.status1 == CALL_STATUS.LINE_CONNECTED ?
                                                    Resources.New_Headset_On : Resources.New_Headset_Off;
                            m_activeHeadsetId.ForeColor = callStatus.status0 == CALL_STATUS.LINE_CONNECTED ||
                                                    callStatus.status1 == CALL_STATUS.LINE_CONNECTED ? Color.FromArgb(6, 122, 180) : Color.Gray;

                            // When m_skip_PC_CALL_STATUS_IND2 is also set, the first skip flag
                            // stays set, so later free/ringing indications keep being cut short.
                            // Otherwise this one skip is used up.
                            if (m_statusCollection.m_skip_PC_CALL_STATUS_IND2) return;
                            m_statusCollection.m_skip_PC_CALL_STATUS_IND = false;
                            return;
                        }
                    }
                    // Every indication that gets past the skip check disables both
                    // voice-recognition timers and sets m_skip_VR_Action.
                    m_statusCollection.m_skip_VR_Action = true;
                    m_vrClose.Enabled = false;
                    m_vrAction.Enabled = false;

                    // A connected headset in slot 2 or slot 3 stops processing here. The headset
                    // id, line flags and mode requests below are then left unchanged for this
                    // indication. Slot 2 can also set up the caller-id announcement first.
                    if (callStatus.hdsinv2 != 0 && callStatus.status2 == CALL_STATUS.LINE_CONNECTED)
                    {
                        if (!m_statusCollection.m_isVA_Announce_Broken)
                        {
                            if (m_settingTab.AllowAnnounceSkypeCallerId
                                || m_settingTab.AllowAnnounceLyncCallerId
                                || m_settingTab.AllowAnnouncePstnCallerId)
                            {
                                // These two flags are what the ring-off branch of PC_RING_IND
                                // checks before it sends SEND_PC_VOICE_ANNOUNCE_START_IND. The
                                // announcement therefore starts only after slot 2 has reported a
                                // connected headset.
                                m_statusCollection.m_isHeadsetConnectedToBaseForVoiceAnnouceSession = false;
                                m_statusCollection.m_should_Announce_CallerId = true;    
                            }
                        }

                        break;
                    }
                    else if (callStatus.hdsinv3 != 0 && callStatus.status3 == CALL_STATUS.LINE_CONNECTED)
                    {
                        break;
                    }

                    
                    // Snapshot taken before any change to the headset id. The later comparisons
                    // against it decide whether base and headset status are queried again.
                    m_statusCollection.m_lastHeadsetId = m_statusCollection.m_currentHeadsetId;
                    // The headsets are treated as being in conference when either line reports
                    // LINE_HDS_CONF.
                    bool isTwoHeadsetOn = callStatus.status0 == CALL_STATUS.LINE_HDS_CONF ||
                                        callStatus.status1 == CALL_STATUS.LINE_HDS_CONF;
                    // Leaving a conference takes a shorter path. It picks the connected headset
                    // (slot 0 before slot 1), shows it, records the new state and signals waiters.
                    // It queries status again only if the headset changed, then returns before any
                    // mic, speaker or mode handling. Example: conference ends, status0 CONNECTED
                    // with hdsinv0 2, so the current id becomes 2.
                    if (!isTwoHeadsetOn && m_statusCollection.m_isTwoHeadsetOn)
                    {
                        if (callStatus.hdsinv0 != 0 && callStatus.status0 == CALL_STATUS.LINE_CONNECTED)
                            m_statusCollection.m_currentHeadsetId = callStatus.hdsinv0;
                        else if (callStatus.hdsinv1 != 0 && callStatus.status1 == CALL_STATUS.LINE_CONNECTED)
                            m_statusCollection.m_currentHeadsetId = callStatus.hdsinv1;
                        m_activeHeadsetId.Text = m_statusCollection.m_currentHeadsetId.ToString();
                        m_statusCollection.m_isTwoHeadsetOn = isTwoHeadsetOn;
                        FinishWaiting(MESSAGE_ID.PC_CALL_STATUS_IND);
                        if (m_statusCollection.m_lastHeadsetId != m_statusCollection.m_currentHeadsetId)
                        {
                            m_controller.SEND_PC_BASE_STATUS_REQ();
                            m_controller.SEND_PC_HEADSET_STATUS_REQ(m_statusCollection.m_currentHeadsetId);
                        }
                        return;
                    }
                    else
                        m_statusCollection.m_isTwoHeadsetOn = isTwoHeadsetOn;
                    if (callStatus.hdsinv0 == 3 || callStatus.hdsinv1 == 3)
                    {
                        //Don't change active headset id while this id is voice annouce headset.
                        FinishWaiting(MESSAGE_ID.PC_CALL_STATUS_IND);
                        break;
                    }
                    // If neither slot 0 nor slot 1 has a connected headset, the current headset id
                    // keeps its value.
                    if (callStatus.hdsinv0 != 0 && callStatus.status0 == CALL_STATUS.LINE_CONNECTED)
                        m_statusCollection.m_currentHeadsetId = callStatus.hdsinv0;
                    else if (callStatus.hdsinv1 != 0 && callStatus.status1 == CALL_STATUS.LINE_CONNECTED)
                        m_statusCollection.m_currentHeadsetId = callStatus.hdsinv1;
                    if (m_statusCollection.m_lastHeadsetId != m_statusCollection.m_currentHeadsetId)
                    {
                        m_controller.SEND_PC_BASE_STATUS_REQ();
                        m_controller.SEND_PC_HEADSET_STATUS_REQ(m_statusCollection.m_currentHeadsetId);
                    }
                    m_activeHeadsetId.Text = m_statusCollection.m_currentHeadsetId.ToString();

                    // These two flags are only read in the mode-request branch below, when the PC
                    // line is not connected.
                    bool needToAnswerPstnLine = false;
                    bool needToAnswerPcLine = false;


                    PC_CALL_STATUS_IND_PSTN(callStatus.status0);
                    PC_CALL_STATUS_IND_PC_LINE(callStatus.status1, callStatus.status0);
                    // Answering the landline needs PSTN ringing, the PC line free, and the PSTN
                    // control first in the incoming order list. The Count check keeps index 0 in
                    // range. Answering the PC line only needs the PC line ringing while the
                    // landline is free.
                    needToAnswerPstnLine = callStatus.status0 == CALL_STATUS.LINE_RINGING
                    && callStatus.status1 == CALL_STATUS.LINE_FREE
                    && m_statusCollection.m_IncomingOrderList.Count > 0 && m_statusCollection.m_IncomingOrderList[0] == m_PSTN_IMControl;
                    needToAnswerPcLine = callStatus.status0 == CALL_STATUS.LINE_FREE
                    && callStatus.status1 == CALL_STATUS.LINE_RINGING;
                    // The park flags are also read by both headset-status cases, which count a
                    // parked line as the headset not being in use.
                    m_statusCollection.m_hasPSTNLine_Park = callStatus.status0 == CALL_STATUS.LINE_PARK;
                    m_statusCollection.m_hasPCLine_Park = callStatus.status1 == CALL_STATUS.LINE_PARK;

                    // Both lines free sets the cached base status to idle right away, without
                    // waiting for a base status message.
                    if (callStatus.status0 == CALL_STATUS.LINE_FREE && callStatus.status1 == CALL_STATUS.LINE_FREE)
                        m_statusCollection.m_baseStatus.bs_status = BASE_STATUS.BS_IDLE;
                    // While the base is idle or a line is parked, an active mic or speaker toggle
                    // (Tag "1") is turned off by calling its click handler, so the handler's own
                    // logic runs. The mic check assumes Tag is not null.
                    if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_IDLE || m_statusCollection.m_hasPCLine_Park || m_statusCollection.m_hasPSTNLine_Park)
                    {
                        if (m_micBtn.Tag.ToString().Equals("1"))
                        {
                            m_micBtn_Click(m_micBtn, EventArgs.Empty);
                        }
                        if (m_speakerBtn.Tag.ToString().Equals("1", StringComparison.InvariantCultureIgnoreCase))
                        {
                            m_speakerBtn_Click(m_speakerBtn, EventArgs.Empty);
                        }
                    }
                    // Here "in use" comes from the call status of slots 0 and 1. The
                    // headset-status cases work it out from base status, connected flags and park
                    // flags instead.
                    bool headsetIsUsed = callStatus.status0 == CALL_STATUS.LINE_CONNECTED || callStatus.status1 == CALL_STATUS.LINE_CONNECTED;
                    m_headsetStatus.Text = headsetIsUsed ? Resources.HeadSetInUse : m_headsetChargingOrIdle;
                    m_hsImg.Image = headsetIsUsed ? Resources.New_Headset_On : Resources.New_Headset_Off;
                    m_activeHeadsetId.ForeColor = headsetIsUsed ? Color.FromArgb(6, 122, 180) : Color.Gray;
                    if (headsetIsUsed)
                    {
                        m_headsetStatus.BackColor = Color.FromArgb(253, 198, 137);
                    }
                    else
                    {
                        m_headsetStatus.BackColor = Color.White;
                    }
                    // Waiters are released after the display update and before the answer, resume
                    // or mode follow-ups below.
                    FinishWaiting(MESSAGE_ID.PC_CALL_STATUS_IND);


                    // With the PC line connected, queued incoming calls lead to an answer unless
                    // Skype or Lync is routing a call or is the active line. Otherwise, if the IM
                    // call has not started, an existing IM call is resumed.
                    if (m_statusCollection.m_isPCLineConnected)
                    {
                        if (m_statusCollection.m_IncomingOrderList.Count > 0
                            && !m_skypeIMControl.HasRoutingCall && !m_lyncIMControl.HasRoutingCall
                            && m_statusCollection.m_CurrentActiveLine != m_skypeIMControl
                            && m_statusCollection.m_CurrentActiveLine != m_lyncIMControl)
                        {
                            // No answer is started in LIFTER or PSTN mode.
                            if (m_statusCollection.m_baseStatus.mode != MODE.LIFTER && m_statusCollection.m_baseStatus.mode != MODE.PSTN)
                            {
                                // AnswerPC_LINE runs on its own thread, so it does not block the
                                // UI thread. It therefore runs off the form's thread.
                                Thread th = new Thread(AnswerPC_LINE);
                                th.Start();
                            }
                        }
                        else if (!m_statusCollection.m_IM_HasStarted)
                        {
                            // Resume order: the line that was active when the base last toggled,
                            // if it still has a call, then Skype, then Lync. Nothing is resumed
                            // when both have all calls off.
                            bool skypeIsAllcallOff = m_skypeIMControl.IsAllCallOff();
                            bool lyncIsAllcallOff = m_lyncIMControl.IsAllCallOff();
                            if (m_statusCollection.m_lastActiveLineWhenToggledByBase == m_skypeIMControl && !skypeIsAllcallOff)
                            {
                                m_skypeIMControl.ResumeCurrentCall();
                            }
                            else if (m_statusCollection.m_lastActiveLineWhenToggledByBase == m_lyncIMControl && !lyncIsAllcallOff)
                            {
                                m_lyncIMControl.ResumeCurrentCall();
                            }
                            else if (!skypeIsAllcallOff)
                            {
                                m_skypeIMControl.ResumeCurrentCall();
                            }
                            else if (!lyncIsAllcallOff) 
                            {
                                m_lyncIMControl.ResumeCurrentCall();
                            }
                        }
                    }
                    else
                    {
                        // Picks a parked line to resume. 0x99 matches neither 0 nor 1, so it never
                        // selects a resume branch by itself. Example: status0 PARK, status1 FREE,
                        // line_id0 0 gives a PSTN mode request. A line id of 1 would give
                        // USB_PSTN.
                        byte needToResumePstnLine = 0x99;
                        if (callStatus.status0 == CALL_STATUS.LINE_PARK && callStatus.status1 == CALL_STATUS.LINE_FREE)
                        {
                            needToResumePstnLine = callStatus.line_id0; 
                        }
                        else if (callStatus.status0 == CALL_STATUS.LINE_FREE && callStatus.status1 == CALL_STATUS.LINE_PARK)
                        {
                            needToResumePstnLine = callStatus.line_id1;
                        }
                        else
                        {
                            needToResumePstnLine = 0x99;
                        }
                        // The non-short-circuit | checks both sides, and either one is enough. A
                        // line-0 resume or a pending landline answer asks for PSTN mode. A line-1
                        // resume or a ringing PC line asks for USB_PSTN.
                        if (needToResumePstnLine == 0 | needToAnswerPstnLine)
                        {
                            m_controller.SEND_PC_MODE_REQ(MODE.PSTN);
                        }
                        else if (needToResumePstnLine == 1 | needToAnswerPcLine)
                        {
                            m_controller.SEND_PC_MODE_REQ(MODE.USB_PSTN);
                        }
                        else if (callStatus.status0 == CALL_STATUS.LINE_FREE
                            && callStatus.status1 == CALL_STATUS.LINE_FREE)
                        {
                            // Only reached when both lines are free and nothing needs resuming or
                            // answering. This is the only place in this method that passes false;
                            // ring expiry and hold release pass true.
                            ResetToDefaultMode(false);
                        }
                    }
                    // Catches the last headset id up to the current one, so a later indication
                    // only queries again after another change.
                    if (m_statusCollection.m_lastHeadsetId != m_statusCollection.m_currentHeadsetId)
                    {
                        m_statusCollection.m_lastHeadsetId = m_statusCollection.m_currentHeadsetId;
                        m_controller.SEND_PC_HEADSET_STATUS_REQ(m_statusCollection.m_currentHeadsetId);
                    }
                    
                    break;
                }
				// A ping while the mode label is still empty triggers a ringer reset plus base
				// status and version requests. The label is filled by PC_MODE_CFM and
				// PC_TOGGLE_LINE_CFM, so once a mode has been shown, pings do nothing here.
				case ConstVariable.PC_PING_REQ:
					if (IsHandleCreated && string.IsNullOrEmpty(m_modeName.Text))
					{
						ResetHeadsetRinger();
						m_controller.SEND_PC_BASE_STATUS_REQ();
						m_controller.SEND_PC_VERSION_REQ();
					}
					break;
				case ConstVariable.PC_HS_ONHOOK_CFM:
					FinishWaiting(MESSAGE_ID.PC_HS_ONHOOK_CFM);
					break;
                case ConstVariable.PC_BASE_STATUS_CFM:
                    {
                        // The whole cached base status is replaced. Other cases later change
                        // single fields of it, such as mode.
                        m_statusCollection.m_baseStatus = (PC_BASE_STATUS_CFM_T)QuadarixController.ArryToStruct(typeof(PC_BASE_STATUS_CFM_T), data);
                        UpdateDeviceStatus();
                        FinishWaiting(MESSAGE_ID.PC_BASE_STATUS_CFM);
                        // Until m_hasSetDefaultMode is set, every base status reply adjusts the
                        // microphone volume. Because of the && below, m_vaController.Prepare() is
                        // only called while that flag is false.
                        if (!m_statusCollection.m_hasSetDefaultMode)
                        {
                            AdjustMicrophoneVolume();
                        }

                        if (!m_statusCollection.m_hasSetDefaultMode && m_vaController.Prepare())
                        {
                            if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_IDLE)
                            {
                                ResetToDefaultMode(true);
                                m_PSTN_IMControl.ShowMessage(Resources.HeadSetIdle);
                            }

                            // With two paired headsets, the same settings go to headset 2 and then
                            // headset 1. Otherwise they go only to the current headset.
                            if (m_statusCollection.m_baseStatus.paired_headsets == 2)
                            {
                                m_controller.SEND_PC_SETTINGS_REQ_T(2, m_settingTab.LowBatteryAlert,
                                   m_settingTab.Mute_Alert, m_settingTab.Range, m_settingTab.RingerTone, 255, m_settingTab.DialType, m_settingTab.SecondCallAlertType);
                                m_controller.SEND_PC_SETTINGS_REQ_T(1, m_settingTab.LowBatteryAlert,
                                    m_settingTab.Mute_Alert, m_settingTab.Range, m_settingTab.RingerTone, 255, m_settingTab.DialType, m_settingTab.SecondCallAlertType);
                            }
                            else
                            {
                                m_controller.SEND_PC_SETTINGS_REQ_T(m_statusCollection.m_currentHeadsetId, m_settingTab.LowBatteryAlert,
                                    m_settingTab.Mute_Alert, m_settingTab.Range, m_settingTab.RingerTone, 255, m_settingTab.DialType, m_settingTab.SecondCallAlertType);
                            }
                            m_activeHeadsetId.Text = m_statusCollection.m_currentHeadsetId.ToString();
                            // Setting this flag stops the startup block and the microphone
                            // adjustment from running on later replies.
                            m_statusCollection.m_hasSetDefaultMode = true;

                            //update connection status
                            if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_ACTIVE)
                            {
                                // If the base is already active at startup, GetActiveStatus runs
                                // on its own thread to pick up the live connection state.
                                Thread th = new Thread(GetActiveStatus);
                                th.Start();
                            }
                        }
                        else if (!m_statusCollection.m_hasSetDefaultMode && m_hasEverBeenUnplugin)
                        {
                            Process.Start(Application.ExecutablePath, this.Left + " " + this.Top);
                            m_allowQuit = true;
                            Close();
                        }

                        // Anything other than CMW_TRUE counts as no landline, except in the lifter
                        // modes. The warning text is only shown when the PSTN control allows
                        // visual alerts; otherwise it is given an empty message.
                        if (m_statusCollection.m_baseStatus.pstn_line_available != BOOL.CMW_TRUE &&
                          m_statusCollection.m_baseStatus.mode != MODE.LIFTER &&
                          m_statusCollection.m_baseStatus.mode != MODE.USB_LIFTER)
                        {
                            string lcdMessage = m_PSTN_IMControl.CanVisualAlert ? Resources.PSTN_LINE_NOT_PLUGIN : string.Empty;
                            if (m_PSTN_IMControl.CanVisualAlert)
                            {
                                m_landlineShortCut.Image = Resources.New_People_Off;
                            }

                            m_PSTN_IMControl.ShowMessage(lcdMessage);
                            
                        }
                        break;

                    }
				// Uses the same struct layout as the confirmation, but skips the one-time startup
				// logic.
				case ConstVariable.PC_BASE_STATUS_IND:
					m_statusCollection.m_baseStatus = (PC_BASE_STATUS_CFM_T)QuadarixController.ArryToStruct(typeof(PC_BASE_STATUS_CFM_T), data);
					UpdateDeviceStatus();
					FinishWaiting(MESSAGE_ID.PC_BASE_STATUS_IND);
					// This compares against false, unlike the startup reply, which compares
					// against true. It also remembers the unplugged state, so that a
					// later indication with the line present can restore the idle message and
					// icon.
					if (m_statusCollection.m_baseStatus.pstn_line_available == BOOL.CMW_FALSE &&
                         m_statusCollection.m_baseStatus.mode != MODE.LIFTER && m_statusCollection.m_baseStatus.mode != MODE.USB_LIFTER)
					{
						string lcdMessage = m_PSTN_IMControl.CanVisualAlert ? Resources.PSTN_LINE_NOT_PLUGIN : string.Empty;
						if (m_PSTN_IMControl.CanVisualAlert)
						{
						    m_landlineShortCut.Image = Resources.New_People_Off;
						}

						m_PSTN_IMControl.ShowMessage(lcdMessage);
						// IsNotPlugIn is what lets the else branch tell that the line has come
						// back.
						m_PSTN_IMControl.IsNotPlugIn = true;
					}
					else if (m_PSTN_IMControl.IsNotPlugIn)
					{
						m_PSTN_IMControl.IsNotPlugIn = false;
                        m_PSTN_IMControl.ShowMessage(Resources.HeadSetIdle);

						m_landlineShortCut.Image = Resources.New_People_On;
					}
					break;
				// For five seconds after an off-hook confirmation, IsStopSendPCMODEREQ stays true.
				// During that time a RING_EXPIRE ring indication skips its cleanup. Both flags are
				// cleared later on a thread-pool thread, not on the UI thread.
				case ConstVariable.PC_HS_OFFHOOK_CFM:
					m_statusCollection.IsStopSendPCMODEREQ = true;
					Task.Run(() =>
					{
						Thread.Sleep(5000);
						m_statusCollection.IsStopPlayRinnger = false;
						m_statusCollection.IsStopSendPCMODEREQ = false;
					});
					break;
				// Updates the mode label and the cached mode, then finishes any off-hook that was
				// waiting for this mode change.
				case ConstVariable.PC_MODE_CFM:
					{
						PC_MODE_CFM_T modeCfm = (PC_MODE_CFM_T)QuadarixController.ArryToStruct(typeof(PC_MODE_CFM_T), data);
						m_modeName.Text = ConvertModeToString(modeCfm.mode);
						m_statusCollection.m_baseStatus.mode = modeCfm.mode;
						FinishWaiting(MESSAGE_ID.PC_MODE_CFM);
						// A pending off-hook marks the IM call as started and clears the pending
						// flags. It sends the off-hook request for the current headset unless both
						// Skype and Lync have all calls off.
						if (m_statusCollection.m_offHookAfterModeChanged)
						{
							m_statusCollection.m_IM_HasStarted = true;
							m_statusCollection.m_offHookAfterModeChanged = false;
							m_statusCollection.m_isHeadsetConnectedToBaseForVoiceAnnouceSession = false;
							bool skypeIsAllcallOff = m_skypeIMControl.IsAllCallOff();
							bool lyncIsAllcallOff = m_lyncIMControl.IsAllCallOff();
							// The non-short-circuit & only combines two values already computed.
							// The off-hook is sent when at least one IM client still has a call.
							if (!(skypeIsAllcallOff & lyncIsAllcallOff))
							{
								m_controller.SEND_PC_HS_OFFHOOK_REQ(m_statusCollection.m_currentHeadsetId);
							}
						}
						//Activate VA announce when user change base mode by code.
						else if (m_statusCollection.m_isHeadsetConnectedToBaseForVoiceAnnouceSession)
						{
							m_statusCollection.m_IM_HasStarted = true;
							m_statusCollection.m_offHookAfterModeChanged = false;
							m_statusCollection.m_isHeadsetConnectedToBaseForVoiceAnnouceSession = false;
							// Unlike the branch above, this one also ends any skip of call-status
							// indications.
							m_statusCollection.m_skip_PC_CALL_STATUS_IND = false;
							bool skypeIsAllcallOff = m_skypeIMControl.IsAllCallOff();
							bool lyncIsAllcallOff = m_lyncIMControl.IsAllCallOff();
							if (!(skypeIsAllcallOff & lyncIsAllcallOff))
							{
								m_controller.SEND_PC_HS_OFFHOOK_REQ(m_statusCollection.m_currentHeadsetId);
								logger.Debug("--------- manual send offhook message to base ---------");
							}
						}
						break;
					}
				case ConstVariable.PC_CALLER_ID_IND:
					{
						// Number and name are trimmed after conversion, so padding in the payload
						// does not affect the phone book lookup or the comparisons below.
						PC_CALLER_ID_IND_T callerId = (PC_CALLER_ID_IND_T)QuadarixController.ArryToStruct(typeof(PC_CALLER_ID_IND_T), data);
                        string callNumber = QuadarixController.ConvertByteAryToString(callerId.number).Trim();
                        string callName = QuadarixController.ConvertByteAryToString(callerId.name).Trim();
                        string orgCallNumber = callNumber;
                        // When the returned name equals the number (ignoring case), no contact was
                        // found and the name from the payload is shown. Otherwise the number is
                        // replaced by orgCallNumber from the lookup. Example: an unknown number
                        // comes back as itself, so the payload name is used.
                        string result = m_phoneBookTreeView.GetContactName(callNumber, out orgCallNumber);
                        if (result.Equals(callNumber, StringComparison.InvariantCultureIgnoreCase))
						{
							result = callName;
						}
						else
						{
						    callNumber = orgCallNumber;
						}
						m_personName.Text = result;
						string contactTypeName = m_phoneBookTreeView.GetContactTypeName(callNumber);
						// A type name equal to the number means no contact type, so the formatted
						// number is shown in its place.
						contactTypeName = (contactTypeName.Equals(callNumber, StringComparison.InvariantCultureIgnoreCase) ? ConstVariable.FormatNumber(callNumber) : contactTypeName);
						// callName now holds the contact name or the payload name, picked before
						// the incoming-call prefix is added to the label.
						callName = m_personName.Text;
						m_phoneNumber.Text = contactTypeName;
						// If the previous incoming call still has a number, it is logged as missed
						// and the badge count goes up before its details are overwritten.
						if (!string.IsNullOrEmpty(m_incomingObj.CallNumber))
						{
							m_historyLogView.AddIncomingLog(m_incomingObj.CallerName, m_incomingObj.CallNumber, true);
							m_statusCollection.MissedCallNumber++;
							UpdateBadge(m_statusCollection.MissedCallNumber);
						}
						m_incomingObj.CallerName = callName;
						m_incomingObj.CallNumber = callNumber;
						m_incomingObj.CallerType = contactTypeName;
						if (string.IsNullOrEmpty(m_personName.Text))
						{
							m_personName.Text = Resources.IncomingCall;
						}
						else
						{
							m_personName.Text = Resources.IncomingCall + " " + m_personName.Text;
						}
						// The LCD board shows three lines: the incoming-call text, the name, and
						// the type or formatted number.
						m_landlineLcdBoard.Text = Resources.IncomingCall + "\n" + callName + "\n" + m_phoneNumber.Text;
						FinishWaiting(MESSAGE_ID.PC_CALLER_ID_IND);
						m_popupForm.UpdateMySelf(contactTypeName, callName);
						// flag tells ShowCallInfo whether some line already has a call in
						// progress.
						bool flag = m_PSTN_IMControl.IsHaveCall() || m_lyncIMControl.IsHaveCall() || m_skypeIMControl.IsHaveCall();
                        m_PSTN_IMControl.ShowCallInfo(callName, contactTypeName, m_statusCollection.m_isHeadSetLeaveBase, flag);
                        
						// The first caller's details are kept until a flash indication or
						// confirmation clears them.
						m_statusCollection.FirstCallerName = callName;
						m_statusCollection.FirstCallerNumberType = contactTypeName;
						break;
					}
                case ConstVariable.PC_HS_SPK_VOLUME_CFM:
                    {
                        PC_HS_SPK_VOLUME_CFM_T speakerVolume = (PC_HS_SPK_VOLUME_CFM_T)QuadarixController.ArryToStruct(typeof(PC_HS_SPK_VOLUME_CFM_T), data);
                        m_statusCollection.m_currentHeadsetVolume = speakerVolume.volume;
                        m_speakerVolume.Text = m_statusCollection.m_currentHeadsetVolume.ToString();
                        break;
                    }

				case ConstVariable.PC_RING_IND:
					{
						// Call-duration counting restarts on every ring indication, including
						// expiry.
						m_statusCollection.m_isCountingCallDuration = true;
						m_statusCollection.m_wholeDuration = 0;
						m_statusCollection.m_duration = 0;
						PC_RING_IND_T ring = (PC_RING_IND_T)QuadarixController.ArryToStruct(typeof(PC_RING_IND_T), data);
						// Any status other than expiry disables the voice-recognition timers. In
						// the lifter modes it also clears the caller name label.
						if (ring.status != RING_STATUS.RING_EXPIRE)
						{
							m_statusCollection.m_skip_VR_Action = true;
							m_vrClose.Enabled = false;
							m_vrAction.Enabled = false;
							if (m_statusCollection.m_baseStatus.mode == MODE.LIFTER || m_statusCollection.m_baseStatus.mode == MODE.USB_LIFTER)
							{
								m_personName.Text = string.Empty;

							}


							// Only the first RING_ON of a call sets it up. Later RING_ON messages
							// are ignored while m_hasIncomingCall stays true. PSTN mode is
							// requested only when no line is connected and no other incoming call
							// is already queued.
							if (!m_statusCollection.m_hasIncomingCall && ring.status == RING_STATUS.RING_ON)
							{
								m_statusCollection.SayCallFromWhomOnce = false;
								m_statusCollection.m_hasIncomingCall = true;
								if (!m_statusCollection.m_isPSTNLineConnected && !m_statusCollection.m_isPCLineConnected && m_statusCollection.m_IncomingOrderList.Count == 0)
								{
									m_controller.SEND_PC_MODE_REQ(MODE.PSTN);
								}
								// Once the PSTN control is queued, a later call-status indication
								// can set needToAnswerPstnLine when this entry is first in the
								// list.
								m_statusCollection.m_IncomingOrderList.Add(m_PSTN_IMControl);
								m_holdBtn.Text = Resources.PSTN_MUTE_BTN;
								m_dialBtn.BackgroundImage = Resources.New_AnswerCall;
								bool flag = m_PSTN_IMControl.IsHaveCall() || m_lyncIMControl.IsHaveCall() || m_skypeIMControl.IsHaveCall();
								m_popupForm.ToAnswerLabel(flag);
								m_PSTN_IMControl.ToAnswerLabel(flag);
								m_popupForm.ShowMySelf(string.Empty, string.Empty, m_statusCollection.m_isHeadSetLeaveBase);
								m_landlineLcdBoard.Text = Resources.IncomingCall + " \n" + " " + "\n" + " ";
								m_PSTN_IMControl.ShowCallInfo(" ", " ", m_statusCollection.m_isHeadSetLeaveBase, flag);
								// The incoming object is created here if needed. The caller-id
								// indication fills in its name and number later.
								if (m_incomingObj == null)
								{
									m_incomingObj = new IncomingObj();
								}
								if (m_settingTab.IsStopiTune)
								{
									IMControl.StopiTune();
								}
								// A connected PC line with no Skype or Lync call left puts the
								// headset on hook, so the landline ring can be answered.
								if (m_statusCollection.m_isPCLineConnected && (m_skypeIMControl.IsAllCallOff() && m_lyncIMControl.IsAllCallOff()))
								{
									OnHookHeadset();
								}
								if (m_settingTab.PlayRingerOnPc && m_ringerPlayer != null)
								{
									// The ringer loops until the ring-expiry cleanup stops it.
									m_ringerPlayer.Play(0, BufferPlayFlags.Looping);
								}
								// Index 0 is valid here because an entry was just added. The
								// announcement counts as broken from the start if the PC line was
								// connected when the ring began.
								if (m_settingTab.AllowAnnouncePstnCallerId
										&& m_statusCollection.m_IncomingOrderList[0] == m_PSTN_IMControl
										&& m_statusCollection.m_baseStatus.mode != MODE.LIFTER && m_statusCollection.m_baseStatus.mode != MODE.USB_LIFTER)
								{
									m_statusCollection.m_isVA_Announce_Session_Cmd_Sent = false;
									m_statusCollection.m_should_Announce_CallerId = false;
									m_statusCollection.m_isVA_Announce_Broken = m_statusCollection.m_isPCLineConnected;
								}
							}
							else if (ring.status == RING_STATUS.RING_OFF
									&& m_settingTab.AllowAnnouncePstnCallerId
									&& m_statusCollection.m_isHeadSetLeaveBase)
							{
								if (!m_statusCollection.m_isVA_Announce_Broken
										&& !m_statusCollection.m_isVA_Announce_Session_Cmd_Sent
										&& m_statusCollection.m_IncomingOrderList.Count > 0
										&& m_statusCollection.m_IncomingOrderList[0] == m_PSTN_IMControl
										&& m_statusCollection.m_baseStatus.mode != MODE.LIFTER && m_statusCollection.m_baseStatus.mode != MODE.USB_LIFTER)
								{
									logger.Debug("Send Start_VA_Anouncement_Session to Base");
									m_statusCollection.m_isVA_Announce_Session_Cmd_Sent = true;
									m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_START_IND(m_statusCollection.m_currentHeadsetId);
								}
								if (!m_statusCollection.m_isVA_Announce_Broken
										&& m_statusCollection.m_should_Announce_CallerId
										&& m_statusCollection.m_IncomingOrderList.Count > 0
										&& m_statusCollection.m_IncomingOrderList[0] == m_PSTN_IMControl
										&& !m_vaController.IsPlaying())
								{
									logger.Debug("Start voice announce");
									m_statusCollection.m_should_Announce_CallerId = false;
									m_controller.SEND_PC_VOICE_ANNOUNCE_START_IND(m_statusCollection.m_currentHeadsetId);
									// Starts the 500 ms SayCallFrom timer right after the
									// announcement start is sent.
									m_SayCallFromTimer.Interval = 500;m_SayCallFromTimer.Enabled = true;
								}
							}
						}
                        else
                        {
                            // Expiry cleanup is skipped during the five seconds after an off-hook
                            // confirmation, so a call just answered is not torn down as missed.
                            if (!m_statusCollection.IsStopSendPCMODEREQ)
                            {
                                m_statusCollection.m_hasCallWaiting = false;
                                m_statusCollection.m_IncomingOrderList.Remove(m_PSTN_IMControl);
                                m_statusCollection.m_hasIncomingCall = false;
                                if (m_incomingObj != null)
                                {
                                    // An unanswered call is logged with the true flag and counted
                                    // in the missed-call badge.
                                    m_historyLogView.AddIncomingLog(m_incomingObj.CallerName, m_incomingObj.CallNumber, true);
                                    m_statusCollection.MissedCallNumber++;
                                    UpdateBadge(m_statusCollection.MissedCallNumber);
                                }
                                m_incomingObj = null;
                                if (m_ringerPlayer != null)
                                {
                                    m_ringerPlayer.Stop();
                                }
                                m_popupForm.Hide();
                                m_popupForm.Idle();
                                if (!m_PSTN_IMControl.IsHaveCall())
                                {
                                    m_PSTN_IMControl.HideBG();
                                }
                                m_personName.Text = string.Empty;
                                m_phoneNumber.Text = string.Empty;
                                m_landlineLcdBoard.Text = string.Empty;

                                SetDropBtnToCallBtn();
                                m_recentCB_TextChanged(null, EventArgs.Empty);
                                // After the display and buttons are cleared, the base is returned
                                // to the default mode.
                                ResetToDefaultMode(true);
                            } 
                        }
						// Waiters are released for every ring status, including ignored repeats
						// and skipped expiry.
						FinishWaiting(MESSAGE_ID.PC_RING_IND);
						break;
					}
				case ConstVariable.PC_CALL_WAITING_IND:
					{
						// Call waiting only sets a flag and updates the popup, LCD and history.
						// The incoming order list and m_incomingObj are not changed.
						PC_CALL_WAITING_IND_T callWaiting = (PC_CALL_WAITING_IND_T)QuadarixController.ArryToStruct(typeof(PC_CALL_WAITING_IND_T), data);
						m_statusCollection.m_hasCallWaiting = true;
						string callNumber = QuadarixController.ConvertByteAryToString(callWaiting.number).Trim();
						string callName = QuadarixController.ConvertByteAryToString(callWaiting.name).Trim();
						string contactTypeName = m_phoneBookTreeView.GetContactTypeName(callNumber);
						string contactName = m_phoneBookTreeView.GetContactName(callNumber);
						// The phone book name replaces the payload name only when the lookup
						// returns something other than the number itself.
						if (!contactName.Equals(callNumber, StringComparison.InvariantCultureIgnoreCase))
						{
							callName = contactName;
						}
						m_popupForm.CallWaiting(contactTypeName, callName);
						m_landlineLcdBoard.Text = Resources.IncomingCall + "\n" + callName + "\n" + contactTypeName;
						m_PSTN_IMControl.ShowMessage(m_landlineLcdBoard.Text);
						if (!string.IsNullOrEmpty(callName) || !string.IsNullOrEmpty(callNumber))
						{
							// Logged with the false flag, unlike missed calls, and only when there
							// is a name or a number.
							m_historyLogView.AddIncomingLog(callName, callNumber, false);
						}
						break;
					}

				case ConstVariable.PC_CALL_STATUS_CFM:
					{
						PC_CALL_STATUS_CFM_T callStatus = (PC_CALL_STATUS_CFM_T)QuadarixController.ArryToStruct(typeof(PC_CALL_STATUS_CFM_T), data);
						// Line id 1 is the PC line and 0 the landline, the same split as in the
						// slot handling above. For the PC line only a connection updates the
						// headset display; a disconnect just clears the flag.
						if (callStatus.line_id == 1)
						{
							m_statusCollection.m_isPCLineConnected = callStatus.status == CALL_STATUS.LINE_CONNECTED;


							if (m_statusCollection.m_isPCLineConnected)
							{
								m_hsImg.Image = Resources.New_Headset_On;
								m_activeHeadsetId.ForeColor = Color.FromArgb(6, 122, 180);
								m_headsetStatus.Text = Resources.HeadSetInUse;
								m_headsetStatus.BackColor = Color.FromArgb(253, 198, 137);
							}
							
						}

						if (callStatus.line_id == 0)
						{
							m_statusCollection.m_isPSTNLineConnected = callStatus.status == CALL_STATUS.LINE_CONNECTED;
							if (m_statusCollection.m_isPSTNLineConnected)
							{
								SetCallBtnToDropBtn();
						    		logger.Info("lync HoldAllCall HOLD SetCallBtnToDropBtn PC_CALL_STATUS_CFM");
                                    m_PSTN_IMControl.ChangeMessageToOnCallWith();
                                    m_PSTN_IMControl.HeadsetIsReady();
							}
							else 
							{
								m_PSTN_IMControl.ShowMessage(Resources.HeadSetIdle);
							}
						}


						if (callStatus.line_id == 2 && callStatus.status == CALL_STATUS.LINE_CONNECTED)
						{
							m_statusCollection.m_isVA_Announce_Broken = true;
							m_statusCollection.m_VoiceActionType = VR_Action_Type.None;
							m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
						}

						else if (callStatus.line_id == 3 && callStatus.status == CALL_STATUS.LINE_CONNECTED)
						{
							m_statusCollection.m_skip_VR_Action = true;
							m_vrClose.Enabled = false;
							m_vrClose.Interval = 10;
                            m_statusCollection.m_VoiceActionType = VR_Action_Type.ActionCancel;
							// The timer is disabled, given a new interval, then enabled, so it
							// restarts from zero.
							m_vrClose.Enabled = true;
						}
						break;
					}
				case ConstVariable.PC_TOGGLE_LINE_CFM:
					{
						PC_TOGGLE_LINE_CFM_T toggle = (PC_TOGGLE_LINE_CFM_T)QuadarixController.ArryToStruct(typeof(PC_TOGGLE_LINE_CFM_T), data);
						// Only a successful toggle changes state. The reset of m_ToggledBySoftware
						// and the start of the auto-unmute timer below happen either way.
						if (toggle.result == BOOL.CMW_TRUE)
						{
							if (toggle.active_line_id == 0)
							{
								m_statusCollection.m_IM_HasStarted = false;
								m_modeName.Text = ConvertModeToString(MODE.PSTN);
								m_statusCollection.m_isPSTNLineConnected = true;
								m_statusCollection.m_isPCLineConnected = true;
								m_statusCollection.m_baseStatus.mode = MODE.PSTN;
								if (!m_durationCounter.Enabled)
								{
									m_durationCounter.Enabled = true;
								}
								if (!string.IsNullOrEmpty(m_recentCB.Text) && !m_recentCB.Tag.ToString().Equals("1") && !m_PSTN_IMControl.m_isHeld)
								{
									GoDial();
								}
								else
								{
									m_incomingObj = null;
									SetCallBtnToDropBtn();
								}
								m_endCalltimer.Enabled = false;
                                m_PSTN_IMControl.ChangeMessageToOnCallWith();
							}
							else
							{
								m_landlineLabel.Image = Resources.New_HS_Off;
								m_statusCollection.m_isPSTNLineConnected = true;
								m_statusCollection.m_isPCLineConnected = true;
                                m_statusCollection.m_baseStatus.mode = MODE.USB_PSTN;
								m_modeName.Text = ConvertModeToString(MODE.USB_PSTN);
								if (!m_statusCollection.m_ToggledBySoftware)
								{
									m_skypeLabel.Image = Resources.New_HS_Off;
									m_lyncLabel.Image = Resources.New_HS_Off;
									m_landlineLabel.Image = Resources.New_HS_Off;
									m_holdBtn.Text = Resources.ResumeBtn;
									m_popupForm.ToResumeLabel();
                                    m_PSTN_IMControl.ToResumeLabel();
									m_holdBtn.Tag = 1;
									bool skypeIsAllcallOff = m_skypeIMControl.IsAllCallOff();
									bool lyncIsAllcallOff = m_lyncIMControl.IsAllCallOff();
                                    if (m_statusCollection.m_lastActiveLineWhenToggledByBase == m_skypeIMControl && !skypeIsAllcallOff)
                                    {
                                        m_skypeIMControl.ResumeCurrentCall();
                                    }
                                    else if (m_statusCollection.m_lastActiveLineWhenToggledByBase == m_lyncIMControl && !lyncIsAllcallOff)
                                    {
                                        m_lyncIMControl.ResumeCurrentCall();
                                    }
                                    else if (!skypeIsAllcallOff)
                                    {
                                        m_skypeIMControl.ResumeCurrentCall();
                                    }
                                    else if (!lyncIsAllcallOff)
                                    {
                                        m_lyncIMControl.ResumeCurrentCall();
                                    }
								}
								m_PSTN_IMControl.ChangeMessageToOnHoldWith();
								m_endCalltimer.Enabled = true;
							}
							// A flash waiting for this toggle is sent now. The caller details and
							// the call-waiting flag are cleared first.
							m_statusCollection.m_allowToggle = true;
							if (m_statusCollection.m_FlashAfterToggle)
							{
								m_statusCollection.m_FlashAfterToggle = false;
								m_PSTN_IMControl.CallerName = string.Empty;
								m_PSTN_IMControl.CallNumber = string.Empty;
								m_statusCollection.m_hasCallWaiting = false;
								m_controller.SEND_PC_FLASH_REQ();
							}
						}
						// The software-toggle flag is used up by this one confirmation, whatever
						// the result.
						m_statusCollection.m_ToggledBySoftware = false;
						m_autoUnMuteHeadset.Enabled = true;
						break;
					}
                case ConstVariable.PC_HEADSET_STATUS_CFM:
                    {
                        PC_HEADSET_STATUS_CFM_T hsStatus = (PC_HEADSET_STATUS_CFM_T)QuadarixController.ArryToStruct(typeof(PC_HEADSET_STATUS_CFM_T), data);
                        // Only reports for the current headset change the display. A battery level
                        // not listed below leaves the previous icon.
                        if (hsStatus.headset == m_statusCollection.m_currentHeadsetId)
                        {
							if (hsStatus.batt_status == BATT_STATUS.LOW_BATT)
                            {
                                m_batteryImg.Image = Resources.New_EmptyBattery;
                            }
							else if (hsStatus.batt_status == BATT_STATUS.FULL_BATT)
                            {
                                m_batteryImg.Image = Resources.New_FullBattery;
                            }
							else if (hsStatus.batt_status == BATT_STATUS.NORMAL_BATT)
                            {
                                m_batteryImg.Image = Resources.BatteryNormal1;
                            }
							else if (hsStatus.batt_status == BATT_STATUS.NORMAL_BATT_1)
                            {
                                m_batteryImg.Image = Resources.BatteryNormal;
                            }
							// While charging, the status text changes only when the base is
							// pairing or no headset is paired. Otherwise the previous idle or
							// charging text stays.
							if (hsStatus.hs_status == HEADSET_STATUS.CHARGING)
                            {
                                if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_PAIRING)
                                {
                                    m_headsetChargingOrIdle = Resources.HeadsetPairing;
                                    m_hsImg.Image = Resources.New_Headset_Off;
                                    m_activeHeadsetId.ForeColor = Color.Gray;
                                    m_activeHeadsetId.Text = "0";
                                }
                                else if(m_statusCollection.m_baseStatus.paired_headsets == 0)
                                {
                                    m_headsetChargingOrIdle = Resources.HeadsetNotRegistered;
                                    m_hsImg.Image = Resources.New_Headset_Off;
                                    m_activeHeadsetId.ForeColor = Color.Gray;
                                    m_activeHeadsetId.Text = "0";
                                }

                            }
                            else
                            {
                                m_headsetChargingOrIdle = Resources.IDLE;
                                // Out of the charger, the battery icon is always cleared here. The
                                // indication case below keeps it when the battery is low.
                                m_batteryImg.Image = null;
                                if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_PAIRING)
                                {
                                    m_headsetChargingOrIdle = Resources.HeadsetPairing;
                                    m_hsImg.Image = Resources.New_Headset_Off;
                                    m_activeHeadsetId.ForeColor = Color.Gray;
                                    m_activeHeadsetId.Text = "0";
                                }
                                else if(m_statusCollection.m_baseStatus.paired_headsets == 0)
                                {
                                    m_headsetChargingOrIdle = Resources.HeadsetNotRegistered;
                                    m_hsImg.Image = Resources.New_Headset_Off;
                                    m_activeHeadsetId.ForeColor = Color.Gray;
                                    m_activeHeadsetId.Text = "0";
                                }

                            }
							// "Leave base" means the headset reports IDLE rather than charging.
							// The caller-id display and the ring-off announcement both read this
							// flag.
							m_statusCollection.m_isHeadSetLeaveBase = hsStatus.hs_status == HEADSET_STATUS.IDLE;
							// In use requires an active base, a connected line, and neither line
							// parked.
							bool headsetIsUsed = m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_ACTIVE && (m_statusCollection.m_isPCLineConnected || m_statusCollection.m_isPSTNLineConnected)
                                && !m_statusCollection.m_hasPSTNLine_Park && !m_statusCollection.m_hasPCLine_Park;
                            m_headsetStatus.Text = headsetIsUsed ? Resources.HeadSetInUse : m_headsetChargingOrIdle;
                            m_hsImg.Image = headsetIsUsed ? Resources.New_Headset_On : Resources.New_Headset_Off;
                            m_activeHeadsetId.ForeColor = headsetIsUsed ? Color.FromArgb(6, 122, 180) : Color.Gray;
                            if (headsetIsUsed)
                            {
                                m_headsetStatus.BackColor = Color.FromArgb(253, 198, 137);
                            }
                            else
                            {
                                m_headsetStatus.BackColor = Color.White;
                            }
                        }
                        break;
                    }
				case ConstVariable.PC_HEADSET_STATUS_IND:
					{
						PC_HEADSET_STATUS_IND_T hsStatus = (PC_HEADSET_STATUS_IND_T)QuadarixController.ArryToStruct(typeof(PC_HEADSET_STATUS_IND_T), data);
						// Indications for another headset, or any indication during a two-headset
						// conference, are ignored.
						if (hsStatus.headset != m_statusCollection.m_currentHeadsetId || m_statusCollection.m_isTwoHeadsetOn)
                        {
                            break;
                        }
						if (hsStatus.batt_status == BATT_STATUS.LOW_BATT)
						{
							m_batteryImg.Image = Resources.New_EmptyBattery;
						}
						else if (hsStatus.batt_status == BATT_STATUS.FULL_BATT)
						{
							m_batteryImg.Image = Resources.New_FullBattery;
						}
						else if (hsStatus.batt_status == BATT_STATUS.NORMAL_BATT)
						{
							m_batteryImg.Image = Resources.BatteryNormal1;
						}
						else if (hsStatus.batt_status == BATT_STATUS.NORMAL_BATT_1)
						{
							m_batteryImg.Image = Resources.BatteryNormal;
						}
						if (hsStatus.hs_status == HEADSET_STATUS.CHARGING)
						{
							if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_PAIRING)
							{
								m_headsetChargingOrIdle = Resources.HeadsetPairing;
								m_hsImg.Image = Resources.New_Headset_Off;
								m_activeHeadsetId.ForeColor = Color.Gray;
								m_activeHeadsetId.Text = "0";
							}
							else if(m_statusCollection.m_baseStatus.paired_headsets == 0)
							{
								m_headsetChargingOrIdle = Resources.HeadsetNotRegistered;
								m_hsImg.Image = Resources.New_Headset_Off;
								m_activeHeadsetId.ForeColor = Color.Gray;
								m_activeHeadsetId.Text = "0";
							}
						}
						else
						{
							m_headsetChargingOrIdle = Resources.IDLE;
							// A low battery keeps the empty-battery icon after the headset leaves
							// the charger.
							if (hsStatus.batt_status != BATT_STATUS.LOW_BATT)
							{
								m_batteryImg.Image = null;
							}
							if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_PAIRING)
							{
								m_headsetChargingOrIdle = Resources.HeadsetPairing;
								m_hsImg.Image = Resources.New_Headset_Off;
								m_activeHeadsetId.ForeColor = Color.Gray;
								m_activeHeadsetId.Text = "0";
							}
							else if(m_statusCollection.m_baseStatus.paired_headsets == 0)
							{
								m_headsetChargingOrIdle = Resources.HeadsetNotRegistered;
								m_hsImg.Image = Resources.New_Headset_Off;
								m_activeHeadsetId.ForeColor = Color.Gray;
								m_activeHeadsetId.Text = "0";
                            }
							// Lifting the headset during an incoming call marks the popup and
							// landline control as ready to answer.
							if (m_statusCollection.m_hasIncomingCall)
							{
								m_popupForm.HeadsetIsReady();
                                m_PSTN_IMControl.HeadsetIsReady();
							}
						}
						m_statusCollection.m_isHeadSetLeaveBase = hsStatus.hs_status == HEADSET_STATUS.IDLE;
                        // The ready state of the landline control follows the headset being on or
                        // off the base.
                        if (m_statusCollection.m_isHeadSetLeaveBase)
						{
						    m_PSTN_IMControl.HeadsetIsReady();
						}
						else 
						{
						    m_PSTN_IMControl.HeadsetIsNotReady();
						}
						bool headsetIsUsed = m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_ACTIVE && (m_statusCollection.m_isPCLineConnected || m_statusCollection.m_isPSTNLineConnected)
                            && !m_statusCollection.m_hasPSTNLine_Park && !m_statusCollection.m_hasPCLine_Park;
						m_headsetStatus.Text = headsetIsUsed ? Resources.HeadSetInUse : m_headsetChargingOrIdle;
						m_hsImg.Image = headsetIsUsed ? Resources.New_Headset_On : Resources.New_Headset_Off;
						m_activeHeadsetId.ForeColor = headsetIsUsed ? Color.FromArgb(6, 122, 180) : Color.Gray;
						if (headsetIsUsed)
						{
							m_headsetStatus.BackColor = Color.FromArgb(253, 198, 137);
						}
						else
						{
							m_headsetStatus.BackColor = Color.White;
						}
						break;
					}
				case ConstVariable.PC_HOLD_LINE_CFM:
					{
                        PC_HOLD_LINE_CFM_T hold = (PC_HOLD_LINE_CFM_T)QuadarixController.ArryToStruct(typeof(PC_HOLD_LINE_CFM_T), data);
						if (hold.result == BOOL.CMW_TRUE && hold.line_id == 0)
						{
						    m_PSTN_IMControl.CallerName = m_personName.Text;
                            m_PSTN_IMControl.CallNumber = m_phoneNumber.Text;
						    m_PSTN_IMControl.ChangeMessageToOnHoldWith();
						}
						break;
					}
				case ConstVariable.PC_HOLD_LINE_RELEASE_CFM:
					// A false result from the hold release restores the default mode. Other
					// results leave the mode unchanged.
					if (((PC_HOLD_LINE_RELEASE_CFM_T)QuadarixController.ArryToStruct(typeof(PC_HOLD_LINE_RELEASE_CFM_T), data)).result == BOOL.CMW_FALSE)
					{
						ResetToDefaultMode(true);
					}
					break;
				case ConstVariable.PC_PATCH_RES:
					{
						PC_PATCH_RES_T patchRes = (PC_PATCH_RES_T)QuadarixController.ArryToStruct(typeof(PC_PATCH_RES_T), data);
						// The patch cases store their result in m_firmwareStatus before calling
						// FinishWaiting, so code waiting on these ids can read the values.
						m_firmwareStatus.PC_PATCH_RES_BlockId = patchRes.block_id;
						m_firmwareStatus.PC_PATCH_RES_Result = patchRes.result;
						FinishWaiting(MESSAGE_ID.PC_PATCH_RES);
						break;
					}
				case ConstVariable.PC_PATCH_FINISH_IND:
					{
						PC_PATCH_FINISH_IND_T patchFinish = (PC_PATCH_FINISH_IND_T)QuadarixController.ArryToStruct(typeof(PC_PATCH_FINISH_IND_T), data);
						m_firmwareStatus.PC_PATCH_FINISH_IND_Result = patchFinish.result;
						FinishWaiting(MESSAGE_ID.PC_PATCH_FINISH_IND);
						break;
					}
				case ConstVariable.PC_PATCH_CFM:
					{
						PC_PATCH_CFM_T patch = (PC_PATCH_CFM_T)QuadarixController.ArryToStruct(typeof(PC_PATCH_CFM_T), data);
						// The base counts as ready for an upgrade only when the result is
						// CMW_TRUE.
						m_firmwareStatus.IsBaseReadyToUpgrade = patch.result == BOOL.CMW_TRUE;
						FinishWaiting(MESSAGE_ID.PC_PATCH_CFM);
						break;
					}
				case ConstVariable.PC_FLASH_IND:
					{
						// A flash indication from the base clears the caller details in both the
						// form and the landline control, and ends call waiting.
						m_PSTN_IMControl.CallerName = string.Empty;
						m_PSTN_IMControl.CallNumber = string.Empty;
						m_statusCollection.m_hasCallWaiting = false;
						m_personName.Text = string.Empty;
						m_landlineLcdBoard.Text = string.Empty;
						m_phoneNumber.Text = string.Empty;
						m_statusCollection.FirstCallerName = string.Empty;
						m_statusCollection.FirstCallerNumberType = string.Empty;
						
						m_PSTN_IMControl.ShowMessage(string.Empty);
						break;
					}
				case ConstVariable.PC_FLASH_CFM:
					// The flash confirmation clears the form and the first-caller fields. It
					// leaves the landline control's caller name, number and the call-waiting flag
					// unchanged.
					m_personName.Text = string.Empty;
					m_landlineLcdBoard.Text = string.Empty;
					m_phoneNumber.Text = string.Empty;
					
					m_PSTN_IMControl.ShowMessage(string.Empty);
					m_statusCollection.FirstCallerName = string.Empty;
					m_statusCollection.FirstCallerNumberType = string.Empty;
					break;

				case ConstVariable.PC_VOICE_RECOG_SESSION_START_REQ:
                    {
                        //Voice recognition started  
                        m_statusCollection.m_isVR_Connected = true;
                        // The headset that asked becomes the current headset. It hears the spoken
                        // prompt, the instruction window is shown, phone book recording starts
                        // with no delay, and the base gets a confirmation.
                        PC_VOICE_RECOG_SESSION_START_REQ_T request = (PC_VOICE_RECOG_SESSION_START_REQ_T)QuadarixController.ArryToStruct(typeof(PC_VOICE_RECOG_SESSION_START_REQ_T), data);
                        m_statusCollection.m_lastHeadsetId = m_statusCollection.m_currentHeadsetId;
                        m_statusCollection.m_currentHeadsetId = request.headset;
                        m_activeHeadsetId.Text = m_statusCollection.m_currentHeadsetId.ToString();
                        m_vaController.PlaySayCommand();                        
                        m_VRMessageForm.ChangeToInstructionMode();
                        m_VRMessageForm.Show();
                        m_voiceCtrl_VR_Form.DelayStartTime = 0;
                        m_statusCollection.m_VoiceActionType = VR_Action_Type.None;
                        m_voiceCtrl_VR_Form.StartVoiceRecord(VelvoNix.VRControl.VR_TYPE.PhoneBook);
                        m_controller.SEND_PC_VOICE_RECOG_SESSION_START_CFM();
                      


                        break;
                    }

                case ConstVariable.PC_VOICE_RECOG_REQ:
                    {
                        //Voice recognition request
                        m_statusCollection.m_isVR_Connected = true;
                        // Before confirming, any recording and sound in progress is stopped, and
                        // both voice-recognition timers are disabled.
                        m_vrAction.Enabled = false;
                        m_vrClose.Enabled = false;
                        m_voiceCtrl_VR_Form.Stop();
                        m_vaController.StopPlaySound();
                        PC_VOICE_RECOG_REQ_T request = (PC_VOICE_RECOG_REQ_T)QuadarixController.ArryToStruct(typeof(PC_VOICE_RECOG_REQ_T), data);
                        m_statusCollection.m_lastHeadsetId = m_statusCollection.m_currentHeadsetId;
                        m_statusCollection.m_currentHeadsetId = request.headset;
                       
                        m_controller.SEND_PC_VOICE_RECOG_CFM();


                        if (m_statusCollection.m_VoiceActionType == VR_Action_Type.ActionCancel)
                        {
                            m_statusCollection.m_VoiceActionType = VR_Action_Type.None;
                            m_vaController.PlaySayCommand();                        
                            m_voiceCtrl_VR_Form.DelayStartTime = 0;
                            m_voiceCtrl_VR_Form.StartVoiceRecord(VelvoNix.VRControl.VR_TYPE.PhoneBook);
                        }
                        else
                        {
						    VR_Outgoing_Cancel();
                            m_VRMessageForm.Hide();
                        }
                        break;
                    }

                case ConstVariable.PC_VOICE_RECOG_SESSION_STOP_REQ:
                    {
                        //Voice recognition ended 
                        m_VRMessageForm.Hide();
                        m_controller.SEND_PC_BASE_STATUS_REQ();
                        m_statusCollection.m_isVR_Connected = false;
                        // The close timer's state is saved before it is disabled. If it was
                        // running, m_vrAction stays disabled; otherwise it is enabled once the
                        // session ends.
                        bool preStatus = m_vrClose.Enabled;
                        m_vrClose.Enabled = false;
                        PC_VOICE_RECOG_SESSION_STOP_REQ_T request = (PC_VOICE_RECOG_SESSION_STOP_REQ_T)QuadarixController.ArryToStruct(typeof(PC_VOICE_RECOG_SESSION_STOP_REQ_T), data);
                        m_statusCollection.m_lastHeadsetId = m_statusCollection.m_currentHeadsetId;
                        m_statusCollection.m_currentHeadsetId = request.headset;
                        m_activeHeadsetId.Text = m_statusCollection.m_currentHeadsetId.ToString();
                        m_voiceCtrl_VR_Form.Stop();
                        m_vaController.StopPlaySound();
                        if (preStatus)
                        {
                            break;
                        }
                        m_vrAction.Enabled = true;

                        break;
                    }

                case ConstVariable.PC_VOICE_ANNOUNCE_SESSION_STOP_REQ:

                    // Ending the announce session clears the pending announcement, stops the
                    // SayCallFrom and incoming voice timers and recording, resets the IM voice
                    // status, and enables the incoming voice-action timer.
                    logger.Debug("PC_VOICE_ANNOUNCE_SESSION_STOP_REQ");
                    m_statusCollection.m_should_Announce_CallerId = false;
                    m_SayCallFromTimer.Enabled = false;
                    m_lyncIMControl.setLyncVoiceStatus(false);
                    m_skypeIMControl.setSkypeVoiceStatus(false);
                    m_incomingVRVATimer.Enabled = false;
                    m_voiceCtrl_VR_Form.Stop();
                    m_incomingVR_Action.Enabled = true;
                    m_statusCollection.m_isHeadsetConnectedToBaseForVoiceAnnouceSession = false;
                    break;

                case ConstVariable.PC_HS_SPK_UNMUTE_CFM:
                    {
                        //Base notify TC to unmute the headset
                        PC_HS_SPK_UNMUTE_CFM_T speaker_status = (PC_HS_SPK_UNMUTE_CFM_T)QuadarixController.ArryToStruct(typeof(PC_HS_SPK_UNMUTE_CFM_T), data);

                        // Only a successful unmute updates the speaker button. Tag 0 means the
                        // idle and park check in the call-status case will not click it off.
                        if (speaker_status.result == BOOL.CMW_TRUE)
                        {
                            m_speakerBtn.Image = Resources.New_HS_On;
                            m_speakerVolume.ForeColor = Color.FromArgb(6, 122, 180);
                            m_speakerBtn.Tag = 0;
                        }
                        break;

                    }
                default:
                    // Any message id without its own case only enables the volume timer.
                    m_volumeTimer.Enabled = true;
                    break;
			}
		}
	}
}
