/*
 * Shows a landline call in a small panel: a message label and buttons to answer, mute, hold, hang
 * up and flash. The host drives the display by calling ShowCallInfo when a call rings, ToEndLabel
 * once it is answered, ShowCallerTimerOnFirstLine or ShowTimeOnFirstLine to redraw the timer, and
 * HideBG when the call ends. Button clicks only raise the public delegates Answer, Hold, MUTE and
 * FLASH, and the host handles the call itself. m_canShow marks whether a call is on screen and
 * guards the methods that rearrange buttons, while m_isHeadsetReady decides whether answer and
 * hold clicks go through.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelvoNix.ImControl
{
    public class PSTN_IMControl : IMControl
    {
        #region delegate

        //無參數的委派
        public delegate void NoParameterMethod();

        //事件
        public NoParameterMethod Answer;

        public NoParameterMethod Hold;

        public NoParameterMethod MUTE;

        public NoParameterMethod FLASH;

        #endregion

        /// <summary>
        /// Set by ShowCallInfo, HeadsetIsReady and HeadsetIsNotReady; while false, answer and hold
        /// clicks show a warning instead of raising their delegates.
        /// </summary>
        private bool m_isHeadsetReady = false;

        private string m_caller;

        private string m_number;

        /// <summary>
        /// The number shown in the timer lines, formatted and cut by the CallNumber setter.
        /// </summary>
        private string m_usNumber = null;

        /// <summary>
        /// Last elapsed-time text, reset to 00:00:00 when a call is shown or answered, and read
        /// through DurationTimer.
        /// </summary>
        private string m_playTimer = null;

        public bool IsNotPlugIn = false;

        /// <summary>
        /// True from ShowCallInfo or ToEndLabel until HideBG; IsAllCallOff reports its inverse.
        /// </summary>
        private bool m_canShow = false;

        /// <summary>
        /// Set only by ChangeMessageToOnCallWith and ChangeMessageToOnHoldWith, and changes nothing
        /// on screen by itself.
        /// </summary>
        public bool m_isHeld = false;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label m_messageBoard;

        private System.Windows.Forms.Button m_AnswerBtn;

        private VelvoNix.ButtonCtrl.VButton m_muteBtn;

        private VelvoNix.ButtonCtrl.VButton m_holdBtn;

        private System.Windows.Forms.Button m_endBtn;

        private VelvoNix.ButtonCtrl.VButton m_flashBtn;

        public string CallerName
        {
            // An unset or empty name reads as a single space, as CallNumber does for the number.
            get { return string.IsNullOrEmpty(m_caller) ? " " : m_caller; }
            set { m_caller = value.Trim(); }
        }

        public string CallNumber
        {
            get { return string.IsNullOrEmpty(m_number) ? " " : m_number; }
            set
            {
                // Only the last 18 characters are kept, so a 20-character string loses its first
                // two.
                m_number = (value.Length > 18 ? value.Substring(value.Length - 18) : value);
                m_number = m_number.Trim();

                // A number that is just one of the phone type labels is shown as it is. Anything
                // else goes through FormatNumber and is cut to its last 18 characters again,
                // because formatting adds dashes: 12125551234 becomes 1-212-555-1234, 14
                // characters, and is kept whole.
                if (m_number.Equals(Properties.Resources.PhoneNodeHome, StringComparison.InvariantCultureIgnoreCase) ||
                    m_number.Equals(Properties.Resources.PhoneNodeMobile, StringComparison.InvariantCultureIgnoreCase) ||
                    m_number.Equals(Properties.Resources.PhoneNodeOffice, StringComparison.InvariantCultureIgnoreCase) ||
                    m_number.Equals(Properties.Resources.PhoneNodeOther, StringComparison.InvariantCultureIgnoreCase) ||
                    m_number.Equals(Properties.Resources.PhoneNodeWork, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_usNumber = m_number;
                }
                else
                {
                    m_usNumber = BranoRo.ConstVariable.FormatNumber(m_number);
                    m_usNumber = (m_usNumber.Length > 18 ? m_usNumber.Substring(m_usNumber.Length - 18) : m_usNumber);

                }
            }
        }

        public string DurationTimer
        {
            get { return m_playTimer; }
        }

        public PSTN_IMControl()
        {
            this.InitializeComponent();
        }

        //來電顯示
        public void ShowCallInfo(string caller, string number, bool isHeadsetReady, bool hasOtherCall)
        {
            m_playTimer = "00:00:00";
            // The caller is stored untrimmed, unlike through CallerName, while the number goes
            // through CallNumber so the formatted copy is ready for the timer lines; the label
            // itself shows the raw number.
            m_caller = caller;
            CallNumber = number;
            m_messageBoard.Text = Properties.Resources.IncomingCall + " \n" + caller + "\n" + number;
            m_messageBoard.Visible = true;
            m_AnswerBtn.Visible = true;
            m_AnswerBtn.BringToFront();
            m_holdBtn.Visible = false;
            m_muteBtn.Visible = true;
            m_muteBtn.Enabled = true;
            m_muteBtn.BringToFront();
            // Marks a call as shown, so ToAnswerLabel, ToHoldlabel and ToResumeLabel act from now
            // on.
            m_canShow = true;
            m_isHeadsetReady = isHeadsetReady;


            // While another call is present the mute button stays hidden.
            if (hasOtherCall)
            {
                m_muteBtn.Visible = false;
            }
        }

        public void HeadsetIsReady()
        {
            m_isHeadsetReady = true;
        }

        public void HeadsetIsNotReady()
        {
            m_isHeadsetReady = false;
        }

        public void ShowMissedCallMessage(string number)
        {
            // The count arrives as text; exactly "1" takes the singular message, and any other
            // string is put into the plural format.
            if (number.Equals("1", StringComparison.InvariantCultureIgnoreCase))
            {
                m_messageBoard.Text = Properties.Resources.OneMissedCalls;
            }
            else
            {
                m_messageBoard.Text = string.Format(Properties.Resources.NumberOfMissedCalls, number);
            }
        }

        public void ShowMessage(string message)
        {
            m_messageBoard.Text = message;
        }

        public void ChangeMessageToOnCallWith(string name, string phoneNumber)
        {
            // Only updates state and the stored names; the label changes on the next timer redraw.
            m_isHeld = false;
            m_caller = name;
            CallNumber = phoneNumber;
        }

        public void ChangeMessageToOnCallWith()
        {
            m_isHeld = false;
        }

        public void ChangeMessageToOnHoldWith()
        {
            m_isHeld = true;
        }

        public string ShowTimeOnFirstLine(string timeString)
        {
            m_playTimer = timeString;

            // With neither name nor number stored, the last two lines are blanks, keeping the
            // label at three lines.
            if (string.IsNullOrEmpty(m_caller) && string.IsNullOrEmpty(m_number))
            {
                m_messageBoard.Text = Properties.Resources.SoftPhoneOnHold + " " + timeString + "\n" + " " + "\n" + " ";
            }
            else
            {
                // Removes the incoming call wording the caller text may carry before showing it
                // below the timer.
                string tempCaller = m_caller.Replace(Properties.Resources.IncomingCall, string.Empty).Trim();

                m_messageBoard.Text = Properties.Resources.SoftPhoneOnHold + " " + timeString + "\n" + tempCaller + "\n" + m_usNumber;
            }

            return m_messageBoard.Text;
        }

        public string ShowCallerTimerOnFirstLine(string timeString)
        {
            // Same layout as ShowTimeOnFirstLine with the on-call wording; both return the new
            // label text.
            m_playTimer = timeString;

            if (string.IsNullOrEmpty(m_caller) && string.IsNullOrEmpty(m_number))
            {
                m_messageBoard.Text = Properties.Resources.SoftPhoneOnCallWith2 + " " + timeString + "  \n \n \n";
            }
            else
            {
                string tempCaller = m_caller.Replace(Properties.Resources.IncomingCall, string.Empty).Trim();

                m_messageBoard.Text = Properties.Resources.SoftPhoneOnCallWith2 + " " + timeString + "\n" + tempCaller + "\n" + m_usNumber;
            }

            return m_messageBoard.Text;
        }

        public override bool IsAllCallOff()
        {
            return !m_canShow;
        }

        //挂断所有来电/拨号中
        public void HideBG()
        {
            // Clears the stored caller and number and hides every button, but leaves the label's
            // text as it is.
            m_canShow = false;
            m_endBtn.Visible = false;
            m_flashBtn.Visible = false;
            m_AnswerBtn.Visible = false;
            m_muteBtn.Visible = false;
            m_holdBtn.Visible = false;
            m_caller = string.Empty;
            m_number = string.Empty;
            this.Invalidate();
        }

        public void ToAnswerLabel(bool hasOtherCall)
        {
            // Does nothing unless a call is shown, so a late call after HideBG cannot bring the
            // answer button back.
            if (m_canShow)
            {
                m_AnswerBtn.Visible = true;
                m_AnswerBtn.BringToFront();
                m_muteBtn.Visible = true;
                m_muteBtn.BringToFront();

                if (hasOtherCall)
                {
                    m_muteBtn.Visible = false;
                }
                this.Invalidate();
            }
        }

        public void ToEndLabel(bool isSingleCall = true)
        {
            m_playTimer = "00:00:00";
            // Drops the incoming call wording from the label and keeps the caller and number.
            m_messageBoard.Text = m_messageBoard.Text.Replace(Properties.Resources.IncomingCall, string.Empty);

            m_endBtn.Visible = true;
            m_holdBtn.Visible = false;
            m_holdBtn.BringToFront();

            m_muteBtn.Visible = false;
            m_AnswerBtn.Visible = false;
            // Sets the shown flag even if HideBG ran before, so an answered call always counts as
            // on screen.
            m_canShow = true;

            this.Invalidate();
        }

        public void ToHoldlabel()
        {
            // Hides both hold and mute while a call is shown; ToResumeLabel brings the hold button
            // back.
            if (m_canShow)
            {
                m_holdBtn.Visible = false;
                m_muteBtn.Visible = false;
            }
        }

        public void ToResumeLabel()
        {
            if (m_canShow)
            {
                // The hold button is relabelled from resources and shown again.
                m_holdBtn.Text = Properties.Resources.ResumeBtn;
                m_holdBtn.Visible = true;
            }
        }

        public void DisableMuteButton()
        {
            m_muteBtn.Enabled = false;
        }

        public void SetHoldButtonVisible(bool isVisible)
        {
            m_holdBtn.Visible = isVisible;
        }

        private void m_dialBtn_Click(object sender, EventArgs e)
        {
            // Without a ready headset the warning is put in front of the current text once; a
            // second click while it is there does nothing.
            if (!m_isHeadsetReady)
            {
                if (!m_messageBoard.Text.Contains(Properties.Resources.Headset_Unhooked3))
                {
                    m_messageBoard.Text = Properties.Resources.Headset_Unhooked3 + "\n" + m_messageBoard.Text;
                    return;
                }
            }
            else
            {
                if (Answer != null) Answer();
            }
        }

        private void m_pauseBtn_Click(object sender, EventArgs e)
        {
            // The button is disabled before MUTE is raised, so repeated clicks raise it only once;
            // ShowCallInfo enables it again.
            m_muteBtn.Enabled = false;
            if (MUTE != null) MUTE();
        }

        private void m_holdButton_Click(object sender, EventArgs e)
        {
            // Here the warning replaces the whole label text instead of being added in front of
            // it.
            if (!m_isHeadsetReady)
            {
                m_messageBoard.Text = Properties.Resources.Headset_Unhooked3;
                return;
            }
            if (Hold != null) Hold();
        }

        private void m_endBtn_Click(object sender, EventArgs e)
        {
            // Hang-up raises Answer, the same delegate as the answer button, so the handler must
            // tell answering from hanging up by its own call state; no headset check is made here.
            if (Answer != null) Answer();
            m_muteBtn.Visible = false;
        }

        private void m_flash_Click(object sender, EventArgs e)
        {
            if (FLASH != null) FLASH();
        }


        private void m_messageBoard_Click(object sender, EventArgs e)
        {

        }

        public override bool IsHaveCall()
        {
            // A call counts as connected once the end button shows and the answer button is
            // hidden, as ToEndLabel leaves them.
            if (!this.m_AnswerBtn.Visible && this.m_endBtn.Visible)
                return true;
            else
                return false;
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
        /// Each VButton gets its BackgroundImage before its MouseHoverImage, the order VButton
        /// needs to restore the right image when the mouse leaves; edits here must keep that order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSTN_IMControl));
            this.m_messageBoard = new System.Windows.Forms.Label();
            this.m_AnswerBtn = new System.Windows.Forms.Button();
            this.m_muteBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_holdBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_endBtn = new System.Windows.Forms.Button();
            this.m_flashBtn = new VelvoNix.ButtonCtrl.VButton();
            this.SuspendLayout();

            resources.ApplyResources(this.m_messageBoard, "m_messageBoard");
            this.m_messageBoard.BackColor = System.Drawing.Color.White;
            this.m_messageBoard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_messageBoard.ForeColor = System.Drawing.Color.Black;
            this.m_messageBoard.Name = "m_messageBoard";
            this.m_messageBoard.UseCompatibleTextRendering = true;
            this.m_messageBoard.Click += new System.EventHandler(this.m_messageBoard_Click);

            resources.ApplyResources(this.m_AnswerBtn, "m_AnswerBtn");
            this.m_AnswerBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_AnswerBtn.BackgroundImage = Properties.Resources.New_AnswerCall;
            this.m_AnswerBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_AnswerBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_AnswerBtn.FlatAppearance.BorderSize = 0;
            this.m_AnswerBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_AnswerBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_AnswerBtn.ForeColor = System.Drawing.Color.White;
            this.m_AnswerBtn.Name = "m_AnswerBtn";
            this.m_AnswerBtn.Tag = "12";
            this.m_AnswerBtn.UseVisualStyleBackColor = false;
            this.m_AnswerBtn.Click += new System.EventHandler(this.m_dialBtn_Click);

            resources.ApplyResources(this.m_muteBtn, "m_muteBtn");
            this.m_muteBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.BackgroundImage = Properties.Resources.New_ControlBtnOff;
            this.m_muteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_muteBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_muteBtn.FlatAppearance.BorderSize = 0;
            this.m_muteBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.ForeColor = System.Drawing.Color.White;
            this.m_muteBtn.MouseHoverImage = Properties.Resources.New_ControlBtnOn;
            this.m_muteBtn.Name = "m_muteBtn";
            this.m_muteBtn.Tag = "12";
            this.m_muteBtn.UseVisualStyleBackColor = false;
            this.m_muteBtn.Click += new System.EventHandler(this.m_pauseBtn_Click);

            resources.ApplyResources(this.m_holdBtn, "m_holdBtn");
            this.m_holdBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_holdBtn.BackgroundImage = Properties.Resources.New_ControlBtnOff;
            this.m_holdBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_holdBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_holdBtn.FlatAppearance.BorderSize = 0;
            this.m_holdBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_holdBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_holdBtn.ForeColor = System.Drawing.Color.White;
            this.m_holdBtn.MouseHoverImage = Properties.Resources.New_ControlBtnOn;
            this.m_holdBtn.Name = "m_holdBtn";
            this.m_holdBtn.Tag = "12";
            this.m_holdBtn.UseVisualStyleBackColor = false;
            this.m_holdBtn.Click += new System.EventHandler(this.m_holdButton_Click);

            resources.ApplyResources(this.m_endBtn, "m_endBtn");
            this.m_endBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_endBtn.BackgroundImage = Properties.Resources.New_DropLine;
            this.m_endBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_endBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_endBtn.FlatAppearance.BorderSize = 0;
            this.m_endBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_endBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_endBtn.ForeColor = System.Drawing.Color.White;
            this.m_endBtn.Name = "m_endBtn";
            this.m_endBtn.Tag = "12";
            this.m_endBtn.UseVisualStyleBackColor = false;
            this.m_endBtn.Click += new System.EventHandler(this.m_endBtn_Click);

            resources.ApplyResources(this.m_flashBtn, "m_flashBtn");
            this.m_flashBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.BackgroundImage = Properties.Resources.New_ControlBtnOff;
            this.m_flashBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_flashBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_flashBtn.FlatAppearance.BorderSize = 0;
            this.m_flashBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.ForeColor = System.Drawing.Color.White;
            this.m_flashBtn.MouseHoverImage = Properties.Resources.New_ControlBtnOn;
            this.m_flashBtn.Name = "m_flashBtn";
            this.m_flashBtn.Tag = "12";
            this.m_flashBtn.UseVisualStyleBackColor = false;
            this.m_flashBtn.Click += new System.EventHandler(this.m_flash_Click);

            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_endBtn);
            this.Controls.Add(this.m_AnswerBtn);
            this.Controls.Add(this.m_messageBoard);
            this.Controls.Add(this.m_holdBtn);
            this.Controls.Add(this.m_muteBtn);
            this.Controls.Add(this.m_flashBtn);
            this.Name = "PSTN_IMControl";
            this.ResumeLayout(false);
        }
    }
}
