namespace VelvoNix
{
    partial class DeletionConfirm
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
            this.m_messageLabel = new System.Windows.Forms.Label();
            this.m_yesBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_noBtn = new VelvoNix.ButtonCtrl.VButton();
            this.SuspendLayout();
            // 
            // m_messageLabel
            // 
            this.m_messageLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_messageLabel.Location = new System.Drawing.Point(9, 58);
            this.m_messageLabel.Name = "m_messageLabel";
            this.m_messageLabel.Size = new System.Drawing.Size(252, 68);
            this.m_messageLabel.TabIndex = 3;
            this.m_messageLabel.Text = "Are you sure you want to delete this log entry?";
            this.m_messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_yesBtn
            // 
            this.m_yesBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_yesBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_Off;
            this.m_yesBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_yesBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_yesBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_yesBtn.FlatAppearance.BorderSize = 0;
            this.m_yesBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_yesBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_yesBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_yesBtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_yesBtn.ForeColor = System.Drawing.Color.White;
            this.m_yesBtn.Location = new System.Drawing.Point(152, 129);
            this.m_yesBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_On;
            this.m_yesBtn.Name = "m_yesBtn";
            this.m_yesBtn.Size = new System.Drawing.Size(56, 20);
            this.m_yesBtn.TabIndex = 5;
            this.m_yesBtn.Text = "YES";
            this.m_yesBtn.UseVisualStyleBackColor = false;
            this.m_yesBtn.Click += new System.EventHandler(this.m_yesBtn_Click);
            // 
            // m_noBtn
            // 
            this.m_noBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_noBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_Off;
            this.m_noBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_noBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_noBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.m_noBtn.FlatAppearance.BorderSize = 0;
            this.m_noBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_noBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_noBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_noBtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_noBtn.ForeColor = System.Drawing.Color.White;
            this.m_noBtn.Location = new System.Drawing.Point(55, 129);
            this.m_noBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_On;
            this.m_noBtn.Name = "m_noBtn";
            this.m_noBtn.Size = new System.Drawing.Size(56, 20);
            this.m_noBtn.TabIndex = 4;
            this.m_noBtn.Text = "NO";
            this.m_noBtn.UseVisualStyleBackColor = false;
            this.m_noBtn.Click += new System.EventHandler(this.m_noBtn_Click);
            // 
            // DeletionConfirm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_yesBtn);
            this.Controls.Add(this.m_noBtn);
            this.Controls.Add(this.m_messageLabel);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DeletionConfirm";
            this.Size = new System.Drawing.Size(277, 300);
            this.ResumeLayout(false);

        }

        #endregion

        private VelvoNix.ButtonCtrl.VButton m_yesBtn;
        private VelvoNix.ButtonCtrl.VButton m_noBtn;
        private System.Windows.Forms.Label m_messageLabel;
    }
}
