namespace VelvoNix.Skype
{
    partial class SkypeIMControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_SkypeStateLabel = new System.Windows.Forms.Label();
            this.m_SkypeCallControl = new VelvoNix.ButtonCtrl.VButton();
            this.m_SkypeCallFinish = new System.Windows.Forms.Button();
            this.m_muteBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_SkypeForward = new System.Windows.Forms.Label();
            this.m_ActiveCallCount = new System.Windows.Forms.Label();
            this.m_SkypeNext = new System.Windows.Forms.Label();
            this.timerCallEnd = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_SkypeStateLabel
            // 
            this.m_SkypeStateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_SkypeStateLabel.Location = new System.Drawing.Point(8, 6);
            this.m_SkypeStateLabel.Name = "m_SkypeStateLabel";
            this.m_SkypeStateLabel.Size = new System.Drawing.Size(290, 98);
            this.m_SkypeStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_SkypeStateLabel.Click += new System.EventHandler(this.m_SkypeStateLabel_Click);
            // 
            // m_SkypeCallControl
            // 
            this.m_SkypeCallControl.Location = new System.Drawing.Point(304, 20);
            this.m_SkypeCallControl.Name = "m_SkypeCallControl";
            this.m_SkypeCallControl.Size = new System.Drawing.Size(72, 36);
            this.m_SkypeCallControl.Text = global::VelvoNix.Properties.Resources.SoftPhoneButtonAnswer;
            this.m_SkypeCallControl.Visible = false;
            this.m_SkypeCallControl.Click += new System.EventHandler(this.m_SkypeCallControl_Click);
            // 
            // m_SkypeCallFinish
            // 
            this.m_SkypeCallFinish.Location = new System.Drawing.Point(382, 20);
            this.m_SkypeCallFinish.Name = "m_SkypeCallFinish";
            this.m_SkypeCallFinish.Size = new System.Drawing.Size(72, 36);
            this.m_SkypeCallFinish.Text = global::VelvoNix.Properties.Resources.SoftPhoneButtonEnd;
            this.m_SkypeCallFinish.Visible = false;
            this.m_SkypeCallFinish.Click += new System.EventHandler(this.m_SkypeCallFinish_Click);
            // 
            // m_muteBtn
            // 
            this.m_muteBtn.Location = new System.Drawing.Point(304, 64);
            this.m_muteBtn.Name = "m_muteBtn";
            this.m_muteBtn.Size = new System.Drawing.Size(72, 30);
            this.m_muteBtn.Text = global::VelvoNix.Properties.Resources.VRStrMute;
            this.m_muteBtn.Visible = false;
            this.m_muteBtn.Click += new System.EventHandler(this.m_muteBtn_Click);
            // 
            // m_SkypeForward
            // 
            this.m_SkypeForward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_SkypeForward.Location = new System.Drawing.Point(458, 4);
            this.m_SkypeForward.Name = "m_SkypeForward";
            this.m_SkypeForward.Size = new System.Drawing.Size(18, 20);
            this.m_SkypeForward.Text = "\u25b2";
            this.m_SkypeForward.Visible = false;
            this.m_SkypeForward.Click += new System.EventHandler(this.m_SkypeForward_Click);
            // 
            // m_ActiveCallCount
            // 
            this.m_ActiveCallCount.Location = new System.Drawing.Point(440, 64);
            this.m_ActiveCallCount.Name = "m_ActiveCallCount";
            this.m_ActiveCallCount.Size = new System.Drawing.Size(36, 20);
            this.m_ActiveCallCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_ActiveCallCount.Visible = false;
            // 
            // m_SkypeNext
            // 
            this.m_SkypeNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_SkypeNext.Location = new System.Drawing.Point(458, 86);
            this.m_SkypeNext.Name = "m_SkypeNext";
            this.m_SkypeNext.Size = new System.Drawing.Size(18, 20);
            this.m_SkypeNext.Text = "\u25bc";
            this.m_SkypeNext.Visible = false;
            this.m_SkypeNext.Click += new System.EventHandler(this.m_SkypeNext_Click);
            // 
            // timerCallEnd
            // 
            this.timerCallEnd.Interval = 2000;
            this.timerCallEnd.Tick += new System.EventHandler(this.timerCallEnd_Tick);
            // 
            // SkypeIMControl
            // 
            this.Controls.Add(this.m_muteBtn);
            this.Controls.Add(this.m_SkypeNext);
            this.Controls.Add(this.m_SkypeForward);
            this.Controls.Add(this.m_ActiveCallCount);
            this.Controls.Add(this.m_SkypeCallFinish);
            this.Controls.Add(this.m_SkypeCallControl);
            this.Controls.Add(this.m_SkypeStateLabel);
            this.Name = "SkypeIMControl";
            this.Size = new System.Drawing.Size(480, 110);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_SkypeStateLabel;
        private VelvoNix.ButtonCtrl.VButton m_SkypeCallControl;
        private System.Windows.Forms.Button m_SkypeCallFinish;
        private VelvoNix.ButtonCtrl.VButton m_muteBtn;
        private System.Windows.Forms.Label m_SkypeForward;
        private System.Windows.Forms.Label m_ActiveCallCount;
        private System.Windows.Forms.Label m_SkypeNext;
        private System.Windows.Forms.Timer timerCallEnd;
    }
}
