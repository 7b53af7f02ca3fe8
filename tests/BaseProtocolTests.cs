/*
 * Checks QuadarixController's report framing in both directions. On the way out, a request goes
 * out in one report and a long message is split into numbered fragments. On the way in, the port's
 * OnDataRecieved event passes reports to HandleReceivedData, which reassembles fragments into
 * whole messages for DataHandler, answers a ping by itself and survives short input. BaseFolder
 * plays the base: Sent returns the reports written to the port as space-separated hex bytes, and
 * Message and Report feed reports back through the port. Each test builds a fresh port, controller
 * and BaseFolder, and Dispose closes the port before the BaseFolder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BranoRo;
using UsbLibrary;
using Xunit;

namespace GarsaTo.Tests
{
    public class BaseProtocolTests : System.IDisposable
    {
        private readonly BaseFolder m_base = new BaseFolder();
        private readonly UsbHidPort m_port = new UsbHidPort(new Container());
        private readonly QuadarixController m_controller;
        private readonly List<byte[]> m_handled = new List<byte[]>();

        public BaseProtocolTests()
        {
            m_controller = new QuadarixController(m_port);
            // Collects every reassembled message in the order it arrives.
            m_controller.DataHandler = data => m_handled.Add(data);
            m_port.OnDataRecieved += (sender, args) => m_controller.HandleReceivedData(args);
            m_port.CheckDevicePresent();
        }

        public void Dispose()
        {
            m_port.Dispose();
            m_base.Dispose();
        }

        [Fact]
        public void RequestGoesOutAsOneReport()
        {
            m_controller.SEND_PC_HS_OFFHOOK_REQ(1);

            string[] sent = m_base.Sent();
            Assert.Single(sent);
            string[] bytes = sent[0].Split(' ');
            // A request that fits in one fragment still fills a whole 64-byte report, and
            // everything after its nine message bytes is zero padding.
            Assert.Equal(64, bytes.Length);
            Assert.Equal("01 00 20 40 22 00 07 00 01", string.Join(" ", bytes.Take(9)));
            Assert.All(bytes.Skip(9), b => Assert.Equal("00", b));
        }

        [Fact]
        public void LongMessageIsSplitIntoNumberedFragments()
        {
            m_controller.SEND_PC_CALLER_ID_IND(System.Text.Encoding.ASCII.GetBytes("Adam"), System.Text.Encoding.ASCII.GetBytes("5551234"));

            string[] sent = m_base.Sent();
            Assert.Equal(2, sent.Length);
            Assert.StartsWith("02 00 20 40 1d 00 46 00 41 64 61 6d", sent[0]);
            // 70 bytes: 62 in the first report, the last 8 (the end of the number) in the second.
            Assert.StartsWith("01 01 00 00 00 00 00 00 00 00 00", sent[1]);
        }

        [Fact]
        public void ReportsComeBackWholeToDataHandler()
        {
            m_base.Message(MESSAGE_ID.PC_MODE_CFM, (byte)MODE.USB_PSTN);
            // The caller id is 72 bytes with the report's two: the base sends the first 64, then
            // a final report, fragment 1, whose type and fragment bytes are dropped in reassembly.
            byte[] callerId = new byte[] { 2, 0, 0x40, 0x20, (byte)MESSAGE_ID.PC_CALLER_ID_IND, 0, 70, 0 }
                .Concat(System.Text.Encoding.ASCII.GetBytes("Adam Green").Concat(new byte[22]))
                .Concat(System.Text.Encoding.ASCII.GetBytes("5551234").Concat(new byte[25])).ToArray();
            m_base.Report(callerId.Take(64).ToArray());
            m_base.Report(new byte[] { 1, 1 }.Concat(callerId.Skip(64)).ToArray());

            // The assertions start only once DataHandler has received both messages.
            Wait.For(() => m_handled.Count == 2, "two messages");
            Assert.Equal(MODE.USB_PSTN, ((PC_MODE_CFM_T)QuadarixController.ArryToStruct(typeof(PC_MODE_CFM_T), m_handled[0])).mode);
            PC_CALLER_ID_IND_T caller = (PC_CALLER_ID_IND_T)QuadarixController.ArryToStruct(typeof(PC_CALLER_ID_IND_T), m_handled[1]);
            Assert.Equal("Adam Green", QuadarixController.ConvertByteAryToString(caller.name));
            Assert.Equal("5551234", QuadarixController.ConvertByteAryToString(caller.number));
            // CurrentMessageId holds the id of the last message handled, here the reassembled
            // caller id.
            Assert.Equal(ConstVariable.PC_CALLER_ID_IND, m_controller.CurrentMessageId);
        }

        [Fact]
        public void PingFromTheBaseIsAnswered()
        {
            m_base.Message(MESSAGE_ID.PC_PING_REQ);

            Wait.For(() => m_base.Sent().Length == 1, "the ping's answer");
            Assert.StartsWith("01 00 20 40 04 00 06 00", m_base.Sent()[0]);
        }

        [Fact]
        public void ShortOrUnknownMessageDoesNotThrow()
        {
            // Three bytes are shorter than the eight-byte header of the other messages, so nothing
            // reaches DataHandler. An unknown id with a full header is still passed on and becomes
            // CurrentMessageId.
            m_controller.HandleReceivedData(new DataRecievedEventArgs(new byte[] { 1, 0, 0x40 }));
            Assert.Empty(m_handled);

            m_controller.HandleReceivedData(new DataRecievedEventArgs(new byte[] { 1, 0, 0x40, 0x20, 0xee, 0, 6, 0 }));
            Assert.Single(m_handled);
            Assert.Equal(0xee, m_controller.CurrentMessageId);
        }
    }
}
