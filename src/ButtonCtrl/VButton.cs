/*
 * A button that swaps its background image while the mouse rests on it and puts the earlier image
 * back when the mouse leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace VelvoNix.ButtonCtrl
{
    public class VButton : Button
    {
        private Image m_hoverImage;
        private Image m_originalImage;
        private Color m_borderColor;
        private System.ComponentModel.IContainer components = null;

        public VButton()
        {
            this.InitializeComponent();
            // Fully transparent white, applied to the flat border when a hover image is set.
            m_borderColor = Color.FromArgb(0, 255, 255, 255);

        }

        /// <summary>
        /// The setter records the current BackgroundImage as the one to restore, so BackgroundImage
        /// must be set before this property; in the other order, leaving the button would restore
        /// the wrong image.
        /// </summary>
        public Image MouseHoverImage
        {
            get { return m_hoverImage; }
            set
            {
                m_originalImage = this.BackgroundImage;
                this.FlatAppearance.BorderColor = m_borderColor;
                m_hoverImage = value;
            }
        }

        private void VButton_MouseHover(object sender, EventArgs e)
        {
            this.BackgroundImage = m_hoverImage;
        }

        private void VButton_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = m_originalImage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MouseLeave += new System.EventHandler(this.VButton_MouseLeave);
            this.MouseHover += new System.EventHandler(this.VButton_MouseHover);
            this.ResumeLayout(false);
        }
    }
}
