/*
 * Shows one call-log entry (caller name, number and time) with buttons to close, delete after a
 * confirmation prompt, create a contact or edit an existing one. On Load it walks up the parent
 * chain to the first MainForm and asks it for a contact tree node matching the displayed name and
 * number; if one is found, the create button is hidden and edit is brought forward. Create and
 * edit lay a PhoneBookPanel over the view, whose events route back here. After an add or update,
 * the view forwards the node to MainForm, raises OnUpdate and removes itself from its parent.
 * Confirmed deletion raises RemoveLogEvent with the object given at construction, then removes the
 * view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VelvoNix.Properties;

namespace VelvoNix
{
    public partial class LogEditView : UserControl
    {
        /// <summary>
        /// Raised by the confirm button of the deletion prompt; the view removes itself even when
        /// no handler is attached.
        /// </summary>
        public delegate void RemoveLog(object log);

        public RemoveLog RemoveLogEvent;

        public delegate void Update(TreeNode node);
        public Update OnUpdate;
        /// <summary>
        /// Opaque object from the constructor, only handed back through RemoveLogEvent.
        /// </summary>
        private object m_origianl;
        /// <summary>
        /// Set in Load; null when no contact matched or no MainForm ancestor exists, and then the
        /// edit button does nothing.
        /// </summary>
        private TreeNode m_treeNode;
        /// <summary>
        /// Holds the overlay panel while a create or edit is open.
        /// </summary>
        private PhoneBookPanel m_createPanel;

        public LogEditView()
        {
            InitializeComponent();
        }

        public LogEditView(string callerName, string callerNumber, string datetime, object originalObj):this()
        {
            this.m_callerName.Text = callerName;
            this.m_callNumber.Text = callerNumber;
            this.m_callDatetime.Text = datetime;
            this.m_origianl = originalObj;
        }
        /// <summary>
        /// Returning null ends the ancestor loops at the top-level control.
        /// </summary>
        private Control GetParent(Control control)
        {
            if (control.Parent != null)
            {
                return control.Parent;
            }

            return null;
        }

        /// <summary>
        /// The ancestor chain is collected first and then searched for the first MainForm; with
        /// none, the contact is not forwarded but the overlay is still dropped, OnUpdate still
        /// fires and the view still removes itself.
        /// </summary>
        private void AddContactEventHandler(TreeNode ContactNode)
        {
            List<Control> controlList = new List<Control>();

            for (Control cv = this.Parent; cv != null; cv = this.GetParent(cv))
            {
                controlList.Add(cv);
            }

            foreach (Control cv in controlList)
            {
                MainForm mf = cv as MainForm;

                if (mf != null)
                {
                    mf.GlobalMethodOfAddContact(ContactNode);
                    break;
                }
            }

            this.Controls.Remove(this.m_createPanel);
            this.m_createPanel = null;

            if (this.OnUpdate != null)
            {
                this.OnUpdate(ContactNode);
            }
            this.Parent.Controls.Remove(this);
        }

        /// <summary>
        /// Passes the node found at Load along with the edited one so MainForm can match the entry
        /// being changed.
        /// </summary>
        private void UpdateContactEventHandler(TreeNode ContactNode)
        {
            List<Control> controlList = new List<Control>();
            for (Control cv = this.Parent; cv != null; cv = this.GetParent(cv))
            {
                controlList.Add(cv);
            }

            foreach (Control cv in controlList)
            {
                MainForm mf = cv as MainForm;
                if (mf != null)
                {
                    mf.GlobalMethodOfUpdaateContact(ContactNode, this.m_treeNode);
                    break;
                }
            }

            if (this.OnUpdate != null)
            {
                this.OnUpdate(ContactNode);
            }
            this.Parent.Controls.Remove(this);
        }

        private void m_cancelBtn_Click(object sender, EventArgs e)
        {
            this.Parent.Controls.Remove(this);
        }

        private void m_createBtn_Click(object sender, EventArgs e)
        {
            this.m_createPanel = new PhoneBookPanel();
            this.m_createPanel.AddContact += new PhoneBookPanel.AddContactEventHandler(this.AddContactEventHandler);
            this.m_createPanel.CancelContact += new PhoneBookPanel.CancelContactEventHandler(this.m_createPanel_CancelContact);
            this.m_createPanel.Top = 0;
            // A caller name equal to the unknown-user resource text is sent as empty, so that
            // placeholder is not prefilled as the contact name.
            this.m_createPanel.ShowCallLogAddContact(this.m_callerName.Text.Equals(Resources.UnknownUserName) ? string.Empty : this.m_callerName.Text, this.m_callNumber.Text);
            this.Controls.Add(this.m_createPanel);
            this.m_createPanel.BringToFront();
        }

        private void m_createPanel_CancelContact()
        {
            // Both the create and edit overlays subscribe CancelContact to this handler.
            this.Controls.Remove(this.m_createPanel); 
            this.m_createPanel.Dispose();
            this.m_createPanel = null;
        }

        private void m_delBtn_Click(object sender, EventArgs e)
        {
            this.m_deletionConfirm.Visible = true;
            this.m_deletionConfirm.BringToFront();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Hiding and sending back the prompt returns the view to its normal buttons without
            // removing any log.
            this.m_deletionConfirm.Visible = false;
            this.m_deletionConfirm.SendToBack();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (RemoveLogEvent != null)
            {
                RemoveLogEvent(this.m_origianl); 
            }

            this.Parent.Controls.Remove(this);
        }

        /// <summary>
        /// The panel opens prefilled from the node found at Load and can raise either add or
        /// update.
        /// </summary>
        private void m_editBtn_Click(object sender, EventArgs e)
        {
            if (this.m_treeNode != null)
            {
                this.m_createPanel = new PhoneBookPanel();
                this.m_createPanel.AddContact += new PhoneBookPanel.AddContactEventHandler(this.AddContactEventHandler);
                this.m_createPanel.CancelContact += new PhoneBookPanel.CancelContactEventHandler(this.m_createPanel_CancelContact);
                this.m_createPanel.UpdateContact += new PhoneBookPanel.UpdateContactEventHandler(this.UpdateContactEventHandler);
                this.m_createPanel.Top = 0;
                this.m_createPanel.ShowUpdatePanel(this.m_treeNode, false);
                this.Controls.Add(this.m_createPanel);
                this.m_createPanel.BringToFront();
            }
        }

        /// <summary>
        /// The parent chain must already reach MainForm when this runs, otherwise no contact is
        /// looked up.
        /// </summary>
        private void LogEditView_Load(object sender, EventArgs e)
        {
            this.m_treeNode = null;
            List<Control> controlList = new List<Control>();
            for (Control cv = this.Parent; cv != null; cv = this.GetParent(cv))
            {
                controlList.Add(cv);
            }

            foreach (Control cv in controlList)
            {
                MainForm mf = cv as MainForm;
                if (mf != null)
                {
                    this.m_treeNode = mf.GlobalMethodOfGetContactTreeNode(this.m_callerName.Text, this.m_callNumber.Text);
                    break;
                }
            }

            if (this.m_treeNode != null)
            {
                this.m_editBtn.BringToFront();
                this.m_createBtn.Visible = false;
            }
        }
    }
}
