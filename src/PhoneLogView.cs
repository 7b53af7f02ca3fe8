/*
 * Shows a call log in an owner-drawn list box, backed by the InOutLog table of an OLE DB database.
 * On first use, loadData reads up to 500 of the newest rows into four in-memory lists that share
 * the same PhoneLogData instances. ChangeModeTo picks one of those lists as the current view, and
 * Search, the Add methods and RemoveLog rebuild Items from it. Each change is written to the
 * database and mirrored in the lists, then reported through the OnCallLogEmpty and
 * OnCallLogNotEmpty delegates. A single edit button floats over the selected row and opens an
 * editor whose callbacks rename or remove log entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using BranoRo;
using VelvoNix.ButtonCtrl;
using VelvoNix.Properties;

namespace VelvoNix
{
    /// <summary>
    /// Class PhoneLogView
    /// </summary>
    public partial class PhoneLogView : ListBox
    {
        
        #region "Fields"
        /// <summary>
        /// string[]
        /// </summary>
        private string[] m_valueSpliter;
        /// <summary>
        /// ItemHeight
        /// </summary>
        private int m_itemHeight;
        /// <summary>
        /// IsLoaded
        /// </summary>
        private bool m_isLoaded;
        /// <summary>
        /// m_allList
        /// </summary>
        private List<PhoneLogData> m_allList;
        /// <summary>
        /// m_inList
        /// </summary>
        private List<PhoneLogData> m_inList;
        /// <summary>
        /// m_outList
        /// </summary>
        private List<PhoneLogData> m_outList;
        /// <summary>
        /// m_missedList
        /// </summary>
        private List<PhoneLogData> m_missedList;
        /// <summary>
        /// m_currentList
        /// </summary>
        private List<PhoneLogData> m_currentList;
       
        #endregion
        #region "Delegate Event Definition"
        /// <summary>
        /// Delegate ContactAddedEvent
        /// </summary>
        /// <param name="node"></param>
        public delegate void ContactAddedEvent(TreeNode node);
        /// <summary>
        /// UpdateBadge
        /// </summary>
        /// <param name="missedCount"></param>
        public delegate void UpdateBadge(int missedCount);
        /// <summary>
        /// Delegate EmptyLog
        /// </summary>
        public delegate void EmptyLog();
        /// <summary>
        /// GetPhoneNumberEventHandler
        /// </summary>
        /// <param name="phoneNumber"></param>
        public delegate void GetPhoneNumberEventHandler(string phoneNumber, string contactName);

        /// <summary>
        /// GetPhoneNumber
        /// </summary>
        public event GetPhoneNumberEventHandler GetPhoneNumber;
        /// <summary>
        /// ContactAdded
        /// </summary>
        public ContactAddedEvent ContactAdded;
        /// <summary>
        /// UpdateBadgeEvent
        /// </summary>
        public UpdateBadge UpdateBadgeEvent;


        public EmptyLog OnCallLogEmpty;

        public EmptyLog OnCallLogNotEmpty;

        /// <summary>
        /// Number of the row whose edit button was last clicked. Contact-added and editor-update
        /// callbacks later use it to rename every log row with that number.
        /// </summary>
        private string m_currentEditNumber;

        /// <summary>
        /// In-memory count of missed calls not yet viewed. It is counted up in loadData and
        /// AddIncomingLog, counted down in UpdateToViewed, and reset to zero when all calls are
        /// marked viewed or the log is cleared.
        /// </summary>
        private int m_missedCount;

        /// <summary>
        /// Set false on MouseDown and back to true on Click. While a mouse button is held on the
        /// list, a redraw hides the edit button instead of placing it.
        /// </summary>
        private bool m_allowShowEditBtn;
       
        /// <summary>
        /// Same colour as the edit button's background and flat-style colours, so the button blends
        /// into the selected row it sits on.
        /// </summary>
        private Brush selectedColor;

        #endregion

        #region "Constructor"
        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneLogView"/> class.
        /// </summary>
        public PhoneLogView()
        {
            // Must run first, because it creates m_editBtn, which the next lines move.
            InitializeComponent();
            m_allowShowEditBtn = true;
            // Parks the button above the client area. Throughout this class, a Top of -100 is how
            // the button is hidden until DrawItem places it on a selected row.
            m_editBtn.Top = -100;
            m_valueSpliter = new string[] { "|" };
            m_allList = new List<PhoneLogData>();
            m_inList = new List<PhoneLogData>();
            m_outList = new List<PhoneLogData>();
            m_missedList = new List<PhoneLogData>();
            // The brush is created once per control and reused on every selected-row paint.
            selectedColor = new SolidBrush(Color.FromArgb(124, 198, 255));
        }

        public PhoneLogView(System.ComponentModel.IContainer container)
        {
            // Registers the control with the container before the designer code builds its
            // children. The remaining setup repeats the parameterless constructor's setup.
            container.Add(this);
            InitializeComponent();
            m_editBtn.Top = -100;
            m_valueSpliter = new string[] { "|" };
            m_allList = new List<PhoneLogData>();
            m_inList = new List<PhoneLogData>();
            m_outList = new List<PhoneLogData>();
            m_missedList = new List<PhoneLogData>();
            selectedColor = new SolidBrush(Color.FromArgb(124, 198, 255));
        }

        #endregion

        #region "Properties Definition"
        /// <summary>
        /// RowHeight
        /// </summary>
        public int RowHeight
        {
            // Height handed to every row by MeasureItem. It stays 0 until a caller sets it, and
            // the designer's OwnerDrawVariable mode makes the list ask for it per item.
            get
            {
                return this.m_itemHeight;
            }
            set
            {
                this.m_itemHeight = value;
            }
        }
        #endregion

        #region "Method Definition"
        /// <summary>
        /// GetRecentLog
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public string[] GetRecentLog(int count)
        {
            // Returns up to count distinct numbers from outgoing calls (CallType 1), newest first.
            // Only the 50 newest such rows are scanned, so fewer than count may come back.
            // Example: with count 3 and rows A, B, A, C the result is A, B, C.
            List<string> logList = new List<string>();
            using (OleDbConnection oleDBConn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand oleDBCmd = new OleDbCommand("select top 50 CallNumber,CallerName from InOutLog where CallType=1 order by ID desc", oleDBConn))
                {
                    using (OleDbDataReader sqlReader = oleDBCmd.ExecuteReader())
                    {
                        int numberCount = 0;
                        // Read() runs before the count test, so one extra row may be fetched after
                        // the limit is reached; it is never used.
                        while (sqlReader.Read() && numberCount < count)
                        {
                            string callNumber = sqlReader[0].ToString();
                            // A linear Contains keeps only the first, newest occurrence of each
                            // number.
                            if (!logList.Contains(callNumber))
                            {
                                logList.Add(callNumber);
                                numberCount++;
                            }
                        }
                    }
                }
            }

            return logList.ToArray();
        }

        /// <summary>
        /// Get Missed Call number count
        /// </summary>
        /// <returns></returns>
        public int GetMissedCallNumber()
        {
            // Returns the number of missed rows not yet viewed, straight from the database,
            // independent of m_missedCount.
            int number = 0;
            using (OleDbConnection oleDBConn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand oleDBCmd = new OleDbCommand("select count(ID) from InOutLog where IsMissed=true and IsViewed=false", oleDBConn))
                {
                    using (OleDbDataReader sqlReader = oleDBCmd.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            // Unboxing needs the provider to return count() as an Int32; any other
                            // type throws InvalidCastException.
                            number = (int)sqlReader[0];
                        }
                    }
                }
            }
         
            return number;
        }

        /// <summary>
        /// Update all missed call to viewed status
        /// </summary>
        public  void UpdateAllMissedCallToViewedStatus()
        {
            // Any database error is swallowed. The in-memory rows below are still marked viewed,
            // and m_missedCount stays unchanged in that case.
            try
            {
                using (OleDbConnection oleDBConn = WidgetDBConnection.CreateDBConnection())
                {
                    using (OleDbCommand oleDBCmd = new OleDbCommand("update InOutLog set IsViewed=1 where IsMissed=true", oleDBConn))
                    {
                        oleDBCmd.ExecuteNonQuery();
                        this.m_missedCount = 0;
                    }
                }
            }
            catch
            {
            }
            // Missed rows are also in m_allList and m_inList, so this one pass updates them in
            // every view.
            foreach (PhoneLogData data in m_missedList)
            {
                data.IsViewed = true;
            }
        }

        /// <summary>
        /// Clear all Log
        /// </summary>
        public void ClearAllLogHistory()
        {
            // Deletes every log row first, then empties the lists and Items. OnCallLogEmpty is
            // invoked without a null check, so it must be assigned before this is called.
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand("delete from InOutLog", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }

            m_allList.Clear();
            m_outList.Clear();
            m_inList.Clear();
            m_missedList.Clear();
            this.Items.Clear();
            this.m_missedCount = 0;
            // The button's row no longer exists, so it is parked off-screen.
            m_editBtn.Top = -100;
            OnCallLogEmpty();
        }

        /// <summary>
        /// Search log
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int Search(string key)
        {
            // Filters the list chosen by the last ChangeModeTo and returns how many rows are
            // shown. Before any mode is chosen it returns 0 and leaves Items alone.
            int resultCount = 0;
            if (m_currentList == null)
            {
                return resultCount;
            }
            if (string.IsNullOrEmpty(key))
            {
                // An empty key restores the whole current list. Only the empty case reports
                // through OnCallLogEmpty; a non-empty list raises no delegate here.
                this.Items.Clear();
                m_editBtn.Top = -100;
                this.Items.AddRange(m_currentList.ToArray());
                resultCount = m_currentList.Count;
                if (resultCount <= 0)
                {
                    OnCallLogEmpty();
                }
            }
            else
            {
                List<PhoneLogData> searchResult = new List<PhoneLogData>();
                foreach (PhoneLogData data in m_currentList)
                {
                    // Matches a substring of either the name or the number, ignoring case under
                    // the current culture. Example: key "an" matches the names "Ann" and "JOAN".
                    if (data.Name.IndexOf(key,0,StringComparison.CurrentCultureIgnoreCase) != -1
                        || data.PhoneNumber.IndexOf(key, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                    {
                        searchResult.Add(data);
                    }
                }

                this.Items.Clear();
                this.Items.AddRange(searchResult.ToArray());
                resultCount = this.Items.Count;
                if (resultCount > 0)
                {
                    // Selecting the first hit triggers a redraw, which places the edit button on
                    // it.
                    this.SelectedIndex = 0;
                }
            }
            return resultCount;
        }

        private string GetNumberTypeFromDB(string name, string number)
        {
            // Returns a localised label (home, office, mobile, other) for number among the
            // contacts named name, or the number itself when none matches. DrawString relies on
            // that fallback: it treats NumberType equal to PhoneNumber as having no label.
            string numberType = number;
            using (OleDbConnection oleDBConn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand oleDBCmd = new OleDbCommand("select HomeNumber,WorkNumber,MobileNumber,Other1 from Contact where ContactName=@p1", oleDBConn))
                {
                    OleDbParameter param = new OleDbParameter("@p1", name);
                    oleDBCmd.Parameters.Add(param);
                    using (OleDbDataReader sqlReader = oleDBCmd.ExecuteReader())
                    {
                        // Columns are tested in the fixed order home, work, mobile, other. The
                        // first contact row with any match ends the scan.
                        while (sqlReader.Read())
                        {
                            if (sqlReader[0].ToString().Equals(number))
                            {
                                numberType = Resources.PhoneNodeHome;
                                break;
                            }
                            else if (sqlReader[1].ToString().Equals(number))
                            {
                                numberType = Resources.PhoneNodeOffice;
                                break;
                            }
                            else if (sqlReader[2].ToString().Equals(number))
                            {
                                numberType = Resources.PhoneNodeMobile;
                                break;
                            }
                            else if (sqlReader[3].ToString().Equals(number))
                            {
                                numberType = Resources.PhoneNodeOther;
                                break;
                            }
                        }
                    }
                }
            }
            return numberType;
        }
        
        /// <summary>
        /// Loads the data.
        /// </summary>
        private void loadData()
        {
            // Two parallel lists: entry k of strcontact is "name,number" for one contact phone,
            // and entry k of strRelation is that phone's label. Each contact adds four entries in
            // the order home, work, mobile, other.
            List<string> strcontact = new List<string>();
            List<string> strRelation = new List<string>();

            /*fill all contact*/
            using (OleDbConnection oleDBConn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand oleDBCmd = new OleDbCommand("select ContactName,HomeNumber,WorkNumber,MobileNumber,Other1 from Contact", oleDBConn))
                {
                    using (OleDbDataReader sqlReader = oleDBCmd.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // Example: contact "Ann" with mobile "555" adds "Ann,555" at the third
                            // slot of its group of four, paired with the mobile label. Empty
                            // numbers are also added, as "Ann,".
                            strcontact.Add(sqlReader[0].ToString() + "," + sqlReader[1].ToString());
                            strRelation.Add(Resources.PhoneNodeHome);

                            strcontact.Add(sqlReader[0].ToString() + "," + sqlReader[2].ToString());
                            strRelation.Add(Resources.PhoneNodeOffice);

                            strcontact.Add(sqlReader[0].ToString() + "," + sqlReader[3].ToString());
                            strRelation.Add(Resources.PhoneNodeMobile);

                            strcontact.Add(sqlReader[0].ToString() + "," + sqlReader[4].ToString());
                            strRelation.Add(Resources.PhoneNodeOther);                          
                        }
                    }
                }
            }

            /*load log from DB*/
            using (OleDbConnection oleDBConn = WidgetDBConnection.CreateDBConnection())
            {
                // Reads the 500 newest log rows, newest first. That order becomes the display
                // order in every list.
                using (OleDbCommand oleDBCmd = new OleDbCommand(
                    "select top 500 TheDateTime,CallerName,CallNumber,IsMissed,CallType,IsNewContact,IsViewed,ID from InOutLog order by ID desc", oleDBConn))
                {
                    int minID = 0;
                    using (OleDbDataReader sqlReader = oleDBCmd.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            PhoneLogData data = new PhoneLogData();
                            // The unboxing casts in this loop need the exact column types (Int32,
                            // DateTime, Boolean, Byte); a different provider type throws
                            // InvalidCastException.
                            data.ID = (int)sqlReader[7];

                            #region "make sure minID is smallest"
                            // Rows come in descending ID order, so the last assignment leaves
                            // minID at the smallest ID read. With no rows it stays 0.
                            minID = data.ID ;
                            #endregion

                            // The date is stored already formatted with the current culture's
                            // DateTime.ToString() pattern; DrawItem draws and measures this
                            // string.
                            data.DateTime = ((DateTime)sqlReader[0]).ToString();
                            data.Name = sqlReader[1].ToString();
                            data.PhoneNumber = sqlReader[2].ToString();
                            data.IsMissedCall = (bool)sqlReader[3];                            
                            data.IsNewContact = (bool)sqlReader[5];

                            #region "set type format"
                            byte calltype = (byte)sqlReader[4];
                            // CallType 0 is incoming and 1 is outgoing; any other value sets
                            // neither flag, and such a row appears only in m_allList.
                            data.IsIncomingCall = calltype == 0;
                            data.IsOutgoingCall = calltype == 1;
                            #endregion

                            data.IsViewed = (bool)sqlReader[6];

                            #region "set number Type"
                            data.NumberType = data.PhoneNumber;
                            string listStr = data.Name + "," + data.PhoneNumber;
                            // Exact match on the "name,number" key; the row's number itself is
                            // kept as NumberType when no contact pairs with it.
                            int index = strcontact.IndexOf(listStr);
                            if (index > -1)
                            {
                                data.NumberType = strRelation[index];
                            }

                            #endregion

                            m_allList.Add(data);
                            // A missed call goes into both the missed and the incoming lists as
                            // the same instance. Only the unviewed ones count toward
                            // m_missedCount.
                            if (data.IsMissedCall)
                            {
                                m_missedList.Add(data);
                                m_inList.Add(data);
                                if (!data.IsViewed)
                                {
                                    m_missedCount++;
                                }
                            }
                            else if (data.IsIncomingCall)
                            {
                                m_inList.Add(data);
                            }
                            else if (data.IsOutgoingCall)
                            {
                                m_outList.Add(data);
                            }                            
                        }
                    }

                    //remove overhead log
                        oleDBCmd.CommandText = "delete from InOutLog where ID<" + minID.ToString();
                        // Deletes every row older than the oldest one loaded, so the table is
                        // trimmed to the rows now held in memory. Example: loaded IDs 1200 down to
                        // 701 delete everything below 701.
                        oleDBCmd.ExecuteNonQuery();
                }
            }
            // Set only after a full load. Later callers check it so the lists are filled once and
            // not appended to twice.
            m_isLoaded = true;
        }

        /// <summary>
        /// update all log name and number type by caller and num
        /// </summary>
        /// <param name="caller">caller name</param>
        /// <param name="number">call number</param>
        public void UpdateCallLogInfoBy(string caller, string number)
        {            
            // A caller equal to this marker literal leaves stored and displayed names unchanged;
            // only the number type is refreshed.
            if (!caller.Equals("[*~!@#$$%%^&*()*]"))
            {
                using (OleDbConnection oleDBConn = WidgetDBConnection.CreateDBConnection())
                {
                    // Renames every log row with that number, not just one.
                    using (OleDbCommand oleDBCmd = new OleDbCommand("Update InOutLog set CallerName=@p1 where CallNumber=@p2", oleDBConn))
                    {
                        OleDbParameter param = new OleDbParameter("@p1", caller);
                        oleDBCmd.Parameters.Add(param);
                        OleDbParameter param1 = new OleDbParameter("@p2", number);
                        oleDBCmd.Parameters.Add(param1);
                        oleDBCmd.ExecuteNonQuery();
                    }
                }
            }
            
            // The marker literal is also passed here as the contact name, so the label depends on
            // whether a contact carries that name.
            string numberType = GetNumberTypeFromDB(caller, number);

            foreach (PhoneLogData data in m_allList)
            {
                // Only m_allList is walked, because the other lists share its instances. Items is
                // not rebuilt, so the change shows on the next repaint.
                if (data.PhoneNumber.Equals(number,StringComparison.InvariantCultureIgnoreCase))
                {
                    
                    if (!caller.Equals("[*~!@#$$%%^&*()*]"))
                    {
                        data.Name = caller;
                    }
                    data.NumberType = numberType;
                }
            }
           
        }

        /// <summary>
        /// Changes the mode to.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void ChangeModeTo(PhoneLogMode mode)
        {
            // Loads the log lazily on first use; later calls reuse the lists.
            if (!m_isLoaded)
            {
                loadData();
            }
            // A mode that matches no branch below leaves Items empty while m_currentList keeps its
            // previous list.
            this.Items.Clear();
            if (mode == PhoneLogMode.ALL)
            {
                this.Items.AddRange(m_allList.ToArray());
                // m_currentList refers to the mode's list itself, not a copy, so later inserts and
                // removals on that list are reflected when Items is rebuilt from it.
                m_currentList = m_allList;
            }
            else if (mode == PhoneLogMode.IN)
            {
                this.Items.AddRange(m_inList.ToArray());
                m_currentList = m_inList;
            }
            else if (mode == PhoneLogMode.OUT)
            {
                this.Items.AddRange(m_outList.ToArray());
                m_currentList = m_outList;
            }
            else if (mode == PhoneLogMode.MISSED)
            {
                this.Items.AddRange(m_missedList.ToArray());
                m_currentList = m_missedList;
            }
            m_editBtn.Top = -100;
            // Both delegates are invoked without null checks, so callers must assign them before
            // switching modes.
            if (m_currentList != null)
            {
                if (m_currentList.Count > 0)
                {
                    OnCallLogNotEmpty();
                }
                else
                {
                    OnCallLogEmpty();
                }
            }
        }
        #endregion
        #region "Events"
        /// <summary>
        /// Handles the MeasureItem event of the PhoneLogView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MeasureItemEventArgs"/> instance containing the event data.</param>
        private void PhoneLogView_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Every row gets the same height, taken from RowHeight.
            e.ItemHeight = this.m_itemHeight;
        }
        
        /// <summary>
        /// draw contact detail information
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="size"></param>
        /// <param name="rec"></param>
        /// <param name="value"></param>
        private void DrawString(Graphics g, Font font, Brush brush, SizeF size, Rectangle rec, PhoneLogData value)
        {
            // Draws two text lines per row: the name at the top, then the label or number on the
            // left and the date on the right, one button height lower.
            string name = value.Name;
            SizeF nameSize = g.MeasureString(name, font);
            int i = 0;
            // Removes two characters at a time and measures again until the name fits within 180
            // pixels. Example: a 24-character name measuring 200 px is cut to 22, then 20, and so
            // on.
            while(nameSize.Width > 180)
            {
                i += 2;
                name = value.Name.Substring(0, value.Name.Length - i);
                nameSize = g.MeasureString(name, font);
            }
            g.DrawString(" " + name, font, brush, rec.X, rec.Y + 6);
            string numberType = value.NumberType;
            // NumberType equal to PhoneNumber means no contact label was found (see
            // GetNumberTypeFromDB), so the formatted number is shown instead. Numbers longer than
            // 11 characters are cut to 11 and followed by "...".
            if (value.PhoneNumber.Equals(value.NumberType))
            {
                if (value.PhoneNumber.Length > 11)
                {
                    numberType = BranoRo.ConstVariable.FormatNumber(value.PhoneNumber.Substring(0, 11)) + "...";
                }
                else
                {
                    numberType = BranoRo.ConstVariable.FormatNumber(value.PhoneNumber);
                }
            }
            g.DrawString(" " + numberType, font, brush, rec.X, rec.Y + m_editBtn.Height + 6);
            // size is the measured width of the date, so the date ends one pixel short of the
            // row's right edge.
            g.DrawString(value.DateTime, font, brush, rec.Width - size.Width-1, rec.Y + m_editBtn.Height + 6);
        }


        /// <summary>
        /// Handles the DrawItem event of the PhoneLogView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DrawItemEventArgs"/> instance containing the event data.</param>
        private void PhoneLogView_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The list raises DrawItem with index -1 when it has no items to paint; such calls
            // draw nothing.
            if (e.Index < 0 || this.Items.Count <= 0)
            {
                return;
            }

            #region "forword row diff color"
            Brush rowColor = Brushes.White;
            // Even rows get a light grey background and odd rows white, so rows alternate in
            // colour.
            if (e.Index % 2 == 0)
            {
                rowColor = Brushes.LightGray;
            }
            #endregion

            // Items that are not PhoneLogData are skipped and left unpainted.
            PhoneLogData value = this.Items[e.Index] as PhoneLogData;
            if (value != null)
            {
                //draw background color
                e.DrawBackground();
                e.Graphics.FillRectangle(rowColor, e.Bounds);

                //font brush
                Brush fontBrush = (!value.IsViewed && value.IsMissedCall) ?
                    new SolidBrush(Color.FromArgb(179, 0, 60)) : Brushes.Black;

                //get font size
                SizeF dateSize = e.Graphics.MeasureString(value.DateTime, e.Font);

                //if selected
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    //fill a onclick color
                    e.Graphics.FillRectangle(selectedColor, e.Bounds);

                    //using a onclick color
                    DrawString(e.Graphics, e.Font, fontBrush, dateSize, e.Bounds, value);

                    // The button is placed only when showing is allowed, the whole row lies inside
                    // the control and exactly one row is selected. Example: a selected row at Y 40
                    // with height 50 in a 300-pixel list passes, because 90 ≤ 300.
                    if (m_allowShowEditBtn && e.Bounds.Y >= 0 && e.Bounds.Y + e.Bounds.Height <= this.Height && SelectedItems.Count.Equals(1))
                    {
                        // Three pixels below the row's top and three from the client's right edge,
                        // which keeps the button inside the selected row.
                        m_editBtn.Top = e.Bounds.Y + 3;
                        m_editBtn.Left = this.ClientRectangle.Width - m_editBtn.Width - 3;
                        m_editBtn.Visible = true;
                    }
                    else
                    {
                        if (m_editBtn.Visible)
                        {
                            m_editBtn.Visible = false;
                            // Repaints the whole list so the area the button covered is drawn
                            // again.
                            this.Invalidate();
                        }
                    }
                }
                else
                {
                    //using a onclick color
                    DrawString(e.Graphics, e.Font, fontBrush, dateSize, e.Bounds, value);
                    // Painting an unselected row can paint over the floating button, so the button
                    // redraws itself on top.
                    this.m_editBtn.Refresh();
                }
                // The missed-call brush is made for this row only.
                if (fontBrush != Brushes.Black)
                {
                    fontBrush.Dispose();
                }
                // A one-pixel black line along each row's bottom edge separates rows.
                e.Graphics.DrawLine(Pens.Black, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1);

                #region "log Type draw"

                // The icon sits left of the button's column, 16 pixels clear of it. Outgoing calls
                // get the outgoing icon, unviewed missed calls get the missed icon, and every
                // other row gets the incoming icon, viewed missed calls included.
                if (value.IsOutgoingCall)
                {
                    e.Graphics.DrawImage(Resources.New_Call_Out_Icon, 
                        this.ClientRectangle.Width - Resources.New_Call_Out_Icon.Width - this.m_editBtn.Width - 16,
                        e.Bounds.Y + 4,
                        Resources.New_Call_Out_Icon.Width, Resources.New_Call_Out_Icon.Height);
                }
                else if (!value.IsViewed && value.IsMissedCall)
                {
                    e.Graphics.DrawImage(Resources.New_Call_In_Missed_Icon, 
                        this.ClientRectangle.Width - Resources.New_Call_In_Missed_Icon.Width - this.m_editBtn.Width - 16,
                        e.Bounds.Y + 4,
                        Resources.New_Call_In_Missed_Icon.Width, Resources.New_Call_In_Missed_Icon.Height);
                }
                else
                {
                    e.Graphics.DrawImage(Resources.New_Call_In_Icon,
                        this.ClientRectangle.Width - Resources.New_Call_In_Icon.Width - this.m_editBtn.Width - 16,
                        e.Bounds.Y + 4,
                        Resources.New_Call_In_Icon.Width, Resources.New_Call_In_Icon.Height);
                   
                }

                #endregion
                e.DrawFocusRectangle();
            }            
        }

        /// <summary>
        /// Adds the contact event handler.
        /// </summary>
        /// <param name="Node">The node.</param>
        public void AddContactEventHandler(TreeNode Node)
        {
            // Forwards the new contact node to ContactAdded, then renames log rows with the number
            // taken from the last edit-button click. Nothing happens when ContactAdded is
            // unassigned or the node is null.
            if (ContactAdded != null && Node != null)
            {
                ContactAdded(Node);
                UpdateUnknowLogItems(Node.Text, m_currentEditNumber);
            }
        }

        /// <summary>
        /// Takes a PhoneLogData item.
        /// </summary>
        public void RemoveLog(object log)
        {
            // Removes the entry from all four lists and from Items, then deletes its database row
            // by ID. The database step swallows any error.
            PhoneLogData data = log as PhoneLogData;
            if (data != null)
            {
                m_allList.Remove(data);
                m_inList.Remove(data);
                m_outList.Remove(data);
                m_missedList.Remove(data);
                Items.Remove(data);
            }
            m_editBtn.Top = -100;

            try
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    using (OleDbCommand cmd = new OleDbCommand("delete from InOutLog where ID=" + data.ID.ToString(), conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
            }
            // The count is taken from the current list after the removal, so removing the last
            // visible row reports an empty log.
            if (m_currentList != null)
            {
                if (m_currentList.Count > 0)
                {
                    OnCallLogNotEmpty();
                }
                else
                {
                    OnCallLogEmpty();
                }
            }
      
        }

        /// <summary>
        /// Handles the Click event of the m_editBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_editBtn_Click(object sender, EventArgs e)
        {
            // Opens a LogEditView over the parent, covering it from 30 pixels down. The view's
            // update and remove callbacks feed back into UpdateUnknowLogItems and RemoveLog.
            if (this.SelectedItem != null)
            {
                PhoneLogData data = this.SelectedItem as PhoneLogData;
                // Stored for the later contact-added callback, which receives only a node and
                // needs the number to rename.
                m_currentEditNumber = data.PhoneNumber;
                LogEditView editView = new LogEditView(
                    data.Name, data.PhoneNumber, data.DateTime, data);
                editView.OnUpdate += new LogEditView.Update(UpdateUnknowLogItems);
                editView.Width = this.Width;
                editView.Height = this.Parent.Height;
                editView.RemoveLogEvent += new LogEditView.RemoveLog(RemoveLog);
                editView.Top = 30;
                editView.Left = this.Left;
                this.Parent.Controls.Add(editView);
                editView.BringToFront();
            }
           
        }
      
        /// <summary>
        /// Updates the unknow log items.
        /// </summary>
        /// <param name="node">The node.</param>
        private void UpdateUnknowLogItems(TreeNode node)
        {
            // The node's text serves as the contact name for the number recorded at the last
            // edit-button click.
            UpdateUnknowLogItems(node.Text, m_currentEditNumber);
        }

        /// <summary>
        /// Updates the unknow log items.
        /// </summary>
        /// <param name="contactName">Name of the contact.</param>
        /// <param name="number">The number.</param>
        private void UpdateUnknowLogItems(string contactName, string number)
        {
            // Computed before the loop so that one database lookup serves every matching row.
            string numberType = GetNumberTypeFromDB(contactName, number);

            // Every row of the log is updated in memory, those hidden by the mode or by a search
            // too, as the database update below covers every row. The other lists hold the same
            // PhoneLogData instances.
            foreach (PhoneLogData data in m_allList)
            {
                if (data.PhoneNumber.Equals(number, StringComparison.InvariantCultureIgnoreCase))
                {
                    data.IsNewContact = false;
                    data.Name = contactName;
                    data.NumberType = numberType;
                }
            }

            using (OleDbConnection oleDBConn = WidgetDBConnection.CreateDBConnection())
            {

                // Also clears IsNewContact on every stored row with that number, matching the
                // in-memory change above.
                using (OleDbCommand oleDBCmd = new OleDbCommand("update InOutLog set CallerName=@p1,IsNewContact=0 where CallNumber=@p2", oleDBConn))
                {
                    OleDbParameter param = new OleDbParameter("@p1", contactName);
                    OleDbParameter param1 = new OleDbParameter("@p2", number);
                    oleDBCmd.Parameters.Add(param);
                    oleDBCmd.Parameters.Add(param1);
                    oleDBCmd.ExecuteNonQuery();
                }
            }

        }

        /// <summary>
        /// Adds the incoming log.
        /// </summary>
        /// <param name="callerName">Name of the caller.</param>
        /// <param name="number">The number.</param>
        /// <param name="isMissed">if set to <c>true</c> [is missed].</param>
        public void AddIncomingLog(string callerName, string number, bool isMissed)
        {
            // Loads first, so the new entry is placed ahead of rows already read and is not added
            // twice.
            if (!m_isLoaded)
            {
                loadData();
            }
            int missedCall = isMissed ? 1 : 0;
            bool isCallerNameGiven = !string.IsNullOrEmpty(callerName);
            // isCallerNameGiven keeps whether a name was passed before the unknown-user resource
            // fills in an empty one.
            callerName = string.IsNullOrEmpty(callerName) ? Properties.Resources.UnknownUserName : callerName;
            
            try
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    // The INSERT … SELECT inserts one row for each row in VersionInfo. It fills
                    // CallerName with the first contact owning the number (NULL if none) and sets
                    // IsNewContact true when no contact owns it. The database supplies ID and
                    // TheDateTime.
                    using (OleDbCommand cmd = new OleDbCommand(
                        "Insert into InOutLog(CallerName,CallNumber,CallType,IsNewContact,IsMissed) select (select top 1 ContactName from Contact where HomeNumber=@p1 or WorkNumber=@p2 or MobileNumber=@p3 or Other1=@p4),@p5,0,(select count(ID) from Contact where HomeNumber=@p1 or WorkNumber=@p2 or MobileNumber=@p3 or Other1=@p4)<=0,@p6 from VersionInfo", conn))
                    {
                        OleDbParameter param = new OleDbParameter("@p1", number);
                        OleDbParameter param1 = new OleDbParameter("@p2", number);
                        OleDbParameter param2 = new OleDbParameter("@p3", number);
                        OleDbParameter param3 = new OleDbParameter("@p4", number);
                        OleDbParameter param4 = new OleDbParameter("@p5", number);
                        OleDbParameter param5 = new OleDbParameter("@p6", missedCall);
                        cmd.Parameters.Add(param);
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);
                        cmd.Parameters.Add(param5);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // The caller name from the phone side overrides any contact name found by
                        // the insert. It is never empty at this point, because an empty name was
                        // replaced by the unknown-user resource above; that one only names a row
                        // whose number is no contact's.
                        if (!string.IsNullOrEmpty(callerName.Trim()))
                        {
                            cmd.CommandText = "update InOutLog set CallerName=@p1 where ID=(select top 1 ID from InOutLog order by ID desc)" + (isCallerNameGiven ? string.Empty : " and CallerName is null");
                            cmd.Parameters.Clear();
                            param = new OleDbParameter("@p1", callerName);
                            cmd.Parameters.Add(param);
                            cmd.Parameters.Add(param1);
                            cmd.ExecuteNonQuery();
                        }
                        cmd.Parameters.Clear();

                        // Reads back the newest row to get the generated ID and timestamp; this
                        // assumes the highest ID is the row just inserted.
                        cmd.CommandText = "select top 1 TheDateTime,CallerName,CallNumber,IsMissed,CallType,IsNewContact,ID from InOutLog order by ID desc";
                        using (OleDbDataReader sqlReader = cmd.ExecuteReader())
                        {
                            if (sqlReader.Read())
                            {
                                PhoneLogData data = new PhoneLogData();
                                data.ID = (int)sqlReader[6];
                                data.DateTime = ((DateTime)sqlReader[0]).ToString();
                                data.Name = sqlReader[1].ToString();
                                data.PhoneNumber = sqlReader[2].ToString();
                                data.IsMissedCall = (bool)sqlReader[3];
                                data.IsNewContact = (bool)sqlReader[5];
                                byte calltype = (byte)sqlReader[4];
                                data.IsIncomingCall = calltype == 0;
                                data.IsOutgoingCall = calltype == 1;
                                data.NumberType = GetNumberTypeFromDB(data.Name, data.PhoneNumber);

                                // Inserting at index 0 keeps the lists newest-first, matching
                                // loadData's order.
                                m_allList.Insert(0, data);
                                if (isMissed)
                                {
                                    m_missedList.Insert(0, data);
                                    m_inList.Insert(0, data);
                                    this.m_missedCount++;
                                    
                                }
                                else
                                {
                                    m_inList.Insert(0, data);
                                }

                                // Items is rebuilt from the current view, so the new call appears
                                // only if it belongs there.
                                if (this.m_currentList != null)
                                {
                                    this.Items.Clear();
                                    this.Items.AddRange(m_currentList.ToArray());
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Any failure above is swallowed; the button is still parked and the empty or
            // not-empty state reported.
            m_editBtn.Top = -100;
            if (m_currentList != null)
            {
                if (m_currentList.Count > 0)
                {
                    OnCallLogNotEmpty();
                }
                else
                {
                    OnCallLogEmpty();
                }
            }
        }

        /// <summary>
        /// Adds the outgoing log.
        /// </summary>
        /// <param name="number">The number.</param>
        public void AddOutgoingLog(string number)
        {
            // An empty or null number is ignored without touching the database or the lists.
            if (string.IsNullOrEmpty(number))
            {
                return;
            }
            if (!m_isLoaded)
            {
                loadData();
            }
            
            try
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    string name = string.Empty;
                    // Same insert pattern as incoming calls, with CallType 1 and no missed flag.
                    // CallerName comes only from a contact owning the number.
                    using (OleDbCommand cmd = new OleDbCommand(
                        "Insert into InOutLog(CallerName,CallNumber,CallType,IsNewContact) select (select top 1 ContactName from Contact where HomeNumber=@p1 or WorkNumber=@p2 or MobileNumber=@p3 or Other1=@p4),@p5,1,(select count(ID) from Contact where HomeNumber=@p1 or WorkNumber=@p2 or MobileNumber=@p3 or Other1=@p4)<=0 from VersionInfo", conn))
                    {
                        OleDbParameter param = new OleDbParameter("@p1", number);
                        OleDbParameter param1 = new OleDbParameter("@p2", number);
                        OleDbParameter param2 = new OleDbParameter("@p3", number);
                        OleDbParameter param3 = new OleDbParameter("@p4", number);
                        OleDbParameter param4 = new OleDbParameter("@p5", number);
                        cmd.Parameters.Add(param);
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        cmd.CommandText = "select top 1 TheDateTime,CallerName,CallNumber,IsMissed,CallType,IsNewContact,ID from InOutLog order by ID desc";
                        using (OleDbDataReader sqlReader = cmd.ExecuteReader())
                        {
                            if (sqlReader.Read())
                            {
                                PhoneLogData data = new PhoneLogData();
                                data.ID = (int)sqlReader[6];
                                data.DateTime = ((DateTime)sqlReader[0]).ToString();
                                data.Name = sqlReader[1].ToString();
                                // Remembered outside the reader so the contact rank can be updated
                                // after it closes.
                                name = data.Name;
                                data.PhoneNumber = sqlReader[2].ToString();
                                data.IsMissedCall = (bool)sqlReader[3];
                                data.IsNewContact = (bool)sqlReader[5];
                                byte calltype = (byte)sqlReader[4];
                                data.IsIncomingCall = calltype == 0;
                                data.IsOutgoingCall = calltype == 1;
                                data.NumberType = GetNumberTypeFromDB(data.Name, data.PhoneNumber);
                                m_allList.Insert(0, data);
                                m_outList.Insert(0, data);

                                if (this.m_currentList != null)
                                {
                                    this.Items.Clear();
                                    m_editBtn.Top = -100;
                                    this.Items.AddRange(m_currentList.ToArray());
                                }
                            }
                        }
                    }

                    // Bumps the calling rank of the newest contact with this name. When no rank
                    // row was updated, a rank of 1 is inserted. Example: the first logged call to
                    // a contact creates Rank 1, and the next raises it to 2.
                    if (!string.IsNullOrEmpty(name))
                    {
                        bool rankMissing = false;
                        using (OleDbCommand cmd = new OleDbCommand(
                        "update ContactRank set Rank=Rank+1 where ContactId = (select top 1 ID from Contact where ContactName=@p1 order by ID desc)", conn))
                        {
                            OleDbParameter param = new OleDbParameter("@p1", name);
                            cmd.Parameters.Add(param);
                            try
                            {
                                // Each rank step swallows its own errors, so a rank failure never
                                // removes the log entry already added. A failed update leaves
                                // rankMissing false, so no insert follows.
                                rankMissing = cmd.ExecuteNonQuery() == 0;
                            }
                            catch
                            {
                            }
                        }

                        if (rankMissing)
                        {
                            using (OleDbCommand cmd = new OleDbCommand(
                                "insert into ContactRank(ContactId,Rank) select top 1 ID,1 from Contact where ContactName=@p1 order by ID desc", conn))
                            {
                                OleDbParameter param = new OleDbParameter("@p1", name);
                                cmd.Parameters.Add(param);
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }

            }
            catch
            {
            }
            m_editBtn.Top = -100;
            if (m_currentList != null)
            {
                if (m_currentList.Count > 0)
                {
                    OnCallLogNotEmpty();
                }
                else
                {
                    OnCallLogEmpty();
                }
            }
        }

        /// <summary>
        /// AddOutgoingLog
        /// </summary>
        /// <param name="number"></param>
        /// <param name="contactName"></param>
        public void AddOutgoingLog(string number,string contactName)
        {
            // Empty numbers are ignored, and an empty name falls back to the lookup-based
            // overload.
            if (string.IsNullOrEmpty(number))
            {
                return;
            }
            if (string.IsNullOrEmpty(contactName))
            {
                AddOutgoingLog(number);
                return;
            }
            if (!m_isLoaded)
            {
                loadData();
            }

            try
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    // The given name is stored as CallerName whether or not it is a contact's.
                    // IsNewContact is true unless a contact with that exact name owns the number.
                    using (OleDbCommand cmd = new OleDbCommand(
                        "Insert into InOutLog(CallerName,CallNumber,CallType,IsNewContact) select @p6,@p5,1,(select count(ID) from Contact where ContactName=@p6 and (HomeNumber=@p1 or WorkNumber=@p2 or MobileNumber=@p3 or Other1=@p4))<=0 from VersionInfo", conn))
                    {
                        OleDbParameter nameParam = new OleDbParameter("@p6", contactName);
                        OleDbParameter param = new OleDbParameter("@p1", number);
                        OleDbParameter param1 = new OleDbParameter("@p2", number);
                        OleDbParameter param2 = new OleDbParameter("@p3", number);
                        OleDbParameter param3 = new OleDbParameter("@p4", number);
                        OleDbParameter param4 = new OleDbParameter("@p5", number);

                        cmd.Parameters.Add(nameParam);
                        cmd.Parameters.Add(param);
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        cmd.CommandText = "select top 1 TheDateTime,CallerName,CallNumber,IsMissed,CallType,IsNewContact,ID from InOutLog order by ID desc";
                        using (OleDbDataReader sqlReader = cmd.ExecuteReader())
                        {
                            if (sqlReader.Read())
                            {
                                PhoneLogData data = new PhoneLogData();
                                data.ID = (int)sqlReader[6];
                                data.DateTime = ((DateTime)sqlReader[0]).ToString();
                                data.Name = sqlReader[1].ToString();
                                // Takes the name as stored, which the rank update below then uses.
                                contactName = data.Name;
                                data.PhoneNumber = sqlReader[2].ToString();
                                data.IsMissedCall = (bool)sqlReader[3];
                                data.IsNewContact = (bool)sqlReader[5];
                                byte calltype = (byte)sqlReader[4];
                                data.IsIncomingCall = calltype == 0;
                                data.IsOutgoingCall = calltype == 1;
                                data.NumberType = GetNumberTypeFromDB(data.Name, data.PhoneNumber);
                                m_allList.Insert(0, data);
                                m_outList.Insert(0, data);

                                if (this.m_currentList != null)
                                {
                                    this.Items.Clear();
                                    m_editBtn.Top = -100;
                                    this.Items.AddRange(m_currentList.ToArray());
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(contactName))
                    {
                        bool rankMissing = false;
                        using (OleDbCommand cmd = new OleDbCommand(
                        "update ContactRank set Rank=Rank+1 where ContactId = (select top 1 ID from Contact where ContactName=@p1 order by ID desc)", conn))
                        {
                            OleDbParameter param = new OleDbParameter("@p1", contactName);
                            cmd.Parameters.Add(param);
                            try
                            {
                                rankMissing = cmd.ExecuteNonQuery() == 0;
                            }
                            catch
                            {
                            }
                        }

                        if (rankMissing)
                        {
                            using (OleDbCommand cmd = new OleDbCommand(
                                "insert into ContactRank(ContactId,Rank) select top 1 ID,1 from Contact where ContactName=@p1 order by ID desc", conn))
                            {
                                OleDbParameter param = new OleDbParameter("@p1", contactName);
                                cmd.Parameters.Add(param);
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }

            }
            catch
            {
            }
            m_editBtn.Top = -100;
            if (m_currentList != null)
            {
                if (m_currentList.Count > 0)
                {
                    OnCallLogNotEmpty();
                }
                else
                {
                    OnCallLogEmpty();
                }
            }
        }

        /// <summary>
        /// update all missed call to viewed status by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool UpdateToViewed(int id)
        {
            // Marks one row viewed and counts m_missedCount down, but only after the update ran
            // without an exception. Returns true in that case, false when the update threw.
            bool status = false;
            try
            {
                using (OleDbConnection oleDBConn = WidgetDBConnection.CreateDBConnection())
                {
                    using (OleDbCommand oleDBCmd = new OleDbCommand("update InOutLog set IsViewed=1 where ID=@p1", oleDBConn))
                    {
                        OleDbParameter param1 = new OleDbParameter("@p1", id);
                        
                        oleDBCmd.Parameters.Add(param1);
                        oleDBCmd.ExecuteNonQuery();
                    }
                }

                this.m_missedCount--;
                status = true;
            }
            catch
            {
            }
            return status;
        }
        #endregion

        /// <summary>
        /// PhoneLogView_KeyUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>       
        private void PhoneLogView_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete removes every selected row, then moves the selection to a nearby row.
            if (e.KeyCode == Keys.Delete)
            {
                int selectedIndex = 0;
                List<PhoneLogData> selectedPhoneLogDatas = new List<PhoneLogData>();
                // The selection is copied first, because RemoveLog changes Items and with it
                // SelectedItems during the removal loop.
                foreach (PhoneLogData data in this.SelectedItems)
                {
                    selectedPhoneLogDatas.Add(data);
                }

                if (selectedPhoneLogDatas.Count > 0)
                {
                    this.SuspendLayout();
                    // Index of the last selected row, taken before anything is removed.
                    selectedIndex = this.Items.IndexOf(selectedPhoneLogDatas[selectedPhoneLogDatas.Count - 1]);
                    foreach (PhoneLogData data in selectedPhoneLogDatas)
                    {
                        this.RemoveLog(data);
                    }

                    this.ResumeLayout();
                    
                    // Example: ten rows with rows 3 and 4 selected give selectedIndex 4. Eight
                    // rows remain, 7 > 4, so row 4 (formerly row 6) is selected. Otherwise the
                    // last remaining row is selected.
                    if (this.Items.Count - 1 > selectedIndex)
                    {
                        // In this multi-select list, setting SelectedIndex adds to the selection,
                        // so clearing first leaves exactly one row selected.
                        this.SelectedItems.Clear();
                        this.SelectedIndex = selectedIndex;
                    }
                    else if (this.Items.Count > 0)
                    {
                        this.SelectedIndex = 0;
                        this.SelectedItems.Clear();
                        this.SelectedIndex = this.Items.Count - 1;
                    }
                }

                selectedPhoneLogDatas.Clear();
                selectedPhoneLogDatas = null;
            }
        }

        /// <summary>
        /// PhoneLogView_MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhoneLogView_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_allowShowEditBtn = false;
        }

        /// <summary>
        /// PhoneLogView_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhoneLogView_Click(object sender, EventArgs e)
        {
            this.m_allowShowEditBtn = true;
        }

        /// <summary>
        /// PhoneLogView_DoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhoneLogView_DoubleClick(object sender, EventArgs e)
        {
            // Passes the selected row's number and name to GetPhoneNumber subscribers; nothing
            // happens without a subscriber or a selection.
            if (GetPhoneNumber != null && this.SelectedItem != null)
            {
                PhoneLogData data = this.SelectedItem as PhoneLogData;
                GetPhoneNumber(data.PhoneNumber, data.Name);
            }
        }
    }
}
