using VelvoNix.ButtonCtrl;
using VelvoNix.Properties;

namespace VelvoNix
{
    partial class PhoneLogView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法。
        /// 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneLogView));
            this.m_editBtn = new VelvoNix.ButtonCtrl.VButton();
            this.SuspendLayout();
            // 
            // m_editBtn
            // 
            resources.ApplyResources(this.m_editBtn, "m_editBtn");
            this.m_editBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(198)))), ((int)(((byte)(255)))));
            this.m_editBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_PhoneBookAdd_Off;
            this.m_editBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_editBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_editBtn.FlatAppearance.BorderSize = 0;
            this.m_editBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(198)))), ((int)(((byte)(255)))));
            this.m_editBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(198)))), ((int)(((byte)(255)))));
            this.m_editBtn.ForeColor = System.Drawing.Color.White;
            this.m_editBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_PhoneBookAdd_On;
            this.m_editBtn.Name = "m_editBtn";
            this.m_editBtn.UseCompatibleTextRendering = true;
            this.m_editBtn.UseVisualStyleBackColor = false;
            this.m_editBtn.Click += new System.EventHandler(this.m_editBtn_Click);
            // 
            // PhoneLogView
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_editBtn);
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.Click += new System.EventHandler(this.PhoneLogView_Click);
            this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PhoneLogView_DrawItem);
            this.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PhoneLogView_MeasureItem);
            this.DoubleClick += new System.EventHandler(this.PhoneLogView_DoubleClick);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PhoneLogView_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PhoneLogView_MouseDown);
            this.ResumeLayout(false);
        }

        #endregion

        private VButton m_editBtn;

    }
}
