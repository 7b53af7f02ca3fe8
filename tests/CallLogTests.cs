/*
 * Checks that calls written through a PhoneLogView are stored in the database and come back when a
 * new view reads it. The constructor adds one phone book contact. The test logs incoming, missed
 * and outgoing calls on the UI thread, then builds a second view and reads each mode's list. Views
 * are made and queried through Ui.Run, since the control and its mode changes belong to that
 * thread.
 */
using System.Linq;
using VelvoNix;
using Xunit;

namespace GarsaTo.Tests
{
    public class CallLogTests : System.IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this folder exists before the
        /// contact is added.
        /// </summary>
        private readonly WorkFolder m_work = new WorkFolder();
        private readonly PhoneLogView m_log;

        public CallLogTests()
        {
            // The contact's two numbers, 5551234 and 5559876, are the ones the logged calls below
            // are matched against.
            MDBController.AddBookData("Adam Green", "5551234", "", "5559876", "", "1");
            m_log = NewLogView();
        }

        public void Dispose()
        {
            m_work.Dispose();
        }

        /// <summary>
        /// A log view as MainForm makes it, reading the database afresh.
        /// </summary>
        private PhoneLogView NewLogView()
        {
            return Ui.Run(() =>
            {
                PhoneLogView log = new PhoneLogView(new System.ComponentModel.Container());
                // The window's reactions to the log filling or emptying are not needed here, so
                // both handlers do nothing.
                log.OnCallLogEmpty = () => { };
                log.OnCallLogNotEmpty = () => { };
                return log;
            });
        }

        /// <summary>
        /// The mode change and the read of Items happen together on the UI thread, so the list
        /// returned is the one for that mode.
        /// </summary>
        private static PhoneLogData[] Shown(PhoneLogView log, PhoneLogMode mode)
        {
            return Ui.Run(() =>
            {
                log.ChangeModeTo(mode);
                return log.Items.Cast<PhoneLogData>().ToArray();
            });
        }

        [Fact]
        public void CallsAreLoggedWithTheirContactAndKeptInTheDatabase()
        {
            Ui.Run(() =>
            {
                // The third argument true marks the call from 5550000 as missed, which is why
                // MISSED later returns that call alone.
                m_log.AddIncomingLog(null, "5551234", false);
                m_log.AddIncomingLog(null, "5550000", true);
                m_log.AddOutgoingLog("5559876");
                m_log.AddOutgoingLog("5550000");
                m_log.AddOutgoingLog("5559876", "Adam Green");
            });

            // The second view reads the database afresh, so the checks below see what was stored
            // and not what m_log keeps in memory.
            PhoneLogView reloaded = NewLogView();
            PhoneLogData incoming = Shown(reloaded, PhoneLogMode.IN).Single(call => !call.IsMissedCall);
            Assert.Equal(new object[] { "Adam Green", "5551234", false }, new object[] { incoming.Name, incoming.PhoneNumber, incoming.IsNewContact });
            // A caller that is no contact and gave no name is unknown.
            Assert.Equal("Unknown", Shown(reloaded, PhoneLogMode.MISSED).Single().Name);
            PhoneLogData[] outgoing = Shown(reloaded, PhoneLogMode.OUT);
            // An outgoing call to a known number gets the contact's name even when no name is
            // passed. The unknown 5550000 gets an empty name and counts as a new contact.
            Assert.Equal(new[] { "Adam Green", "", "Adam Green" }, outgoing.Select(call => call.Name));
            Assert.Equal(new[] { false, true, false }, outgoing.Select(call => call.IsNewContact));
            Assert.Equal(5, Shown(reloaded, PhoneLogMode.ALL).Length);
            // Only outgoing numbers are listed, newest first and each once: 5559876, 5550000,
            // 5559876 collapse to two entries.
            Assert.Equal(new[] { "5559876", "5550000" }, Ui.Run(() => reloaded.GetRecentLog(5)));
            Assert.Equal(2, MDBController.GetCallRank("Adam Green"));
        }
    }
}
