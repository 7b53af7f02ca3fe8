/*
 * Checks the main window's phone book tab. It covers adding, editing and deleting contacts through
 * the edit panel, the refusals the panel shows, search, dialling a picked number on the landline,
 * and importing Outlook contacts from a CSV file. Controls are found by name inside the phone book
 * tree view and used on the UI thread through Ui.Run. Each change is also checked where it
 * spreads: names in the call log, book rows in the database, and the voice dictionary. The
 * dictionary is rebuilt in the background, so it is polled with Wait.For.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BranoRo;
using VelvoNix;
using VelvoNix.Properties;
using Xunit;

namespace GarsaTo.Tests
{
    /// <summary>
    /// The phone book tab of the main window: the tree, its edit panel and the import.
    /// </summary>
    public class PhoneBookTabTests : System.IDisposable
    {
        private readonly MainWindow m_window = new MainWindow();

        public PhoneBookTabTests()
        {
            // The voice dictionary the start built from the phone book.
            Wait.For(() => Dictionary().Contains("call adam green"), "the first dictionary");
        }

        public void Dispose()
        {
            // Cleared so an import file set by one test does not carry into the next.
            System.Environment.SetEnvironmentVariable("GARSATO_OUTLOOK", null);
            m_window.Dispose();
        }

        /// <summary>
        /// The names file and the voice dictionary built from it; the names go to the builder in
        /// lower case.
        /// </summary>
        private static string Dictionary()
        {
            // Files not yet written are skipped, so the result is an empty string rather than an
            // error before the first build.
            return string.Concat(new[] { ConstVariable.GetPhoneBookTxt(), ConstVariable.GetPhoneBookDictionary() }.Where(File.Exists).Select(SharedFile.Read));
        }

        private T Find<T>(string name) where T : Control
        {
            // Names are looked up inside the phone book tree view control, not across the whole
            // window.
            return Ui.Run(() => Screen.Find<T>(Screen.Find<Control>(m_window.Form, "m_phoneBookTreeView"), name));
        }

        private string[] Listed()
        {
            return Ui.Run(() => Find<TreeView>("treeView_PhoneBook").Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
        }

        private void Panel(string button)
        {
            Ui.Run(() => Screen.Click(Find<Control>("m_PhoneBookPanel"), button));
        }

        private void Fill(string name, string mobile)
        {
            Ui.Run(() =>
            {
                Find<TextBox>("textBox_Name").Text = name;
                Find<TextBox>("textBox_TelMobile").Text = mobile;
            });
        }

        private void AddContact(string name, string mobile)
        {
            m_window.Click("m_addContactBtn");
            Fill(name, mobile);
            Panel("button_Save");
        }

        private void Edit(string name)
        {
            Ui.Run(() =>
            {
                TreeView tree = Find<TreeView>("treeView_PhoneBook");
                // Single throws if the name is missing or listed twice.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(node => node.Text == name);
                Screen.Click(tree, "m_editBtn");
            });
        }

        /// <summary>
        /// The message the edit panel shows beside a box it refuses (Mono's tooltip window).
        /// </summary>
        private string Refusal()
        {
            return Ui.Run(() =>
            {
                // Reads two private fields in turn: the panel's m_FormatToolTip, then that
                // ToolTip's tooltip_window, whose Text is the shown message.
                object tip = typeof(PhoneBookPanel).GetField("m_FormatToolTip", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Find<Control>("m_PhoneBookPanel"));
                return ((Control)typeof(ToolTip).GetField("tooltip_window", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tip)).Text;
            });
        }

        [Fact]
        public void ContactIsAddedEditedAndDeletedAndTheLogAndVoiceDictionaryFollow()
        {
            // The call is logged before the contact exists, so the later rename must reach a log
            // entry that is already there.
            Ui.Run(() => Screen.Find<PhoneLogView>(m_window.Form, "m_historyLogView").AddOutgoingLog("5552222"));

            AddContact("Bob Brown", "5552222");
            Assert.Equal(new[] { "Adam Green", "Bob Brown" }, Listed());
            Wait.For(() => Dictionary().Contains("call bob brown"), "the new name in the dictionary");

            Edit("Bob Brown");
            Assert.Equal("Bob Brown", Find<TextBox>("textBox_Name").Text);
            Ui.Run(() => Find<TextBox>("textBox_Name").Text = "Abe Brown");
            Panel("button_Save");
            // The tree lists names in sorted order, so the renamed Abe Brown moves ahead of Adam
            // Green.
            Assert.Equal(new[] { "Abe Brown", "Adam Green" }, Listed());
            Assert.Equal("Abe Brown", m_window.Log(PhoneLogMode.OUT).Single().Name);
            Wait.For(() => Dictionary().Contains("call abe brown"), "the changed name in the dictionary");

            Edit("Abe Brown");
            Panel("button_Delete");
            // Delete only asks first; the contact is removed after Yes.
            Assert.StartsWith(Resources.MsgDeleteContact, Find<Label>("label_Message").Text);
            Panel("button_YES");
            Assert.Equal(new[] { "Adam Green" }, Listed());
            Assert.Equal(1, MDBController.GetBookData().Rows.Count);
            // Checking for "abe brown" alone catches any phrase still built from the name.
            Wait.For(() => !Dictionary().Contains("abe brown"), "the deleted name gone from the dictionary");
        }

        [Fact]
        public void ContactWithoutANameOrWithAWrongNumberIsRefused()
        {
            m_window.Click("m_addContactBtn");
            Fill("", "5552222");
            Panel("button_Save");
            // An empty name is refused with its own message before the number is looked at.
            Assert.Equal(Resources.ToolTipContactNameIsNull, Refusal());

            // A number containing a dash is refused; the edit panel stays open and the database
            // keeps only the contact it started with.
            Fill("Bob Brown", "555-2222");
            Panel("button_Save");
            Assert.Equal(Resources.ToolTipPhoneNumberIsError, Refusal());
            Assert.True(Find<Control>("EditPanel").Visible);
            Assert.Equal(1, MDBController.GetBookData().Rows.Count);
        }

        [Fact]
        public void SearchFiltersByNameOrTheStartOfANumber()
        {
            AddContact("Bob Brown", "5552222");
            // "bob" matches a name regardless of case, "5559" matches the start of Adam Green's
            // mobile 5559876, and an empty key lists everyone.
            foreach (var search in new[] { new { Key = "bob", Listed = new[] { "Bob Brown" } }, new { Key = "5559", Listed = new[] { "Adam Green" } }, new { Key = "", Listed = new[] { "Adam Green", "Bob Brown" } } })
            {
                Ui.Run(() =>
                {
                    TextBox box = Screen.Find<TextBox>(m_window.Form, "m_SearchTB");
                    box.Tag = 0;
                    box.Text = search.Key;
                });
                Wait.For(() => Listed().SequenceEqual(search.Listed), "the contacts found by " + search.Key);
            }
        }

        [Fact]
        public void PickedNumberIsDialledOnTheLandline()
        {
            m_window.Click("m_landLineBtn");
            Ui.Run(() =>
            {
                TreeView tree = Find<TreeView>("treeView_PhoneBook");
                // The Home child of the first contact, whose number 5551234 the double-click puts
                // in the dial box.
                TreeNode home = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Name == Resources.PhoneNodeHome);
                // Raised through Screen.Raise because OnNodeMouseDoubleClick is protected on the
                // tree.
                Screen.Raise(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(home, MouseButtons.Left, 2, 0, 0));
            });
            Assert.Equal("5551234", m_window.Text("m_recentCB"));

            m_window.Click("m_dialBtn");
            m_window.LineStatus(CALL_STATUS.LINE_CONNECTED);
            Assert.Equal("5551234", m_window.Digits());
            Assert.Contains("Adam Green", m_window.Text("m_personName"));
        }

        /// <summary>
        /// The import as the panel's Yes starts it (the import button first asks whether Outlook is
        /// installed, which needs COM). The worker shows the outcome itself and counts as busy until
        /// its completion is back on the window's thread; a Yes before that starts nothing, so the
        /// import ends when the worker is idle again.
        /// </summary>
        private string Import(params string[] contacts)
        {
            string file = Path.Combine(m_window.Work.Home, "outlook.csv");
            File.WriteAllLines(file, contacts);
            System.Environment.SetEnvironmentVariable("GARSATO_OUTLOOK", file);
            // Read from the tree view's private field so the worker's IsBusy can be polled below.
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)typeof(PhoneBookTreeView)
                .GetField("m_ImportBackgroundWorker", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(Ui.Run(() => Screen.Find<Control>(m_window.Form, "m_phoneBookTreeView")));
            Ui.Run(() => Find<PhoneBookPanel>("m_PhoneBookPanel").ShowMessagePanel(PanelState.AskIfImportFromOutlook, ""));
            Panel("button_YES");
            Wait.For(() => Find<PhoneBookPanel>("m_PhoneBookPanel").PanelState == PanelState.MessagePanelOKButton && !worker.IsBusy, "the import");
            return Find<Label>("label_Message").Text;
        }

        [Fact]
        public void OutlookContactsAreImportedAndReplaceAnEarlierImport()
        {
            // The row with no number is left out, and "+1 555 4444" is stored in column 4 as
            // digits only, 15554444.
            Assert.Equal(Resources.MsgImportFinish, Import("Carol,King,5553333,,,", "Dan,Low,,,+1 555 4444,", "No,Number,,,,"));
            Assert.Equal(new[] { "Adam Green", "Carol King", "Dan Low" }, Listed());
            Assert.Equal("15554444", MDBController.GetBookData().Rows.Cast<System.Data.DataRow>().Single(row => row[1].ToString() == "Dan Low")[4]);

            // A second import replaces the earlier imported contacts but keeps Adam Green, who was
            // never imported.
            Assert.Equal(Resources.MsgImportFinish, Import("Eve,Moss,5555555,,,"));
            Assert.Equal(new[] { "Adam Green", "Eve Moss" }, Listed());
            Wait.For(() => Dictionary().Contains("call eve moss"), "the imported name in the dictionary");

            // An import of an empty file reports that no contacts were found and still removes the
            // earlier import.
            Assert.Equal(Resources.MsgOutlookNoContact, Import());
            Assert.Equal(new[] { "Adam Green" }, Listed());
            Wait.For(() => !Dictionary().Contains("eve moss"), "the removed names gone from the dictionary");
        }
    }
}
