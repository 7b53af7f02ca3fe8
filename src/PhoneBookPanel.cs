/*
 * A WinForms user control that overlays two panels of the same size: an edit form for a contact's
 * name and four phone numbers, and a message panel with Yes/No/OK buttons. The Show methods clear
 * or fill the fields, choose which panel is visible and record PanelState, which Save later reads
 * to pick add or update. Save validates the input, writes it through MDBController, raises
 * AddContact or UpdateContact with a TreeNode built from the fields, and may start a background
 * rebuild of the voice-dialing dictionary. That rebuild kills any running builder processes,
 * rewrites the phone book text file from the contact list and launches the external builder on it.
 * Message-panel clicks are passed on as events.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using BranoRo;
using System.IO;
using System.Text;
using VelvoNix.ButtonCtrl;

namespace VelvoNix
{
    /// <summary>
    /// Acts as a modal-style editor inside a parent form; the parent subscribes to its events and
    /// calls its Show and Hide methods.
    /// </summary>
    public class PhoneBookPanel : UserControl
    {
        #region Constant Variable
        /// <summary>
        /// Spliced unescaped into a regex character class by isPhoneNumber, so adding characters
        /// such as ']' or '\' would change that pattern.
        /// </summary>
        public const string AllowedCharacter = "0123456789+*#Pp";
        #endregion

        #region private variable
        /// <summary>
        /// True only from DeleteAction until the next Yes or No click, so a No given to a delete
        /// prompt opened this way also cancels the edit.
        /// </summary>
        bool m_isDeleteAction = false;
        // The dictionary is built by one thread at a time, as each build rewrites the same files.
        static readonly object buildDictionaryLock = new object();
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Panel EditPanel;
        private Panel MessagePanel;
        private VButton button_YES;
        private VButton button_OK;
        private VButton button_NO;
        private Label label_Message;
        private ToolTip m_FormatToolTip;
        private VButton button_Save;
        private VButton button_Cancel;
        private VButton button_Delete;
        private TextBox textBox_TelOther;
        private Label label_TelOther;
        private TextBox textBox_TelMobile;
        private Label label_TelMobile;
        private TextBox textBox_TelWork;
        private Label label_TelWork;
        private TextBox textBox_TelHome;
        private Label label_TelHome;
        private TextBox textBox_Name;
        private Label label_Name;
        #endregion

        /// <summary>
        /// The pattern is anchored and uses '*', so the empty string matches. CheckSaveFormat
        /// relies on this to let blank number fields pass. For example, "+886*12#" matches and
        /// "12-34" does not.
        /// </summary>
        private bool isPhoneNumber(string numberString)
        {
            return Regex.IsMatch(numberString,
                             @"^[" + AllowedCharacter + @"]*$");
        }
        /// <summary>
        /// Holds the contact last opened by ShowUpdatePanel. Its Tag is used as the record key for
        /// UpdateBookData, and opening the add panel does not reset it.
        /// </summary>
        private TreeNode ContactNode = new TreeNode();

        public PhoneBookPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by ShowEditPanel, ShowMessagePanel and HidePanel. Save only checks whether it equals
        /// ShowAddPanel, so any other value takes the update path.
        /// </summary>
        public PanelState PanelState { get; set; }

        #region UpdateControl Event Handler Definition
        public delegate void AddContactEventHandler(TreeNode ContactNode);
        public delegate void UpdateContactEventHandler(TreeNode ContactNode);
        public delegate void CancelContactEventHandler();
        #endregion

        #region UpdateControl Event Declaration
        /// <summary>
        /// Handlers get a node whose Text is the trimmed name and whose children, keyed by the
        /// phone-kind resource names, hold only the non-empty numbers.
        /// </summary>
        public event AddContactEventHandler AddContact;
        public event UpdateContactEventHandler UpdateContact;
        public event CancelContactEventHandler CancelContact;
        #endregion

        #region Show The Panel
        #region Show Update Panel
        /// <summary>
        /// ShowEditPanel must run first, because it clears the text boxes that are filled below.
        /// The name box's Tag keeps the original name so Save can detect a rename. The control's
        /// Tag lists the phone kinds present as digits in the fixed order mobile 0, work 1, home 2,
        /// other 3; a contact with mobile and home gives "02".
        /// </summary>
        internal void ShowUpdatePanel(TreeNode ContactNode)
        {
            ShowEditPanel(PanelState.ShowUpdatePanel);

            this.ContactNode = ContactNode;

            textBox_Name.Text = ContactNode.Text;
            textBox_Name.Tag = ContactNode.Text;

            StringBuilder teltype = new StringBuilder();
            if (ContactNode.Nodes.ContainsKey(Properties.Resources.PhoneNodeMobile))
            {
                textBox_TelMobile.Text = ContactNode.Nodes[Properties.Resources.PhoneNodeMobile].Text;
                teltype.Append("0");
            }
            if (ContactNode.Nodes.ContainsKey(Properties.Resources.PhoneNodeWork))
            {
                textBox_TelWork.Text = ContactNode.Nodes[Properties.Resources.PhoneNodeWork].Text;
                teltype.Append("1");
            }
            if (ContactNode.Nodes.ContainsKey(Properties.Resources.PhoneNodeHome))
            {
                textBox_TelHome.Text = ContactNode.Nodes[Properties.Resources.PhoneNodeHome].Text;
                teltype.Append("2");
            }
            if (ContactNode.Nodes.ContainsKey(Properties.Resources.PhoneNodeOther))
            {
                textBox_TelOther.Text = ContactNode.Nodes[Properties.Resources.PhoneNodeOther].Text;
                teltype.Append("3");
            }

            Tag = teltype.ToString();  //EX:"01"->only have mobile and work teltype        
        }

        /// <summary>
        /// Runs after the base overload so it overrides the Delete visibility that ShowEditPanel
        /// set to true.
        /// </summary>
        internal void ShowUpdatePanel(TreeNode ContactNode, bool ShowDelBtn)
        {
            ShowUpdatePanel(ContactNode);
            button_Delete.Visible = ShowDelBtn;
        }

        /// <summary>
        /// Opens add mode prefilled with the caller's details. The number is not filtered here;
        /// CheckSaveFormat checks it on save.
        /// </summary>
        public void ShowCallLogAddContact(string callerName, string number)
        {
            ShowEditPanel(PanelState.ShowAddPanel);

            textBox_Name.Text = callerName;
            textBox_TelMobile.Text = number;
        }
        #endregion

        #region Show Add Panel
        /// <summary>
        /// Text made only of allowed characters goes into the mobile box and anything else into the
        /// name box. For example, "0912345678" fills mobile and "Anna" fills name. An empty string
        /// counts as a number. A null argument makes Regex.IsMatch throw ArgumentNullException.
        /// </summary>
        internal void ShowAddPanel(string defaultNumber)
        {
            ShowAddPanel();
            if (isPhoneNumber(defaultNumber))
                textBox_TelMobile.Text = defaultNumber;
            else
                textBox_Name.Text = defaultNumber;
        }

        internal void ShowAddPanel()
        {
            ShowEditPanel(PanelState.ShowAddPanel);
        }
        #endregion

        /// <summary>
        /// Clears all five boxes, but not the name box's Tag, and shows the edit panel in place of
        /// the message panel. Delete is visible only in the update state.
        /// </summary>
        void ShowEditPanel(PanelState state)
        {
            textBox_Name.Clear();
            textBox_TelMobile.Clear();
            textBox_TelWork.Clear();
            textBox_TelHome.Clear();
            textBox_TelOther.Clear();

            EditPanel.Visible = true;
            MessagePanel.Visible = false;
            Visible = true;

            switch (state)
            {
                case PanelState.ShowAddPanel:
                    button_Delete.Visible = false;
                    break;
                case PanelState.ShowUpdatePanel:
                    button_Delete.Visible = true;
                    break;
                default:
                    button_Delete.Visible = false;
                    break;
            }

            PanelState = state;
        }
        #endregion

        /// <summary>
        /// Opens the same confirmation as the Delete button. The handler ignores its sender, so
        /// null is passed.
        /// </summary>
        public void DeleteAction()
        {
            // Set so that answering No also cancels the edit. The No and Yes handlers reset it.
            m_isDeleteAction = true;
            button_Delete_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// The prompt shows the name currently in the box, which may already be edited. This class
        /// deletes nothing itself: Yes only raises ButtonYesClick.
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            string msg = string.Format("{0}\n\n{1}", Properties.Resources.MsgDeleteContact, textBox_Name.Text);
            ShowMessagePanel(PanelState.AskIfDeleteContact, msg);
        }

        /// <summary>
        /// Only raises CancelContact. The panel stays visible unless a handler hides it.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            if (CancelContact != null)
            {
                CancelContact();
            }
        }

        /// <summary>
        /// All values are trimmed before they are validated and stored, so a name of spaces counts
        /// as empty.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            string contactName = textBox_Name.Text.Trim();
            string telHome = textBox_TelHome.Text.Trim();
            string telWork = textBox_TelWork.Text.Trim();
            string telMobile = textBox_TelMobile.Text.Trim();
            string telOther = textBox_TelOther.Text.Trim();

            // On failure a tooltip has already been shown, and the panel stays open with the input
            // intact.
            if (!CheckSaveFormat(contactName, telHome, telWork, telMobile, telOther))
            {
                return;
            }

            bool reBuildDictionary = false;

            TreeNode tmpNode = new TreeNode();
            tmpNode.Text = contactName;
            // Passes the record key on to UpdateContact handlers. It is null in add mode, where
            // ContactNode may still be the contact last opened for update.
            tmpNode.Tag = PanelState == PanelState.ShowAddPanel ? null : ContactNode.Tag;
            StringBuilder tmpTelType = new StringBuilder();

            // Blank numbers get no child node, so handlers can use ContainsKey to test which kinds
            // a contact has.
            if (!string.IsNullOrEmpty(telMobile))
            {
                tmpNode.Nodes.Add(Properties.Resources.PhoneNodeMobile, telMobile);
                tmpTelType.Append("0");
            }
            if (!string.IsNullOrEmpty(telWork))
            {
                tmpNode.Nodes.Add(Properties.Resources.PhoneNodeWork, telWork);
                tmpTelType.Append("1");
            }
            if (!string.IsNullOrEmpty(telHome))
            {
                tmpNode.Nodes.Add(Properties.Resources.PhoneNodeHome, telHome);
                tmpTelType.Append("2");
            }
            if (!string.IsNullOrEmpty(telOther))
            {
                tmpNode.Nodes.Add(Properties.Resources.PhoneNodeOther, telOther);
                tmpTelType.Append("3");
            }

            // Events are raised only when the database call returns true. In add mode the
            // dictionary is rebuilt whether or not that call succeeded.
            if (PanelState == PanelState.ShowAddPanel)
            {
                if (MDBController.AddBookData(contactName, telHome, telWork, telMobile, telOther, "1"))
                {
                    if (AddContact != null)
                        AddContact(tmpNode);
                }
                //語音撥號的詞彙表
                UpdatePhoneBookDictionary();
            }
            else
            {
                //判斷字典是否要更新
                if (textBox_Name.Tag != null && !textBox_Name.Tag.ToString().Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The comparison ignores case with the invariant culture, so "Ann" to "ann"
                    // does not trigger a rebuild while "Ann" to "Anne" does. Changing only numbers
                    // never triggers one.
                    reBuildDictionary = true;
                }

                // ContactNode.Tag must be non-null here, or ToString throws
                // NullReferenceException.
                if (MDBController.UpdateBookData(contactName, telHome, telWork, telMobile, telOther, ContactNode.Tag.ToString()))
                {
                    if (UpdateContact != null)
                        UpdateContact(tmpNode);
                }
                //語音撥號的詞彙表
                if (reBuildDictionary)
                {
                    UpdatePhoneBookDictionary();
                }
            }

            // The panel closes whether or not the database call succeeded.
            HidePanel();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a tooltip at the
        /// offending box for 2000 ms. A name is required and at least one number is required. Each
        /// number must use only allowed characters, while blank numbers pass. With name "Bo",
        /// mobile "" and home "12a", the check fails at home.
        /// </summary>
        private bool CheckSaveFormat(string contactName, string telHome, string telWork, string telMobile, string telOther)
        {
            if (string.IsNullOrEmpty(contactName))
            {
                m_FormatToolTip.Show(Properties.Resources.ToolTipContactNameIsNull, textBox_Name, 2000);
                return false;
            }

            // The concatenation is empty only when all four numbers are empty.
            if (string.IsNullOrEmpty(string.Concat(telHome, telMobile, telOther, telWork)))
            {
                m_FormatToolTip.Show(Properties.Resources.ToolTipPhoneNumberIsNull, textBox_TelMobile, 2000);
                return false;
            }

            if (!isPhoneNumber(telMobile))
            {
                m_FormatToolTip.Show(Properties.Resources.ToolTipPhoneNumberIsError, textBox_TelMobile, 2000);
                return false;
            }
            if (!isPhoneNumber(telHome))
            {
                m_FormatToolTip.Show(Properties.Resources.ToolTipPhoneNumberIsError, textBox_TelHome, 2000);
                return false;
            }
            if (!isPhoneNumber(telWork))
            {
                m_FormatToolTip.Show(Properties.Resources.ToolTipPhoneNumberIsError, textBox_TelWork, 2000);
                return false;
            }
            if (!isPhoneNumber(telOther))
            {
                m_FormatToolTip.Show(Properties.Resources.ToolTipPhoneNumberIsError, textBox_TelOther, 2000);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Suppresses typed characters other than digits, backspace, p, P, #, * and +, which is the
        /// AllowedCharacter set. Pasted text and text set from code do not go through KeyPress, so
        /// CheckSaveFormat checks the numbers again.
        /// </summary>
        private void textBox_Tel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 允許按Backspace
            if (!e.KeyChar.Equals('\b'))
            {
                var ch = e.KeyChar;
                if (ch == 'p' || ch == 'P' || ch == '#' || ch == '*' || ch == '+') return;
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                {
                    e.Handled = true;    //截斷字元寫入
                }
            }
        }

        /// <summary>
        /// 每次更新聯絡人，則呼叫BuildPhoneBookDictionary重建語音字典檔
        /// Only Use this function to Call BuildPhoneBookDictionary to update the dic file
        /// </summary>
        public void UpdatePhoneBookDictionary()
        {
            // A new foreground thread is started on each call and the method returns at once. A
            // running thread keeps the process alive until it ends. Builds wait for each other.
            System.Threading.Thread thread = new System.Threading.Thread(() => { lock (buildDictionaryLock) BuildPhoneBookDictionary(); });
            // Save calls this on the UI thread, so the panel is hidden before the dictionary is
            // rewritten.
            thread.Start();
        }

        /// <summary>
        /// Runs under buildDictionaryLock. It ends any running builder processes, ignoring failures
        /// such as a process that has already exited. It then clears the static name lists,
        /// overwrites the phone book text file with a header line, a blank line and one line per
        /// contact, and starts the builder. It does not wait for the builder, so the next build's
        /// kill step can end a builder this one started.
        /// </summary>
        private void BuildPhoneBookDictionary()
        {
            //First Killed VR_BuildList Program
            System.Diagnostics.Process[] VrBuildListProcessArray = System.Diagnostics.Process.GetProcessesByName(ConstVariable.GetVR_BuildListName());
            foreach (System.Diagnostics.Process VrBuildListProcess in VrBuildListProcessArray)
            {
                try
                {
                    VrBuildListProcess.Kill();
                }
                catch { }
            }
            //clear Namelist
            ConstVariable.VRNameList.Clear();

            ConstVariable.PhoneBookList.Clear();
            using (var stream = new StreamWriter(ConstVariable.GetPhoneBookTxt()))
            {
                stream.WriteLine(Properties.Resources.VRPhoneBookDictionary);
                stream.WriteLine(string.Empty);

                foreach (var contact in MDBController.GetContactList())
                {
                    stream.WriteLine(ConstVariable.ConstructStringForVR(contact));
                }
            }

            System.Diagnostics.ProcessStartInfo procStart;
            procStart = new System.Diagnostics.ProcessStartInfo(ConstVariable.GetVR_BuildList_ExeFilePath());
            // The dictionary path comes first and the text file second, each quoted so that paths
            // with spaces stay one argument.
            procStart.Arguments = string.Format("\"{0}\" \"{1}\"", ConstVariable.GetPhoneBookDictionary(), ConstVariable.GetPhoneBookTxt());
            procStart.UseShellExecute = true;
            procStart.CreateNoWindow = true;

            procStart.WorkingDirectory = ConstVariable.GetDictionaryFolder();
            // Because UseShellExecute is true, the hidden WindowStyle is what hides the window;
            // CreateNoWindow applies only when UseShellExecute is false.
            procStart.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            // If the builder cannot start, the error is swallowed: the text file has been
            // rewritten but no new dictionary is built.
            try
            {
                System.Diagnostics.Process.Start(procStart);
            }
            catch { }
        }
        #region MessagePanel
        public delegate void ButtonNoEventHandler();
        public delegate void ButtonOkEventHandler();
        public delegate void ButtonYesEventHandler();

        /// <summary>
        /// Raised with no arguments, so subscribers tell prompts apart by PanelState.
        /// </summary>
        public event ButtonNoEventHandler ButtonNoClick;
        public event ButtonOkEventHandler ButtonOkClick;
        public event ButtonYesEventHandler ButtonYesClick;

        /// <summary>
        /// Also reached through Esc. ButtonNoClick is raised first, and only then is the delete
        /// flag checked, cleared and the edit cancelled through CancelContact.
        /// </summary>
        private void button_NO_Click(object sender, EventArgs e)
        {
            if (ButtonNoClick != null)
            {
                ButtonNoClick();
            }
            if (m_isDeleteAction)
            {
                m_isDeleteAction = false;
                button_Cancel_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The panel is not hidden here. In ShowImportingOutlook this button carries the cancel
        /// text.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (ButtonOkClick != null)
            {
                ButtonOkClick();
            }
        }

        /// <summary>
        /// Clearing the flag means a later No on an unrelated prompt will not cancel an edit.
        /// </summary>
        private void button_YES_Click(object sender, EventArgs e)
        {
            m_isDeleteAction = false;
            if (ButtonYesClick != null)
            {
                ButtonYesClick();
            }
        }


        /// <summary>
        /// States not listed leave the buttons' visibility and text as the previous call set them.
        /// The ask states reset the Yes and No labels because ShowImportingOutlook relabels those
        /// buttons.
        /// </summary>
        internal void ShowMessagePanel(PanelState state, string message)
        {
            switch (state)
            {
                case PanelState.MessagePanelNoneButton:
                    button_NO.Visible = button_OK.Visible = button_YES.Visible = false;
                    break;
                case PanelState.MessagePanelOKButton:
                    button_OK.Text = Properties.Resources.BookPanelOkBtn;
                    button_NO.Visible = button_YES.Visible = false;
                    button_OK.Visible = true;
                    break;
                case PanelState.AskIfImportFromOutlook:
                case PanelState.AskIfDeleteContact:
                case PanelState.AskIfCoverConflictNode:
                    button_NO.Text = Properties.Resources.BookPanelNoBtn;
                    button_YES.Text = Properties.Resources.BookPanelYesBtn;
                    button_NO.Visible = true;
                    button_YES.Visible = true;
                    button_OK.Visible = false;
                    break;
                // Hides Yes and No yet still relabels them, so OK is the only visible button.
                case PanelState.ShowImportingOutlook:
                    button_NO.Text = Properties.Resources.BookPanelCancelBtn;
                    button_YES.Text = Properties.Resources.BookPanelOkBtn;
                    button_OK.Text = Properties.Resources.BookPanelCancelBtn;
                    button_NO.Visible = false;
                    button_YES.Visible = false;
                    button_OK.Visible = true;
                    break;
            }

            label_Message.Text = message;
            EditPanel.Visible = false;
            MessagePanel.Visible = true;
            Visible = true;
            PanelState = state;

            // 預設Focus按鈕
            if (button_NO.Visible) button_NO.Focus();
        }

        /// <summary>
        /// Field contents remain until the next Show call clears them.
        /// </summary>
        internal void HidePanel()
        {
            Visible = false;
            PanelState = PanelState.Hide;
        }

        // Press Esc Key To Call BuutonClick
        private void button_NO_KeyUp(object sender, KeyEventArgs e)
        {
            // Fires only while No has focus, which ShowMessagePanel gives it whenever it is
            // visible.
            if (e.KeyCode == Keys.Escape)
            {
                button_NO_Click(null, EventArgs.Empty);
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The components container owns the format tooltip, so disposing it releases the tooltip
        /// too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panels are 277 by 300 at the origin, so only their Visible flags decide which one
        /// shows. The four phone boxes share the KeyPress filter and a 32-character limit; the name
        /// box has the same limit but no filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.EditPanel = new System.Windows.Forms.Panel();
            this.textBox_TelOther = new System.Windows.Forms.TextBox();
            this.label_TelOther = new System.Windows.Forms.Label();
            this.textBox_TelMobile = new System.Windows.Forms.TextBox();
            this.label_TelMobile = new System.Windows.Forms.Label();
            this.textBox_TelWork = new System.Windows.Forms.TextBox();
            this.label_TelWork = new System.Windows.Forms.Label();
            this.textBox_TelHome = new System.Windows.Forms.TextBox();
            this.label_TelHome = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.label_Name = new System.Windows.Forms.Label();
            this.MessagePanel = new System.Windows.Forms.Panel();
            this.label_Message = new System.Windows.Forms.Label();
            this.m_FormatToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.button_Save = new VelvoNix.ButtonCtrl.VButton();
            this.button_Cancel = new VelvoNix.ButtonCtrl.VButton();
            this.button_Delete = new VelvoNix.ButtonCtrl.VButton();
            this.button_YES = new VelvoNix.ButtonCtrl.VButton();
            this.button_OK = new VelvoNix.ButtonCtrl.VButton();
            this.button_NO = new VelvoNix.ButtonCtrl.VButton();
            this.EditPanel.SuspendLayout();
            this.MessagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // EditPanel
            // 
            this.EditPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EditPanel.BackColor = System.Drawing.Color.Transparent;
            this.EditPanel.Controls.Add(this.button_Save);
            this.EditPanel.Controls.Add(this.button_Cancel);
            this.EditPanel.Controls.Add(this.button_Delete);
            this.EditPanel.Controls.Add(this.textBox_TelOther);
            this.EditPanel.Controls.Add(this.label_TelOther);
            this.EditPanel.Controls.Add(this.textBox_TelMobile);
            this.EditPanel.Controls.Add(this.label_TelMobile);
            this.EditPanel.Controls.Add(this.textBox_TelWork);
            this.EditPanel.Controls.Add(this.label_TelWork);
            this.EditPanel.Controls.Add(this.textBox_TelHome);
            this.EditPanel.Controls.Add(this.label_TelHome);
            this.EditPanel.Controls.Add(this.textBox_Name);
            this.EditPanel.Controls.Add(this.label_Name);
            this.EditPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EditPanel.Location = new System.Drawing.Point(0, 0);
            this.EditPanel.Margin = new System.Windows.Forms.Padding(0);
            this.EditPanel.Name = "EditPanel";
            this.EditPanel.Size = new System.Drawing.Size(277, 300);
            this.EditPanel.TabIndex = 0;
            // 
            // textBox_TelOther
            // 
            this.textBox_TelOther.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TelOther.Location = new System.Drawing.Point(33, 210);
            this.textBox_TelOther.MaxLength = 32;
            this.textBox_TelOther.Name = "textBox_TelOther";
            this.textBox_TelOther.Size = new System.Drawing.Size(216, 20);
            this.textBox_TelOther.TabIndex = 27;
            this.textBox_TelOther.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Tel_KeyPress);
            // 
            // label_TelOther
            // 
            this.label_TelOther.AutoSize = true;
            this.label_TelOther.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_TelOther.Location = new System.Drawing.Point(30, 191);
            this.label_TelOther.Name = "label_TelOther";
            this.label_TelOther.Size = new System.Drawing.Size(39, 15);
            this.label_TelOther.TabIndex = 35;
            this.label_TelOther.Text = "Other";
            // 
            // textBox_TelMobile
            // 
            this.textBox_TelMobile.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TelMobile.Location = new System.Drawing.Point(33, 75);
            this.textBox_TelMobile.MaxLength = 32;
            this.textBox_TelMobile.Name = "textBox_TelMobile";
            this.textBox_TelMobile.Size = new System.Drawing.Size(216, 20);
            this.textBox_TelMobile.TabIndex = 24;
            this.textBox_TelMobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Tel_KeyPress);
            // 
            // label_TelMobile
            // 
            this.label_TelMobile.AutoSize = true;
            this.label_TelMobile.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_TelMobile.Location = new System.Drawing.Point(30, 57);
            this.label_TelMobile.Name = "label_TelMobile";
            this.label_TelMobile.Size = new System.Drawing.Size(44, 15);
            this.label_TelMobile.TabIndex = 34;
            this.label_TelMobile.Text = "Mobile";
            // 
            // textBox_TelWork
            // 
            this.textBox_TelWork.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TelWork.Location = new System.Drawing.Point(33, 119);
            this.textBox_TelWork.MaxLength = 32;
            this.textBox_TelWork.Name = "textBox_TelWork";
            this.textBox_TelWork.Size = new System.Drawing.Size(216, 20);
            this.textBox_TelWork.TabIndex = 25;
            this.textBox_TelWork.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Tel_KeyPress);
            // 
            // label_TelWork
            // 
            this.label_TelWork.AutoSize = true;
            this.label_TelWork.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_TelWork.Location = new System.Drawing.Point(30, 101);
            this.label_TelWork.Name = "label_TelWork";
            this.label_TelWork.Size = new System.Drawing.Size(41, 15);
            this.label_TelWork.TabIndex = 33;
            this.label_TelWork.Text = "Office";
            // 
            // textBox_TelHome
            // 
            this.textBox_TelHome.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TelHome.Location = new System.Drawing.Point(33, 163);
            this.textBox_TelHome.MaxLength = 32;
            this.textBox_TelHome.Name = "textBox_TelHome";
            this.textBox_TelHome.Size = new System.Drawing.Size(216, 20);
            this.textBox_TelHome.TabIndex = 26;
            this.textBox_TelHome.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Tel_KeyPress);
            // 
            // label_TelHome
            // 
            this.label_TelHome.AutoSize = true;
            this.label_TelHome.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_TelHome.Location = new System.Drawing.Point(30, 145);
            this.label_TelHome.Name = "label_TelHome";
            this.label_TelHome.Size = new System.Drawing.Size(40, 15);
            this.label_TelHome.TabIndex = 32;
            this.label_TelHome.Text = "Home";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Name.Location = new System.Drawing.Point(33, 31);
            this.textBox_Name.MaxLength = 32;
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(216, 20);
            this.textBox_Name.TabIndex = 23;
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Name.Location = new System.Drawing.Point(30, 13);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(40, 15);
            this.label_Name.TabIndex = 31;
            this.label_Name.Text = "Name";
            // 
            // MessagePanel
            // 
            this.MessagePanel.BackColor = System.Drawing.Color.Transparent;
            this.MessagePanel.Controls.Add(this.button_YES);
            this.MessagePanel.Controls.Add(this.button_OK);
            this.MessagePanel.Controls.Add(this.button_NO);
            this.MessagePanel.Controls.Add(this.label_Message);
            this.MessagePanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MessagePanel.Location = new System.Drawing.Point(0, 0);
            this.MessagePanel.Name = "MessagePanel";
            this.MessagePanel.Size = new System.Drawing.Size(277, 300);
            this.MessagePanel.TabIndex = 1;
            // 
            // label_Message
            // 
            this.label_Message.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Message.Location = new System.Drawing.Point(3, 59);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(271, 120);
            this.label_Message.TabIndex = 6;
            this.label_Message.Text = "Message";
            this.label_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_FormatToolTip
            // 
            this.m_FormatToolTip.AutoPopDelay = 5000;
            this.m_FormatToolTip.InitialDelay = 500;
            this.m_FormatToolTip.ReshowDelay = 100;
            // 
            // button_Save
            // 
            this.button_Save.BackColor = System.Drawing.Color.Transparent;
            this.button_Save.BackgroundImage = Properties.Resources.New_ControlBtnOff;
            this.button_Save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_Save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.button_Save.FlatAppearance.BorderSize = 0;
            this.button_Save.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_Save.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Save.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Save.ForeColor = System.Drawing.Color.White;
            this.button_Save.Location = new System.Drawing.Point(186, 240);
            this.button_Save.Margin = new System.Windows.Forms.Padding(0);
            this.button_Save.MouseHoverImage = Properties.Resources.New_ControlBtnOn;
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(58, 38);
            this.button_Save.TabIndex = 30;
            this.button_Save.Text = Properties.Resources.BookPanelSaveBtn;
            this.button_Save.UseCompatibleTextRendering = true;
            this.button_Save.UseVisualStyleBackColor = false;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.button_Cancel.BackgroundImage = Properties.Resources.New_ControlBtnOff;
            this.button_Cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Cancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.button_Cancel.FlatAppearance.BorderSize = 0;
            this.button_Cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_Cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Cancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.ForeColor = System.Drawing.Color.White;
            this.button_Cancel.Location = new System.Drawing.Point(110, 240);
            this.button_Cancel.Margin = new System.Windows.Forms.Padding(0);
            this.button_Cancel.MouseHoverImage = Properties.Resources.New_ControlBtnOn;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(59, 38);
            this.button_Cancel.TabIndex = 29;
            this.button_Cancel.Text = Properties.Resources.BookPanelCancelBtn;
            this.button_Cancel.UseCompatibleTextRendering = true;
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Delete
            // 
            this.button_Delete.BackColor = System.Drawing.Color.Transparent;
            this.button_Delete.BackgroundImage = Properties.Resources.New_redCall;
            this.button_Delete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_Delete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Delete.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.button_Delete.FlatAppearance.BorderSize = 0;
            this.button_Delete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_Delete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_Delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Delete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Delete.ForeColor = System.Drawing.Color.White;
            this.button_Delete.Location = new System.Drawing.Point(33, 240);
            this.button_Delete.Margin = new System.Windows.Forms.Padding(0);
            this.button_Delete.MouseHoverImage = Properties.Resources.New_redCall;
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new System.Drawing.Size(58, 38);
            this.button_Delete.TabIndex = 28;
            this.button_Delete.Text = Properties.Resources.BookPanelDeleteBtn;
            this.button_Delete.UseCompatibleTextRendering = true;
            this.button_Delete.UseVisualStyleBackColor = false;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_YES
            // 
            this.button_YES.BackColor = System.Drawing.Color.Transparent;
            this.button_YES.BackgroundImage = Properties.Resources.New_PhoneBookImpt_Off;
            this.button_YES.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_YES.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_YES.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.button_YES.FlatAppearance.BorderSize = 0;
            this.button_YES.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_YES.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_YES.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_YES.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_YES.ForeColor = System.Drawing.Color.White;
            this.button_YES.Location = new System.Drawing.Point(162, 186);
            this.button_YES.MouseHoverImage = Properties.Resources.New_PhoneBookImpt_On;
            this.button_YES.Name = "button_YES";
            this.button_YES.Size = new System.Drawing.Size(56, 20);
            this.button_YES.TabIndex = 9;
            this.button_YES.Text = Properties.Resources.BookPanelYesBtn;
            this.button_YES.UseVisualStyleBackColor = false;
            this.button_YES.Click += new System.EventHandler(this.button_YES_Click);
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.Transparent;
            this.button_OK.BackgroundImage = Properties.Resources.New_PhoneBookImpt_Off;
            this.button_OK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_OK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.button_OK.FlatAppearance.BorderSize = 0;
            this.button_OK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_OK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_OK.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.ForeColor = System.Drawing.Color.White;
            this.button_OK.Location = new System.Drawing.Point(110, 186);
            this.button_OK.Margin = new System.Windows.Forms.Padding(0);
            this.button_OK.MouseHoverImage = Properties.Resources.New_PhoneBookImpt_On;
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(59, 20);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = Properties.Resources.BookPanelOkBtn;
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_NO
            // 
            this.button_NO.BackColor = System.Drawing.Color.Transparent;
            this.button_NO.BackgroundImage = Properties.Resources.New_PhoneBookImpt_Off;
            this.button_NO.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_NO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_NO.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.button_NO.FlatAppearance.BorderSize = 0;
            this.button_NO.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_NO.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_NO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_NO.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_NO.ForeColor = System.Drawing.Color.White;
            this.button_NO.Location = new System.Drawing.Point(56, 186);
            this.button_NO.Margin = new System.Windows.Forms.Padding(0);
            this.button_NO.MouseHoverImage = Properties.Resources.New_PhoneBookImpt_On;
            this.button_NO.Name = "button_NO";
            this.button_NO.Size = new System.Drawing.Size(56, 20);
            this.button_NO.TabIndex = 7;
            this.button_NO.Text = Properties.Resources.BookPanelNoBtn;
            this.button_NO.UseVisualStyleBackColor = false;
            this.button_NO.Click += new System.EventHandler(this.button_NO_Click);
            this.button_NO.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button_NO_KeyUp);
            // 
            // PhoneBookPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.EditPanel);
            this.Controls.Add(this.MessagePanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PhoneBookPanel";
            this.Size = new System.Drawing.Size(277, 300);
            this.EditPanel.ResumeLayout(false);
            this.EditPanel.PerformLayout();
            this.MessagePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
