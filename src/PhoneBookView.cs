/*
 * Draws a two-level tree as a phone list: top-level nodes show a bold, possibly shortened name,
 * and child nodes show a label right-aligned against a fixed column followed by a formatted
 * number. Selection is kept on top-level nodes, so clicking a child selects its parent while the
 * child is remembered in orangeNode and painted with a highlight colour. Each node paint also
 * moves the edit button beside the selected node, and clicking that button raises ClickEditButton.
 * Double clicks reach the base control only while a remembered child sits under an expanded
 * parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BranoRo;
using VelvoNix.ButtonCtrl;
using VelvoNix.Properties;

namespace VelvoNix
{
    class PhoneBookView : TreeView
    {
        #region struct definition
        /// <summary>
        /// WndProc compares incoming message ids against these values.
        /// </summary>
        private const int WM_LBUTTONDBLCLK = 0x0203;	// Mouse double clicked
        private const int WM_LBUTTONDOWN = 0x0201;		// Mouse clicked
        private const int WM_HSCROLL = 0x0114;			// Horizontal scroll

        /// <summary>
        /// X coordinate where the right edge of a child's label ends; a 40-pixel-wide label is
        /// drawn from x = 20, and its number starts at 60 + 4 = 64.
        /// </summary>
        private const int PhoneKeyIndentation = 60;     // The indentation of phone key
        private const int PhoneNumIndentation = 4;      // The indentation of phone number
        #endregion

        #region Variables
        /// <summary>
        /// Set only from a child-node click and cleared in OnAfterSelect unless it is a child of
        /// the newly selected node; OnDrawNode fills its row with selectedColor.
        /// </summary>
        private TreeNode orangeNode = null;             // The phone node selected in tree
        private SolidBrush selectedColor = null;
        private Font boldFont = null;                   // Bold font
        private Font normalFont = null;                 // Normal font

        /// <summary>
        /// Starts true and becomes false only through HideEditButton; MoveEditButton copies it into
        /// the button's Visible on every paint, so it keeps a hidden button from reappearing on the
        /// next redraw.
        /// </summary>
        private bool m_showEditButton;

        private VButton editButton = new VButton();
        #endregion

        #region property
        public delegate void ClickEditButtonEventHandler();
        /// <summary>
        /// Raised with no arguments from editButton_Click; it stays null while nothing subscribes.
        /// </summary>
        public event ClickEditButtonEventHandler ClickEditButton;

        #endregion

        #region Constructor & override method
        /// <summary>
        /// Constructor
        /// </summary>
        public PhoneBookView()
        {
            m_showEditButton = true;

            selectedColor = new SolidBrush(Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(198)))), ((int)(((byte)(255))))));
            // The tree orders its nodes with this comparer.
            this.TreeViewNodeSorter = new NodeSorter();
            // With owner-drawn text, OnDrawNode paints every node's text area.
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.HotTracking = true;
            boldFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            normalFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // The button is added to this control's Controls and placed later by MoveEditButton.
            CreateEditButton();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the brush and fonts that the constructor created.
                selectedColor.Dispose();
                boldFont.Dispose();
                normalFont.Dispose();
            }
            base.Dispose(disposing);
        }

        public void HideEditButton()
        {
            m_showEditButton = false;
            // Hides the button now; the cleared flag keeps later paints from showing it again.
            editButton.Visible = false;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);

            // Only child nodes become the remembered number; Refresh repaints the whole tree so
            // the old highlight is cleared.
            if (e.Node.Level != 0)
            {
                orangeNode = e.Node;
                Refresh();
            }
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // A node that is not on screen, for example under a collapsed parent, gets zero-height
            // bounds, so nothing is drawn for it.
            if (e.Bounds.Height == 0)
                return;

            Brush parentColor = Brushes.White;
            // Top-level rows get a light gray background and child rows get white.
            if (e.Node.Level == 0)
            {
                parentColor = Brushes.LightGray;
            }

            // Move the button to appropriate position
            MoveEditButton();

            // Draw when the node has focus
            if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected
                && (e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
            {
                // Draw background
                e.Graphics.FillRectangle(parentColor, 0, e.Bounds.Y, this.Width, e.Bounds.Height);

                // Calculate the width of current node
                SizeF size = e.Graphics.MeasureString(e.Node.Text, boldFont);

                // Draw current node with different color depending on its hot state
                if ((e.State & TreeNodeStates.Hot) != 0)
                {
                    // The text is centred vertically: with bounds height 30 and text height 15 it
                    // is drawn 7.5 pixels below the row top. Selection is redirected to top-level
                    // nodes, so this branch draws a name in bold, red while hovered.
                    e.Graphics.DrawString(TruncateDisplayName(e.Node.Text, e.Graphics, size.Width), boldFont, Brushes.Red, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
                }
                else
                {
                    e.Graphics.DrawString(TruncateDisplayName(e.Node.Text, e.Graphics, size.Width), boldFont, Brushes.Black, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
                }
            }
            else if (e.Node == orangeNode)	// Draw the node selected in order to call out
            {
                // Child rows show the node's Text as the number and its Name as the label.
                string strPhoneNum = ConstVariable.FormatNumber(e.Node.Text);

                e.Graphics.FillRectangle(selectedColor, 0, e.Bounds.Y, this.Width, e.Bounds.Height);
                string strOffice = WorkToOfficeString(e.Node.Name);

                SizeF size = e.Graphics.MeasureString(strOffice, normalFont);
                // Right-aligns the label against PhoneKeyIndentation by starting it its own
                // measured width to the left of that column.
                e.Graphics.DrawString(strOffice, normalFont, Brushes.Black, PhoneKeyIndentation - size.Width, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
                e.Graphics.DrawString(strPhoneNum, normalFont, Brushes.Black, PhoneKeyIndentation + PhoneNumIndentation, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
            }
            else if ((e.State & TreeNodeStates.Hot) != 0)		// Draw the hot node
            {
                // Draw the background
                e.Graphics.FillRectangle(parentColor, 0, e.Bounds.Y, this.Width, e.Bounds.Height);

                // Hovered rows use the same layout as normal rows but draw in red.
                if (e.Node.Level == 0)
                {
                    SizeF size = e.Graphics.MeasureString(e.Node.Text, boldFont);
                    e.Graphics.DrawString(TruncateDisplayName(e.Node.Text, e.Graphics, size.Width), boldFont, Brushes.Red, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
                }
                else
                {
                    string strPhoneNum = ConstVariable.FormatNumber(e.Node.Text);
                    string strOffice = WorkToOfficeString(e.Node.Name);

                    SizeF size = e.Graphics.MeasureString(strOffice, normalFont);

                    e.Graphics.DrawString(strOffice, normalFont, Brushes.Red, PhoneKeyIndentation - size.Width, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
                    e.Graphics.DrawString(strPhoneNum, normalFont, Brushes.Red, PhoneKeyIndentation + PhoneNumIndentation, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
                }
            }
            else     // Draw the normal node
            {
                e.Graphics.FillRectangle(parentColor, 0, e.Bounds.Y, this.Width, e.Bounds.Height);

                if (e.Node.Level == 0)
                {
                    SizeF size = e.Graphics.MeasureString(e.Node.Text, boldFont);
                    e.Graphics.DrawString(TruncateDisplayName(e.Node.Text, e.Graphics, size.Width), boldFont, Brushes.Black, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
                }
                else
                {
                    string strPhoneNum = ConstVariable.FormatNumber(e.Node.Text);
                    string strOffice = WorkToOfficeString(e.Node.Name);

                    SizeF size = e.Graphics.MeasureString(strOffice, normalFont);

                    e.Graphics.DrawString(strOffice, normalFont, Brushes.Black, PhoneKeyIndentation - size.Width, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
                    e.Graphics.DrawString(strPhoneNum, normalFont, Brushes.Black, PhoneKeyIndentation + PhoneNumIndentation, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2);
                }
            }

            // Draw the separate line
            e.Graphics.DrawLine(Pens.Black, 0, e.Bounds.Y + e.Bounds.Height - 1, this.Width, e.Bounds.Y + e.Bounds.Height - 1);
        }

        /// <summary>
        /// Get the displaying name of current node according to its width
        /// </summary>
        /// <param name="name">displaying name</param>
        /// <param name="g">Graphics</param>
        /// <param name="nameWidth">displaying name width</param>
        /// <returns>adjusted displaying name</returns>
        private string TruncateDisplayName(string name, Graphics g, float nameWidth)
        {
            // The caller passes the width it has already measured, so a name that fits is returned
            // without measuring again.
            bool isShortened = false;
            // Drops one trailing character at a time and measures again with the bold font until
            // the width is 190 or less; the "..." is added afterwards, so the final string can be
            // wider than 190.
            while (nameWidth > 190)
            {
                isShortened = true;
                name = name.Substring(0, name.Length - 1);
                nameWidth = g.MeasureString(name, boldFont).Width;
            }

            if (isShortened)
            {
                name += "...";
            }

            return name;
        }

        /// <summary>
        /// Convert "Work" to "Office" if passed in parameter equals to "Work"
        /// </summary>
        /// <param name="str">passed in parameter can be one of phone node names</param>
        /// <returns>if passed in parameter equals to "Work" then returns "Office" else returns passed in parameter</returns>
        private string WorkToOfficeString(string str)
        {
            // The comparison ignores case under the invariant culture; any other name is shown
            // unchanged as the label.
            if (str.Equals(Resources.PhoneNodeWork, StringComparison.InvariantCultureIgnoreCase))
            {
                return Resources.PhoneNodeOffice;
            }
            else
            {
                return str;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                // orangeNode is only ever a child node, so its Parent exists; in every other case
                // the double click is swallowed and the base control never handles it.
                if ((orangeNode != null
                    && orangeNode.Parent.IsExpanded))
                {
                    base.WndProc(ref m);
                }
            }
            else if (m.Msg == WM_HSCROLL)
            {
                // Horizontal scroll messages go on to the base control exactly like all other
                // messages.
                base.WndProc(ref m);
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        #endregion

        #region Edit button methond & event
        private void CreateEditButton()
        {
            // m_editBtn
            this.editButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editButton.BackColor = System.Drawing.Color.LightGray;
            // Shows the "off" image normally and MouseHoverImage while the pointer is over the
            // button.
            this.editButton.BackgroundImage = Resources.New_PhoneBookAdd_Off;
            this.editButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.editButton.FlatAppearance.BorderSize = 0;
            this.editButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.editButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.editButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.editButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editButton.ForeColor = System.Drawing.Color.White;
            this.editButton.Location = new System.Drawing.Point(0, 0);
            this.editButton.Margin = new System.Windows.Forms.Padding(0);
            this.editButton.MouseHoverImage = Resources.New_PhoneBookAdd_On;
            this.editButton.Name = "m_editBtn";
            this.editButton.Size = new System.Drawing.Size(40, 20);
            this.editButton.TabIndex = 0;
            this.editButton.Text = Resources.EditBtn;
            this.editButton.UseCompatibleTextRendering = true;
            this.editButton.UseVisualStyleBackColor = false;
            // Routes clicks to editButton_Click, which forwards them to ClickEditButton
            // subscribers.
            this.editButton.Click += new System.EventHandler(this.editButton_Click);

            // As a child control, the button is drawn over the tree at the location MoveEditButton
            // sets.
            this.Controls.Add(editButton);
        }

        /// <summary>
        /// Event of clicking the edit button
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            // Skips the call when no handler is attached, which would otherwise throw.
            if (ClickEditButton != null)
	        {
                ClickEditButton();
	        }
        }

        /// <summary>
        /// Move the position of edit button
        /// </summary>
        private void MoveEditButton()
        {
            // An empty tree always hides the button; a tree with nodes but no selection leaves it
            // unchanged.
            if (this.Nodes.Count > 0)
            {
                if (SelectedNode == null)
                {
                    return;
                }
                editButton.Visible = m_showEditButton;
                // Keeps a 2-pixel right margin and centres the button vertically on the selected
                // row: for a row at y = 60 with height 30 and a 20-pixel button, y = 60 + (30 −
                // 20) / 2 = 65.
                editButton.Location = new Point((this.ClientRectangle.Width - editButton.Width - 2), SelectedNode.Bounds.Location.Y + (SelectedNode.Bounds.Height - editButton.Height) / 2);
            }
            else
            {
                editButton.Visible = false;
            }
        }
        #endregion

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);

            if (e.Node.Level != 0)
            {
                // Cancels selecting a child and selects its parent instead; that second selection
                // is top-level, so it goes through.
                e.Cancel = true;
                SelectedNode = e.Node.Parent;
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            // Keeps the remembered number only while it belongs to the newly selected node; a null
            // orangeNode is not contained, so it stays null.
            if (!(e.Node.Nodes.Contains(orangeNode)))
            {
                orangeNode = null;
            }

            // Repaints so the highlight and the button position follow the new selection.
            this.Refresh();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Indent = 30;
            this.ItemHeight = 30;
            this.LineColor = System.Drawing.Color.Black;
            this.ShowLines = false;
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// The comparer returns 1 whenever the first node sits below the root level and 0 otherwise,
    /// and it never looks at the second node.
    /// </summary>
    class NodeSorter : IComparer
    {
        /// <summary>
        /// Overrides the Compare method.
        /// </summary>
        /// <param name="x">The first TreeNode to compare.</param>
        /// <param name="y">The second TreeNode to compare.</param>
        /// <returns>1 if node x is below the root level, else 0.</returns>
        public int Compare(object x, object y)
        {
            if ((x as TreeNode).Level > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

    }
}
