/*
 * Helpers for MainForm that manage the shared m_workingThread field, forward contact edits to the
 * phone book tree view, fill the recent-call list, turn a mode into display text and play voice
 * prompts. The two WaitForReturn overloads end or wait out the worker thread and then clear the
 * field, while FinishWaiting aborts it only when its name matches a message id.
 */
using System;
using System.Windows.Forms;

namespace VelvoNix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Waiting thread's return for millisecond.
        /// </summary>
        /// <param name="millisecondsTimeout"></param>
        private void WaitForReturn(int millisecondsTimeout)
        {
            // Waits up to the timeout and aborts the thread if it is still alive afterwards. With
            // a timeout of 0, Join returns at once, so a running thread is aborted straight away.
            if (m_workingThread != null && m_workingThread.IsAlive)
            {
                m_workingThread.Join(millisecondsTimeout);
            }
            if (m_workingThread != null && m_workingThread.IsAlive)
            {
                m_workingThread.Abort();
            }
            // Clearing the field lets later checks treat the worker as gone.
            m_workingThread = null;
        }
        /// <summary>
        /// Waiting thread's return without time.
        /// </summary>
        private void WaitForReturn()
        {
            if (m_workingThread != null && m_workingThread.IsAlive)
            {
                // Blocks the calling thread with no time limit until the worker ends.
                m_workingThread.Join();
            }
            m_workingThread = null;
        }
        private void FinishWaiting(BranoRo.MESSAGE_ID id)
        {
            // Matches the enum member's name against the thread name, ignoring case. Unlike
            // WaitForReturn, this leaves the field set.
            string cmp = System.Enum.GetName(typeof(BranoRo.MESSAGE_ID), id);
            if (m_workingThread != null && m_workingThread.IsAlive
                && m_workingThread.Name.Equals(cmp, StringComparison.InvariantCultureIgnoreCase))
            {
                m_workingThread.Abort();
            }
        }
        public void GlobalMethodOfAddContact(TreeNode node)
        {
            // The book panel is hidden only after the contact has been added.
            m_phoneBookTreeView.AddContact(node);
            m_phoneBookTreeView.HideBookPanel();
        }
        public TreeNode GlobalMethodOfGetContactTreeNode(string userName, string phoneNumber)
        {
            return m_phoneBookTreeView.GetContactTreeNode(userName, phoneNumber);
        }
        public void GlobalMethodOfUpdaateContact(TreeNode node, TreeNode original)
        {
            m_phoneBookTreeView.UpdateContact(node, original);
        }
        private void InitRecentCall()
        {
            // Appends at most MaxDropDownItems log entries to any items already in the list.
            m_recentCB.Items.AddRange(m_historyLogView.GetRecentLog(m_recentCB.MaxDropDownItems));
        }
        private string ConvertModeToString(BranoRo.MODE mode)
        {
            // Both USB modes map to the PC text, and any other mode falls back to the PSTN text.
            if (mode == BranoRo.MODE.PSTN)
            {
                return global::VelvoNix.Properties.Resources.PSTNMODE;
            }
            else if (mode == BranoRo.MODE.LIFTER)
            {
                return global::VelvoNix.Properties.Resources.LifterModeDescription;
            }
            else if (mode == BranoRo.MODE.USB_PSTN || mode == BranoRo.MODE.USB_LIFTER)
            {
                return global::VelvoNix.Properties.Resources.PCMODE;
            }
            return global::VelvoNix.Properties.Resources.PSTNMODE;
        }
        private void PlaySound(string str)
        {
            // Skips the request while a voice is playing, so a new prompt is dropped rather than
            // queued or cutting in.
            if (!m_vaController.IsPlaying())            
                m_vaController.PlayVoice(str);
        }
    }
}
