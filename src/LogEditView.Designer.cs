using VelvoNix.ButtonCtrl;

namespace VelvoNix
{
    partial class LogEditView
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogEditView));
            this.m_titlePanel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_callDatetime = new System.Windows.Forms.Label();
            this.m_callNumber = new System.Windows.Forms.Label();
            this.m_callerName = new System.Windows.Forms.Label();
            this.m_cancelBtn = new VButton();
            this.m_delBtn = new VButton();
            this.m_createBtn = new VButton();
            this.m_deletionConfirm = new System.Windows.Forms.Panel();
            this.button2 = new VButton();
            this.button1 = new VButton();
            this.label1 = new System.Windows.Forms.Label();
            this.m_editBtn = new VButton();
            this.m_addToExistBtn = new VButton();
            this.m_titlePanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.m_deletionConfirm.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_titlePanel
            // 
            resources.ApplyResources(this.m_titlePanel, "m_titlePanel");
            this.m_titlePanel.Controls.Add(this.groupBox1);
            this.m_titlePanel.Controls.Add(this.m_cancelBtn);
            this.m_titlePanel.Controls.Add(this.m_delBtn);
            this.m_titlePanel.Controls.Add(this.m_createBtn);
            this.m_titlePanel.Controls.Add(this.m_deletionConfirm);
            this.m_titlePanel.Controls.Add(this.m_editBtn);
            this.m_titlePanel.Controls.Add(this.m_addToExistBtn);
            this.m_titlePanel.Name = "m_titlePanel";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.m_callDatetime);
            this.groupBox1.Controls.Add(this.m_callNumber);
            this.groupBox1.Controls.Add(this.m_callerName);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // m_callDatetime
            // 
            resources.ApplyResources(this.m_callDatetime, "m_callDatetime");
            this.m_callDatetime.Name = "m_callDatetime";
            // 
            // m_callNumber
            // 
            resources.ApplyResources(this.m_callNumber, "m_callNumber");
            this.m_callNumber.Name = "m_callNumber";
            // 
            // m_callerName
            // 
            resources.ApplyResources(this.m_callerName, "m_callerName");
            this.m_callerName.Name = "m_callerName";
            // 
            // m_cancelBtn
            // 
            resources.ApplyResources(this.m_cancelBtn, "m_cancelBtn");
            this.m_cancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_cancelBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOff;
            this.m_cancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cancelBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_cancelBtn.FlatAppearance.BorderSize = 0;
            this.m_cancelBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_cancelBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_cancelBtn.ForeColor = System.Drawing.Color.White;
            this.m_cancelBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOn;
            this.m_cancelBtn.Name = "m_cancelBtn";
            this.m_cancelBtn.UseVisualStyleBackColor = false;
            this.m_cancelBtn.Click += new System.EventHandler(this.m_cancelBtn_Click);
            // 
            // m_delBtn
            // 
            resources.ApplyResources(this.m_delBtn, "m_delBtn");
            this.m_delBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_delBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOff;
            this.m_delBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_delBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_delBtn.FlatAppearance.BorderSize = 0;
            this.m_delBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_delBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_delBtn.ForeColor = System.Drawing.Color.White;
            this.m_delBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOn;
            this.m_delBtn.Name = "m_delBtn";
            this.m_delBtn.UseVisualStyleBackColor = false;
            this.m_delBtn.Click += new System.EventHandler(this.m_delBtn_Click);
            // 
            // m_createBtn
            // 
            resources.ApplyResources(this.m_createBtn, "m_createBtn");
            this.m_createBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_createBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOff;
            this.m_createBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_createBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_createBtn.FlatAppearance.BorderSize = 0;
            this.m_createBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_createBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_createBtn.ForeColor = System.Drawing.Color.White;
            this.m_createBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOn;
            this.m_createBtn.Name = "m_createBtn";
            this.m_createBtn.UseVisualStyleBackColor = false;
            this.m_createBtn.Click += new System.EventHandler(this.m_createBtn_Click);
            // 
            // m_deletionConfirm
            // 
            resources.ApplyResources(this.m_deletionConfirm, "m_deletionConfirm");
            this.m_deletionConfirm.Controls.Add(this.button2);
            this.m_deletionConfirm.Controls.Add(this.button1);
            this.m_deletionConfirm.Controls.Add(this.label1);
            this.m_deletionConfirm.Name = "m_deletionConfirm";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.BackgroundImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_Off;
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.MouseHoverImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_On;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.BackgroundImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_Off;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.MouseHoverImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_On;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_editBtn
            // 
            resources.ApplyResources(this.m_editBtn, "m_editBtn");
            this.m_editBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_editBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOff;
            this.m_editBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_editBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_editBtn.FlatAppearance.BorderSize = 0;
            this.m_editBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_editBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_editBtn.ForeColor = System.Drawing.Color.White;
            this.m_editBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOn;
            this.m_editBtn.Name = "m_editBtn";
            this.m_editBtn.UseVisualStyleBackColor = false;
            this.m_editBtn.Click += new System.EventHandler(this.m_editBtn_Click);
            // 
            // m_addToExistBtn
            // 
            resources.ApplyResources(this.m_addToExistBtn, "m_addToExistBtn");
            this.m_addToExistBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_addToExistBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOff;
            this.m_addToExistBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_addToExistBtn.FlatAppearance.BorderSize = 0;
            this.m_addToExistBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_addToExistBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_addToExistBtn.ForeColor = System.Drawing.Color.White;
            this.m_addToExistBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_CallLogBtnOn;
            this.m_addToExistBtn.Name = "m_addToExistBtn";
            this.m_addToExistBtn.UseVisualStyleBackColor = false;
            // 
            // LogEditView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_titlePanel);
            this.Name = "LogEditView";
            this.Load += new System.EventHandler(this.LogEditView_Load);
            this.m_titlePanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.m_deletionConfirm.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.Panel m_titlePanel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label m_callNumber;
        private System.Windows.Forms.Label m_callerName;
        private System.Windows.Forms.Label m_callDatetime;
        private VButton m_cancelBtn;
        private VButton m_delBtn;
        private VButton m_createBtn;
        private System.Windows.Forms.Panel m_deletionConfirm;
        private VButton button2;
        private VButton button1;
        private System.Windows.Forms.Label label1;
        private VButton m_editBtn;
        private VButton m_addToExistBtn;       
    }
}
