using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BranoRo;
using VelvoNix.Properties;

namespace VelvoNix
{
    public partial class MainForm : Form
    {
        #region Dial button

        /// <summary>
        /// The dial button answers a ringing landline call, drops a connected one, or calls the
        /// number in the dial box: the headset goes off hook on the landline, and GoDial sends the
        /// digits once the base reports the line connected. An empty dial box dials nothing.
        /// </summary>
        private void m_dialBtn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_modeName.Text) && string.IsNullOrEmpty(m_headsetStatus.Text))
            {
                return;
            }

            if (m_statusCollection.m_hasIncomingCall)
            {
                if (m_ringerPlayer != null)
                {
                    m_ringerPlayer.Stop();
                }
                m_statusCollection.m_CurrentActiveLine = m_PSTN_IMControl;
                m_controller.SEND_PC_HS_OFFHOOK_REQ(m_statusCollection.m_currentHeadsetId);
            }
            else if (m_statusCollection.m_isPSTNLineConnected)
            {
                // LINE_FREE then shows "call ended".
                m_statusCollection.m_ShowCallEnd = true;
                m_controller.SEND_PC_DROP_LINE_REQ(0);
            }
            else
            {
                PrepareBufferDisplay();
                if (string.IsNullOrEmpty(m_recentCB.Text.Trim()))
                {
                    return;
                }
                m_statusCollection.m_CurrentActiveLine = m_PSTN_IMControl;
                if (m_statusCollection.m_baseStatus.mode != MODE.PSTN && m_statusCollection.m_baseStatus.mode != MODE.LIFTER)
                {
                    m_controller.SEND_PC_MODE_REQ(MODE.PSTN);
                    Thread.Sleep(100);
                }
                m_controller.SEND_PC_HS_OFFHOOK_REQ(m_statusCollection.m_currentHeadsetId);
            }
        }

        /// <summary>
        /// Sends the number in the dial box to the connected landline as DTMF. It shows as
        /// "Calling" until the disappear timer, and the call is logged as outgoing when it ends.
        /// </summary>
        private void GoDial()
        {
            string number = m_recentCB.Text.Trim();
            m_phoneNumber.Text = string.Empty;
            LiveDial(number);
            m_personName.Text = (m_statusCollection.m_PSTN_CALLING_TO_STRING + " " + m_personName.Text).Trim();
            m_disappearTimer.Enabled = true;
            SetCallBtnToDropBtn();
        }

        /// <summary>
        /// A landline call is up: the dial button drops it, the popup and the landline panel show
        /// it, and a ringing call it answered is no longer incoming.
        /// </summary>
        private void SetCallBtnToDropBtn()
        {
            m_dialBtn.BackgroundImage = Resources.New_DropLine;
            m_dialBtn.Text = Resources.DropBtnName;
            m_popupForm.ToEndLabel();
            m_PSTN_IMControl.ToEndLabel();
            if (m_statusCollection.m_hasIncomingCall)
            {
                m_statusCollection.m_hasIncomingCall = false;
                m_statusCollection.m_IncomingOrderList.Remove(m_PSTN_IMControl);
                if (m_ringerPlayer != null)
                {
                    m_ringerPlayer.Stop();
                }
            }
        }

        private void SetDropBtnToCallBtn()
        {
            m_dialBtn.BackgroundImage = Resources.New_AnswerCall;
            m_dialBtn.Text = Resources.CallBtnName;
        }

        /// <summary>
        /// The newest number first, once, and no more than the list shows.
        /// </summary>
        private void InsertToPredialHistory(string number)
        {
            if (string.IsNullOrEmpty(number))
            {
                return;
            }
            m_recentCB.Items.Remove(number);
            m_recentCB.Items.Insert(0, number);
            while (m_recentCB.Items.Count > m_recentCB.MaxDropDownItems)
            {
                m_recentCB.Items.RemoveAt(m_recentCB.Items.Count - 1);
            }
        }

        private void m_recentCB_TextChanged(object sender, EventArgs e)
        {
            // A Tag of "1" means the box holds its placeholder text.
            m_clearPredialLabel.Visible = m_recentCB.Tag.ToString().Equals("0") && m_recentCB.Text.Length > 0;
        }

        /// <summary>
        /// A number picked in the phone book, the call log or by voice goes into the dial box, with
        /// the contact's name kept for the call's display; the landline tab, where the box is and
        /// where the number is dialled, comes forward, and the dial button then calls it.
        /// </summary>
        private void GetPhoneNumberEventHandler(string phoneNumber, string contactName)
        {
            m_landLineBtn_Click(m_landLineBtn, EventArgs.Empty);
            PrepareBufferDisplay();
            m_recentCB.Text = phoneNumber;
            m_recentCB.ForeColor = Color.Black;
            m_recentCB.Tag = 0;
            m_statusCollection.m_PendingCallerName.Clear();
            if (!string.IsNullOrEmpty(contactName))
            {
                m_statusCollection.m_PendingCallerName[phoneNumber] = contactName;
            }
        }

        #endregion

        #region Landline tabs

        private void m_phoneBookTab_Click(object sender, EventArgs e)
        {
            ShowLandlineTab(m_phoneBookTab, m_phoneBookPanel, Resources.New_Softphone_Book_BG);
        }

        /// <summary>
        /// Showing the call log shows its missed calls, so they count as viewed and the badge
        /// clears.
        /// </summary>
        private void m_callLogTab_Click(object sender, EventArgs e)
        {
            ShowLandlineTab(m_callLogTab, m_callLogPanel, Resources.New_Softphone_CallLog_BG);
            m_callLogAll_Click(m_callLogAllLabel, EventArgs.Empty);
            m_historyLogView.UpdateAllMissedCallToViewedStatus();
            m_statusCollection.MissedCallNumber = 0;
            UpdateBadge(0);
        }

        private void m_voiceControlTab_Click(object sender, EventArgs e)
        {
            ShowLandlineTab(m_voiceControlTab, m_voiceControlPanel, null);
        }

        private void ShowLandlineTab(Label tab, Panel panel, Image background)
        {
            foreach (Label other in new[] { m_phoneBookTab, m_callLogTab, m_voiceControlTab })
            {
                other.ForeColor = other == tab ? Color.FromArgb(6, 122, 180) : Color.Gray;
            }
            m_phoneBookPanel.Visible = panel == m_phoneBookPanel;
            m_callLogPanel.Visible = panel == m_callLogPanel;
            m_voiceControlPanel.Visible = panel == m_voiceControlPanel;
            m_callLogTabBG.Image = background;
        }

        private void m_callLogAll_Click(object sender, EventArgs e)
        {
            ShowPhoneLog(PhoneLogMode.ALL, Resources.New_CallLog_Tab1);
        }

        private void m_callLogIn_Click(object sender, EventArgs e)
        {
            ShowPhoneLog(PhoneLogMode.IN, Resources.New_CallLog_Tab2);
        }

        private void m_callLogOut_Click(object sender, EventArgs e)
        {
            ShowPhoneLog(PhoneLogMode.OUT, Resources.New_CallLog_Tab3);
        }

        private void m_callLogMissed_Click(object sender, EventArgs e)
        {
            ShowPhoneLog(PhoneLogMode.MISSED, Resources.New_CallLog_Tab4);
        }

        /// <summary>
        /// The log view reports through OnCallLogEmpty and OnCallLogNotEmpty whether the empty
        /// view shows.
        /// </summary>
        private void ShowPhoneLog(PhoneLogMode mode, Image tabImage)
        {
            m_callLogTabPanel.BackgroundImage = tabImage;
            m_historyLogView.ChangeModeTo(mode);
        }

        private void ShowEmptyLogView()
        {
            ShowEmptyLogView(Resources.CallLogEmpty);
        }

        private void ShowEmptyLogView(string message)
        {
            m_emptyLogLabel.Text = message;
            m_emptyLogPanel.Visible = true;
            m_emptyLogPanel.BringToFront();
        }

        private void HideEmptyLogView()
        {
            m_emptyLogPanel.Visible = false;
        }

        /// <summary>
        /// A contact made from a call log entry goes into the phone book.
        /// </summary>
        private void ContactAddedEvent(TreeNode node)
        {
            GlobalMethodOfAddContact(node);
        }

        /// <summary>
        /// The call log's entries for a number follow its phone book entry.
        /// </summary>
        private void m_phoneBookTreeView_OnUpdatePhoneBookEntry(string caller, string number)
        {
            m_historyLogView.UpdateCallLogInfoBy(caller, number);
        }

        #endregion

        #region Volume

        /// <summary>
        /// Repeats the click of the volume button held down, each time the button is enabled
        /// again.
        /// </summary>
        private System.Windows.Forms.Timer m_volumeHoldTimer;
        private Label m_heldVolumeButton;

        /// <summary>
        /// Each volume button waits for the base's reply, or for the volume timer, before it can
        /// be clicked again.
        /// </summary>
        private bool TakeVolumeClick()
        {
            if (string.IsNullOrEmpty(m_modeName.Text) && string.IsNullOrEmpty(m_headsetStatus.Text))
            {
                return false;
            }
            m_decreaseSpeaker.Enabled = m_increaseSpeaker.Enabled = m_decrease.Enabled = m_increaseMic.Enabled = false;
            m_volumeTimer.Enabled = true;
            return true;
        }

        private void m_increaseSpeaker_Click(object sender, EventArgs e)
        {
            if (TakeVolumeClick() && (m_statusCollection.m_currentHeadsetVolume + 1) * VOLUMESTEP <= pictureBox1.Width)
            {
                m_statusCollection.m_currentHeadsetVolume++;
                ShowSpeakerVolume();
                m_controller.SEND_PC_HS_INC_VOLUME_REQ(m_statusCollection.m_currentHeadsetId);
            }
        }

        private void m_decreaseSpeaker_Click(object sender, EventArgs e)
        {
            if (TakeVolumeClick() && m_statusCollection.m_currentHeadsetVolume > 1)
            {
                m_statusCollection.m_currentHeadsetVolume--;
                ShowSpeakerVolume();
                m_controller.SEND_PC_HS_DEC_VOLUME_REQ(m_statusCollection.m_currentHeadsetId);
            }
        }

        private void ShowSpeakerVolume()
        {
            m_speakerVolume.Text = m_statusCollection.m_currentHeadsetVolume.ToString();
            m_progressSpeaker.Width = m_statusCollection.m_currentHeadsetVolume * VOLUMESTEP;
        }

        private void m_increaseMic_Click(object sender, EventArgs e)
        {
            if (TakeVolumeClick() && (m_statusCollection.m_currentMicVolume + 1) * VOLUMESTEP <= pictureBox2.Width)
            {
                m_statusCollection.m_currentMicVolume++;
                AdjustMicrophoneVolume();
            }
        }

        private void m_decrease_Click(object sender, EventArgs e)
        {
            if (TakeVolumeClick() && m_statusCollection.m_currentMicVolume > 1)
            {
                m_statusCollection.m_currentMicVolume--;
                AdjustMicrophoneVolume();
            }
        }

        /// <summary>
        /// Sets the base's microphone volume for the mode it is in to the level shown, which is
        /// one more than the base's own count, and draws it.
        /// </summary>
        private void AdjustMicrophoneVolume()
        {
            m_micVolume.Text = m_statusCollection.m_currentMicVolume.ToString();
            m_progressMic.Width = m_statusCollection.m_currentMicVolume * VOLUMESTEP;
            m_controller.SEND_PC_BS_MIC_VOLUME_REQ((byte)(m_statusCollection.m_currentMicVolume - 1), m_statusCollection.m_baseStatus.mode);
        }

        private void m_increaseSpeaker_MouseDown(object sender, MouseEventArgs e)
        {
            HoldVolumeButton(sender as Label);
        }

        private void m_decrease_MouseDown(object sender, MouseEventArgs e)
        {
            HoldVolumeButton(sender as Label);
        }

        private void m_decrease_MouseUp(object sender, MouseEventArgs e)
        {
            m_heldVolumeButton = null;
            if (m_volumeHoldTimer != null)
            {
                m_volumeHoldTimer.Enabled = false;
            }
        }

        private void HoldVolumeButton(Label button)
        {
            if (m_volumeHoldTimer == null)
            {
                m_volumeHoldTimer = new System.Windows.Forms.Timer(components);
                m_volumeHoldTimer.Interval = 400;
                m_volumeHoldTimer.Tick += (s, e) =>
                {
                    if (m_heldVolumeButton != null && m_heldVolumeButton.Enabled)
                    {
                        InvokeOnClick(m_heldVolumeButton, EventArgs.Empty);
                    }
                };
            }
            m_heldVolumeButton = button;
            m_volumeHoldTimer.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Test mode: clears the message list.
        /// </summary>
        private void button48_Click(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
        }
    }
}
