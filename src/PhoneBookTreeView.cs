/*
 * Hosts a phone book tree in which each root node is a contact and its children are that contact's
 * numbers, with a PhoneBookPanel on top for adding, editing, deleting, confirmations and messages.
 * Contacts are loaded from MDBController into m_totalNodes, the full list kept in name order. The
 * visible tree is rebuilt from that list, or from a filtered subset, after every add, update or
 * search. An Outlook import runs on a BackgroundWorker: it normalizes each contact's numbers,
 * writes them through MDBController, and sends its tree reloads and panel messages back to the UI
 * thread with Invoke. The lookup methods match a number against stored ones by exact or suffix
 * match and prefer the shortest stored number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using BranoRo;

namespace VelvoNix
{
	/// <summary>
	/// phone book treeview
	/// </summary>
	public class PhoneBookTreeView : UserControl
	{
		public delegate void BookPanelHideEventHndler();
		public delegate void BookPanelShowEventHandler();
		public delegate void GetPhoneNumberEventHandler(string phoneNumber, string contactName);
		public delegate void UpdatePhoneBookEntry(string caller, string number);

		/// <summary>
		/// Raised with a contact name and one of its numbers for each number added or edited. It is
		/// raised with an empty name for a number that an edit replaced, and with a fixed string in
		/// place of the name for each number of a deleted contact. It is raised without a null
		/// check, so a handler must be attached before contacts are added, edited or deleted.
		/// </summary>
		public event UpdatePhoneBookEntry OnUpdatePhoneBookEntry;
		/// <summary>
		/// Raised when a number node is double-clicked, with the number first and the owning
		/// contact's name second.
		/// </summary>
		public event GetPhoneNumberEventHandler GetPhoneNumber;
		public event BookPanelHideEventHndler PanelHided;
		public event BookPanelShowEventHandler PanelShowed;

		OutlookController m_OutlookController = new OutlookController();

		/// <summary>
		/// Only its child count is read, in the CreateAddContact overloads, where a count of zero
		/// skips clearing the search.
		/// </summary>
		TreeNode m_HideNode = new TreeNode();
		/// <summary>
		/// Trimmed keyword of the current search; HideBookPanel and SearchContact use it to choose
		/// between the empty-book message and the no-match message.
		/// </summary>
		string m_searchKeyWord = string.Empty;

		/// <summary>
		/// Set by the Yes and No buttons while the panel asks about a conflicting contact: one
		/// records that the user answered, the other records the answer.
		/// </summary>
		bool isCoverConflictNode;
		bool isAskedUser;
		/// <summary>
		/// Set by the OK button while the import progress message is showing, and polled by the
		/// import loop between contacts.
		/// </summary>
		bool isCancelImport;

		/// <summary>
		/// Every loaded contact node, kept in case-insensitive name order by GetInsertIndex. The
		/// tree shows either all of them or a search subset, and every lookup searches this list
		/// rather than the tree.
		/// </summary>
		List<TreeNode> m_totalNodes;
		/// <summary>
		/// Last keyword SearchContact acted on; it starts empty, so a first call with an empty
		/// keyword does nothing.
		/// </summary>
		string m_lastSearchingKey;
		string[] m_spliter;

		private System.ComponentModel.IContainer components = null;
		private PhoneBookView treeView_PhoneBook;
		private System.ComponentModel.BackgroundWorker m_ImportBackgroundWorker;
		private PhoneBookPanel m_PhoneBookPanel;

		public PhoneBookTreeView()
		{
			// InitializeComponent creates the tree, the panel and the worker, so it must run
			// before the handlers below are attached.
			InitializeComponent();
			m_spliter = new string[] { " " };
			m_lastSearchingKey = string.Empty;
			m_totalNodes = new List<TreeNode>();
			treeView_PhoneBook.ClickEditButton += CreateUpdatePanel;
			m_PhoneBookPanel.AddContact += AddContact;
			m_PhoneBookPanel.UpdateContact += UpdateContact;
			m_PhoneBookPanel.CancelContact += m_PhoneBookPanel_CancelContact;
			m_PhoneBookPanel.ButtonNoClick += m_PhoneBookPanel_ButtonNoClick;
			m_PhoneBookPanel.ButtonOkClick += m_PhoneBookPanel_ButtonOkClick;
			m_PhoneBookPanel.ButtonYesClick += m_PhoneBookPanel_ButtonYesClick;
		}

		/// <summary>
		/// Acts on the Yes button according to the question the panel is currently showing.
		/// </summary>
		void m_PhoneBookPanel_ButtonYesClick()
		{
			PanelState currentState = m_PhoneBookPanel.PanelState;

			switch (currentState)
			{
				//import from outlook
				case PanelState.AskIfImportFromOutlook:
					{
						// RunWorkerAsync throws while the worker is still running, so a second Yes
						// during an import is ignored.
						if (!m_ImportBackgroundWorker.IsBusy)
						{
							m_ImportBackgroundWorker.RunWorkerAsync();
						}
						break;
					}

				case PanelState.AskIfDeleteContact:
					{
						TreeNode nodeNeedToDelete = treeView_PhoneBook.SelectedNode;
						// The Tag holds the contact id, loaded from column 0 or set by AddContact,
						// and is converted to a string for the delete.
						bool success = MDBController.DeleteBookData(nodeNeedToDelete.Tag.ToString());
						// Each number of the contact is reported with a fixed string in place of a
						// name, whatever DeleteBookData returned.
						foreach (TreeNode node in nodeNeedToDelete.Nodes)
						{
							OnUpdatePhoneBookEntry("[*~!@#$$%%^&*()*]", node.Text);
						}

						if (success)
						{
							// The node is removed from both the tree and m_totalNodes so that a
							// later search or rebuild does not bring it back.
							treeView_PhoneBook.Nodes.Remove(nodeNeedToDelete);
							m_totalNodes.Remove(nodeNeedToDelete);
							m_PhoneBookPanel.UpdatePhoneBookDictionary();
							m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, VelvoNix.Properties.Resources.MsgDeleteFinish);
						}
						break;
					}

				// Only records the answer; nothing is started or stopped here.
				case PanelState.AskIfCoverConflictNode:
					{
						isAskedUser = true;
						isCoverConflictNode = true;
						break;
					}
			}
		}

		/// <summary>
		/// For the delete question, No returns to the edit panel of the same contact. For the
		/// conflict question, it asks the worker to cancel and records a No. Any other state closes
		/// the panel.
		/// </summary>
		void m_PhoneBookPanel_ButtonNoClick()
		{
			PanelState currentState = m_PhoneBookPanel.PanelState;
			switch (currentState)
			{
				case PanelState.AskIfDeleteContact:
					m_PhoneBookPanel.ShowUpdatePanel(treeView_PhoneBook.SelectedNode);
					break;

				case PanelState.AskIfCoverConflictNode:
					m_ImportBackgroundWorker.CancelAsync();
					isAskedUser = true;
					isCoverConflictNode = false;
					break;

				default:
					HideBookPanel();
					break;
			}

		}

		void m_PhoneBookPanel_CancelContact()
		{
			HideBookPanel();
		}

		/// <summary>
		/// While the import progress message is shown, OK only flags the import to stop after the
		/// current contact and leaves the panel open.
		/// </summary>
		void m_PhoneBookPanel_ButtonOkClick()
		{
			if (m_PhoneBookPanel.PanelState == PanelState.ShowImportingOutlook)
			{
				isCancelImport = true;
				return;
			}

			HideBookPanel();
		}

		/// <summary>
		/// hide this panel
		/// </summary>
		public void HideBookPanel()
		{
			// With an empty tree the panel stays up with a message instead of hiding: the
			// empty-book text when no search is active, otherwise the no-match text filled with
			// the keyword. Resource texts hold literal backslash-n pairs, which are turned into
			// real newlines.
			if (treeView_PhoneBook.Nodes.Count == 0)
			{
				if (string.IsNullOrEmpty(m_searchKeyWord))
				{
					m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, VelvoNix.Properties.Resources.MsgPhoneBookEmpty.Replace("\\n", "\n"));

					if (PanelHided != null)
					{
						PanelHided();
					}
				}
				else
				{
					m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, string.Format(VelvoNix.Properties.Resources.MsgSearchEmpty, m_searchKeyWord));
				}
			}
			else
			{
				m_PhoneBookPanel.HidePanel();
			}

			// PanelHided is raised whichever branch ran, even when a message was left on screen.
			if (PanelHided != null)
			{
				PanelHided();
			}
		}

		/// <summary>
		/// Runs on the worker thread, so tree reloads and panel messages are passed to the UI
		/// thread through Invoke.
		/// </summary>
		void m_ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			bool success = true;
			// Both flags are cleared at the start so that an answer or a cancel from an earlier
			// import does not carry over.
			isAskedUser = false;
			isCancelImport = false;
			// success is passed by ref and comes back false when the contacts could not be read;
			// the import then ends with an error message before anything in the database is
			// touched.
			Items outlookContactItems = m_OutlookController.GetContacts(ref success);
			if (!success)
			{
				this.Invoke((MethodInvoker)(() =>
					{
						m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, VelvoNix.Properties.Resources.MsgImportError);
					}
				));
				return;
			}

			// DeleteAllOutlookData runs and the tree is reloaded before any contact is added, so
			// both happen even when Outlook holds no contacts.
			this.Invoke((MethodInvoker)(() =>
				{
					MDBController.DeleteAllOutlookData();
					GetPhoneBookData();
				}
			));

			if (outlookContactItems.Count == 0)
			{
				m_PhoneBookPanel.UpdatePhoneBookDictionary();
				this.Invoke((MethodInvoker)(() =>
				{
					m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, VelvoNix.Properties.Resources.MsgOutlookNoContact);
				}
				));
				return;
			}

			// Counts only the contacts actually written. The final message reports this count, so
			// skipped contacts and a cancel leave it below the Outlook count.
			int importedSum = 0;
			foreach (ContactItem ct in outlookContactItems)
			{
				// isCancelImport is set by the OK button while the import runs. It is reset as
				// soon as it is seen, and when an import starts, so the next import starts
				// uncancelled.
				if (isCancelImport)
				{
					isCancelImport = false;
					break;
				}

				AddPhoneBook(ct, outlookContactItems.Count, ref importedSum);
			}

			// The dictionary is regenerated, then the tree is reloaded from the database so that
			// the written rows appear.
			m_PhoneBookPanel.UpdatePhoneBookDictionary();

			this.Invoke((MethodInvoker)(() =>
			{
				GetPhoneBookData();
				m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton,
				string.Format(VelvoNix.Properties.Resources.MsgImportFinish, importedSum));
			}
			));
		}

		/// <summary>
		/// Writes one Outlook contact to the database only when it has both a name and at least one
		/// usable number, and shows progress.
		/// </summary>
		void AddPhoneBook(ContactItem Ct, int contactCount, ref int importedSum)
		{
			string mobile = GetLegalPhoneNumber(Ct.MobileTelephoneNumber);
			string work = GetLegalPhoneNumber(Ct.BusinessTelephoneNumber);
			string home = GetLegalPhoneNumber(Ct.HomeTelephoneNumber);
			string other = GetLegalPhoneNumber(Ct.OtherTelephoneNumber);

			string Name = string.Empty;

			// The concatenation is never null or empty because the space is always present. A
			// contact with neither first nor last name trims down to empty and is skipped below.
			// Longer names are cut to 32 characters before trimming.
			string fullName = Ct.FirstName + " " + Ct.LastName;
			if (!string.IsNullOrEmpty(fullName))
			{
				if (fullName.Length > 32)
				{
					Name = fullName.Substring(0, 32).Trim();
				}
				else
				{
					Name = fullName.Trim();
				}
			}

			// Joined only to test that at least one of the four normalized numbers is non-empty.
			string phonenumber = home + mobile + other + work;
			if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(phonenumber))
			{
				// GetPhoneBookData reads home, work, mobile and other back from columns 2, 3, 4
				// and 5.
				MDBController.AddBookData(Name, home, work, mobile, other, "2");

				// importedSum is formatted before it is incremented, so the message for the first
				// written contact shows 0 of the total.
				string showMessage = string.Format(VelvoNix.Properties.Resources.MsgImportingOutlook.Replace("\\n", "\n"), importedSum, contactCount);
				this.Invoke((MethodInvoker)(() =>
						{
							m_PhoneBookPanel.ShowMessagePanel(PanelState.ShowImportingOutlook, showMessage);
						}
					));
				importedSum++;
			}

			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Normalizes an Outlook number. A leading +1 just loses the plus, any other leading plus
		/// becomes 011, and a number starting 0111 loses its first three digits. Then every
		/// character except digits, +, *, #, P and p is removed, and the result is cut to 32
		/// characters. For example, +1 (425) 555-0100 becomes 14255550100, and +44 20 7946 0000
		/// becomes 011442079460000. Null or empty input gives an empty string.
		/// </summary>
		string GetLegalPhoneNumber(string outlookNomberString)
		{
			string phoneNumber = string.Empty;
			if (!string.IsNullOrEmpty(outlookNomberString))
			{
				if (outlookNomberString.StartsWith("+"))
				{
					if (outlookNomberString.StartsWith("+1"))
					{
						outlookNomberString = outlookNomberString.Substring(1);
					}
					else
					{
						//replace + sign with 011
						outlookNomberString = "011" + outlookNomberString.Substring(1);
					}

				}
				else if (outlookNomberString.StartsWith("0111"))    //if the number like '0111815****', convert it into '1815****'
				{
					outlookNomberString = outlookNomberString.Substring(3);
				}
				phoneNumber = Regex.Replace(outlookNomberString, @"[^0123456789+*#Pp]", "");

				if (phoneNumber.Length > 32)
				{
					phoneNumber = phoneNumber.Substring(0, 32);
				}
			}
			return phoneNumber;
		}

		/// <summary>
		/// add a new contact
		/// </summary>
		/// <param name="ContactNode">contact's contact node</param>
		public void AddContact(TreeNode ContactNode)
		{
			// A null node changes nothing, but PanelHided is still raised.
			if (ContactNode != null)
			{
				// root,child0,child1 ...
				if (treeView_PhoneBook.Nodes.Count > 0)
				{
					// The node takes its Tag from GetMaxContactId; a later delete in
					// ButtonYesClick passes that value to DeleteBookData.
					ContactNode.Tag = MDBController.GetMaxContactId();

					// The node goes to its sorted place in m_totalNodes and the tree is rebuilt
					// from the full list, which also drops any search filter.
					int InsertIndex = GetInsertIndex(ContactNode);
					m_totalNodes.Insert(InsertIndex, ContactNode);
					treeView_PhoneBook.Nodes.Clear();
					foreach (TreeNode node in m_totalNodes)
					{
						node.ExpandAll();
						treeView_PhoneBook.Nodes.Add(node);
					}
					treeView_PhoneBook.SelectedNode = ContactNode;
					treeView_PhoneBook.Focus();

					foreach (TreeNode node in ContactNode.Nodes)
					{
						OnUpdatePhoneBookEntry(ContactNode.Text, node.Text);
					}
				}
				else
				{
					// With an empty tree the whole book is reloaded from the database instead of
					// being inserted into the list.
					GetPhoneBookData();
				}
			}

			if (PanelHided != null)
			{
				PanelHided();
			}
		}

		/// <summary>
		/// Update contact
		/// </summary>
		public void UpdateContact(TreeNode ContactNode)
		{
			// Edits the selected contact in place, so a contact must be selected. Numbers are
			// compared by position up to the shorter list, and each one that differs is reported
			// with an empty name. The edited node's numbers then go under the selected node, each
			// reported with the new name. For example, old 5551111 and 5552222 against new 5551111
			// and 5553333 report 5552222 with an empty name, then both new numbers with the
			// contact's name.
			TreeNode SelectedNode = treeView_PhoneBook.SelectedNode;

			int minCount = SelectedNode.Nodes.Count <= ContactNode.Nodes.Count ? SelectedNode.Nodes.Count : ContactNode.Nodes.Count;

			for (int i = 0; i < minCount; i++)
			{
				// update node
				if (!SelectedNode.Nodes[i].Text.Equals(ContactNode.Nodes[i].Text, StringComparison.InvariantCultureIgnoreCase))
				{
					OnUpdatePhoneBookEntry(string.Empty, SelectedNode.Nodes[i].Text);
				}


			}
			SelectedNode.Text = ContactNode.Text;

			SelectedNode.Nodes.Clear();

			List<TreeNode> childrenNode = new List<TreeNode>();
			foreach (TreeNode node in ContactNode.Nodes)
			{
				childrenNode.Add(node);
				OnUpdatePhoneBookEntry(ContactNode.Text, node.Text);
			}

			SelectedNode.Nodes.AddRange(childrenNode.ToArray());
			childrenNode.Clear();

			// The node leaves m_totalNodes before GetInsertIndex runs so that it cannot match its
			// own name; it returns at the place its possibly renamed text sorts to.
			m_totalNodes.Remove(SelectedNode);
			int InsertIndex = GetInsertIndex(SelectedNode);
			m_totalNodes.Insert(InsertIndex, SelectedNode);

			treeView_PhoneBook.Nodes.Clear();
			foreach (TreeNode node in m_totalNodes)
			{
				node.ExpandAll();
				treeView_PhoneBook.Nodes.Add(node);
			}
			treeView_PhoneBook.SelectedNode = SelectedNode;

			if (PanelHided != null)
			{
				PanelHided();
			}
		}

		/// <summary>
		/// Update contact
		/// </summary>
		public void UpdateContact(TreeNode NewContactNode, TreeNode originalNode)
		{
			// Works like the overload above, but edits the given original node instead of the
			// selection, keeps the current selection, focuses the tree and raises no PanelHided.
			TreeNode SelectedNode = treeView_PhoneBook.SelectedNode;

			TreeNode OriginalNode = originalNode;

			int minCount = OriginalNode.Nodes.Count <= NewContactNode.Nodes.Count ? OriginalNode.Nodes.Count : NewContactNode.Nodes.Count;

			for (int i = 0; i < minCount; i++)
			{
				// update node
				if (!OriginalNode.Nodes[i].Text.Equals(NewContactNode.Nodes[i].Text, StringComparison.InvariantCultureIgnoreCase))
				{
					OnUpdatePhoneBookEntry(string.Empty, OriginalNode.Nodes[i].Text);
				}
			}
			OriginalNode.Text = NewContactNode.Text;

			OriginalNode.Nodes.Clear();

			List<TreeNode> childrenNode = new List<TreeNode>();
			foreach (TreeNode node in NewContactNode.Nodes)
			{
				childrenNode.Add(node);
				OnUpdatePhoneBookEntry(NewContactNode.Text, node.Text);
			}

			OriginalNode.Nodes.AddRange(childrenNode.ToArray());
			childrenNode.Clear();

			m_totalNodes.Remove(OriginalNode);
			int InsertIndex = GetInsertIndex(OriginalNode);
			m_totalNodes.Insert(InsertIndex, OriginalNode);

			treeView_PhoneBook.Nodes.Clear();
			foreach (TreeNode node in m_totalNodes)
			{
				node.ExpandAll();
				treeView_PhoneBook.Nodes.Add(node);
			}
			treeView_PhoneBook.SelectedNode = SelectedNode;
			treeView_PhoneBook.Focus();
		}


		/// <summary>
		/// search contact
		/// </summary>
		public void SearchContact(string keyword)
		{
			// A keyword equal to the last one, ignoring case and surrounding spaces, returns at
			// once without touching the tree or the panel.
			m_searchKeyWord = keyword.Trim();
			if (m_searchKeyWord.Equals(m_lastSearchingKey, StringComparison.InvariantCultureIgnoreCase))
			{
				return;
			}
			m_lastSearchingKey = m_searchKeyWord;

			// clear search
			if (string.IsNullOrEmpty(m_searchKeyWord))
			{
				treeView_PhoneBook.SuspendLayout();
				// The tree is hidden and its layout suspended while its nodes are replaced, then
				// shown again.
				treeView_PhoneBook.Visible = false;
				treeView_PhoneBook.Nodes.Clear();
				foreach (TreeNode contactNode in m_totalNodes)
				{
					contactNode.ExpandAll();
					treeView_PhoneBook.Nodes.Add(contactNode);
				}
				treeView_PhoneBook.ResumeLayout();
				treeView_PhoneBook.Visible = true;
			}
			// the keyword is not empty
			else
			{
				List<TreeNode> resultNodes = new List<TreeNode>();
				foreach (TreeNode node in m_totalNodes)
				{
					// The matching nodes are the same objects held in m_totalNodes, so an edit
					// made while the tree is filtered also changes the full list.
					if (isNodeContainKey(node, m_searchKeyWord))
					{
						resultNodes.Add(node);
					}
				}

				//clear and show search result
				treeView_PhoneBook.SuspendLayout();
				treeView_PhoneBook.Visible = false;
				treeView_PhoneBook.Nodes.Clear();
				foreach (TreeNode resultNode in resultNodes)
				{
					resultNode.ExpandAll();
					treeView_PhoneBook.Nodes.Add(resultNode);
				}
				treeView_PhoneBook.ResumeLayout();
				treeView_PhoneBook.Visible = true;

				resultNodes.Clear();
			}

			// check if result is null
			if (treeView_PhoneBook.Nodes.Count == 0)
			{
				if (string.IsNullOrEmpty(m_searchKeyWord))
				{
					m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, VelvoNix.Properties.Resources.MsgPhoneBookEmpty.Replace("\\n", "\n"));
					if (PanelHided != null)
					{
						PanelHided();
					}
				}
				else
				{
					m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, string.Format(VelvoNix.Properties.Resources.MsgSearchEmpty, m_searchKeyWord));
				}
			}
			else
			{
				// The add panel stays open; any other panel state goes through HideBookPanel.
				if (m_PhoneBookPanel.PanelState != PanelState.ShowAddPanel)
				{
					HideBookPanel();
				}

				// This branch runs only when at least one node is shown, so index 0 exists.
				treeView_PhoneBook.SelectedNode = treeView_PhoneBook.Nodes[0];
			}
		}

		/// <summary>
		/// get specified number
		/// </summary>
		public string GetSpecifiedNumber(string contactName, string numberType)
		{
			// Returns the number of the given type for the first contact whose name matches,
			// ignoring case. The type is compared with the child's Name, which GetPhoneBookData
			// sets to a PhoneNode resource label. The search stops at the first name match even if
			// that contact lacks the type, and then returns an empty string.
			string phoneNumber = string.Empty;

			foreach (TreeNode node in m_totalNodes)
			{
				if (node.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
				{
					foreach (TreeNode childNode in node.Nodes)
					{
						if (childNode.Name.Equals(numberType, StringComparison.InvariantCultureIgnoreCase))
						{
							phoneNumber = childNode.Text;
							break;
						}
					}
					break;
				}
			}

			return phoneNumber;
		}

		/// <summary>
		/// determine whether node contains key
		/// </summary>
		bool isNodeContainKey(TreeNode node, string keyword)
		{
			// A contact matches when its name contains the keyword anywhere, or when one of its
			// numbers starts with the keyword, both ignoring case. For example, 555 matches a
			// contact holding 5551234, but not one holding only 1555000 unless 555 appears in the
			// name.
			if (node.Text.IndexOf(keyword, StringComparison.InvariantCultureIgnoreCase) > -1)
			{
				return true;
			}

			foreach (TreeNode childnode in node.Nodes)
			{
				if (childnode.Text.StartsWith(keyword, StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// A new request is ignored while the import question, the conflict question or the import
		/// progress is on screen.
		/// </summary>
		public void ImportFromOutlook()
		{
			if (m_PhoneBookPanel.PanelState == PanelState.AskIfImportFromOutlook)
			{
				return;
			}

			if (m_PhoneBookPanel.PanelState == PanelState.AskIfCoverConflictNode)
			{
				return;
			}

			if (m_PhoneBookPanel.PanelState == PanelState.ShowImportingOutlook)
			{
				return;
			}

			if (m_OutlookController.IsOutlookInstalled())
			{
				m_PhoneBookPanel.ShowMessagePanel(PanelState.AskIfImportFromOutlook, VelvoNix.Properties.Resources.MsgImportFromOutlook.Replace("\\n", "\n"));
			}
			else
			{
				m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, VelvoNix.Properties.Resources.MsgOutlookNotExist);
			}

			// PanelShowed is raised in both cases, since either way the panel is now showing a
			// message.
			if (PanelShowed != null)
			{
				PanelShowed();
			}
		}

		/// <summary>
		/// Points MDBController at the database file, loads the tree, and generates the dictionary
		/// file only when it does not exist yet.
		/// </summary>
		public void GetPhoneBookData(string mdbPath)
		{
			MDBController.MdbPath = mdbPath;
			GetPhoneBookData();

			if (!System.IO.File.Exists(ConstVariable.GetPhoneBookDictionary()))
			{
				m_PhoneBookPanel.UpdatePhoneBookDictionary();
			}
		}

		/// <summary>
		/// Rebuilds m_totalNodes and the tree from GetBookData. Column 0 becomes the Tag and column
		/// 1 the name. Columns 4, 3, 2 and 5 become mobile, work, home and other children, in that
		/// order, each keyed by its PhoneNode label. An empty column adds no child.
		/// </summary>
		internal void GetPhoneBookData()
		{
			m_totalNodes.Clear();
			treeView_PhoneBook.Nodes.Clear();

			DataTable data = MDBController.GetBookData();
			if (data.Rows.Count != 0)
			{
				foreach (DataRow row in data.Rows)
				{
					TreeNode node = new TreeNode();
					node.Tag = row[0].ToString();
					node.Text = row[1].ToString();
					ConstVariable.ConstructStringForVR(node.Text);
					if (!string.IsNullOrEmpty(row[4].ToString()))
					{
						node.Nodes.Add(VelvoNix.Properties.Resources.PhoneNodeMobile, row[4].ToString());
					}
					if (!string.IsNullOrEmpty(row[3].ToString()))
					{
						node.Nodes.Add(VelvoNix.Properties.Resources.PhoneNodeWork, row[3].ToString());
					}
					if (!string.IsNullOrEmpty(row[2].ToString()))
					{
						node.Nodes.Add(VelvoNix.Properties.Resources.PhoneNodeHome, row[2].ToString());
					}
					if (!string.IsNullOrEmpty(row[5].ToString()))
					{
						node.Nodes.Add(VelvoNix.Properties.Resources.PhoneNodeOther, row[5].ToString());
					}
					node.ExpandAll();
					treeView_PhoneBook.Nodes.Add(node);
					m_totalNodes.Add(node);
				}

				//select first item
				treeView_PhoneBook.SelectedNode = treeView_PhoneBook.Nodes[0];
			}
			else
			{
				m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, VelvoNix.Properties.Resources.MsgPhoneBookEmpty.Replace("\\n", "\n"));

				if (PanelHided != null)
				{
					PanelHided();
				}
			}
		}

		/// <summary>
		/// Shows the add panel prefilled with defaultNumber and raises PanelShowed, unless the add
		/// panel is already up. The search is cleared only when the tree has nodes and m_HideNode
		/// has children.
		/// </summary>
		public void CreateAddContact(string defaultNumber)
		{
			if (m_PhoneBookPanel.PanelState == PanelState.ShowAddPanel)
			{
				return;
			}
			m_PhoneBookPanel.ShowAddPanel(defaultNumber);

			if (PanelShowed != null)
			{
				PanelShowed();
			}

			if (treeView_PhoneBook.Nodes.Count == 0)
			{
				return;
			}
			if (m_HideNode.Nodes.Count == 0)
			{
				return;
			}

			SearchContact(string.Empty);
		}

		/// <summary>
		/// create a add panel
		/// </summary>
		public void CreateAddContact()
		{
			// Same as the overload above, but with no default number, and it raises no
			// PanelShowed.
			if (m_PhoneBookPanel.PanelState == PanelState.ShowAddPanel)
			{
				return;
			}

			m_PhoneBookPanel.ShowAddPanel();

			if (treeView_PhoneBook.Nodes.Count == 0)
			{
				return;
			}
			if (m_HideNode.Nodes.Count == 0)
			{
				return;
			}

			SearchContact(string.Empty);
		}

		/// <summary>
		/// create a update panel
		/// </summary>
		private void CreateUpdatePanel()
		{
			m_PhoneBookPanel.ShowUpdatePanel(treeView_PhoneBook.SelectedNode);

			if (PanelShowed != null)
			{
				PanelShowed();
			}
		}

		/// <summary>
		/// Only number nodes, below level 0, raise GetPhoneNumber; the parent node supplies the
		/// contact name.
		/// </summary>
		private void treeView_PhoneBook_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
            //exist parent node,double click node must be child node
            if (e.Node.Level != 0 && GetPhoneNumber != null)
            {               
                GetPhoneNumber(e.Node.Text, e.Node.Parent.Text);
            }
		}

        private void treeView_PhoneBook_NodeMouseClick_1(object sender, TreeNodeMouseClickEventArgs e)
        {

        }

		/// <summary>
		/// retrieve original contact name
		/// </summary>
		public string GetOriginalContactName(string contactName)
		{
			// Returns the stored spelling of a name that matches ignoring case, or the input
			// unchanged when no contact has that name.
			foreach (TreeNode node in m_totalNodes)
			{
				if (node.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
				{
					return node.Text;
				}
			}

			return contactName;
		}

		/// <summary>
		/// get contact name by phone number
		/// </summary>
		public string GetContactName(string phoneNumber)
		{
			// Resolves a number to a contact name and returns the number itself when nothing
			// matches. Because && binds tighter than ||, an exact match always counts, while a
			// suffix match in either direction also needs a stored number of at least 7 characters
			// and a query of at least 3. The shortest matching stored number wins, and on a tie
			// the first one found stays. For example, a query of 4255550100 matches stored
			// 14255550100 and 5550100, and 5550100 wins.
			string contactName = phoneNumber;
			if (!string.IsNullOrEmpty(phoneNumber))
			{
				int MinCount = 9999;
				foreach (TreeNode ContactNode in m_totalNodes)
				{
					foreach (TreeNode node in ContactNode.Nodes)
					{
						if (node.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
							(node.Text.EndsWith(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
							phoneNumber.EndsWith(node.Text, StringComparison.InvariantCultureIgnoreCase)) &&
							node.Text.Length >= 7 && phoneNumber.Length >= 3)
						{
							if (node.Text.Length < MinCount)
							{
								MinCount = node.Text.Length;
								contactName = ContactNode.Text;
							}
						}
					}
				}
			}

			return contactName;
		}

		/// <summary>
		/// get contact name by phone number
		/// </summary>
		public string GetContactName(string phoneNumber, out string realNumber)
		{
			// Uses the same matching as the overload above; realNumber receives the stored number
			// that won, or the query when none did.
			string contactName = phoneNumber;
			realNumber = phoneNumber;
			if (!string.IsNullOrEmpty(phoneNumber))
			{
				int MinCount = 9999;
				foreach (TreeNode ContactNode in m_totalNodes)
				{
					foreach (TreeNode node in ContactNode.Nodes)
					{
						if (node.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
							(node.Text.EndsWith(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
							phoneNumber.EndsWith(node.Text, StringComparison.InvariantCultureIgnoreCase)) &&
							node.Text.Length >= 7 && phoneNumber.Length >= 3)
						{
							if (node.Text.Length < MinCount)
							{
								MinCount = node.Text.Length;
								contactName = ContactNode.Text;
								realNumber = node.Text;
							}
						}
					}
				}
			}

			return contactName;
		}

		/// <summary>
		/// Unlike GetSpecifiedNumber, this keeps searching later contacts of the same name when the
		/// first one lacks the requested type.
		/// </summary>
		public string GetPhoneContactNumber(string contactName, string contactType)
		{
			foreach (TreeNode node in m_totalNodes)
			{
				if (node.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
				{
					foreach (TreeNode childNode in node.Nodes)
					{
						if (childNode.Name.Equals(contactType, StringComparison.InvariantCultureIgnoreCase))
						{
							return childNode.Text;
						}
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// get all type list by name
		/// </summary>
		public List<string> GetTypeListFromContactName(string contactName)
		{
			// Lists the child Names of the first contact whose name matches, skipping children
			// with empty text; an unknown name gives an empty list.
			List<string> types = new List<string>();
			foreach (TreeNode node in m_totalNodes)
			{
				if (node.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
				{
					foreach (TreeNode childNode in node.Nodes)
					{
						if (!string.IsNullOrEmpty(childNode.Text))
						{
							types.Add(childNode.Name);
						}
					}

					break;
				}
			}

			return types;
		}

		/// <summary>
		/// Maps the work label to the office label and returns any other type unchanged.
		/// </summary>
		string WorkToOfficeString(string str)
		{
			if (str.Equals(VelvoNix.Properties.Resources.PhoneNodeWork, StringComparison.InvariantCultureIgnoreCase))
			{
				return VelvoNix.Properties.Resources.PhoneNodeOffice;
			}

			return str;
		}

		/// <summary>
		/// get contact type name
		/// </summary>
		public string GetContactTypeName(string phoneNumber, string contactName)
		{
			// Without a name, the search covers every contact. With a name, it covers only
			// contacts of that name, using GetContactName's match rule and shortest-number
			// preference. The number itself is returned when nothing matches.
			if (string.IsNullOrEmpty(contactName))
			{
				return GetContactTypeName(phoneNumber);
			}

			string contactTypeName = phoneNumber;
			if (!string.IsNullOrEmpty(phoneNumber))
			{
				int MinCount = 9999;
				foreach (TreeNode ContactNode in m_totalNodes)
				{
					if (ContactNode.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
					{
						foreach (TreeNode node in ContactNode.Nodes)
						{
							if (node.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
								(node.Text.EndsWith(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
								phoneNumber.EndsWith(node.Text, StringComparison.InvariantCultureIgnoreCase)) &&
								node.Text.Length >= 7 && phoneNumber.Length >= 3)
							{
								if (node.Text.Length < MinCount)
								{
									MinCount = node.Text.Length;
									contactTypeName = WorkToOfficeString(node.Name);
								}
							}
						}
					}
				}
			}

			return contactTypeName;
		}

		/// <summary>
		/// get contact type name by phone namber
		/// </summary>
		public string GetContactTypeName(string phoneNumber)
		{
			// Searches all contacts with GetContactName's rule and returns the winning number's
			// type label, or the number itself when none matches.
			string contactTypeName = phoneNumber;
			if (!string.IsNullOrEmpty(phoneNumber))
			{
				int MinCount = 9999;
				foreach (TreeNode ContactNode in m_totalNodes)
				{
					foreach (TreeNode node in ContactNode.Nodes)
					{
						if (node.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
							(node.Text.EndsWith(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
							phoneNumber.EndsWith(node.Text, StringComparison.InvariantCultureIgnoreCase)) &&
							node.Text.Length >= 7 && phoneNumber.Length >= 3)
						{
							if (node.Text.Length < MinCount)
							{
								MinCount = node.Text.Length;
								contactTypeName = WorkToOfficeString(node.Name);
							}
						}
					}
				}
			}

			return contactTypeName;
		}

		/// <summary>
		/// get contact tree node from data base 
		/// </summary>
		public TreeNode GetContactTreeNode(string userName, string phoneNumber)
		{
			// Finds a contact by name, ignoring case. Among same-named contacts, the one holding
			// the shortest number that matches phoneNumber wins. When none holds a match, the last
			// contact of that name is returned, or null if the name is absent. An empty
			// phoneNumber matches nothing unless a stored number is itself empty.
			TreeNode selectedNode = null;
			TreeNode contactNode = null;
			int MinCount = 9999;
			foreach (TreeNode ContactNode in m_totalNodes)
			{
				if (ContactNode.Text.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
				{
					contactNode = ContactNode;
					foreach (TreeNode node in ContactNode.Nodes)
					{
						if (node.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
							(node.Text.EndsWith(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
							phoneNumber.EndsWith(node.Text, StringComparison.InvariantCultureIgnoreCase)) &&
							node.Text.Length >= 7 && phoneNumber.Length >= 3)
						{
							if (node.Text.Length < MinCount)
							{
								MinCount = node.Text.Length;
								selectedNode = ContactNode;
							}
						}
					}
				}
			}

			if (selectedNode == null)
			{
				selectedNode = contactNode;
			}

			return selectedNode;
		}

		/// <summary>
		/// Returns where a node belongs in m_totalNodes. If a contact with the same name exists,
		/// the node goes just before the last such contact. Otherwise it goes before the first
		/// contact whose name sorts after it, ignoring case, or at the end. For example, with Ann
		/// and Carl, Bob gets index 1.
		/// </summary>
		private int GetInsertIndex(TreeNode node)
		{
			TreeNode sameNode = GetContactTreeNode(node.Text, string.Empty);
			if (sameNode != null)
			{
				return m_totalNodes.IndexOf(sameNode);
			}
			foreach (TreeNode nnode in m_totalNodes)
			{
				if (string.Compare(node.Text, nnode.Text, StringComparison.InvariantCultureIgnoreCase) < 0)
				{
					return m_totalNodes.IndexOf(nnode);
				}
			}

			return m_totalNodes.Count;
		}

		/// <summary>
		/// The Delete key opens the edit panel for the selection and then calls its DeleteAction.
		/// </summary>
		private void treeView_PhoneBook_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				CreateUpdatePanel();
				m_PhoneBookPanel.DeleteAction();
			}
		}

		/// <summary>
		/// Every collapse is cancelled, so contacts always show their numbers.
		/// </summary>
		private void treeView_PhoneBook_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			e.Cancel = true;
		}

		/// <summary>
		/// Clean up any resources being used.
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
		/// The sample nodes Node0 to Node7 remain only until GetPhoneBookData clears the tree. The
		/// panel is added to Controls before the tree, so it sits above the tree in z-order while
		/// both fill the control; it starts hidden, in the Hide state.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node2");
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Node3");
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Node4");
			System.Windows.Forms.TreeNode treeNode0 = new System.Windows.Forms.TreeNode("Node0", new System.Windows.Forms.TreeNode[] {
				treeNode2,
				treeNode3,
				treeNode4});
			System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Node5");
			System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Node6");
			System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Node7");
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node1", new System.Windows.Forms.TreeNode[] {
				treeNode5,
				treeNode6,
				treeNode7});
			this.m_ImportBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.m_PhoneBookPanel = new PhoneBookPanel();
			this.treeView_PhoneBook = new PhoneBookView();
			this.SuspendLayout();
			// 
			// m_ImportBackgroundWorker
			// 
			this.m_ImportBackgroundWorker.WorkerSupportsCancellation = true;
			this.m_ImportBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_ImportBackgroundWorker_DoWork);
			// 
			// m_PhoneBookPanel
			// 
			this.m_PhoneBookPanel.BackColor = System.Drawing.Color.White;
			this.m_PhoneBookPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_PhoneBookPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PhoneBookPanel.Location = new System.Drawing.Point(0, 0);
			this.m_PhoneBookPanel.Margin = new System.Windows.Forms.Padding(0);
			this.m_PhoneBookPanel.Name = "m_PhoneBookPanel";
			this.m_PhoneBookPanel.PanelState = PanelState.Hide;
			this.m_PhoneBookPanel.Size = new System.Drawing.Size(277, 300);
			this.m_PhoneBookPanel.TabIndex = 1;
			this.m_PhoneBookPanel.Visible = false;
			// 
			// treeView_PhoneBook
			// 
			this.treeView_PhoneBook.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView_PhoneBook.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.treeView_PhoneBook.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeView_PhoneBook.FullRowSelect = true;
			this.treeView_PhoneBook.HotTracking = true;
			this.treeView_PhoneBook.ItemHeight = 26;
			this.treeView_PhoneBook.Location = new System.Drawing.Point(0, 0);
			this.treeView_PhoneBook.Name = "treeView_PhoneBook";
			treeNode2.Name = "Node2";
			treeNode2.Text = "Node2";
			treeNode3.Name = "Node3";
			treeNode3.Text = "Node3";
			treeNode4.Name = "Node4";
			treeNode4.Text = "Node4";
			treeNode0.Name = "Node0";
			treeNode0.Text = "Node0";
			treeNode5.Name = "Node5";
			treeNode5.Text = "Node5";
			treeNode6.Name = "Node6";
			treeNode6.Text = "Node6";
			treeNode7.Name = "Node7";
			treeNode7.Text = "Node7";
			treeNode1.Name = "Node1";
			treeNode1.Text = "Node1";
			this.treeView_PhoneBook.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
				treeNode0,
				treeNode1});
			this.treeView_PhoneBook.ShowLines = false;
			this.treeView_PhoneBook.ShowRootLines = false;
			this.treeView_PhoneBook.Size = new System.Drawing.Size(277, 300);
			this.treeView_PhoneBook.Sorted = true;
			this.treeView_PhoneBook.TabIndex = 0;
			this.treeView_PhoneBook.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_PhoneBook_NodeMouseDoubleClick);
			this.treeView_PhoneBook.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_PhoneBook_BeforeCollapse);
			this.treeView_PhoneBook.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView_PhoneBook_KeyUp);
			this.treeView_PhoneBook.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_PhoneBook_NodeMouseClick_1);
			// 
			// PhoneBookTreeView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_PhoneBookPanel);
			this.Controls.Add(this.treeView_PhoneBook);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Name = "PhoneBookTreeView";
			this.Size = new System.Drawing.Size(277, 300);
			this.ResumeLayout(false);

		}
	}
}
