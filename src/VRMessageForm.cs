/*
 * Borderless, topmost popup for voice dialing that switches among three layouts by toggling panel
 * visibility: an instruction view, a list of matching contacts with their numbers, and a calling
 * view with a cancel button. The form's background color is also its transparency key, so only the
 * panels' images and controls show. Double-clicking a number raises GetPhoneNumber, and the cancel
 * button hides the form and calls CancelVR. Dragging a panel or label moves the window, and a
 * close by the user only hides it.
 */
using System;
using System.Windows.Forms;
using VelvoNix.Properties;
using System.Drawing;
using VelvoNix.Common;
using VelvoNix.ButtonCtrl;
namespace VelvoNix
{
    public class VRMessageForm : Form
    {
        public delegate void NoParameterMethod();
        public delegate void GetPhoneNumberEventHandler(string phoneNumber, string contactName);
        /// <summary>
        /// Raised with the double-clicked number's text and the text of its contact node.
        /// </summary>
        public event GetPhoneNumberEventHandler GetPhoneNumber;
        /// <summary>
        /// Called after the form hides when dialing is cancelled; may be null.
        /// </summary>
        public NoParameterMethod CancelVR;

        /// <summary>
        /// A non-client left-button-down at the caption hit-test makes Windows start moving the
        /// window, which gives this borderless form dragging.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        public const int WM_NCAPTION = 0x0201;
        private System.ComponentModel.IContainer components;
        private Label m_initialMessage;
        private PhoneBookView m_phoneBookView;
        private Panel m_instructionPanel;
        private Panel m_selectionPanel;
        private Label m_messageLabel;
        private Label m_instructionLabel;
        private Label m_phoneCallingMessage;
        private Label m_helpInfoLabel;
        private VButton m_cancelDialing;
        private Label label1;
        private Panel panel2;
        private Panel m_listTop;
        private Panel m_listBot;
        private Label label2;
        private Panel panel1;
        public VRMessageForm()
        {
            InitializeComponent();
            m_phoneBookView.HideEditButton();
        }

