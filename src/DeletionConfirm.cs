/*
 * Confirmation panel in which YES runs the ClearHistory callback when one is assigned; both
 * buttons then remove the panel from its parent's controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VelvoNix
{
    public partial class DeletionConfirm : UserControl
    {
        public delegate void DeleteMethod();
        public DeleteMethod ClearHistory;
        public DeletionConfirm()
        {
            InitializeComponent();
        }
        public DeletionConfirm(String caption):this()
        {
            this.m_messageLabel.Text = caption;
        }

        private void m_noBtn_Click(object sender, EventArgs e)
        {
            this.Parent.Controls.Remove(this);
        }

        private void m_yesBtn_Click(object sender, EventArgs e)
        {
            if (this.ClearHistory != null)
            {
                // The callback runs before removal, so it still sees this panel attached to its
                // parent. A null Parent throws at the removal.
                this.ClearHistory();
            }
            this.Parent.Controls.Remove(this);
        }
    }
}
