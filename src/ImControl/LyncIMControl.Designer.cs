namespace VelvoNix.ImControl
{
    partial class LyncIMControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LyncIMControl));
            this.m_LyncNext = new System.Windows.Forms.Label();
            this.m_LyncForward = new System.Windows.Forms.Label();
            this.m_ActiveCallCount = new System.Windows.Forms.Label();
            this.m_LyncCallFinish = new System.Windows.Forms.Button();
            this.m_LyncStateLabel = new System.Windows.Forms.Label();
            this.m_muteBtn = new VelvoNix.ButtonCtrl.VButton();
            this.timerCallEnd = new System.Windows.Forms.Timer(this.components);
            this.m_LyncCallControl = new VelvoNix.ButtonCtrl.VButton();
            this.SuspendLayout();
            // 
            // m_LyncNext
            // 
            this.m_LyncNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_LyncNext.Image = global::VelvoNix.Properties.Resources.New_Down_Arrow_On;
            resources.ApplyResources(this.m_LyncNext, "m_LyncNext");
            this.m_LyncNext.Name = "m_LyncNext";
            this.m_LyncNext.Click += new System.EventHandler(this.m_LyncNext_Click);
            // 
            // m_LyncForward
            // 
            this.m_LyncForward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_LyncForward.Image = global::VelvoNix.Properties.Resources.New_Up_Arrow_On;
            resources.ApplyResources(this.m_LyncForward, "m_LyncForward");
            this.m_LyncForward.Name = "m_LyncForward";
            this.m_LyncForward.Click += new System.EventHandler(this.m_LyncForward_Click);
            // 
            // m_ActiveCallCount
            // 
            resources.ApplyResources(this.m_ActiveCallCount, "m_ActiveCallCount");
            this.m_ActiveCallCount.Name = "m_ActiveCallCount";
            // 
            // m_LyncCallFinish
            // 
            this.m_LyncCallFinish.BackColor = System.Drawing.Color.Transparent;
            this.m_LyncCallFinish.BackgroundImage = global::VelvoNix.Properties.Resources.New_DropLine;
            resources.ApplyResources(this.m_LyncCallFinish, "m_LyncCallFinish");
            this.m_LyncCallFinish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_LyncCallFinish.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_LyncCallFinish.FlatAppearance.BorderSize = 0;
            this.m_LyncCallFinish.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_LyncCallFinish.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_LyncCallFinish.ForeColor = System.Drawing.Color.White;
            this.m_LyncCallFinish.Name = "m_LyncCallFinish";
            this.m_LyncCallFinish.UseVisualStyleBackColor = false;
            this.m_LyncCallFinish.Click += new System.EventHandler(this.m_LyncCallFinish_Click);
            // 
            // m_LyncStateLabel
            // 
            this.m_LyncStateLabel.BackColor = System.Drawing.Color.White;
            this.m_LyncStateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.m_LyncStateLabel, "m_LyncStateLabel");
            this.m_LyncStateLabel.ForeColor = System.Drawing.Color.Black;
            this.m_LyncStateLabel.Name = "m_LyncStateLabel";
            this.m_LyncStateLabel.Click += new System.EventHandler(this.m_LyncStateLabel_Click);
            // 
            // m_muteBtn
            // 
            this.m_muteBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_ControlBtnOff;
            resources.ApplyResources(this.m_muteBtn, "m_muteBtn");
            this.m_muteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_muteBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_muteBtn.FlatAppearance.BorderSize = 0;
            this.m_muteBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.ForeColor = System.Drawing.Color.White;
            this.m_muteBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_ControlBtnOn;
            this.m_muteBtn.Name = "m_muteBtn";
            this.m_muteBtn.UseVisualStyleBackColor = false;
            this.m_muteBtn.Click += new System.EventHandler(this.m_muteBtn_Click);
            // 
            // timerCallEnd
            // 
            this.timerCallEnd.Interval = 2000;
            this.timerCallEnd.Tick += new System.EventHandler(this.timerCallEnd_Tick);
            // 
            // m_LyncCallControl
            // 
            this.m_LyncCallControl.BackColor = System.Drawing.Color.Transparent;
            this.m_LyncCallControl.BackgroundImage = global::VelvoNix.Properties.Resources.New_AnswerCall;
            resources.ApplyResources(this.m_LyncCallControl, "m_LyncCallControl");
            this.m_LyncCallControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_LyncCallControl.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_LyncCallControl.FlatAppearance.BorderSize = 0;
            this.m_LyncCallControl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_LyncCallControl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_LyncCallControl.ForeColor = System.Drawing.Color.White;
            this.m_LyncCallControl.MouseHoverImage = global::VelvoNix.Properties.Resources.New_AnswerCall;
            this.m_LyncCallControl.Name = "m_LyncCallControl";
            this.m_LyncCallControl.UseVisualStyleBackColor = false;
            this.m_LyncCallControl.Click += new System.EventHandler(this.m_LyncCallControl_Click);
            // 
            // LyncIMControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_muteBtn);
            this.Controls.Add(this.m_LyncNext);
            this.Controls.Add(this.m_LyncForward);
            this.Controls.Add(this.m_ActiveCallCount);
            this.Controls.Add(this.m_LyncCallFinish);
            this.Controls.Add(this.m_LyncCallControl);
            this.Controls.Add(this.m_LyncStateLabel);
            this.Name = "LyncIMControl";
            this.Load += new System.EventHandler(this.LyncIMControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_LyncNext;
        private System.Windows.Forms.Label m_LyncForward;
        private System.Windows.Forms.Label m_ActiveCallCount;
        private System.Windows.Forms.Button m_LyncCallFinish;
        private System.Windows.Forms.Label m_LyncStateLabel;
        private VelvoNix.ButtonCtrl.VButton m_muteBtn;
        private System.Windows.Forms.Timer timerCallEnd;
        private VelvoNix.ButtonCtrl.VButton m_LyncCallControl;
    }
}
