/*
 * Event handlers for the main window. Closing hides the window to the tray unless a quit path set
 * m_allowQuit, and the search and dial boxes show grey placeholder text flagged by Tag 1.
 * Voice-command methods record the chosen action in m_statusCollection.m_VoiceActionType and send
 * stop indications to the headset controller. The m_vrAction, m_incomingVR_Action and m_vrClose
 * timer ticks later read that shared action type and carry out the call, mode change or cleanup,
 * so the type must be set before the timer fires. Most timer handlers disable their own timer
 * first, which makes them one-shot until re-enabled. The recent-numbers combo is owner-drawn from
 * a dictionary that is rebuilt on each drop-down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using AudioSwitcher.AudioApi.CoreAudio;
using log4net;
using log4net.Config;
using UsbLibrary;
using VelvoNix.Properties;
using VelvoNix.VRControl;
using BranoRo;

namespace VelvoNix
{
    public partial class MainForm : Form
    {
        #region Search box
        private void m_SearchTB_Enter(object sender, EventArgs e)
        {
            Control ctrl = (sender as Control);
            // Tag "1" marks a box that still shows its grey placeholder; the clear-label handlers
            // set it as the int 1, whose ToString is "1". Entering the box wipes the placeholder
            // once, and Tag 0 stops it from wiping real text on later entries.
            if (ctrl.Tag.ToString().Equals("1"))
            {
                ctrl.Text = string.Empty;
                ctrl.ForeColor = Color.Black;
                ctrl.Tag = 0;
            }
        }

        #region Main form related.

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unless a quit path set m_allowQuit, or Windows shuts down, closing only hides the form
            // to the tray.
            if (m_allowQuit || e.CloseReason == CloseReason.WindowsShutDown)
            {
                e.Cancel = false;
                // Only on a real exit, so the ring tone setting changed for the call session is
                // put back before the process ends.
                m_skypeIMControl.RestoreRingToneStatus();
            }
            else
            {
                e.Cancel = true;
                // A minimized form is first brought to Normal, and DoEvents lets that state change
                // be processed before Hide. The window then reappears at normal size when it is
                // shown from the tray.
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                    Application.DoEvents();
                }
                Hide();

                // The "still running in the tray" balloon appears only on the first hide, because
                // the flag in m_statusCollection suppresses it afterwards; 3000 is the timeout in
                // milliseconds.
                if (!m_statusCollection.HasShownBalloonTip)
                {
                    m_statusCollection.HasShownBalloonTip = true;
                    m_notifyIcon.ShowBalloonTip(3000);
                }
            }
        }

        private void m_quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_allowQuit = true;
            Close();
        }

        private void m_showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
            Show();
        }

        private void m_notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                WindowState = FormWindowState.Normal;
                Show();
            }
        }
        #endregion

        #region Shows Caller id to IM, and Incoming Call related

        private void m_disappearTimer_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer turns itself off, so the caller-id text is cleared once per
            // enable.
            m_disappearTimer.Enabled = false;
            m_statusCollection.m_PSTN_CALLING_TO_STRING = String.Empty;
            
            // Strips the "calling" prefix from the name label and pushes the plain name and number
            // to the PSTN IM control, so the IM status no longer says a call is being placed.
            m_personName.Text = m_personName.Text.Replace(Resources.CallingNumber, String.Empty);
            m_PSTN_IMControl.CallerName = m_personName.Text;
            m_PSTN_IMControl.CallNumber = m_phoneNumber.Text;

            // In LIFTER mode the IM message shows the headset as idle; in any other mode it
            // switches to the "on call with" wording.
            if (m_statusCollection.m_baseStatus.mode == MODE.LIFTER)
            {
                m_PSTN_IMControl.ShowMessage(Resources.HeadSetIdle);
            }
            else
            {
                m_PSTN_IMControl.ChangeMessageToOnCallWith();
            }
        }

        private void m_volumeTimer_Tick(object sender, EventArgs e)
        {
            // One-shot re-enable of the four volume buttons once the timer delay has passed.
            m_volumeTimer.Enabled = false;
            m_decreaseSpeaker.Enabled = true;
            m_increaseSpeaker.Enabled = true;
            m_decrease.Enabled = true;
            m_increaseMic.Enabled = true;
        }
        #endregion

        #region Lync Program

        private void m_lyncProgramCheckingTimer_Tick(object sender, EventArgs e)
        {
            // Polls for a running process named "communicator" or "lync". The first time either is
            // found, polling stops and the Lync IM control is initialised once.
            if (Process.GetProcessesByName("communicator").Length != 0 ||
                Process.GetProcessesByName("lync").Length != 0)
            {
                m_lyncProgramCheckingTimer.Enabled = false;
                m_lyncIMControl.InitLync();
            }
        }
        #endregion

        #region Location Changed. (Settings)

        private void m_settingTab_OnCloseToUgrade(object sender, EventArgs e)
        {
            // m_allowQuit makes the Close below a real exit through MainForm_FormClosing instead
            // of a hide to the tray. The updater is then started; a launch failure is only logged,
            // and the app is still closing.
            m_allowQuit = true;
            Close();
            try
            {
                Process.Start(ConstVariable.SoftwareUpdateFilePath);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The settings' "Update now": the base's upgrade from the downloaded file, shown as the
        /// test mode's is. Runs on the firmware updater's thread, as RunFirmwareUpdate needs.
        /// </summary>
        private bool m_settingTab_OnUpgradeFirmware(string firmwareFile)
        {
            // Invoke blocks until the UI thread has shown the upgrade view. The update then runs
            // on this updater thread, and the method reports success only when the base's
            // patch-finish result is CMW_TRUE.
            this.Invoke((MethodInvoker)delegate { ShowFirmwareUpgrade(firmwareFile); });
            RunFirmwareUpdate();
            return m_firmwareStatus.PC_PATCH_FINISH_IND_Result == BOOL.CMW_TRUE;
        }

        #endregion

        #region ClearXXXLabel

        private void m_clearSearchTBLabel_Click(object sender, EventArgs e)
        {
            // Restores the placeholder state that m_SearchTB_Enter looks for: Tag 1, tooltip text,
            // grey colour. Focus moves to m_modeName so the box is left, and the next entry clears
            // the placeholder again.
            m_SearchTB.Tag = 1;
            m_SearchTB.Text = Resources.SearchTooltip;
            m_SearchTB.ForeColor = Color.Gray;

            m_clearSearchTBLabel.Visible = false;
            m_modeName.Focus();
        }

        private void m_clearPredialLabel_Click(object sender, EventArgs e)
        {
            // Same placeholder reset for the dial-buffer combo, using the dial-buffer tooltip
            // text.
            m_recentCB.Tag = 1;
            m_recentCB.Text = Resources.DialBufferTooltip;
            m_recentCB.ForeColor = Color.Gray;

            m_clearPredialLabel.Visible = false;
            m_modeName.Focus();
        }

        private void m_clearSearchlogLabel_Click(object sender, EventArgs e)
        {
            // Same placeholder reset for the call-log search box.
            m_searchLogTextBox.Tag = 1;
            m_searchLogTextBox.Text = Resources.SearchTooltip;
            m_searchLogTextBox.ForeColor = Color.Gray;

            m_clearSearchlogLabel.Visible = false;
            m_modeName.Focus();
        }
        #endregion

        #region IM ShortCuts

        private void m_skypeShortCut_Click(object sender, EventArgs e)
        {
            m_skypeIMControl.StartIM();
        }

        private void m_lyncShortCut_Click(object sender, EventArgs e)
        {
            m_lyncIMControl.StartIM();
        }

        private void m_landlineShortCut_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Move Form.

        private void m_dialerPanel_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Control).Capture = false;
            // Sends a non-client left-button-down on the caption (HT_CAPTION) to the form itself,
            // so dragging the panel moves the whole window as if its title bar were dragged.
            // Capture is released first so the panel does not keep the mouse.
            Message msg = Message.Create(Handle, WM_NCLBUTTONDOWN, (IntPtr)HT_CAPTION, IntPtr.Zero);
            base.WndProc(ref msg);
        }

        #endregion

        #region Voice Recognition/Action
        #region Incoming

        private void VR_Answer_Incoming_Call()
        {
            // Only records the answer request and stops recognition and the announce session on
            // the headset. The off-hook request itself is sent later by m_incomingVR_Action_Tick,
            // which reads AnswerIncomingCall.
            logger.Debug("Answer the incoming call");
            m_statusCollection.m_VoiceActionType = VR_Action_Type.AnswerIncomingCall;
            m_controller.SEND_PC_VOICE_RECOG_STOP_IND(m_statusCollection.m_currentHeadsetId);
            // DoEvents between the two sends lets queued UI and device messages run before the
            // announce session is stopped.
            Application.DoEvents();
            m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
        }

        private void VR_Mute_Incoming_Call()
        {
            logger.Debug("Mute the incoming call");
            // The actual mute happens in m_incomingVR_Action_Tick: a PSTN call goes through the
            // hold button, and an IM call goes through OnIncomingCallMute.
            m_statusCollection.m_VoiceActionType = VR_Action_Type.MuteIncomingCall;
            m_controller.SEND_PC_VOICE_RECOG_STOP_IND(m_statusCollection.m_currentHeadsetId);
            Application.DoEvents();

            m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
        }

        private void VR_Decline_Incoming_Call()
        {
            logger.Debug("Decline the incoming call");

            // Whichever source is first in the incoming list, the decline goes through the reject
            // timer handler, which is invoked directly here instead of waiting for the timer.
            if (m_statusCollection.m_IncomingOrderList.Count > 0 && m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl)
            {
                m_imControl_Incoming_Reject_Timer_Tick(m_imControl_Incoming_Reject_Timer, EventArgs.Empty);
            }
            else
            {
                m_imControl_Incoming_Reject_Timer_Tick(m_imControl_Incoming_Reject_Timer, EventArgs.Empty);
            }
        }

        private void m_imControl_Incoming_Reject_Timer_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the timer one-shot. The DeclineIncomingCall type is then read
            // by m_incomingVR_Action_Tick after the stop indications.
            m_imControl_Incoming_Reject_Timer.Enabled = false;
            m_statusCollection.m_VoiceActionType = VR_Action_Type.DeclineIncomingCall;
            m_controller.SEND_PC_VOICE_RECOG_STOP_IND(m_statusCollection.m_currentHeadsetId);
            Application.DoEvents();

            m_controller.SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
        }

        private void StartVR_Thread()
        {
            // Runs on a worker thread: after a 100 ms pause, StartVR_Silently is marshalled to the
            // UI thread with Invoke, because it touches the recognition form.
            Thread.Sleep(100);
            this.Invoke(new NoParameterMethod(StartVR_Silently));
        }

        private void StartVR_Silently()
        {
            // A zero start delay, so listening for an incoming-call command begins at once without
            // a lead-in.
            m_voiceCtrl_VR_Form.DelayStartTime = 0;
            m_voiceCtrl_VR_Form.StartVoiceRecord(VelvoNix.VRControl.VR_TYPE.IncomingCommand);
        }

        private void VR_Request_Say_Caller_Id()
        {
            logger.Debug("Who's calling requested.");
            // Nothing happens while the announce path is broken or no incoming call is queued; the
            // first entry in m_IncomingOrderList is the call being asked about.
            if (!m_statusCollection.m_isVA_Announce_Broken && m_statusCollection.m_IncomingOrderList.Count > 0)
            {
                // When caller-id announcements are disallowed for the front call's source, PSTN,
                // Skype or Lync, nothing is announced. Recognition is restarted on a separate
                // thread instead, so the headset keeps listening for a command.
                if ((m_statusCollection.m_IncomingOrderList[0] == m_PSTN_IMControl && m_settingTab.DisallowAnnouncePstnCallerId) ||
                    (m_statusCollection.m_IncomingOrderList[0] == m_skypeIMControl && m_settingTab.DisallowAnnounceSkypeCallerId) ||
                    (m_statusCollection.m_IncomingOrderList[0] == m_lyncIMControl && m_settingTab.DisallowAnnounceLyncCallerId))
                {
                    Thread VrThread = new Thread(StartVR_Thread);
                    VrThread.Start();
                    return;
                }

                // The one-time flag lets m_SayCallFromTimer_Tick announce the caller even when the
                // matching Allow setting is off. The action type None keeps
                // m_incomingVR_Action_Tick from answering, muting or declining.
                m_statusCollection.SayCallFromWhomOnce = true;
                logger.Debug("who is calling recognized.");
                m_statusCollection.m_VoiceActionType = VR_Action_Type.None;

                m_controller.SEND_PC_VOICE_RECOG_STOP_IND(m_statusCollection.m_currentHeadsetId);
                m_statusCollection.m_should_Announce_CallerId = true;
            }
        }

        private void VR_Incoming_Cancel()
        {
            logger.Debug("End VA and VR");
            // Cancelling only stops recognition. Action type None means the later action tick does
            // nothing to the call, and caller-id announcement is marked as wanted again.
            m_statusCollection.m_VoiceActionType = VR_Action_Type.None;
            m_controller.SEND_PC_VOICE_RECOG_STOP_IND(m_statusCollection.m_currentHeadsetId);
            m_statusCollection.m_should_Announce_CallerId = true;
        }
        #endregion

        #region Outgoing
        private List<string> GetContactTypes(string contactName)
        {
            // Lists the phone types, such as work or mobile, stored for the named contact in the
            // phone book tree.
            return m_phoneBookTreeView.GetTypeListFromContactName(contactName);
        }

        private void VR_Outgoing_Cancel_NotRecognized()
        {
            // m_skip_VR_Action makes m_vrAction_Tick return before carrying out any outgoing
            // action. The m_vrClose timer is stopped while its interval is changed and restarted
            // at the end, so the countdown starts over.
            m_statusCollection.m_skip_VR_Action = true;
            m_vrClose.Enabled = false;
            Random m_rand = new Random();
            // i is 1 to 4: 1 and 2 pick the first two prompts, and both 3 and 4 fall to the else
            // branch. The third prompt is therefore chosen half the time.
            int i = m_rand.Next(1, 5); // m_rand.Next(min, max) where max is exclusive.
            if (i == 1)
            {
                // The interval is the prompt's length plus 100 ms, so m_vrClose_Tick ends the
                // session just after the prompt finishes.
                m_vrClose.Interval = Voice.GetSoundLength(Voice.VR_Cancel_NotRecognize1) + 100;
                PlaySound(Voice.VR_Cancel_NotRecognize1);
            }
            else if (i == 2)
            {
                m_vrClose.Interval = Voice.GetSoundLength(Voice.VR_Cancel_NotRecognize2) + 100;
                PlaySound(Voice.VR_Cancel_NotRecognize2);
            }
            else
            {
                m_vrClose.Interval = Voice.GetSoundLength(Voice.VR_Cancel_NotRecognize3) + 100;
                PlaySound(Voice.VR_Cancel_NotRecognize3);
            }
            m_statusCollection.m_VoiceActionType = VR_Action_Type.ActionCancel;
            m_vrClose.Enabled = true;
        }

        private void VR_Outgoing_Cancel()
        {
            // Hides the recognition message window, plays the cancel prompt and lets m_vrClose
            // close the session 100 ms after the prompt's length.
            m_VRMessageForm.Hide();
            m_statusCollection.m_skip_VR_Action = true;
            m_vrClose.Enabled = false;
            m_vrClose.Interval = Voice.GetSoundLength(Voice.CancelVoiceCommand) + 100;
            m_statusCollection.m_VoiceActionType = VR_Action_Type.ActionCancel;
            PlaySound(Voice.CancelVoiceCommand);
            m_vrClose.Enabled = true;
        }

        private void VR_Switch_To_Pc_Mode()
        {
            // Clearing the skip flag lets m_vrAction_Tick act on ChangeToPcMode and send the
            // USB_PSTN mode request. This method itself only plays the confirmation and times the
            // close.
            m_statusCollection.m_skip_VR_Action = false;
            m_vrClose.Enabled = false;
            m_vrClose.Interval = Voice.GetSoundLength(Voice.ChangeToPcMode) + 100;
            PlaySound(Voice.ChangeToPcMode);
            m_statusCollection.m_VoiceActionType = VR_Action_Type.ChangeToPcMode;
            m_vrClose.Enabled = true;
        }

        private void VR_Switch_To_Phone_Mode()
        {
            // As for PC mode, but m_vrAction_Tick sends the PSTN mode request for
            // ChangeToPhoneMode.
            m_statusCollection.m_skip_VR_Action = false;
            m_vrClose.Enabled = false;
            m_vrClose.Interval = Voice.GetSoundLength(Voice.ChangeToPhoneMode) + 100;
            PlaySound(Voice.ChangeToPhoneMode);
            m_statusCollection.m_VoiceActionType = VR_Action_Type.ChangeToPhoneMode;
            m_vrClose.Enabled = true;
        }

        private void VR_Redial_LastNumber()
        {
            // May be reached from a non-UI thread, so the call re-enters itself on the UI thread
            // through Invoke. A failed Invoke is only logged.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new NoParameterMethod(VR_Redial_LastNumber));
                }
                catch (Exception ex)
                {
                    logger.Debug(ex.ToString(), ex);
                }
                return;
            }

            m_statusCollection.m_skip_VR_Action = false;
            m_vrClose.Enabled = false;

            // Item 0 of the recent combo is the number that is redialled. With an empty list, the
            // "nothing to redial" prompt plays and the action becomes a cancel.
            if (m_recentCB.Items.Count > 0)
            {
                GetPhoneNumberEventHandler(((string)m_recentCB.Items[0]), String.Empty);
                PlaySound(Voice.Redial);   // Do not want to trigger any ringtone.
                m_statusCollection.m_VoiceActionType = VR_Action_Type.Redial;
                // The extra 3000 ms beyond the prompt length keeps the session open long enough
                // for the dial that m_vrAction_Tick performs for Redial.
                m_vrClose.Interval = Voice.GetSoundLength(Voice.Redial) + 3000;

                string displayText = m_recentCB.Items[0].ToString();
                // The history dictionary maps a raw entry to "Name <Type>". The Replace calls turn
                // that into lines, so "Ann <Mobile>" is shown as "Ann", then "Mobile". An entry
                // without a mapping is shown as it is.
                if (m_statusCollection.m_recentHistoryDictionary.ContainsKey(displayText))
                {
                    displayText = m_statusCollection.m_recentHistoryDictionary[displayText];
                }
                m_VRMessageForm.CallingIdentify(Resources.CallingNumber + "\n" + displayText.Replace(" <", "\n").Replace(">", String.Empty));
            }
            else
            {
                m_VRMessageForm.Hide();
                PlaySound(Voice.RedialEmpty);
                m_statusCollection.m_VoiceActionType = VR_Action_Type.ActionCancel;
                m_vrClose.Interval = Voice.GetSoundLength(Voice.RedialEmpty) + 200;
            }
            m_vrClose.Enabled = true;
        }


        private void VRMessageFormCancelVR()
        {
            // Stops both timers, recognition and any playing prompt first, so the cancel prompt
            // does not overlap a running one and no pending action fires.
            m_vrAction.Enabled = false;
            m_vrClose.Enabled = false;
            m_voiceCtrl_VR_Form.Stop();
            m_vaController.StopPlaySound();
            VR_Outgoing_Cancel();
        }

        
        private void VR_PhoneCallByUserSelected(String phoneNumber, String contactName)
        {
            m_vrAction.Enabled = false;
            m_vrClose.Enabled = false;
            // Recognition and playback are stopped and m_vrClose is disabled. Because of this, the
            // guard at the start of VR_PhoneCall lets the user's choice through.
            m_voiceCtrl_VR_Form.Stop();
            m_vaController.StopPlaySound();
            // Looks up the type name, such as Mobile, under which this number is stored for the
            // contact, so VR_PhoneCall can speak and show it.
            String type = m_phoneBookTreeView.GetContactTypeName(phoneNumber, contactName);
            VR_PhoneCall(contactName, type);
        }

        private void VR_PhoneCall(String name, String _phoneType)
        {
            // While a close countdown is already running, a second call request is ignored, so
            // only one call prompt is active at a time.
            if (m_vrClose.Enabled) return;
            m_statusCollection.m_skip_VR_Action = false;
            m_vrClose.Enabled = false;
            // The name and raw type are stored for m_vrAction_Tick, which looks up and dials the
            // number after the prompt.
            m_statusCollection.m_vrCallerName = name;
            m_statusCollection.m_vrCallerType = _phoneType;

            string _type = _phoneType;
            if (!(String.IsNullOrEmpty(_phoneType)))
            {
                // _type is the displayed type and _phoneType the spoken one. Work and Office both
                // become Office; Other, Mobile and Home map to themselves. Any other non-empty
                // type is shown and spoken unchanged.
                if (_phoneType.Equals(Resources.PhoneNodeWork, StringComparison.InvariantCultureIgnoreCase) ||
                    _phoneType.Equals(Resources.PhoneNodeOffice, StringComparison.InvariantCultureIgnoreCase))
                {
                    _type = Resources.PhoneNodeOffice;
                    _phoneType = Voice.Office;
                }
                else if (_phoneType.Equals(Resources.PhoneNodeOther, StringComparison.InvariantCultureIgnoreCase))
                {
                    _phoneType = Voice.Other;
                    _type = Resources.PhoneNodeOther;
                }
                else if (_phoneType.Equals(Resources.PhoneNodeMobile, StringComparison.InvariantCultureIgnoreCase))
                {
                    _phoneType = Voice.Mobile;
                    _type = Resources.PhoneNodeMobile;
                }
                else if (_phoneType.Equals(Resources.PhoneNodeHome, StringComparison.InvariantCultureIgnoreCase))
                {
                    _phoneType = Voice.Home;
                    _type = Resources.PhoneNodeHome;
                }
            }

            // The spoken text has three lines: the calling phrase, the name converted by ToVRName,
            // and the spoken type. The close delay is its play duration plus 2800 ms.
            String strName = Voice.PhoneCalling + "\n" + ConstVariable.ToVRName(name) + "\n" + _phoneType;
            m_vrClose.Interval = Voice.GetPlayDuration(strName) + 2800;
            PlaySound(strName);
            m_statusCollection.m_VoiceActionType = VR_Action_Type.PhoneCall;
            m_vrClose.Enabled = true;
            m_VRMessageForm.CallingIdentify(Resources.CallingNumber + "\n" + name + "\n" + _type);
        }


        public void VA_Voice(String text)
        {
            PlaySound(text);
        }

        private void m_vrClose_Tick(object sender, EventArgs e)
        {
            // While a PhoneCall prompt is still playing, the tick re-checks every 1000 ms instead
            // of ending the session.
            if (m_statusCollection.m_VoiceActionType == VR_Action_Type.PhoneCall && m_vaController.IsPlaying())
            {
                m_vrClose.Interval = 1000;
                return;
            }
            else
            {
                m_VRMessageForm.Hide();
                m_voiceCtrl_VR_Form.Stop();
                m_vrClose.Enabled = false;
                m_vrAction.Enabled = false;
                // The session stop is sent with m_skip_PC_CALL_STATUS_IND set, and both VR timers
                // are turned off along with the message window and recognition.
                m_statusCollection.m_skip_PC_CALL_STATUS_IND = true;
                m_controller.SEND_PC_VOICE_RECOG_SESSION_STOP_IND(m_statusCollection.m_currentHeadsetId);
            }
        }

        private void NoPhoneRecordInContact(String contactName)
        {
            // Ends the attempt with a spoken apology. The skip flag and the cancel action type
            // keep m_vrAction_Tick from placing any call.
            m_statusCollection.m_skip_VR_Action = true;
            m_vrClose.Enabled = false;
            m_vrClose.Interval = WM_ACTIVEWINDOW;
            PlaySound("Sorry I cannot understand.");
            m_statusCollection.m_VoiceActionType = VR_Action_Type.ActionCancel;
            m_vrClose.Enabled = true;
        }
        #endregion

        private void m_incomingVRVATimer_Tick(object sender, EventArgs e)
        {
            // The timer keeps ticking while an announcement is playing, so recognition never
            // starts over the caller-id speech.
            if (m_vaController.IsPlaying()) return;

            m_incomingVRVATimer.Enabled = false;

            // With a WhoIsCalling action pending, the headset is left as it is; otherwise the
            // announcement is stopped before listening starts.
            if (!m_statusCollection.m_isVA_Announce_Broken &&
                m_statusCollection.m_VoiceActionType != VR_Action_Type.WhoIsCalling)
            {
                m_controller.SEND_PC_VOICE_ANNOUNCE_STOP_IND(m_statusCollection.m_currentHeadsetId);
                // With the caller announced, the headset listens for an incoming-call command.
                m_controller.SEND_PC_VOICE_RECOG_START_IND(m_statusCollection.m_currentHeadsetId);
                StartVR_Silently();
            }
        }

        private void m_SayCallFromTimer_Tick(object sender, EventArgs e)
        {
            m_SayCallFromTimer.Enabled = false;

            // PSTN and IM calls are announced differently. If the announce path is broken or no
            // call is queued, neither branch runs, and recognition is not started.
            if (!m_statusCollection.m_isVA_Announce_Broken &&
                m_statusCollection.m_IncomingOrderList.Count > 0 &&
                m_statusCollection.m_IncomingOrderList[0] == m_PSTN_IMControl)
            {
                // Either the PSTN Allow setting or a one-time "who's calling" request triggers the
                // announcement. The one-time flag is cleared here, so it covers a single
                // announcement.
                if (m_settingTab.AllowAnnouncePstnCallerId || m_statusCollection.SayCallFromWhomOnce)
                {
                    m_statusCollection.SayCallFromWhomOnce = false;
                    if(m_incomingObj != null)
                    {
                       if(!(String.IsNullOrEmpty(m_incomingObj.CallerName)) || !(String.IsNullOrEmpty(m_incomingObj.CallerType)))
                       {
                            // The name is preferred and the caller type is used when the name is
                            // empty. With both empty nothing is spoken, but recognition still
                            // follows.
                            string calllerName = String.IsNullOrEmpty(m_incomingObj.CallerName) ? m_incomingObj.CallerType : m_incomingObj.CallerName;
                            m_vaController.PlayCallFrom(calllerName,m_incomingObj.CallerType);
                       }
                    }
                }
                // After 200 ms, m_incomingVRVATimer_Tick starts polling for the end of the
                // announcement before starting recognition.
                m_incomingVRVATimer.Interval = 200;
                m_incomingVRVATimer.Enabled = true;
            }
            else if (!m_statusCollection.m_isVA_Announce_Broken && m_statusCollection.m_IncomingOrderList.Count > 0 &&
                m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl)
            {
                if ((m_settingTab.AllowAnnounceSkypeCallerId && m_statusCollection.m_IncomingOrderList[0] == m_skypeIMControl) || 
                    (m_settingTab.AllowAnnounceLyncCallerId && m_statusCollection.m_IncomingOrderList[0] == m_lyncIMControl)
                    || m_statusCollection.SayCallFromWhomOnce)
                {
                    // For a Skype or Lync call, both IM controls' voice status is set, and the
                    // announced name is the IM caller name kept in m_statusCollection.
                    m_lyncIMControl.setLyncVoiceStatus(true);
                    m_skypeIMControl.setSkypeVoiceStatus(true);
                    m_statusCollection.SayCallFromWhomOnce = false;
                    m_vaController.PlayCallFrom(m_statusCollection.m_IM_Control_CallerName, String.Empty);
                }
                m_incomingVRVATimer.Interval = 200;
                m_incomingVRVATimer.Enabled = true;
            }
        }

        private void m_vrAction_Tick(object sender, EventArgs e)
        {
            // One-shot. Deferred IM events, ringing or an outgoing call route, are handled first
            // and ignore the skip flag, because they are not voice-command results.
            m_vrAction.Enabled = false;

            if (m_statusCollection.m_VoiceActionType == VR_Action_Type.ImRinging)
            {
                OnInComingCallRinging(m_statusCollection.m_delayToProcessImControl);
                return;
            }

            if (m_statusCollection.m_VoiceActionType == VR_Action_Type.ImControlCallOut)
            {
                OnOutgoingCallRouting(m_statusCollection.m_delayToProcessImControl);
                return;
            }

            // A cancelled or unrecognised command sets the skip flag, so none of the outgoing
            // actions below run.
            if (m_statusCollection.m_skip_VR_Action) return;

            // Outgoing actions run only when fully idle: no PC or PSTN line connected, no incoming
            // call or queued call, and every IM control with all calls off. Otherwise the
            // recognised action is dropped.
            if (!m_statusCollection.m_isPCLineConnected && !m_statusCollection.m_isPSTNLineConnected && !m_statusCollection.m_hasIncomingCall && m_statusCollection.m_IncomingOrderList.Count == 0 &&
                 m_skypeIMControl.IsAllCallOff() && m_lyncIMControl.IsAllCallOff() && m_PSTN_IMControl.IsAllCallOff())
            {
                if (m_statusCollection.m_VoiceActionType == VR_Action_Type.Redial)
                {
                    logger.Debug("Run redial operation");
                    if(m_recentCB.Items.Count > 0)
                    {
                        // The most recent number is loaded into the dial buffer, then the dial
                        // button handler runs. The handler still runs when the recent list is
                        // empty.
                        GetPhoneNumberEventHandler((String)m_recentCB.Items[0],String.Empty);
                    }
                    
                    m_dialBtn_Click(null, EventArgs.Empty);
                }
                else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.ChangeToPcMode)
                {
                    m_controller.SEND_PC_MODE_REQ(MODE.USB_PSTN);
                }
                else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.ChangeToPhoneMode)
                {
                    m_controller.SEND_PC_MODE_REQ(MODE.PSTN);
                }
                else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.PhoneCall)
                {
                    logger.Debug("Call " + m_statusCollection.m_vrCallerName + " " + m_statusCollection.m_vrCallerType);
                    
                    String phoneType = m_statusCollection.m_vrCallerType;
                    // VR_PhoneCall stored Work as Office, so it is mapped back to Work for the
                    // phone book lookup. For example "Office" searches under "Work".
                    if(m_statusCollection.m_vrCallerType.Equals(Resources.PhoneNodeOffice, StringComparison.InvariantCultureIgnoreCase))
                    {
                        phoneType = Resources.PhoneNodeWork;
                    }
                    
                    String phoneNumber = m_phoneBookTreeView.GetPhoneContactNumber(m_statusCollection.m_vrCallerName, phoneType);
                    // The call is dialled with the phone book's contact name only when a number is
                    // found; an empty result means nothing is dialled.
                    if (!String.IsNullOrEmpty(phoneNumber))
                    {
                        GetPhoneNumberEventHandler(phoneNumber, m_phoneBookTreeView.GetOriginalContactName(m_statusCollection.m_vrCallerName));
                        m_dialBtn_Click(null, EventArgs.Empty);
                    }
                }
            }
        }

        private void m_incomingVR_Action_Tick(object sender, EventArgs e)
        {
            // The session-command-sent flag is cleared on every tick, before the pending action is
            // handled.
            m_statusCollection.m_isVA_Announce_Session_Cmd_Sent = false;
            m_incomingVR_Action.Enabled = false;

            // Voice commands on an incoming call apply only while the announce path works, a call
            // is queued and neither line is already connected.
            if (!m_statusCollection.m_isVA_Announce_Broken && m_statusCollection.m_IncomingOrderList.Count > 0 &&
                !m_statusCollection.m_isPSTNLineConnected && !m_statusCollection.m_isPCLineConnected)
            {
                if (m_statusCollection.m_VoiceActionType == VR_Action_Type.AnswerIncomingCall)
                {
                    m_statusCollection.SayCallConnected = true;
                    m_controller.SEND_PC_HS_OFFHOOK_REQ(m_statusCollection.m_currentHeadsetId);
                }
                else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.MuteIncomingCall)
                {
                    // For PSTN, mute and decline both go through the hold button. For an IM call,
                    // mute goes through OnIncomingCallMute and then drops the front call from the
                    // queue, with the count checked again before RemoveAt.
                    if (m_statusCollection.m_IncomingOrderList[0] == m_PSTN_IMControl)
                    {
                        m_holdBtn_Click(m_holdBtn, EventArgs.Empty);
                    }
                    else
                    {
                        OnIncomingCallMute(m_statusCollection.m_IncomingOrderList[0]);
                        if (m_statusCollection.m_IncomingOrderList.Count > 0)
                        {
                            m_statusCollection.m_IncomingOrderList.RemoveAt(0);
                        }
                    }
                }
                else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.DeclineIncomingCall)
                {
                    if (m_statusCollection.m_IncomingOrderList[0] == m_PSTN_IMControl)
                    {
                        m_holdBtn_Click(m_holdBtn, EventArgs.Empty);
                    }
                    else
                    {
                        // Decline reaches an IM call only when the front entry is an IMControl;
                        // any other entry is left alone.
                        IMControl tmpIMControl = m_statusCollection.m_IncomingOrderList[0] as IMControl;
                        if (tmpIMControl != null)
                        {
                            tmpIMControl.DeclineIncomingCall();
                        }
                    }
                }
            }

            // Button clicks and deferred IM events are handled whatever the line state, unlike the
            // voice commands above.
            if (m_statusCollection.m_VoiceActionType == VR_Action_Type.AnswerButtonClicked)
            {
                m_dialBtn_Click(null, EventArgs.Empty);
            }
            else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.MuteButtonClicked)
            {
                m_holdBtn_Click(m_holdBtn, EventArgs.Empty);
            }
            else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.ImControlCallStarted)
            {
                OnCallStarted(m_statusCollection.m_delayToProcessImControl);
            }
            else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.ImControlCallOut)
            {
                OnOutgoingCallRouting(m_statusCollection.m_delayToProcessImControl);
            }
            else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.IncomingImControlExpired)
            {
                OnInComingCallExpired(m_statusCollection.m_delayToProcessImControl);
            }
            else if (m_statusCollection.m_VoiceActionType == VR_Action_Type.IncomingImControlRefused)
            {
                OnCallEnded(m_statusCollection.m_delayToProcessImControl);
            }
            // Every path resets the action type, so a later tick cannot repeat the same action.
            m_statusCollection.m_VoiceActionType = VR_Action_Type.None;
        }
        #endregion
        #region Tester

        private void button44_Click(object sender, EventArgs e)
        {
            m_dialerPanel.Visible = false;
            // Test layout: the dialer panel is hidden and the client area is made 1250 wide by
            // adding the border width. The height 725 is the whole window, and the window is
            // centred in the primary screen's working area.
            Width = 1250 + (Width - ClientRectangle.Width);
            Height = 725;
            Left = (Screen.PrimaryScreen.WorkingArea.Width - Width) / 2;
            Top = (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2;
        }

        private void button45_Click_1(object sender, EventArgs e)
        {
            m_dialerPanel.Visible = true;
            // Restores a 501 by 600 client area with borders added. The position is computed from
            // the new size before it is applied, so the window ends up centred.
            int newWidth = 501 + (Width - ClientRectangle.Width);
            int newHeight = 600 + (Height - ClientRectangle.Height);
            Left = (Screen.PrimaryScreen.WorkingArea.Width - newWidth) / 2;
            Top = (Screen.PrimaryScreen.WorkingArea.Height - newHeight) / 2;

            Width = newWidth;
            Height = newHeight;
        }

        public void SetToTestMode()
        {
            // Makes the test-layout button visible and puts it above overlapping controls.
            button44.Visible = true;
            button44.BringToFront();
        }

        private void Log(object data)
        {
            // Only a non-empty string is forwarded; other objects and empty strings are ignored.
            var b = data as String;
            if (!String.IsNullOrEmpty(b))
            {
                Log(b);
            }
        }

        private void button46_Click(object sender, EventArgs e)
        {
            // Ask user where to save the file.

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Save the list items.
                    using (StreamWriter writer = new StreamWriter(saveFileDialog1.FileName))
                    {
                        // Each list box item is cast to string and written as one line. Any write
                        // error is logged and the save is abandoned.
                        foreach (string str in listBox1.Items)
                        {
                            writer.WriteLine(str);
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                }
            }
        }
        #endregion

        private void m_minimizeBtn_Click(object sender, EventArgs e)
        {
            // m_allowQuit stays unset, so this Close is cancelled in MainForm_FormClosing and the
            // window goes to the tray.
            Close();
        }

        private void m_closeBtn_Click(object sender, EventArgs e)
        {
            // Sets m_allowQuit, so MainForm_FormClosing lets this Close end the application.
            m_allowQuit = true;
            Close();
        }

        private void m_PlayPcLineRingerTimer_Tick(object sender, EventArgs e)
        {
            m_PlayPcLineRingerTimer.Enabled = false;
            // One-shot. When the front incoming call is an IM call and Skype or Lync has an active
            // call, the base's ring is stopped with RING_OFF then RING_EXPIRE, and the PC line
            // ringer is played instead.
            if (m_statusCollection.m_IncomingOrderList.Count > 0 && m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl)
            {
                if (!m_skypeIMControl.IsAllCallOff() || !m_lyncIMControl.IsAllCallOff())
                {
                    m_ringTimer.Enabled = false;
                    m_statusCollection.m_IsRinging = false;
                    m_controller.SEND_PC_RING_IND(RING_STATUS.RING_OFF);
                    m_controller.SEND_PC_RING_IND(RING_STATUS.RING_EXPIRE);
                    PlayPcLineRinger();
                }
            }
        }

        private void PrepareHistoryDictionary()
        {
            // Rebuilt from scratch on every drop-down, so it follows the current recent list and
            // phone book.
            m_statusCollection.m_recentHistoryDictionary.Clear();
            foreach (String s in m_recentCB.Items)
            {
                String contactName = m_phoneBookTreeView.GetContactName(s);
                // When the name lookup returns the entry itself, the entry is taken as unknown and
                // maps to itself. Otherwise it maps to "Name <Type>", so "5551234" could become
                // "Ann <Mobile>". When the type lookup also returns the entry, no mapping is
                // added.
                if (!contactName.Equals(s, StringComparison.InvariantCultureIgnoreCase))
                {
                    String typeName = m_phoneBookTreeView.GetContactTypeName(s, contactName);
                    if (!typeName.Equals(s, StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_statusCollection.m_recentHistoryDictionary.Add(s, contactName + " <" + typeName + ">");
                    }
                }
                else
                {
                    m_statusCollection.m_recentHistoryDictionary.Add(s, s);
                }
            }
        }

        private void m_recentCB_DropDown(object sender, EventArgs e)
        {
            PrepareHistoryDictionary();

            // The drop-down is made as wide as the widest mapped text; entries without a mapping
            // are not measured.
            Graphics g = Graphics.FromHwnd(Handle);
            float w = 0;
            foreach (string s in m_recentCB.Items)
            {
                if (m_statusCollection.m_recentHistoryDictionary.ContainsKey(s))
                {
                    SizeF size = g.MeasureString(m_statusCollection.m_recentHistoryDictionary[s], m_recentCB.Font);
                    if (size.Width > w)
                    {
                        w = size.Width;
                    }
                }
            }

            // An empty list gets a width of 1 instead of 0.
            if (m_recentCB.Items.Count <= 0)
            {
                w = 1;
            }

            m_recentCB.DropDownWidth = (int)w;
            g.Dispose();
        }

        private void m_recentCB_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            string s = m_recentCB.Items[e.Index].ToString();
            try
            {
                // Draws the mapped "Name <Type>" text. If an item has no mapping, the lookup
                // throws, the error is logged and the raw entry is drawn.
                s = m_statusCollection.m_recentHistoryDictionary[m_recentCB.Items[e.Index].ToString()];
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }

            // White text is used for the selected item, whether the state is plain Selected or
            // Selected with NoFocusRect and NoAccelerator. Every other state is drawn in black.
            if(e.State == (DrawItemState.NoFocusRect | DrawItemState.NoAccelerator | DrawItemState.Selected) || e.State == DrawItemState.Selected)
            {
                e.Graphics.DrawString(s, m_recentCB.Font, Brushes.White, 0, e.Bounds.Y);
            }
            else
            {
                e.Graphics.DrawString(s, m_recentCB.Font, Brushes.Black, 0, e.Bounds.Y);
            }
        }

        private void m_recentCBTimer_Tick(object sender, EventArgs e)
        {
            // One-shot clear of the combo's text after the timer delay.
            m_recentCBTimer.Enabled = false;
            m_recentCB.Text = String.Empty;
        }
        #endregion
    }
}