        /// <summary>
        /// Returns to the instruction view, also restores the window from minimized or maximized,
        /// and resets the initial message text.
        /// </summary>
        public void ChangeToInstructionMode()
        {
            this.WindowState = FormWindowState.Normal;
            m_instructionPanel.Visible = true;
            m_selectionPanel.Visible = false;
            m_listBot.Visible = false;
            m_listTop.Visible = false;
            m_cancelDialing.Visible = false;
            m_helpInfoLabel.Visible = false;
            m_phoneCallingMessage.Visible = false;
            m_initialMessage.Text = Resources.VR_Message_Form_Initial_Message;
            m_initialMessage.Visible = true;
        }
        /// <summary>
        /// Builds one node per row found for names: columns 0 and 1 give tag and text, and columns
        /// 4, 3, 2 and 5 give mobile, work, home and other numbers, each added as a child keyed by
        /// its type only when not empty.
        /// </summary>
        public void SetPhoneContact(string[] names)
        {
            System.Collections.Generic.List<TreeNode> list = new System.Collections.Generic.List<TreeNode>();
            m_phoneBookView.Nodes.Clear();
            foreach (System.Data.DataRow row in MDBController.GetPhoneContactByNames(names).Rows)
            {
                TreeNode pn = new TreeNode();
                pn.Tag = row[0].ToString();
                pn.Text = row[1].ToString();
                if (!string.IsNullOrEmpty(row[4].ToString()))
                {
                    pn.Nodes.Add(Resources.PhoneNodeMobile, row[4].ToString());
                }
                if (!string.IsNullOrEmpty(row[3].ToString()))
                {
                    pn.Nodes.Add(Resources.PhoneNodeWork, row[3].ToString());
                }
                if (!string.IsNullOrEmpty(row[2].ToString()))
                {
                    pn.Nodes.Add(Resources.PhoneNodeHome, row[2].ToString());
                }
                if (!string.IsNullOrEmpty(row[5].ToString()))
                {
                    pn.Nodes.Add(Resources.PhoneNodeOther, row[5].ToString());
                }
                pn.ExpandAll();
                list.Add(pn);
            }
            // Nodes are added in the order of names, taking the first node whose text matches each
            // name without case; rows matching no name are not shown.
            foreach (string name in names)//sort the items 
            {
                foreach (TreeNode pn in list)
                {
                    if (pn.Text.Equals(name, System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_phoneBookView.Nodes.Add(pn);
                        break;
                    }
                }
            }

            if (m_phoneBookView.Nodes.Count > 1)
            {
                m_messageLabel.Text = string.Format(Resources.VRPopupFormMessage1, m_phoneBookView.Nodes.Count.ToString());
            }
            else if (m_phoneBookView.Nodes.Count == 1)
            {
                m_messageLabel.Text = Resources.VRPopupFormMessage2;
            }
            else
            {

                m_messageLabel.Text = string.Empty;
            }
            // Each contact takes 131 pixels: two contacts give a 262-pixel list, a 312-pixel
            // panel, and the instruction label 12 pixels below the list.
            m_phoneBookView.Height = 131 * m_phoneBookView.Nodes.Count;
            m_selectionPanel.Height = m_phoneBookView.Height + 50;
            m_instructionLabel.Top = m_phoneBookView.Top + m_phoneBookView.Height + 12;
            m_instructionPanel.Visible = false;
            m_listBot.Visible = true;
            m_selectionPanel.Visible = true;
            m_listTop.Visible = true;
        }

        /// <summary>
        /// Calling view: shows message in place of the initial text, with the cancel button and
        /// help text, at a fixed 184-pixel panel height.
        /// </summary>
        public void CallingIdentify(string message)
        {
            m_initialMessage.Visible = false;
            m_phoneCallingMessage.Visible = true;
            m_phoneCallingMessage.Text = message;
            m_instructionPanel.Visible = true;
            m_selectionPanel.Visible = false;
            m_listBot.Visible = false;
            m_listTop.Visible = false;
            m_cancelDialing.Visible = true;
            m_helpInfoLabel.Visible = true;
            this.m_instructionPanel.Height = 184;
            
        }

        private void m_phoneBookView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only child nodes, the numbers, react; double-clicking a contact row does nothing.
            if((e.Node.Level != 0)&&(GetPhoneNumber != null))
            {
                GetPhoneNumber(e.Node.Text, e.Node.Parent.Text);
            }
        }

        private void VRMessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user's close is cancelled and the form only hidden, so the same instance stays
            // usable. Application exit and Windows shutdown close it.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
            this.Hide();
        }

