/*
 * A borderless, always-on-top popup that slides up from the bottom-right of the primary screen's
 * working area to show a landline caller's name and number. Its buttons and auto-close timer call
 * public delegate fields that the owner assigns. ShowMySelf and CallWaiting place the form just
 * below the working area, show it, then start a worker thread that has the UI thread raise it 10
 * pixels every 20 ms. The To…Label methods swap the title, answer image and hold text as the call
 * changes state, and a user close only hides the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelvoNix.Properties;
using VelvoNix.Common;
using System.Threading;
using VelvoNix.ButtonCtrl;
using Microsoft.Win32;
using log4net;
using UsbLibrary;
using System.Drawing.Drawing2D;
using VelvoNix.Skype;
using Microsoft.Lync.Model.Conversation;

namespace VelvoNix
{
    public class LandlinePopupForm : Form
    {
        /// <summary>
        /// Used both for the outgoing callbacks and for marshalling MoveTop onto the UI thread
        /// through Invoke.
        /// </summary>
        public delegate void NoParameterMethod();

        /// <summary>
        /// Set by ShowMySelf and cleared by Idle or ToEndLabel. While it is set, later ShowMySelf
        /// calls do nothing, so repeated ring notifications neither reset the labels nor restart
        /// the slide.
        /// </summary>
        private bool m_isShown;
        /// <summary>
        /// Built once in the constructor. MoveMySelf passes this same delegate to Invoke on every
        /// step.
        /// </summary>
        private NoParameterMethod m_moveTopMethod;

        private IContainer components;
        private Label m_flashTipsLabel;
        private VButton m_muteBtn;
        private VButton m_flashBtn;
        private VButton m_pauseBtn;
        private Label m_titleLabel;
        private Label m_userNameLabel;
        private Label m_phoneNumberLabel;
        private Button m_AnswerBtn;
        private System.Windows.Forms.Timer m_autoCloseTimer;
        private Panel panel2;
        private Panel panel1;

        public LandlinePopupForm()
        {
            InitializeComponent();
            m_moveTopMethod = new NoParameterMethod(MoveTop);
        }

        #region Event Define

        /// <summary>
        /// Each callback is checked for null before it is called, so any that are left unassigned
        /// are skipped.
        /// </summary>
        public NoParameterMethod Answer;
        public NoParameterMethod HOLD;
        public NoParameterMethod MUTE;
        public NoParameterMethod Flash;
        public NoParameterMethod SecondCallWaitingTimeOut;

        #endregion

        #region Public Methods

        public void Idle()
        {
            m_isShown = false;
        }

        public void UpdateMySelf(string number, string name)
        {
            m_userNameLabel.Text = name;
            m_phoneNumberLabel.Text = number;
        }

        /// <summary>
        /// If the form is already visible, only the labels and buttons change and no second slide
        /// starts. The flash button and then the mute button are raised in z-order over the
        /// controls they share space with.
        /// </summary>
        public void CallWaiting(string number, string name)
        {
            m_flashTipsLabel.Visible = true;
            m_titleLabel.Text = Resources.IncomingCall;
            m_userNameLabel.Text = name;
            m_phoneNumberLabel.Text = number;
            m_flashTipsLabel.Text = Resources.DescriptionToFlashButton;
            m_flashBtn.Visible = true;
            m_flashBtn.BringToFront();
            m_muteBtn.BringToFront();

            if (!Visible)
            {
                // Set the start position.
                Left = Screen.PrimaryScreen.WorkingArea.Width - Width - 3;
                // Top equal to the working-area height puts the form just below the visible area.
                // For example, width 1920 and Width 300 give Left 1617, which is 3 pixels from the
                // right edge.
                Top = Screen.PrimaryScreen.WorkingArea.Height;

                // Display the form on the screen.
                Show();

                Activate();

                // A separate thread runs the slide so that its Sleep calls do not freeze the UI
                // thread.
                System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(MoveMySelf));
                thr.Start();
            }

            // Arms the 10000 ms timer. If nobody flashes before it ticks, the form hides and
            // SecondCallWaitingTimeOut is raised.
            m_autoCloseTimer.Enabled = true;
        }

        /// <summary>
        /// Change me to the incoming call from launch to call operation.
        /// </summary>
        /// <param name="number"></param>
        /// <param name="name"></param>
        public void ShowMySelf(string number, string name, bool isHeadsetReady)
        {
            if (!m_isShown)
            {
                // Stops any pending call-waiting auto-close so that it cannot hide the popup for
                // this new call.
                m_autoCloseTimer.Enabled = false;

                m_flashTipsLabel.Visible = false;
                m_flashBtn.SendToBack();
                m_isShown = true;
                m_muteBtn.Enabled = true;
                m_muteBtn.BringToFront();

                // Set the start position.
                Left = Screen.PrimaryScreen.WorkingArea.Width - Width - 3;
                Top = Screen.PrimaryScreen.WorkingArea.Height;

                // Update the caller name and number.
                m_userNameLabel.Text = name;
                m_phoneNumberLabel.Text = number;

                m_pauseBtn.Enabled = false;
                m_AnswerBtn.BringToFront();

                // The headset warning reuses the flash tips label, and HeadsetIsReady hides it
                // again.
                if (!isHeadsetReady)
                {
                    m_flashTipsLabel.Text = Resources.Headset_Unhooked3;
                    m_flashTipsLabel.Visible = true;
                }

                // Display the form on the screen.
                Show();

                Activate();

                System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(MoveMySelf));
                thr.Start();
            }
        }

        public void HeadsetIsReady()
        {
            m_flashTipsLabel.Visible = false;
        }

        public void ToAnswerLabel(bool hasOtherCall)
        {
            m_flashTipsLabel.Visible = false;
            m_titleLabel.Text = Resources.IncomingCall;
            m_AnswerBtn.BackgroundImage = Resources.New_AnswerCall;
            m_pauseBtn.Enabled = false;
        }

        public void ToEndLabel()
        {
            m_flashTipsLabel.Visible = false;
            m_titleLabel.Text = Resources.SoftPhoneOnCallWith;
            m_AnswerBtn.BackgroundImage = Resources.New_DropLine;
            m_pauseBtn.Enabled = true;
            m_pauseBtn.BringToFront();
            // Clearing the flag lets the next ShowMySelf run again once the call is connected.
            m_isShown = false;
        }

        public void ToPauselabel()
        {
            m_pauseBtn.Text = Resources.PSTN_HOLD_BTN;
            m_pauseBtn.Enabled = true;
        }

        public void ToResumeLabel()
        {
            m_pauseBtn.Text = Resources.ResumeBtn;
            m_pauseBtn.Enabled = true;
        }

        public void DisableMuteButton()
        {
            m_muteBtn.Enabled = false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Operator to make the position of the form to move to top ten pixels.
        /// </summary>
        private void MoveTop()
        {
            Top -= 10;
        }

        /// <summary>
        /// Make the popup form to move to top step by step.
        /// </summary>
        private void MoveMySelf()
        {
            // For example, working height 1040 and Height 150 give a target of 890. Starting at
            // 1040, 15 steps reach 890 in about 300 ms. If the distance is not a multiple of 10,
            // the loop stops at the first Top at or above the target: Height 155 gives a target of
            // 885 and the form stops at 880.
            int topPosition = Screen.PrimaryScreen.WorkingArea.Height - Height;

            while (Top > topPosition)
            {
                // Invoke blocks until MoveTop has run on the UI thread, which owns the form, so
                // the steps never overlap.
                Invoke(m_moveTopMethod);
                Thread.Sleep(20);
            }
        }

        #endregion

        #region Interface Events

        /// <summary>
        /// Hide me when this form is about to be closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LandlinePopupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped before hiding so that a pending tick cannot raise
            // SecondCallWaitingTimeOut after the form is gone.
            m_autoCloseTimer.Enabled = false;
            Hide();
            // Cancelling a user's close keeps this instance alive for reuse; panel1's Close
            // therefore only hides it. Application exit and Windows shutdown close it.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
        }

        private void m_AnswerBtn_Click(object sender, EventArgs e)
        {
            if (Answer != null)
            {
                Answer();
            }
        }

        private void m_pauseBtn_Click(object sender, EventArgs e)
        {
            if (HOLD != null)
            {
                HOLD();
            }
        }

        private void m_muteBtn_Click(object sender, EventArgs e)
        {
            // The button stays disabled after a click until ShowMySelf re-enables it for the next
            // incoming call.
            m_muteBtn.Enabled = false;
            if (MUTE != null)
            {
                MUTE();
            }
        }

        private void m_flashBtn_Click(object sender, EventArgs e)
        {
            // The timer is stopped first so that a flash is never followed by a
            // SecondCallWaitingTimeOut for the same waiting call.
            m_autoCloseTimer.Enabled = false;
            if (Flash != null)
            {
                Flash();
            }
            m_flashBtn.SendToBack();
            Hide();
        }

        private void m_autoCloseTimer_Tick(object sender, EventArgs e)
        {
            m_autoCloseTimer.Enabled = false;
            // Idle clears m_isShown so that a later ShowMySelf call can show the popup again.
            Idle();
            Hide();
            if (SecondCallWaitingTimeOut != null)
            {
                SecondCallWaitingTimeOut();
            }
        }

        #endregion

        #region UI Events

        private void panel1_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws a 1.2 pixel border on the same rounded path that OnResize uses to clip the
            // form, so the outline follows the visible edge.
            base.OnPaintBackground(e);
            using (GraphicsPath mPath = Utility.GetRoundedRectPath(new Rectangle(0, 0, Width + 4, Height), 24))
            using (Pen pen = new Pen(Color.FromArgb(70, 76, 88), 1.2f))
            {
                e.Graphics.DrawPath(pen, mPath);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            using (GraphicsPath mPath = Utility.GetRoundedRectPath(new Rectangle(0, 0, Width + 4, Height), 24))
            {
                Region oldRegion = Region;
                // The form's Region is replaced on every resize, and the old region is disposed so
                // that earlier regions do not pile up.
                Region = new Region(mPath);
                if (oldRegion != null)
                {
                    oldRegion.Dispose();
                }
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// The components container owns the auto-close timer, so disposing it stops and releases
        /// the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The resource manager applies per-control layout and text from the form's resources, and
        /// code here sets colours, images, the 10000 ms timer interval and event wiring.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LandlinePopupForm));
            this.m_flashTipsLabel = new System.Windows.Forms.Label();
            this.m_titleLabel = new System.Windows.Forms.Label();
            this.m_userNameLabel = new System.Windows.Forms.Label();
            this.m_phoneNumberLabel = new System.Windows.Forms.Label();
            this.m_AnswerBtn = new System.Windows.Forms.Button();
            this.m_autoCloseTimer = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_flashBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_pauseBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_muteBtn = new VelvoNix.ButtonCtrl.VButton();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_flashTipsLabel
            // 
            resources.ApplyResources(this.m_flashTipsLabel, "m_flashTipsLabel");
            this.m_flashTipsLabel.ForeColor = System.Drawing.Color.FromArgb(170, 0, 60);
            this.m_flashTipsLabel.Name = "m_flashTipsLabel";
            // 
            // m_titleLabel
            // 
            resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
            this.m_titleLabel.ForeColor = System.Drawing.Color.White;
            this.m_titleLabel.Name = "m_titleLabel";
            // 
            // m_userNameLabel
            // 
            resources.ApplyResources(this.m_userNameLabel, "m_userNameLabel");
            this.m_userNameLabel.Name = "m_userNameLabel";
            // 
            // m_phoneNumberLabel
            // 
            resources.ApplyResources(this.m_phoneNumberLabel, "m_phoneNumberLabel");
            this.m_phoneNumberLabel.Name = "m_phoneNumberLabel";
            // 
            // m_AnswerBtn
            // 
            this.m_AnswerBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_AnswerBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_AnswerCall;
            resources.ApplyResources(this.m_AnswerBtn, "m_AnswerBtn");
            this.m_AnswerBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_AnswerBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_AnswerBtn.FlatAppearance.BorderSize = 0;
            this.m_AnswerBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_AnswerBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_AnswerBtn.ForeColor = System.Drawing.Color.White;
            this.m_AnswerBtn.Name = "m_AnswerBtn";
            this.m_AnswerBtn.Tag = "0";
            this.m_AnswerBtn.UseVisualStyleBackColor = false;
            this.m_AnswerBtn.Click += new System.EventHandler(this.m_AnswerBtn_Click);
            // 
            // m_autoCloseTimer
            // 
            this.m_autoCloseTimer.Interval = 10000;
            this.m_autoCloseTimer.Tick += new System.EventHandler(this.m_autoCloseTimer_Tick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.m_userNameLabel);
            this.panel2.Controls.Add(this.m_phoneNumberLabel);
            this.panel2.Controls.Add(this.m_titleLabel);
            this.panel2.Controls.Add(this.m_AnswerBtn);
            this.panel2.Controls.Add(this.m_flashTipsLabel);
            this.panel2.Controls.Add(this.m_flashBtn);
            this.panel2.Controls.Add(this.m_pauseBtn);
            this.panel2.Controls.Add(this.m_muteBtn);
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Click += new System.EventHandler(this.panel1_Click);
            // 
            // m_flashBtn
            // 
            this.m_flashBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_ControlBtnOff;
            resources.ApplyResources(this.m_flashBtn, "m_flashBtn");
            this.m_flashBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_flashBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_flashBtn.FlatAppearance.BorderSize = 0;
            this.m_flashBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.ForeColor = System.Drawing.Color.White;
            this.m_flashBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_ControlBtnOn;
            this.m_flashBtn.Name = "m_flashBtn";
            this.m_flashBtn.Tag = "0";
            this.m_flashBtn.UseVisualStyleBackColor = false;
            this.m_flashBtn.Click += new System.EventHandler(this.m_flashBtn_Click);
            // 
            // m_pauseBtn
            // 
            this.m_pauseBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_pauseBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_ControlBtnOff;
            resources.ApplyResources(this.m_pauseBtn, "m_pauseBtn");
            this.m_pauseBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_pauseBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_pauseBtn.FlatAppearance.BorderSize = 0;
            this.m_pauseBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_pauseBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_pauseBtn.ForeColor = System.Drawing.Color.White;
            this.m_pauseBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_ControlBtnOn;
            this.m_pauseBtn.Name = "m_pauseBtn";
            this.m_pauseBtn.Tag = "0";
            this.m_pauseBtn.UseVisualStyleBackColor = false;
            this.m_pauseBtn.Click += new System.EventHandler(this.m_pauseBtn_Click);
            // 
            // m_muteBtn
            // 
            this.m_muteBtn.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_muteBtn, "m_muteBtn");
            this.m_muteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_muteBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_muteBtn.FlatAppearance.BorderSize = 0;
            this.m_muteBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.ForeColor = System.Drawing.Color.White;
            this.m_muteBtn.MouseHoverImage = null;
            this.m_muteBtn.Name = "m_muteBtn";
            this.m_muteBtn.Tag = "0";
            this.m_muteBtn.UseVisualStyleBackColor = false;
            this.m_muteBtn.Click += new System.EventHandler(this.m_muteBtn_Click);
            // 
            // LandlinePopupForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VelvoNix.Properties.Resources.VR_Message_Form_BG1;
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LandlinePopupForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LandlinePopupForm_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
