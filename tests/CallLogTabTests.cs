/*
 * Exercises the main window's call log tab: the filters, search, deleting and clearing entries,
 * adding a caller to the phone book, the missed-call badge and dialling from the log. The log
 * entries are written through the delegate given to MainWindow. Each test starts on the landline
 * view with the All filter picked. The helpers locate controls by name through Screen.Find inside
 * Ui.Run. ReloadedNumbers reads the log through a new PhoneLogView, so it checks that a change was
 * stored and not just shown.
 */
using System.Linq;
using System.Windows.Forms;
using BranoRo;
using VelvoNix;
using VelvoNix.Properties;
using Xunit;

namespace GarsaTo.Tests
{
    /// <summary>
    /// The call log tab of the main window, on a log that holds a call from Adam Green, a missed
    /// call from an unknown number and a call to Adam's mobile.
    /// </summary>
    public class CallLogTabTests : System.IDisposable
    {
        private readonly MainWindow m_window = new MainWindow(() => Ui.Run(() =>
        {
            PhoneLogView log = new PhoneLogView();
            // The entries are added oldest first, and the third argument marks the second one as
            // missed, which is why the missed filter and the badge both count exactly one.
            log.AddIncomingLog("", "5551234", false);
            log.AddIncomingLog("", "5550000", true);
            log.AddOutgoingLog("5559876", "Adam Green");
        }));

        public CallLogTabTests()
        {
            // All shows the newest entry first: 5559876, 5550000, 5551234.
            m_window.Click("m_landLineBtn");
            m_window.Click("m_callLogAllLabel");
        }

        public void Dispose()
        {
            m_window.Dispose();
        }

        private PhoneLogView Log()
        {
            return Ui.Run(() => Screen.Find<PhoneLogView>(m_window.Form, "m_historyLogView"));
        }

        private string[] Shown()
        {
            return Ui.Run(() => Log().Items.Cast<PhoneLogData>().Select(call => call.PhoneNumber).ToArray());
        }

        /// <summary>
        /// The entry's edit view, as its button beside the selected entry opens it.
        /// </summary>
        private LogEditView OpenEntry(string number)
        {
            return Ui.Run(() =>
            {
                PhoneLogView log = Log();
                // Single throws unless the number is listed exactly once, so the entry must be
                // visible under the current filter.
                log.SelectedItem = log.Items.Cast<PhoneLogData>().Single(call => call.PhoneNumber == number);
                Screen.Click(log, "m_editBtn");
                // The edit view opens inside the call log panel, and Single requires exactly one
                // of them to be open.
                return Screen.Find<Control>(m_window.Form, "m_callLogPanel").Controls.OfType<LogEditView>().Single();
            });
        }

        [Fact]
        public void FiltersAndSearchNarrowTheLogAndAnEntryIsDeleted()
        {
            // Incoming includes the missed call; each list is expected newest first.
            foreach (var filter in new[] { new { Label = "m_callLogInLabel", Shown = new[] { "5550000", "5551234" } }, new { Label = "m_callLogOutLabel", Shown = new[] { "5559876" } },
                new { Label = "m_callLogMissedLabel", Shown = new[] { "5550000" } }, new { Label = "m_callLogAllLabel", Shown = new[] { "5559876", "5550000", "5551234" } } })
            {
                m_window.Click(filter.Label);
                Assert.Equal(filter.Shown, Shown());
            }

            Ui.Run(() =>
            {
                TextBox search = Screen.Find<TextBox>(m_window.Form, "m_searchLogTextBox");
                search.Tag = 0;
                search.Text = "9876";
            });
            // The list is polled until the search has narrowed it.
            Wait.For(() => Shown().SequenceEqual(new[] { "5559876" }), "the search");

            LogEditView entry = OpenEntry("5559876");
            Ui.Run(() => Screen.Click(entry, "m_delBtn"));
            // Clicking button2 after m_delBtn removes the entry.
            Ui.Run(() => Screen.Click(entry, "button2"));
            // The list is empty because the search still narrows it to the deleted number; the
            // other two entries remain stored.
            Assert.Empty(Shown());
            Assert.Equal(new[] { "5550000", "5551234" }, ReloadedNumbers());
        }