        /// <summary>
        /// Shared MouseDown handler of the panels and labels: releases the clicked control's mouse
        /// capture and passes a caption button-down to the base window procedure, so the press
        /// drags the form.
        /// </summary>
        private void m_instructionPanel_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Control).Capture = false;
            Message m = Message.Create(this.Handle, VRMessageForm.WM_NCLBUTTONDOWN,
            (System.IntPtr)HT_CAPTION, System.IntPtr.Zero);

            // Send the message to the Form's base (NativeWindow) 
            // implementation of WndProc

            base.WndProc(ref m);
        }
 
        /// <summary>
        /// Hides before calling CancelVR, so the handler finds the form already hidden.
        /// </summary>
        private void m_cancelDialing_Click(object sender, EventArgs e)
        {
            this.Hide();
            if(CancelVR != null)
            {
                CancelVR();
            }
        }

        /// <summary>
        /// Hides without calling CancelVR; panel1 in the list header uses this handler too.
        /// </summary>
        private void panel2_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources and backgrounds from
        /// Resources; the background color (200, 255, 255) equals TransparencyKey, which makes it
        /// see-through.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VRMessageForm));
            this.m_initialMessage = new Label();
            this.m_instructionPanel = new Panel();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.m_cancelDialing = new VButton();
            this.m_helpInfoLabel = new Label();
            this.m_phoneCallingMessage = new Label();
            this.m_selectionPanel = new Panel();
            this.m_instructionLabel = new Label();
            this.m_messageLabel = new Label();
            this.m_phoneBookView = new PhoneBookView();
            this.m_listTop = new Panel();
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.m_listBot = new Panel();
            this.m_instructionPanel.SuspendLayout();
            this.m_selectionPanel.SuspendLayout();
            this.m_listTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_initialMessage
            // 
            resources.ApplyResources(this.m_initialMessage, "m_initialMessage");
            this.m_initialMessage.BackColor = Color.Transparent;
            this.m_initialMessage.Name = "m_initialMessage";
            this.m_initialMessage.MouseDown += new MouseEventHandler(this.m_instructionPanel_MouseDown);
            // 
            // m_instructionPanel
            // 
            resources.ApplyResources(this.m_instructionPanel, "m_instructionPanel");
            this.m_instructionPanel.BackColor = Color.Transparent;
            this.m_instructionPanel.BackgroundImage = Resources.VR_Message_Form_BG1;
            this.m_instructionPanel.Controls.Add(this.panel2);
            this.m_instructionPanel.Controls.Add(this.label1);
            this.m_instructionPanel.Controls.Add(this.m_cancelDialing);
            this.m_instructionPanel.Controls.Add(this.m_helpInfoLabel);
            this.m_instructionPanel.Controls.Add(this.m_initialMessage);
            this.m_instructionPanel.Controls.Add(this.m_phoneCallingMessage);
            this.m_instructionPanel.Name = "m_instructionPanel";
            this.m_instructionPanel.MouseDown += new MouseEventHandler(this.m_instructionPanel_MouseDown);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Cursor = Cursors.Hand;
            this.panel2.Name = "panel2";
            this.panel2.Click += new EventHandler(this.panel2_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.White;
            this.label1.Name = "label1";
            this.label1.MouseDown += new MouseEventHandler(this.m_instructionPanel_MouseDown);
            // 
            // m_cancelDialing
            // 
            resources.ApplyResources(this.m_cancelDialing, "m_cancelDialing");
            this.m_cancelDialing.BackColor = Color.Transparent;
            this.m_cancelDialing.BackgroundImage = Resources.New_ControlBtnOff;
            this.m_cancelDialing.Cursor = Cursors.Hand;
            this.m_cancelDialing.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.m_cancelDialing.FlatAppearance.BorderSize = 0;
            this.m_cancelDialing.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.m_cancelDialing.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.m_cancelDialing.ForeColor = Color.White;
            this.m_cancelDialing.MouseHoverImage = Resources.New_ControlBtnOn;
            this.m_cancelDialing.Name = "m_cancelDialing";
            this.m_cancelDialing.Tag = "12";
            this.m_cancelDialing.UseVisualStyleBackColor = false;
            this.m_cancelDialing.Click += new EventHandler(this.m_cancelDialing_Click);
            // 
            // m_helpInfoLabel
            // 
            resources.ApplyResources(this.m_helpInfoLabel, "m_helpInfoLabel");
            this.m_helpInfoLabel.BackColor = Color.Transparent;
            this.m_helpInfoLabel.Name = "m_helpInfoLabel";
            // 
            // m_phoneCallingMessage
            // 
            resources.ApplyResources(this.m_phoneCallingMessage, "m_phoneCallingMessage");
            this.m_phoneCallingMessage.BackColor = Color.Transparent;
            this.m_phoneCallingMessage.Name = "m_phoneCallingMessage";
            // 
            // m_selectionPanel
            // 
            resources.ApplyResources(this.m_selectionPanel, "m_selectionPanel");
            this.m_selectionPanel.BackColor = Color.Transparent;
            this.m_selectionPanel.BackgroundImage = Resources.VR_Message_Form_BG4;
            this.m_selectionPanel.Controls.Add(this.m_instructionLabel);
            this.m_selectionPanel.Controls.Add(this.m_messageLabel);
            this.m_selectionPanel.Controls.Add(this.m_phoneBookView);
            this.m_selectionPanel.Name = "m_selectionPanel";
            this.m_selectionPanel.MouseDown += new MouseEventHandler(this.m_instructionPanel_MouseDown);
            // 
            // m_instructionLabel
            // 
            resources.ApplyResources(this.m_instructionLabel, "m_instructionLabel");
            this.m_instructionLabel.Name = "m_instructionLabel";
            this.m_instructionLabel.MouseDown += new MouseEventHandler(this.m_instructionPanel_MouseDown);
            // 
            // m_messageLabel
            // 
            resources.ApplyResources(this.m_messageLabel, "m_messageLabel");
            this.m_messageLabel.Name = "m_messageLabel";
            this.m_messageLabel.MouseDown += new MouseEventHandler(this.m_instructionPanel_MouseDown);
            // 
            // m_phoneBookView
            // 
            resources.ApplyResources(this.m_phoneBookView, "m_phoneBookView");
            this.m_phoneBookView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.m_phoneBookView.FullRowSelect = true;
            this.m_phoneBookView.HotTracking = true;
            this.m_phoneBookView.ItemHeight = 26;
            this.m_phoneBookView.Name = "m_phoneBookView";
            this.m_phoneBookView.Scrollable = false;
            this.m_phoneBookView.ShowLines = false;
            this.m_phoneBookView.ShowRootLines = false;
            this.m_phoneBookView.Sorted = false;
            this.m_phoneBookView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.m_phoneBookView_NodeMouseDoubleClick);
            // 
            // m_listTop
            // 
            resources.ApplyResources(this.m_listTop, "m_listTop");
            this.m_listTop.BackColor = Color.Transparent;
            this.m_listTop.BackgroundImage = Resources.VR_Message_Form_BG2;
            this.m_listTop.Controls.Add(this.label2);
            this.m_listTop.Controls.Add(this.panel1);
            this.m_listTop.Name = "m_listTop";
            this.m_listTop.MouseDown += new MouseEventHandler(this.m_instructionPanel_MouseDown);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.White;
            this.label2.Name = "label2";
            this.label2.MouseDown += new MouseEventHandler(this.m_instructionPanel_MouseDown);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Cursor = Cursors.Hand;
            this.panel1.Name = "panel1";
            this.panel1.Click += new EventHandler(this.panel2_Click);
            // 
            // m_listBot
            // 
            resources.ApplyResources(this.m_listBot, "m_listBot");
            this.m_listBot.BackColor = Color.Transparent;
            this.m_listBot.BackgroundImage = Resources.VR_Message_Form_BG3;
            this.m_listBot.Name = "m_listBot";
            this.m_listBot.MouseDown += new MouseEventHandler(this.m_instructionPanel_MouseDown);
            // 
            // VRMessageForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(200, 255, 255);
            this.Controls.Add(this.m_listBot);
            this.Controls.Add(this.m_selectionPanel);
            this.Controls.Add(this.m_listTop);
            this.Controls.Add(this.m_instructionPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "VRMessageForm";
            this.TopMost = true;
            this.TransparencyKey = Color.FromArgb(200, 255, 255);
            this.FormClosing += new FormClosingEventHandler(this.VRMessageForm_FormClosing);
            this.m_instructionPanel.ResumeLayout(false);
            this.m_instructionPanel.PerformLayout();
            this.m_selectionPanel.ResumeLayout(false);
            this.m_selectionPanel.PerformLayout();
            this.m_listTop.ResumeLayout(false);
            this.m_listTop.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
