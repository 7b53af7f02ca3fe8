/*
 * Handles the main form's button, timer and search events, the firmware upgrade, and the
 * notifications raised by the Skype, Lync and PSTN call controls. Most handlers read and write
 * shared call state in m_statusCollection and send device requests through m_controller. The
 * speaker, mic, hold and search boxes keep their toggle or placeholder state in Tag as "0" or "1".
 * For a firmware upgrade, button32_Click has ShowFirmwareUpgrade open the file and size the
 * progress bar, then starts RunFirmwareUpdate on a new thread. That thread hashes the file, splits
 * it into 54-byte blocks, sends them one at a time, and reports progress and the outcome back
 * through Invoke. OnCallEnded, OnReady and OnAllCallHeld re-invoke themselves on the UI thread
 * when needed and do nothing while SuspendPcLineHandling is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SKYPE4COMLib;
using VelvoNix.Properties;
using BranoRo;

namespace VelvoNix
{
    public partial class MainForm
    {
        /// <summary>
        /// Copies a double-clicked call-log entry's number into the dial box. While a PSTN call is
        /// connected, the double-click does nothing.
        /// </summary>
        private void m_historyLogView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (m_historyLogView.SelectedItem != null)
            {
                // The cast uses as, so a selected item that is not PhoneLogData is ignored instead
                // of throwing.
                var log = m_historyLogView.SelectedItem as PhoneLogData;
                if (log != null)
                {
                    if (!m_statusCollection.m_isPSTNLineConnected)
                    {
                        m_recentCB.Text = log.PhoneNumber;
                        m_recentCB.Focus();
                        // Puts the caret after the last character: for a 10-character number,
                        // SelectionStart becomes 10.
                        m_recentCB.SelectionStart = m_recentCB.Text.Length;
                    }
                }
            }
        }

        /// <summary>
        /// Tag holds the speaker state: "0" means unmuted and "1" means muted. Comparing through
        /// ToString works whether Tag holds the string "0" or the int 0 that this handler stores.
        /// </summary>
        private void m_speakerBtn_Click(object sender, EventArgs e)
        {
            if (m_speakerBtn.Tag.ToString().Equals("0"))
            {
                m_speakerBtn.Image = Resources.New_HS_Off;
                m_speakerVolume.ForeColor = Color.Gray;
                m_speakerBtn.Tag = 1;
                // The mute request targets the headset currently selected in m_statusCollection,
                // not a fixed headset.
                m_controller.SEND_PC_HS_SPK_MUTE_REQ_T(m_statusCollection.m_currentHeadsetId);
            }
            else
            {
                m_speakerBtn.Image = Resources.New_HS_On;
                // RGB (6, 122, 180) is the active colour used throughout this form; gray marks the
                // muted or idle state.
                m_speakerVolume.ForeColor = Color.FromArgb(6, 122, 180);
                m_speakerBtn.Tag = 0;
                m_controller.SEND_PC_HS_SPK_UNMUTE_REQ_T(m_statusCollection.m_currentHeadsetId);
            }
        }

        /// <summary>
        /// Follows the same Tag scheme as the speaker button, except that here the mute or unmute
        /// request is sent before the UI is updated.
        /// </summary>
        private void m_micBtn_Click(object sender, EventArgs e)
        {
            if (m_micBtn.Tag.ToString().Equals("0"))
            {
                m_controller.SEND_PC_HS_MUTE_REQ(m_statusCollection.m_currentHeadsetId);
                m_micBtn.Image = Resources.New_HS_Mic;
                m_micVolume.ForeColor = Color.Gray;
                m_micBtn.Tag = 1;
            }
            else
            {
                m_controller.SEND_PC_HS_UNMUTE_REQ(m_statusCollection.m_currentHeadsetId);
                m_micBtn.Image = Resources.New_HS_MIC_On;
                m_micVolume.ForeColor = Color.FromArgb(6, 122, 180);
                m_micBtn.Tag = 0;
            }
        }

        /// <summary>
        /// Updates the missed-call badge, then restores the landline status text when no incoming
        /// call is showing. The badge visible means a missed-call message. Otherwise, with no PSTN
        /// call connected, it shows the idle text or the line-not-plugged text.
        /// </summary>
        public void UpdateBadge(int missedCount)
        {
            // Caps the count at 99 so the badge fits: 150 missed calls displays "99". A count of 0
            // or less hides the badge.
            missedCount = missedCount > 99 ? 99 : missedCount;
            m_badgePic.Text = missedCount.ToString();
            m_badgePic.Visible = missedCount > 0;
            // While a call is ringing, only the badge is updated, so the incoming call's text
            // stays on screen.
            if (m_statusCollection.m_hasIncomingCall) return;
            if (m_badgePic.Visible)
            {
                m_PSTN_IMControl.ShowMissedCallMessage(m_badgePic.Text);
            }
            else
            {
                if (!m_statusCollection.m_isPSTNLineConnected)
                {
                    // The line counts as usable if the base reports a PSTN line, or if it is in
                    // either lifter mode, whatever the line flag says.
                    if ((m_statusCollection.m_baseStatus.pstn_line_available == BOOL.CMW_TRUE) ||
                            (m_statusCollection.m_baseStatus.mode == MODE.LIFTER) || (m_statusCollection.m_baseStatus.mode == MODE.USB_LIFTER))
                    {
                        m_PSTN_IMControl.ShowMessage(Resources.HeadSetIdle);
                        m_landlineShortCut.Image = Resources.New_People_On;
                    }
                    else
                    {
                        // Without visual alerts, the empty string is shown instead, which clears
                        // the text, and the shortcut image is left as it was.
                        var str = m_PSTN_IMControl.CanVisualAlert ? Resources.PSTN_LINE_NOT_PLUGIN : string.Empty;
                        if (m_PSTN_IMControl.CanVisualAlert)
                            m_landlineShortCut.Image = Resources.New_People_Off;
                        m_PSTN_IMControl.ShowMessage(str);
                    }
                }
            }
        }

        /// <summary>
        /// The timer disables itself first, so each Enable gives exactly one tick. Unlike
        /// UpdateBadge, the landline icon here depends only on pstn_line_available, with no
        /// lifter-mode check.
        /// </summary>
        private void m_cleanerTimer_Tick(object sender, EventArgs e)
        {
            m_cleanerTimer.Enabled = false;
            if (m_statusCollection.m_baseStatus.pstn_line_available == BOOL.CMW_TRUE)
            {
                m_landlineShortCut.Image = Resources.New_People_On;
            }
            else
            {
                var str = m_PSTN_IMControl.CanVisualAlert ? Resources.PSTN_LINE_NOT_PLUGIN : string.Empty;
                if (m_PSTN_IMControl.CanVisualAlert)
                    m_landlineShortCut.Image = Resources.New_People_Off;

                m_PSTN_IMControl.ShowMessage(str);
            }


            // Clears the caller display only when there is neither a connected PSTN call nor an
            // incoming call. It then falls back to the missed-call message if the badge is
            // showing, or to the idle text.
            if (!m_statusCollection.m_isPSTNLineConnected && !m_statusCollection.m_hasIncomingCall)
            {
                m_phoneNumber.Text = string.Empty;
                m_personName.Text = string.Empty;

                m_landlineLcdBoard.Text = string.Empty;

                if (m_badgePic.Visible)
                    m_PSTN_IMControl.ShowMissedCallMessage(m_badgePic.Text);
                else
                    m_PSTN_IMControl.ShowMessage(Resources.HeadSetIdle);
            }

        }

        /// <summary>
        /// Removes the most recent LogEditView overlay, if there is one, so the confirmation does
        /// not stack on top of an edit view.
        /// </summary>
        private void m_clearLogBtn_Click(object sender, EventArgs e)
        {
            var oldControl = (from Control control in m_callLogPanel.Controls where control is LogEditView select control)
                .LastOrDefault();
            if (oldControl != null)
                m_callLogPanel.Controls.Remove(oldControl);

            var deleteConfirm = new DeletionConfirm(Resources.ClearHistoryComfirmMessage);
            // The confirmation raises ClearHistory only when the user confirms. That event runs
            // ClearAllLogHistory.
            deleteConfirm.ClearHistory += ClearAllLogHistory;
            deleteConfirm.Left = 0;
            // The overlay spans the call-log panel's full size and starts at the tab panel's top,
            // so it covers the list below the tabs.
            deleteConfirm.Top = m_callLogTabPanel.Top;
            deleteConfirm.Width = m_callLogPanel.Width;
            deleteConfirm.Height = m_callLogPanel.Height;
            m_callLogPanel.Controls.Add(deleteConfirm);
            deleteConfirm.BringToFront();
        }

        /// <summary>
        /// Empties the view, then zeroes MissedCallNumber before calling UpdateBadge(0). That hides
        /// the badge and puts the status text back to idle or not-plugged.
        /// </summary>
        public void ClearAllLogHistory()
        {
            m_historyLogView.ClearAllLogHistory();
            m_statusCollection.MissedCallNumber = 0;
            UpdateBadge(0);

        }

        /// <summary>
        /// Tag "0" means the box holds a real query. The clear label shows for any non-empty text,
        /// and the search itself runs later on m_searchLogTimer's tick. Any other Tag value shows
        /// all entries at once.
        /// </summary>
        private void m_searchLogTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_searchLogTextBox.Tag.ToString().Equals("0"))
            {
                m_clearSearchlogLabel.Visible = m_searchLogTextBox.Text.Length > 0;
                m_searchLogTimer.Enabled = true;
            }
            else
            {
                HideEmptyLogView();
                m_historyLogView.Search(string.Empty);
            }
        }

        /// <summary>
        /// A one-shot tick. Search returns the number of matches, and HideEmptyLogView runs first
        /// so an old empty message does not stay over new results.
        /// </summary>
        private void m_searchLogTimer_Tick(object sender, EventArgs e)
        {
            m_searchLogTimer.Enabled = false;
            HideEmptyLogView();
            var count = m_historyLogView.Search(m_searchLogTextBox.Text);
            if (count <= 0)
            {
                // No matches for a blank query means the log itself is empty, so the plain empty
                // view is shown. A real query gets MsgSearchEmpty with the query filled in.
                if (string.IsNullOrEmpty(m_searchLogTextBox.Text.Trim()))
                {
                    ShowEmptyLogView();
                }
                else
                {
                    ShowEmptyLogView(string.Format(Resources.MsgSearchEmpty, m_searchLogTextBox.Text));
                }
            }
        }

        private void m_dialerAddContactBtn_Click(object sender, EventArgs e)
        {
            PrepareBufferDisplay();
            // Switches to the phone book by running its tab's click handler, then opens the
            // add-contact form prefilled with the dial box's number.
            m_phoneBookTab_Click(null, EventArgs.Empty);
            m_phoneBookTreeView.CreateAddContact(m_recentCB.Text);
        }

        private void m_formatNumberBtn_Click(object sender, EventArgs e)
        {
            PrepareBufferDisplay();
            // Dashes are removed before formatting, so an already formatted "555-1234" is passed
            // as "5551234" together with the home area code.
            m_recentCB.Text = FormatPhoneNumber.GetFormatString(m_recentCB.Text.Replace("-", string.Empty),
                m_settingTab.HomeCode);
        }

        private void m_clearBtn_Click(object sender, EventArgs e)
        {
            // Clears both the shown number and the dial box, then returns focus to the dial box
            // for new input.
            PrepareBufferDisplay();
            m_phoneNumber.Text = string.Empty;
            m_recentCB.Text = string.Empty;
            m_recentCB.Focus();
        }

        private ushort GetFirmwareSize()
        {
            // The length is sent as the patch size in PC_PATCH_REQ.
            return (ushort)m_firwareStream.Length;
        }

        private byte[] GetFirmwareMD5()
        {
            // ComputeHash reads the stream from its current position to the end. This leaves
            // Position at the end, which is why GetFirmwareBlocks resets it to 0.
            return MD5.Create().ComputeHash(m_firwareStream);
        }

        /// <summary>
        /// Splits the firmware into blocks of at most 54 bytes, read in order from the start. An
        /// empty stream yields no blocks.
        /// </summary>
        private List<byte[]> GetFirmwareBlocks()
        {
            m_firwareStream.Position = 0;
            var ret = new List<byte[]>();
            var position = 0;
            // The strict < sends a final full block through the tail branch. For 120 bytes, the
            // loop takes 54 and 54 (position 108), then the tail takes 12. For exactly 108 bytes,
            // the loop takes one block and the tail takes the second 54.
            while (position + 54 < m_firwareStream.Length)
            {
                var data = new byte[54];
                m_firwareStream.Read(data, 0, data.Length);
                position += 54;
                ret.Add(data);
            }
            if (m_firwareStream.Length - position > 0)
            {
                var data = new byte[(m_firwareStream.Length - position)];
                m_firwareStream.Read(data, 0, data.Length);
                ret.Add(data);
            }
            return ret;
        }

        /// <summary>
        /// Builds uppercase two-digit hex with a trailing space after each byte, e.g. {0x0A, 0xFF}
        /// gives "0A FF ". It is used only for the debug log.
        /// </summary>
        private string ToHexString(byte[] data)
        {
            var builder = new StringBuilder();
            foreach (var num in data)
            {
                builder.Append(num.ToString("X2"));
                builder.Append(" ");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Runs on a worker thread (button32_Click's or Update now's), so every UI change goes through
        /// Invoke. The sequence is a PC_PATCH_REQ handshake, then one PC_PATCH_IND per block, each
        /// acknowledged by PC_PATCH_RES, then a wait for PC_PATCH_FINISH_IND. The base is reset
        /// only when the finish result is CMW_TRUE.
        /// </summary>
        private void RunFirmwareUpdate()
        {
            bool isError = false;
            // Each wait below (the handshake and every block) is given up to 10000 ms.
            int timeoutms = 10000;
            ushort patchSize = GetFirmwareSize();
            var md5 = GetFirmwareMD5();
            var patchData = GetFirmwareBlocks();
            // Reset clears the status fields that incoming messages fill, so a value left over
            // from an earlier request is not read as this one's answer.
            m_firmwareStatus.Reset();

            logger.Debug(" [PC_PATCH_REQ] patch_size=" + patchSize + ", Md5=" + ToHexString(md5));
            // The wait is armed for PC_PATCH_CFM before the request is sent, and WaitForReturn
            // then gets the timeout.
            this.PrepareWaiting(MESSAGE_ID.PC_PATCH_CFM);
            m_controller.SEND_PC_PATCH_REQ(patchSize, md5);
            this.WaitForReturn(timeoutms);

            // If the base has not reported that it is ready, no blocks are sent. The outcome then
            // rests on PC_PATCH_FINISH_IND_Result alone.
            if (m_firmwareStatus.IsBaseReadyToUpgrade)
            {
                // The loop index doubles as the block id sent to the base. The progress bar steps
                // once per block, before that block is sent.
                for (ushort i = 0; i < patchData.Count; i++)
                {
                    this.Invoke(new NoParameterMethod(this.StepProgressBar));
                    var data = patchData[i];
                    m_firmwareStatus.Reset();
                    this.PrepareWaiting(MESSAGE_ID.PC_PATCH_RES);
                    m_controller.SEND_PC_PATCH_IND_T(i, data);
                    logger.Debug(" [PC_PATCH_IND] BlockId=" + i + " Data=" + ToHexString(data));
                    this.WaitForReturn(timeoutms);
                    logger.Debug(" [PC_PATCH_RES] Result=" + Enum.GetName(typeof(BOOL), m_firmwareStatus.PC_PATCH_RES_Result) +
                                " BlockID=" + m_firmwareStatus.PC_PATCH_RES_BlockId);
                    // Stops at the first block that is not accepted, or whose echoed id differs
                    // from the one sent. For example, sending block 5 and getting BlockId 4 back
                    // ends the loop.
                    if (m_firmwareStatus.PC_PATCH_RES_Result != BOOL.CMW_TRUE || m_firmwareStatus.PC_PATCH_RES_BlockId != i)
                    {
                        isError = true;
                        break;
                    }
                }
                if (!isError)
                {
                    // Waits until m_workingThread ends, which is taken to mean the finish
                    // indication has arrived. The progress bar steps once a second in the
                    // meantime; these steps are part of the extra headroom reserved in
                    // ShowFirmwareUpgrade.
                    PrepareWaiting(MESSAGE_ID.PC_PATCH_FINISH_IND);
                    while (m_workingThread != null && m_workingThread.IsAlive)
                    {
                        this.Invoke(new NoParameterMethod(this.StepProgressBar));
                        Thread.Sleep(1000);
                    }
                }
            }
            // Whatever the outcome, the bar is filled to its maximum before the result is shown.
            patchData.Clear();
            this.Invoke(new NoParameterMethod(this.UpgradeProcessDone));
            // The base is told to reset only after a successful finish indication. Both outcome
            // methods run on the UI thread and close the firmware stream.
            if (m_firmwareStatus.PC_PATCH_FINISH_IND_Result == BOOL.CMW_TRUE)
            {
                m_controller.SEND_PC_RESET_REQ();
                this.Invoke(new NoParameterMethod(this.UpgradeSuccess));
            }
            else
            {
                this.Invoke(new NoParameterMethod(this.UpgradeFailure));
            }
            logger.Debug(" [PC_PATCH_FINISH_IND] Result=" + Enum.GetName(typeof(BOOL), m_firmwareStatus.PC_PATCH_FINISH_IND_Result));
        }

        private void InitializeProgressBar(int max)
        {
            // Zeroing Value restarts the bar for a new upgrade after an earlier one left it full.
            m_frmUpgradeProcessBar.Maximum = max;
            m_frmUpgradeProcessBar.Value = 0;
        }

        private void StepProgressBar()
        {
            m_frmUpgradeProcessBar.PerformStep();
        }

        private void UpgradeProcessDone()
        {
            m_frmUpgradeProcessBar.Value = m_frmUpgradeProcessBar.Maximum;
        }

        private void UpgradeSuccess()
        {
            m_firmwareUpgradeLabel.Text = "Firmware upgrade successful.";
            m_firmwareUpdateOk.Visible = true;
            // The stream opened in ShowFirmwareUpgrade is closed here, and the field is set to null,
            // once the outcome is known.
            m_firwareStream.Close();
            m_firwareStream = null;
        }

        private void UpgradeFailure()
        {
            m_firmwareUpgradeLabel.Text = "Firmware upgrade unsucessful";
            m_firmwareUpdateOk.Visible = true;
            m_firwareStream.Close();
            m_firwareStream = null;
        }

        /// <summary>
        /// Hides the upgrade panel and returns to the view the upgrade was started from.
        /// </summary>
        private void m_firmwareUpdateOk_Click(object sender, EventArgs e)
        {
            m_firmwarePanel.Visible = false;
            // Back to the view the upgrade was started from: the dialer (the settings' Update
            // now), or test mode's message list.
            if (m_dialerPanel.Visible)
                button45_Click_1(null, EventArgs.Empty);
            else
                button44_Click(null, EventArgs.Empty);
            // Puts the working text back, because UpgradeSuccess or UpgradeFailure replaced it.
            m_firmwareUpgradeLabel.Text = "Firmware is upgrading ......";
        }

        private void button32_Click(object sender, EventArgs e)
        {
            // ShowFirmwareUpgrade runs on the UI thread before the worker starts. The stream is
            // therefore open, and the bar sized, when RunFirmwareUpdate first reads them.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ShowFirmwareUpgrade(openFileDialog1.FileName);
                var thread = new Thread(new ThreadStart(RunFirmwareUpdate));
                thread.Start();
            }
        }

        /// <summary>
        /// Opens the firmware file and shows the upgrade's panel and progress bar for it.
        /// </summary>
        private void ShowFirmwareUpgrade(string fileName)
        {
            // FileShare.Read lets other readers open the file while the upgrade holds it.
            m_firwareStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            m_firmwarePanel.Left = 0;
            m_firmwarePanel.Top = 0;
            // Adds the window's border and title size (outer size minus client size) to the panel
            // size, so the client area matches the panel exactly. A 400-pixel panel in a form with
            // 16 pixels of border gives Width 416.
            this.Width = m_firmwarePanel.Width + (this.Width - this.ClientRectangle.Width);
            this.Height = m_firmwarePanel.Height + (this.Height - this.ClientRectangle.Height);
            m_firmwarePanel.Visible = true;
            m_firmwarePanel.BringToFront();
            // Centres the form in the primary screen's working area: (1920 - 416) / 2 = 752.
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            var firmwareSize = GetFirmwareSize();
            // Rounds up to the block count GetFirmwareBlocks produces: 120 bytes gives 2 with a
            // remainder of 12, so 3 blocks. The maximum is then 3 + 120/100 + 10 = 14.
            var blocksize = firmwareSize / 54;
            blocksize = (firmwareSize % 54) > 0 ? blocksize + 1 : blocksize;
            InitializeProgressBar(blocksize + (firmwareSize / 100) + 10);
        }

        /// <summary>
        /// While the phone book's edit panel is shown, import, add and search are disabled.
        /// m_searchTimer_Tick checks m_addContactBtn.Enabled, so no search runs in that time
        /// either.
        /// </summary>
        private void m_phoneBookTreeView_PanelShowed()
        {
            m_outlookImportBtn.Enabled = false;
            m_addContactBtn.Enabled = false;
            m_SearchTB.Enabled = false;
        }

        private void m_phoneBookTreeView_PanelHided()
        {
            m_outlookImportBtn.Enabled = true;
            m_addContactBtn.Enabled = true;
            m_SearchTB.Enabled = true;
        }

        private void m_outlookImportBtn_Click(object sender, EventArgs e)
        {
            m_phoneBookTreeView.ImportFromOutlook();
        }

        private void m_addContactBtn_Click(object sender, EventArgs e)
        {
            // Tag "1" means the search box holds no user query, so the new contact starts empty.
            // Otherwise the query is saved and becomes the prefill, and the search is cleared
            // before the add form opens.
            if (m_SearchTB.Tag.ToString().Equals("1"))
            {
                m_phoneBookTreeView.CreateAddContact(string.Empty);
            }
            else
            {
                var tobeAdded = m_SearchTB.Text;
                m_clearSearchTBLabel_Click(null, EventArgs.Empty);
                m_phoneBookTreeView.CreateAddContact(tobeAdded);
            }
        }

        private void m_SearchTB_TextChanged(object sender, EventArgs e)
        {
            // Disabling and then re-enabling the WinForms timer restarts its countdown. The
            // contact search therefore runs only once typing pauses for a full interval.
            if (m_SearchTB.Tag.ToString().Equals("0"))
            {
                m_clearSearchTBLabel.Visible = m_SearchTB.Text.Length > 0;
                m_searchTimer.Enabled = false;
                m_searchTimer.Enabled = true;
            }
            else
            {
                // m_isLoaded keeps the reset search from running before the form has finished
                // loading.
                if (m_isLoaded) m_phoneBookTreeView.SearchContact(string.Empty);
            }
        }

        private void m_searchTimer_Tick(object sender, EventArgs e)
        {
            m_searchTimer.Enabled = false;
            if (m_addContactBtn.Enabled)
                m_phoneBookTreeView.SearchContact(m_SearchTB.Text);
        }

        /// <summary>
        /// Counts call time in seconds. Setting Interval to 1000 on every tick makes any first-tick
        /// delay settle to one second.
        /// </summary>
        private void m_durationCounter_Tick(object sender, EventArgs e)
        {
            m_durationCounter.Interval = 1000;
            m_statusCollection.m_wholeDuration++;
            // The count keeps growing during call waiting, but the display is not updated until
            // the waiting state ends.
            if (m_statusCollection.m_hasCallWaiting)
            {
                return;
            }
            if (m_endCalltimer.Enabled)
            {
                // Splits seconds into hours, minutes and seconds: 3725 gives hh 1, mm 125/60 = 2,
                // ss 3725 - 3720 = 5, shown as "01:02:05". The display line depends on whether the
                // end-call timer is running.
                var hh = m_statusCollection.m_wholeDuration / 3600;
                var mm = m_statusCollection.m_wholeDuration % 3600;
                mm = mm / 60;
                var ss = m_statusCollection.m_wholeDuration - ((hh * 3600) + (mm * 60));
                m_landlineLcdBoard.Text = m_PSTN_IMControl.ShowTimeOnFirstLine(
                       hh.ToString("d2") + ":" + mm.ToString("d2") + ":" + ss.ToString("d2"));
            }
            else
            {
                var hh = m_statusCollection.m_wholeDuration / 3600;
                var mm = m_statusCollection.m_wholeDuration % 3600;
                mm = mm / 60;
                var ss = m_statusCollection.m_wholeDuration - ((hh * 3600) + (mm * 60));
                m_landlineLcdBoard.Text = m_PSTN_IMControl.ShowCallerTimerOnFirstLine(
                       hh.ToString("d2") + ":" + mm.ToString("d2") + ":" + ss.ToString("d2"));
            }
        }

        /// <summary>
        /// This event handler is for popupform 's Answer button.
        /// </summary>
        private void PopupFormAnswerAndShowMainForm()
        {
            // Answers through the dial button's handler, then restores the window, shows it if
            // hidden, and brings it to the foreground.
            PopupFormAnswer();
            WindowState = FormWindowState.Normal;
            if (!Visible) Show();
            StatusCollection.SetForegroundWindow(this.Handle);
        }

        private void PopupFormAnswer()
        {
            m_dialBtn_Click(null, EventArgs.Empty);
        }

        private void PopupFormFlash()
        {
            // Passes the real button as sender, so the handler sees the same sender as for a
            // click.
            m_flashBtn_Click(m_flashBtn, EventArgs.Empty);
        }

        private void PopupFormPause()
        {
            m_holdBtn_Click(m_holdBtn, EventArgs.Empty);
        }

        private void PopupFormMute()
        {
            m_holdBtn_Click(m_holdBtn, EventArgs.Empty);
        }

        /// <summary>
        /// Ends the call-waiting state and puts the first caller's name and number back on the
        /// landline display.
        /// </summary>
        private void PopupFormSecondCallTimeOut()
        {
            m_statusCollection.m_hasCallWaiting = false;
            m_PSTN_IMControl.CallerName = m_statusCollection.FirstCallerName;
            m_PSTN_IMControl.CallNumber = m_statusCollection.FirstCallerNumberType;
        }

        private void ResetMainTabFontColor()
        {
            // Every tab image is set to Off, so the click handler then needs to switch on only the
            // selected tab.
            m_softPhoneBtn.Image = Resources.New_SoftphoneTab_Off;
            m_landLineBtn.Image = Resources.New_LandlineTab_Off;
            m_settingsBtn.Image = Resources.New_SettingTab_Off;
        }

        /// <summary>
        /// Each BringToFront moves a control to the top of the z-order. Calling this after a panel
        /// is brought to front keeps the title bar, tabs and headset controls drawn above that
        /// panel.
        /// </summary>
        private void BringControlsToFront()
        {
            m_softPhoneBtn.BringToFront();
            m_landLineBtn.BringToFront();
            m_settingsBtn.BringToFront();
            m_currentModeLabel.BringToFront();
            m_modeName.BringToFront();
            m_headSetStatusLabel.BringToFront();
            m_headsetStatus.BringToFront();
            m_MainVolumePanel.BringToFront();
            m_titleLabel.BringToFront();
            m_minimizeBtn.BringToFront();
            m_closeBtn.BringToFront();
            m_hsImg.BringToFront();
            m_batteryImg.BringToFront();
            m_activeHeadsetId.BringToFront();
            m_speakerBtn.BringToFront();
            m_micBtn.BringToFront();
            m_speakerVolume.BringToFront();
            m_micVolume.BringToFront();
        }

        private void m_softPhoneBtn_Click(object sender, EventArgs e)
        {
            // Clicking the current tab does nothing. Leaving any tab this way discards unsubmitted
            // settings edits through RestoreUnSubmittedValues.
            if (m_softPhoneBtn == m_currentTab) return;
            m_currentTab = m_softPhoneBtn;
            m_settingTab.RestoreUnSubmittedValues();
            ResetMainTabFontColor();
            m_softPhoneBtn.Image = Resources.New_SoftphoneTab_On;
            // Panels are parked off-screen at Left 1000 rather than hidden, and a panel is brought
            // back by setting Left to 0.
            m_settingTabPanel.Left = 1000;
            m_softPhonePanel.Left = 0;
            m_softPhonePanel.BringToFront();
            BringControlsToFront();
            m_softwareLogo.BringToFront();
        }
        private void m_landLineBtn_Click(object sender, EventArgs e)
        {
            if (m_landLineBtn == m_currentTab) return;
            m_currentTab = m_landLineBtn;
            m_settingTab.RestoreUnSubmittedValues();
            ResetMainTabFontColor();
            m_landLineBtn.Image = Resources.New_LandlineTab_On;
            // The landline tab moves both other panels off-screen, which uncovers the content
            // beneath. No BringControlsToFront is needed for it.
            m_settingTabPanel.Left = 1000;
            m_softPhonePanel.Left = 1000;
            m_softwareLogo.BringToFront();
        }

        private void m_settingsBtn_Click(object sender, EventArgs e)
        {
            // This path does not call RestoreUnSubmittedValues, so pending settings edits stay
            // until another tab is chosen.
            if (m_settingsBtn == m_currentTab) return;
            m_currentTab = m_settingsBtn;
            ResetMainTabFontColor();
            m_settingsBtn.Image = Resources.New_SettingTab_On;
            m_settingTabPanel.Left = 0;
            m_settingTabPanel.BringToFront();
            BringControlsToFront();
            m_softwareLogo.BringToFront();
        }

        #region Event Handers for End Call

        /// <summary>
        /// A one-shot tick. With m_allowToggle set, it releases the hold (argument 0) and resets
        /// every hold control to the Pause state with Tag 0.
        /// </summary>
        private void m_endCalltimer_Tick(object sender, EventArgs e)
        {
            m_endCalltimer.Enabled = false;
            if (m_statusCollection.m_allowToggle)
            {
                m_controller.SEND_PC_HOLD_LINE_RELEASE_REQ_T(0);
                m_holdBtn.Text = Resources.PauseBtn;
                m_popupForm.ToPauselabel();
                m_PSTN_IMControl.ToHoldlabel();
                m_holdBtn.Tag = 0;
            }
            else
            {
                if (m_statusCollection.m_isPSTNLineConnected)
                {

                    // Tag "1" means the line is on hold, so the hold is released. Otherwise the
                    // headset is put on hook.
                    if (m_holdBtn.Tag.ToString().Equals("1", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_controller.SEND_PC_HOLD_LINE_RELEASE_REQ_T(0);
                        m_popupForm.ToPauselabel();
                        m_PSTN_IMControl.ToHoldlabel();
                        m_holdBtn.Tag = 0;
                    }
                    else
                        OnHookHeadset();

                    m_holdBtn.Text = Resources.PauseBtn;
                }
            }
        }

        /// <summary>
        /// Updates state and UI when a call-control line ends a call. A call from another thread is
        /// re-invoked on the UI thread, and Invoke failures are logged, not rethrown.
        /// </summary>
        private void OnCallEnded(object sender)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new ParameterMethod(OnCallEnded), new object[] { sender });
                }
                catch (Exception ex)
                {
                    logger.Debug(ex.ToString(), ex);
                }
            }
            else
            {
                if (m_statusCollection.SuspendPcLineHandling) return;

                // For Lync, m_startedLyncCallList holds both Tag values and the control itself as
                // markers. A Tag not seen before is recorded and treated as a refused incoming
                // call. The control's own entry decides whether the end event falls through to the
                // common handling below.
                if (sender == m_lyncIMControl)
                {
                    if (m_statusCollection.m_startedLyncCallList.IndexOf(m_lyncIMControl.Tag) < 0)
                    {
                        m_statusCollection.m_startedLyncCallList.Add(m_lyncIMControl.Tag);
                        OnInComingCallRefused(sender);
                        return;
                    }
                    if (m_statusCollection.m_startedLyncCallList.IndexOf(m_lyncIMControl) < 0)
                    {
                        m_statusCollection.m_startedLyncCallList.Add(m_lyncIMControl);
                    }
                    else
                    {
                        // Once all Lync calls are off, the markers are cleared and every queued
                        // incoming entry for Lync is removed. The loop is needed because OnReady
                        // may add the control several times.
                        if (m_lyncIMControl.IsAllCallOff())
                        {
                            m_statusCollection.m_startedLyncCallList.Clear();
                            while (m_statusCollection.m_IncomingOrderList.IndexOf(m_lyncIMControl) > -1)
                            {
                                m_statusCollection.m_IncomingOrderList.Remove(m_lyncIMControl);
                            }
                            return;
                        }
                        else
                        {
                            m_statusCollection.m_startedLyncCallList.Remove(m_lyncIMControl);
                            return;
                        }
                    }
                }
                m_statusCollection.m_IM_HasStarted = false;

                bool isSCallOff = m_skypeIMControl.IsAllCallOff();
                bool isLCallOff = m_lyncIMControl.IsAllCallOff();
                if (isLCallOff)
                {
                    m_lyncLabel.Image = Resources.New_HS_Off;
                    m_statusCollection.m_IncomingOrderList.Remove(m_lyncIMControl);
                }

                if (isSCallOff)
                {
                    m_skypeLabel.Image = Resources.New_HS_Off;
                }
                // The headset icon turns gray only when both call controls have all their calls
                // held and the PSTN control has no call.
                if (m_skypeIMControl.isAllHeld() && m_lyncIMControl.isAllHeld() && m_PSTN_IMControl.IsAllCallOff())
                {
                    m_hsImg.Image = Resources.New_Headset_Off;
                    m_activeHeadsetId.ForeColor = Color.Gray;
                }
                if (isSCallOff & isLCallOff)
                {
                    //Stop Playing ringer on this situation.
                    if (m_ringTimer.Enabled)
                    {
                        m_ringTimer.Enabled = false;
                        m_statusCollection.m_IsRinging = false;
                        m_controller.SEND_PC_RING_IND(RING_STATUS.RING_OFF);
                        m_controller.SEND_PC_RING_IND(RING_STATUS.RING_EXPIRE);
                        m_statusCollection.IsStopPlayRinnger = false;
                    }
                    // With toggling allowed, USB modes put the headset on hook, and PSTN or LIFTER
                    // modes release the hold with argument 1. Each path returns before the
                    // default-mode reset below.
                    if (m_statusCollection.m_allowToggle)
                    {
                        if (m_statusCollection.m_baseStatus.mode == MODE.USB_PSTN ||
                            m_statusCollection.m_baseStatus.mode == MODE.USB_LIFTER)
                        {
                            OnHookHeadset();
                            return;
                        }
                    }
                    if (m_statusCollection.m_allowToggle)
                    {
                        if (m_statusCollection.m_baseStatus.mode == MODE.PSTN || m_statusCollection.m_baseStatus.mode == MODE.LIFTER)
                        {
                            m_controller.SEND_PC_HOLD_LINE_RELEASE_REQ_T(1);
                            return;
                        }
                    }

                    if (m_statusCollection.m_isPCLineConnected)
                    {
                        if (m_statusCollection.m_baseStatus.mode == MODE.USB_PSTN ||
                            m_statusCollection.m_baseStatus.mode == MODE.USB_LIFTER)
                        {
                            // Puts the headset on hook unless the sender is Skype and its current
                            // call's status is clsCancelled. After that, a connected PSTN line
                            // switches the base to PSTN mode.
                            if (sender != m_skypeIMControl || m_skypeIMControl.CurrentObject == null
                                || ((CallClass)m_skypeIMControl.CurrentObject).Status != TCallStatus.clsCancelled)
                                OnHookHeadset();

                            if (m_statusCollection.m_isPSTNLineConnected)
                            {
                                m_controller.SEND_PC_MODE_REQ(MODE.PSTN);
                            }
                            return;
                        }
                    }

                    // ResetToDefaultMode gets false when the base is idle and true otherwise. An
                    // active base in USB_LIFTER mode with no PC line also gets a hold release.
                    if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_IDLE)
                    {
                        ResetToDefaultMode(false);
                    }
                    else
                    {
                        ResetToDefaultMode(true);
                        if (m_statusCollection.m_baseStatus.bs_status == BASE_STATUS.BS_ACTIVE && !m_statusCollection.m_isPCLineConnected &&
                            m_statusCollection.m_baseStatus.mode == MODE.USB_LIFTER)
                        {
                            m_controller.SEND_PC_HOLD_LINE_RELEASE_REQ_T(1);
                        }
                    }
                }
                else
                {
                    // Only one call control has all its calls off. The headset goes on hook only
                    // if that control was the active line.
                    if (isSCallOff && m_statusCollection.m_CurrentActiveLine == m_skypeIMControl)
                    {
                        OnHookHeadset();
                        return;
                    }
                    if (isLCallOff && m_statusCollection.m_CurrentActiveLine == m_lyncIMControl)
                    {
                        OnHookHeadset();
                        return;
                    }
                    // Nothing is connected but incoming calls are still queued, so the form resets
                    // to default mode.
                    if (!m_statusCollection.m_isPCLineConnected && !m_statusCollection.m_isPSTNLineConnected
                        && m_statusCollection.m_IncomingOrderList.Count > 0)
                    {
                        ResetToDefaultMode(true);
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// With two headsets, the headset that is not current goes on hook first. The form then
        /// waits about 300 ms (three 100 ms sleeps, processing UI messages each time) and hooks the
        /// current one. For current id 1 the order is 2, then 1.
        /// </summary>
        private void OnHookHeadset()
        {
            if (m_statusCollection.m_isTwoHeadsetOn)
            {
                var count = 0;
                if (m_statusCollection.m_currentHeadsetId == 1)
                {
                    m_controller.SEND_PC_HS_ONHOOK_REQ(2);
                    while(count < 3)
                    {
                        count++;
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    m_controller.SEND_PC_HS_ONHOOK_REQ(1);
                }

                else
                {
                    m_controller.SEND_PC_HS_ONHOOK_REQ(1);
                    while (count < 3)
                    {
                        count++;
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    m_controller.SEND_PC_HS_ONHOOK_REQ(2);
                }
            }
            else
                m_controller.SEND_PC_HS_ONHOOK_REQ(m_statusCollection.m_currentHeadsetId);
        }

        #region Event handling

        /// <summary>
        /// Marshals to the UI thread the same way OnCallEnded does. Each call-control sender lights
        /// its own label and the headset icon unless all of its calls are held.
        /// </summary>
        private void OnReady(object sender)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new ParameterMethod(OnReady), new object[] { sender });
                }
                catch (Exception ex)
                {
                    logger.Debug(ex.ToString(), ex);
                }
            }
            else
            {
                if (m_statusCollection.SuspendPcLineHandling) return;
                if (sender == m_lyncIMControl)
                {
                    if (!m_lyncIMControl.isAllHeld())
                    {
                        m_lyncLabel.Image = Resources.New_HS_On;
                        m_hsImg.Image = Resources.New_Headset_On;
                        m_activeHeadsetId.ForeColor = Color.FromArgb(6,122,180);
                    }
                    else
                    {
                        m_lyncLabel.Image = Resources.New_HS_Off;
                    }
                    // Queues the control once per incoming call it reports; 2 incoming calls add
                    // it twice. OnCallEnded removes these entries again.
                    for (var i = 0; i < m_lyncIMControl.GetCallIncomingSum(); i++)
                    {
                        m_statusCollection.m_IncomingOrderList.Add(m_lyncIMControl);
                    }
                }
                if (sender == m_skypeIMControl)
                {
                    if (!m_skypeIMControl.isAllHeld())
                    {
                        m_skypeLabel.Image = Resources.New_HS_On;
                        m_hsImg.Image = Resources.New_Headset_On;
                        m_activeHeadsetId.ForeColor = Color.FromArgb(6, 122, 180);
                    }
                    else
                    {
                        m_skypeLabel.Image = Resources.New_HS_Off;
                    }
                    for (var i = 0; i < m_skypeIMControl.GetCallIncomingSum(); i++)
                    {
                        m_statusCollection.m_IncomingOrderList.Add(m_skypeIMControl);
                    }
                }
            }
        }

        /// <summary>
        /// Grays the sending control's label once all of its calls are held, then hands off to
        /// OnHookNonDefaultHeadset.
        /// </summary>
        private void OnAllCallHeld(object sender)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new ParameterMethod(OnAllCallHeld), new object[] { sender });
                }
                catch (Exception ex)
                {
                    logger.Debug(ex.ToString(), ex);
                }

            }
            else
            {
                if (m_statusCollection.SuspendPcLineHandling) return;

                if (sender == m_skypeIMControl)
                {
                    m_skypeLabel.Image=Resources.New_HS_Off;
                }
                else if (sender == m_lyncIMControl)
                {
                    m_lyncLabel.Image = Resources.New_HS_Off;
                }
                OnHookNonDefaultHeadset();
            }
        }

        #endregion
    }
}