        private static string[] ReloadedNumbers()
        {
            return Ui.Run(() =>
            {
                PhoneLogView log = new PhoneLogView();
                // Both callbacks are given empty bodies before ChangeModeTo loads the entries into
                // the new view.
                log.OnCallLogEmpty = log.OnCallLogNotEmpty = () => { };
                log.ChangeModeTo(PhoneLogMode.ALL);
                return log.Items.Cast<PhoneLogData>().Select(call => call.PhoneNumber).ToArray();
            });
        }

        [Fact]
        public void ClearAsksThenEmptiesTheLog()
        {
            m_window.Click("m_callLogTab");
            m_window.Click("m_clearLogBtn");
            // Clearing first shows a DeletionConfirm in the call log panel, and only its yes
            // button empties the log.
            Control confirm = Ui.Run(() => Screen.Find<Control>(m_window.Form, "m_callLogPanel").Controls.OfType<DeletionConfirm>().Single());
            Ui.Run(() => Screen.Click(confirm, "m_yesBtn"));

            Assert.Empty(Shown());
            Assert.True(Ui.Run(() => Screen.Find<Control>(m_window.Form, "m_emptyLogPanel").Visible));
            Assert.Equal(Resources.CallLogEmpty, m_window.Text("m_emptyLogLabel"));
            Assert.Empty(ReloadedNumbers());
        }

        [Fact]
        public void CallerIsAddedToThePhoneBookFromTheLog()
        {
            LogEditView entry = OpenEntry("5550000");
            Ui.Run(() =>
            {
                Screen.Click(entry, "m_createBtn");
                // Creating a contact from an entry fills in the mobile field with that entry's
                // number.
                Assert.Equal("5550000", Screen.Find<TextBox>(entry, "textBox_TelMobile").Text);
                Screen.Find<TextBox>(entry, "textBox_Name").Text = "Carol King";
                Screen.Click(entry, "button_Save");
            });

            // Once saved, the name appears on the log entry with that number and as a node in the
            // phone book tree.
            Assert.Equal("Carol King", Ui.Run(() => Log().Items.Cast<PhoneLogData>().Single(call => call.PhoneNumber == "5550000").Name));
            Assert.Contains("Carol King", Ui.Run(() => Screen.Find<TreeView>(m_window.Form, "treeView_PhoneBook").Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray()));
        }

        [Fact]
        public void BadgeCountsUnviewedMissedCallsUntilTheLogIsViewed()
        {
            // The single missed call shows as "1". Opening the log tab hides the badge and resets
            // the stored count, which a new PhoneLogView reads back as zero.
            Assert.Equal("1", m_window.Text("m_badgePic"));
            Assert.True(Ui.Run(() => Screen.Find<Control>(m_window.Form, "m_badgePic").Visible));

            m_window.Click("m_callLogTab");
            Assert.False(Ui.Run(() => Screen.Find<Control>(m_window.Form, "m_badgePic").Visible));
            Assert.Equal(0, Ui.Run(() => new PhoneLogView().GetMissedCallNumber()));
        }

        [Fact]
        public void PickedEntryIsDialledOnTheLandline()
        {
            Ui.Run(() =>
            {
                PhoneLogView log = Log();
                log.SelectedItem = log.Items.Cast<PhoneLogData>().Single(call => call.PhoneNumber == "5559876");
                // A double click puts the number into m_recentCB; dialling then sends exactly one
                // off-hook request to the base.
                Screen.Raise(log, "OnDoubleClick", System.EventArgs.Empty);
            });
            Assert.Equal("5559876", m_window.Text("m_recentCB"));

            m_window.Click("m_dialBtn");
            Assert.Single(m_window.Base.Sent(MESSAGE_ID.PC_HS_OFFHOOK_REQ));
        }
    }
}
