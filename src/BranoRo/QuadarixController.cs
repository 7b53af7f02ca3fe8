/*
 * Implements a request and confirmation message exchange with a device over a USB HID port.
 * Incoming reports are rebuilt into messages, decoded by message ID and logged, and outgoing
 * requests are built as marshalled structures and split into reports. Received reports enter
 * through HandleReceivedData, which collects fragments in m_fragmentList until a report whose
 * first byte is 1 arrives. It then joins them, reads a little-endian message ID from bytes 4 and
 * 5, dispatches it in ProcessDataFromMessageId and finally hands the raw buffer to any attached
 * HandleData delegate. Every SEND_ method fills a structure with source 0x20, destination 0x40,
 * its message ID and its marshalled size, then passes its bytes to SendOutputData, which fragments
 * them through PrepareOutputData with the same two-byte type-and-counter header. Fragment state is
 * shared across calls, so reports must be fed in arrival order, one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using UsbLibrary;
using log4net;
using VelvoNix.Common;

namespace BranoRo
{
    /// <summary>
    /// Holds one UsbHidPort and the reassembly state for it. A message split over several reports
    /// is only rebuilt when all its parts reach the same instance in order, so one instance should
    /// receive every report from its port.
    /// </summary>
    public class QuadarixController
    {
        /// <summary>
        /// Receives a hex dump of every incoming report and every outgoing message at debug level,
        /// plus the message and exception of any failure a send method catches.
        /// </summary>
        ILog logger;

        /// <summary>
        /// Define handle data
        /// </summary>
        private HandleData m_handleData;

        /// <summary>
        /// Define USB HID Port
        /// </summary>
        private UsbHidPort m_usbHidPort;

        /// <summary>
        /// Define fragmentlist
        /// </summary>
        private List<byte[]> m_fragmentList;
        /// <summary>
        /// True while the next accepted report starts a new message. Only that first report keeps
        /// its leading fragment-type and fragment-number bytes in the reassembled data.
        /// </summary>
        private bool isFirstElement;

        /// <summary>
        /// Current message ID
        /// </summary>
        private ushort m_currentMessageId;

        /// <summary>
        /// Define constructor
        /// </summary>
        public QuadarixController(UsbHidPort usbHidPort)
        {
            // The port is stored as given, and every send path reads m_usbHidPort.SpecifiedDevice,
            // so it must not be null. isFirstElement starts true so that the very first report
            // accepted keeps its two header bytes, matching the layout ArryToStruct expects.
            logger = Utility.GetLogger();
            m_usbHidPort = usbHidPort;
            m_fragmentList = new List<byte[]>();
            isFirstElement = true;
        }

        /// <summary>
        /// Convert Array to Struct
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static object ArryToStruct(Type type, byte[] data)
        {
            // Marshal.SizeOf gives the unmanaged size of the structure, which is exactly how many
            // bytes are read from data. For a 10-byte structure, for instance, data must hold at
            // least 12 bytes, because reading starts at index 2.
            int objSz = Marshal.SizeOf(type);
            IntPtr buf = Marshal.AllocHGlobal(objSz);
            try
            {
                // Index 2 skips the fragment-type and fragment-number bytes that
                // HandleReceivedData keeps at the front of a rebuilt message. If data holds fewer
                // than objSz bytes after them, Marshal.Copy throws and the exception passes to the
                // caller.
                Marshal.Copy(data, 2, buf, objSz); //Copy from 3th element of data
                return Marshal.PtrToStructure(buf, type);
            }
            finally
            {
                // Runs whether the copy and conversion succeed or throw, so the unmanaged block is
                // released on every path. PtrToStructure has already produced a managed object by
                // then, so nothing returned refers to buf.
                Marshal.FreeHGlobal(buf);
            }
        }

        /// <summary>
        /// Get or set handle data
        /// </summary>
        public HandleData DataHandler
        {
            // The delegate stored here is called by HandleReceivedData once per completed message,
            // after internal decoding, with the full rebuilt buffer including its two leading
            // header bytes. Storing null stops the callback. A delegate set while a message is
            // half received still sees that message when it completes.
            get
            {
                return m_handleData;
            }
            set
            {
                m_handleData = value;
            }
        }

        /// <summary>
        /// Get current message id
        /// </summary>
        public ushort CurrentMessageId
        {
            // Holds the ID of the message completed by the most recent HandleReceivedData call. It
            // is 0 when that call only stored a fragment, dropped a short report, or when no
            // report has arrived yet. It is set before dispatch, so a DataHandler callback can
            // read it for the message it receives.
            get
            {
                return m_currentMessageId;
            }
        }

        /// <summary>
        /// Handle received data
        /// </summary>
        /// <param name="args"></param>
        public void HandleReceivedData(DataRecievedEventArgs args)
        {
            // Logs every report before any check, including reports that are then dropped as too
            // short. The message ID is reset to 0 right after, so CurrentMessageId never carries
            // over from an earlier call.
            logger.Debug("HandleReceivedData:" + String.Join(" ", args.data.Select(d => d.ToString("x2")).ToArray()));
            //Initial current message id
            m_currentMessageId = 0;
            //Check data length
            if (args.data.Length >= 6)
            {
                // Reports under 6 bytes are ignored and leave the fragment state untouched. The
                // first report of a message is kept whole, so this length check also guarantees
                // that the joined buffer has the bytes at index 4 and 5 read below. Byte 0 is the
                // fragment type: 1 marks the last report of a message, and any other value means
                // more reports are to follow.
                byte fragmentType = args.data[0];
                byte[] copyData = null;

                //Check if it is the first element
                if (isFirstElement == true)
                {
                    // The first report of a message is copied whole, header bytes included, so the
                    // joined buffer starts with that report's fragment type and number. This
                    // two-byte prefix is why ArryToStruct reads from index 2 and why the message
                    // ID comes from bytes 4 and 5.
                    copyData = new byte[args.data.Length];
                    args.data.CopyTo(copyData, 0);
                    isFirstElement = false;
                }
                else
                {
                    // Later reports drop their two header bytes, so only payload is appended. For
                    // example, two 64-byte reports, the first of type 2 and the second of type 1,
                    // store 64 and 62 bytes and join into a 126-byte message.
                    copyData = new byte[args.data.Length - 2];
                    Array.Copy(args.data, 2, copyData, 0, copyData.Length);
                }

                // Fragments are joined in the order they arrive, so the caller must pass reports
                // in the order the device sent them.
                m_fragmentList.Add(copyData);

                // A final report completes the message, and a lone type-1 report with nothing
                // pending is a whole message by itself. The order of the steps that follow
                // matters. isFirstElement is reset and the list is cleared before decoding, so if
                // decoding throws (for instance when ArryToStruct finds the buffer too short) the
                // next report still starts a fresh message. The exception itself leaves this
                // method, and the DataHandler is not called for that message.
                if (fragmentType == 1)
                {
                    //Initial first element status
                    isFirstElement = true;

                    //Combine data from fragment
                    byte[] data = CombineDataFromFragment(m_fragmentList);

                    //Clear fragment list
                    m_fragmentList.Clear();

                    //Calculate message ID
                    m_currentMessageId = CalculateMessageId(data[4], data[5]);
                    //Process messageID
                    ProcessDataFromMessageId(m_currentMessageId, data);

                    //Check if any handle data is attached, then invoke it
                    if (m_handleData != null)
                    {
                        // Runs only after ProcessDataFromMessageId has logged the message and sent
                        // any automatic reply. It receives that same buffer, header bytes
                        // included.
                        m_handleData(data);
                    }
                }
            }
        }

        /// <summary>
        /// Process data received from device
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="data"></param>
        private void ProcessDataFromMessageId(ushort messageId, byte[] data)
        {
            // Dispatches on the little-endian ID built by CalculateMessageId. Each case that
            // decodes reads its structure from index 2 of data, so the buffer must be at least two
            // bytes longer than that structure. Enum.GetName returns null for a value outside the
            // enum, and string concatenation turns that null into empty text in the log.
            switch (messageId)
            {
                // The two request cases answer the device at once, inside the same
                // HandleReceivedData call. Every other case only decodes and logs.
                case ConstVariable.PC_PING_REQ:
                    {
                        logger.Debug("Receive [PC_PING_REQ]");
                        Send_PC_PING_CFM();
                        break;
                    }
                // Answers with a confirmation whose result is always CMW_TRUE, without reading the
                // request body.
                case ConstVariable.PC_HS_OFFHOOK_REQ:
                    {
                        SEND_PC_HS_OFFHOOK_CFM();
                        break;
                    }
                case ConstVariable.PC_VERSION_CFM:
                    {
                        PC_VERSION_CFM_T version = (PC_VERSION_CFM_T)ArryToStruct(typeof(PC_VERSION_CFM_T), data);
                        // The text fields are fixed-size byte arrays. ConvertByteAryToString
                        // decodes them as ASCII and removes every NUL, so zero padding does not
                        // show in the log.
                        string model = ConvertByteAryToString(version.model);
                        string sw_ver = ConvertByteAryToString(version.sw_ver);
                        string patch_ver = (ConvertByteAryToString(version.patch_ver));
                        logger.Debug("Receive [PC_VERSION_CFM] messageid=" + version.msg_id + ", model=" + model + ", version=" + sw_ver + ", patch_version=" + patch_ver);
                        break;
                    }
                case ConstVariable.PC_RESET_CFM:
                    {
                        logger.Debug("Receive [PC_RESET_CFM]");
                        break;
                    }
                case ConstVariable.PC_BASE_STATUS_CFM:
                    {
                        // Headset bitfields are named through ConstVariable.GetHeadSetName and
                        // enum-typed fields through Enum.GetName. The volume fields are logged as
                        // raw numbers.
                        PC_BASE_STATUS_CFM_T baseStatus = (PC_BASE_STATUS_CFM_T)ArryToStruct(typeof(PC_BASE_STATUS_CFM_T), data);
                        logger.Debug("Receive [PC_BASE_STATUS_CFM] "
                            + "bs_status=" + Enum.GetName(typeof(BASE_STATUS), baseStatus.bs_status)
                            + ", paired_headsets=" + ConstVariable.GetHeadSetName(baseStatus.paired_headsets)
                            + ", mode=" + Enum.GetName(typeof(MODE), baseStatus.mode)
                            + ", lifter=" + Enum.GetName(typeof(BOOL), baseStatus.lifter)
                            + ", muted_headsets=" + ConstVariable.GetHeadSetName(baseStatus.mic_muted_headsets)
                            + ", headset1_spk_vol=" + baseStatus.headset1_spk_vol
                            + ", headset2_spk_vol=" + baseStatus.headset2_spk_vol
                            + ", bs_pstn_mic_vol=" + baseStatus.bs_pstn_mic_vol
                            + ", bs_rhl_mic_vol=" + baseStatus.bs_rhl_mic_vol
                            + ", bs_usb_mic_vol=" + baseStatus.bs_usb_mic_vol
                            + ", spk_muted_headsets=" + ConstVariable.GetHeadSetName(baseStatus.spk_muted_headsets));
                        break;
                    }
                case ConstVariable.PC_PAIR_CFM:
                    {
                        PC_PAIR_CFM_T pc_pair_cfm = (PC_PAIR_CFM_T)ArryToStruct(typeof(PC_PAIR_CFM_T), data);
                        logger.Debug("Receive [PC_PAIR_CFM] result=" + pc_pair_cfm.result);
                        break;
                    }
                case ConstVariable.PC_BASE_STATUS_IND:
                    {
                        // Decodes the same fields as the status confirmation above, but here
                        // mic_muted_headsets and spk_muted_headsets are logged as raw numbers
                        // rather than through GetHeadSetName.
                        PC_BASE_STATUS_IND_T pc_base_status_ind = (PC_BASE_STATUS_IND_T)ArryToStruct(typeof(PC_BASE_STATUS_IND_T), data);
                        logger.Debug("Receive [PC_BASE_STATUS_IND] "
                            + "bs_status=" + Enum.GetName(typeof(BASE_STATUS), pc_base_status_ind.bs_status)
                            + ", paired_headsets=" + ConstVariable.GetHeadSetName(pc_base_status_ind.paired_headsets)
                            + ", mode=" + Enum.GetName(typeof(MODE), pc_base_status_ind.mode)
                            + ", lifter=" + Enum.GetName(typeof(BOOL), pc_base_status_ind.lifter)
                            + ", muted_headsets=" + pc_base_status_ind.mic_muted_headsets
                            + ", headset1_spk_vol=" + pc_base_status_ind.headset1_spk_vol
                            + ", headset2_spk_vol=" + pc_base_status_ind.headset2_spk_vol
                            + ", bs_pstn_mic_vol=" + pc_base_status_ind.bs_pstn_mic_vol
                            + ", bs_rhl_mic_vol=" + pc_base_status_ind.bs_rhl_mic_vol
                            + ", bs_usb_mic_vol=" + pc_base_status_ind.bs_usb_mic_vol
                            + ", spk_muted_headsets=" + pc_base_status_ind.spk_muted_headsets);
                        break;
                    }
                case ConstVariable.PC_CANCEL_PAIR_CFM:
                    {
                        logger.Debug("Receive [PC_CANCEL_PAIR_CFM]");
                        break;
                    }
                case ConstVariable.PC_MODE_CFM:
                    {
                        PC_MODE_CFM_T pc_mode_cfm = (PC_MODE_CFM_T)ArryToStruct(typeof(PC_MODE_CFM_T), data);
                        logger.Debug("Receive [PC_MODE_CFM] mode= " + Enum.GetName(typeof(MODE), pc_mode_cfm.mode));
                        break;
                    }
                case ConstVariable.PC_LIFTER_MODE_CFM:
                    {
                        PC_LIFTER_MODE_CFM_T pc_lifter_mode_cfm = (PC_LIFTER_MODE_CFM_T)ArryToStruct(typeof(PC_LIFTER_MODE_CFM_T), data);
                        logger.Debug("Receive [PC_LIFTER_MODE_CFM] lifter=" + Enum.GetName(typeof(BOOL), pc_lifter_mode_cfm.lifter));
                        break;
                    }
                case ConstVariable.PC_BS_MIC_VOLUME_CFM:
                    {
                        PC_BS_MIC_VOLUME_CFM_T pc_bs_mic_volume_cfm = (PC_BS_MIC_VOLUME_CFM_T)ArryToStruct(typeof(PC_BS_MIC_VOLUME_CFM_T), data);
                        logger.Debug("Receive [PC_BS_MIC_VOLUME_CFM] volume=" + pc_bs_mic_volume_cfm.volume);
                        break;
                    }
                case ConstVariable.PC_DTMF_CFM:
                    {
                        PC_DTMF_CFM_T pc_dtmf_cfm = (PC_DTMF_CFM_T)ArryToStruct(typeof(PC_DTMF_CFM_T), data);
                        logger.Debug("Receive [PC_DTMF_CFM] result=" + Enum.GetName(typeof(BOOL), pc_dtmf_cfm.result));
                        break;
                    }
                case ConstVariable.PC_FLASH_CFM:
                    {
                        PC_FLASH_CFM_T pc_flash_cfm = (PC_FLASH_CFM_T)ArryToStruct(typeof(PC_FLASH_CFM_T), data);
                        logger.Debug("Receive [PC_FLASH_CFM] result=" + Enum.GetName(typeof(BOOL), pc_flash_cfm.result));
                        break;
                    }
                case ConstVariable.PC_HS_MUTE_CFM:
                    {
                        PC_HS_MUTE_CFM_T pc_hs_mute_cfm = (PC_HS_MUTE_CFM_T)ArryToStruct(typeof(PC_HS_MUTE_CFM_T), data);
                        logger.Debug("Receive [PC_HS_MUTE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_hs_mute_cfm.result));
                        break;
                    }
                case ConstVariable.PC_HS_UNMUTE_CFM:
                    {
                        PC_HS_UNMUTE_CFM_T pc_hs_unmute_cfm = (PC_HS_UNMUTE_CFM_T)ArryToStruct(typeof(PC_HS_UNMUTE_CFM_T), data);
                        logger.Debug("Receive [PC_HS_UNMUTE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_hs_unmute_cfm.result));
                        break;
                    }
                case ConstVariable.PC_HS_INC_VOLUME_CFM:
                    {
                        PC_HS_INC_VOLUME_CFM_T pc_hs_inc_volume_cfm = (PC_HS_INC_VOLUME_CFM_T)ArryToStruct(typeof(PC_HS_INC_VOLUME_CFM_T), data);
                        logger.Debug("Receive [PC_HS_INC_VOLUME_CFM] result=" + Enum.GetName(typeof(BOOL), pc_hs_inc_volume_cfm.result));
                        break;
                    }
                case ConstVariable.PC_HS_DEC_VOLUME_CFM:
                    {
                        PC_HS_DEC_VOLUME_CFM_T pc_hs_dec_volume_cfm = (PC_HS_DEC_VOLUME_CFM_T)ArryToStruct(typeof(PC_HS_DEC_VOLUME_CFM_T), data);
                        logger.Debug("Receive [PC_HS_DEC_VOLUME_CFM] result=" + Enum.GetName(typeof(BOOL), pc_hs_dec_volume_cfm.result));
                        break;
                    }
                case ConstVariable.PC_TOGGLE_LINE_CFM:
                    {
                        // active_line_id and hold_line_id are both turned into names by
                        // ConstVariable.GetLineName, next to the result flag.
                        PC_TOGGLE_LINE_CFM_T pc_toggle_line_cfm = (PC_TOGGLE_LINE_CFM_T)ArryToStruct(typeof(PC_TOGGLE_LINE_CFM_T), data);
                        logger.Debug("Receive [PC_TOGGLE_LINE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_toggle_line_cfm.result) + ", active_line_id=" + ConstVariable.GetLineName(pc_toggle_line_cfm.active_line_id) + ", hold_line_id=" + ConstVariable.GetLineName(pc_toggle_line_cfm.hold_line_id));
                        break;
                    }
                case ConstVariable.PC_JOIN_CONFERENCE_CFM:
                    {
                        PC_JOIN_CONFERENCE_CFM_T pc_join_conference_cfm = (PC_JOIN_CONFERENCE_CFM_T)ArryToStruct(typeof(PC_JOIN_CONFERENCE_CFM_T), data);
                        logger.Debug("Receive [PC_JOIN_CONFERENCE_CFM] result=" + Enum.GetName(typeof(BOOL), pc_join_conference_cfm.result));
                        break;
                    }
                case ConstVariable.PC_DROP_LINE_CFM:
                    {
                        PC_DROP_LINE_CFM_T pc_drop_line_cfm = (PC_DROP_LINE_CFM_T)ArryToStruct(typeof(PC_DROP_LINE_CFM_T), data);
                        logger.Debug("Receive PC_DROP_LINE_CFM result=" + Enum.GetName(typeof(BOOL), pc_drop_line_cfm.result));
                        break;
                    }
                case ConstVariable.PC_HS_CONNECT_CFM:
                    {
                        PC_HS_CONNECT_CFM_T pc_hs_connect_cfm = (PC_HS_CONNECT_CFM_T)ArryToStruct(typeof(PC_HS_CONNECT_CFM_T), data);
                        logger.Debug("Receive [PC_HS_CONNECT_CFM] result=" + Enum.GetName(typeof(BOOL), pc_hs_connect_cfm.result) + ", headset=" + ConstVariable.GetHeadSetName(pc_hs_connect_cfm.headset));
                        break;
                    }
                case ConstVariable.PC_HEADSET_STATUS_CFM:
                    {
                        PC_HEADSET_STATUS_CFM_T pc_headset_status_cfm = (PC_HEADSET_STATUS_CFM_T)ArryToStruct(typeof(PC_HEADSET_STATUS_CFM_T), data);
                        logger.Debug("Receive [PC_HEADSET_STATUS_CFM] headset=" + ConstVariable.GetHeadSetName(pc_headset_status_cfm.headset) + ", hs_status=" + Enum.GetName(typeof(HEADSET_STATUS), pc_headset_status_cfm.hs_status));
                        break;
                    }
                case ConstVariable.PC_CALL_STATUS_IND:
                    {
                        // The indication carries four line slots, numbered 0 to 3. Each slot has a
                        // line ID, a call status and a headset field, and all four slots are
                        // logged in one line.
                        PC_CALL_STATUS_IND_T pc_call_status_ind = (PC_CALL_STATUS_IND_T)ArryToStruct(typeof(PC_CALL_STATUS_IND_T), data);
                        logger.Debug("Receive [PC_CALL_STATUS_IND]"
                            + " line_id0=" + ConstVariable.GetLineName(pc_call_status_ind.line_id0)
                            + ", status0=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind.status0)
                            + ", hdsinv0=" + ConstVariable.GetHeadSetName(pc_call_status_ind.hdsinv0)
                            + ", line_id1=" + ConstVariable.GetLineName(pc_call_status_ind.line_id1)
                            + ", status1=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind.status1)
                            + ", hdsinv1=" + ConstVariable.GetHeadSetName(pc_call_status_ind.hdsinv1)
                            + ", line_id2=" + ConstVariable.GetLineName(pc_call_status_ind.line_id2)
                            + ", status2=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind.status2)
                            + ", hdsinv1=" + ConstVariable.GetHeadSetName(pc_call_status_ind.hdsinv2)
                            + ", line_id3=" + ConstVariable.GetLineName(pc_call_status_ind.line_id3)
                            + ", status3=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_ind.status3)
                            + ", hdsinv1=" + ConstVariable.GetHeadSetName(pc_call_status_ind.hdsinv3)
                            );
                        break;
                    }
                case ConstVariable.PC_HS_ONHOOK_CFM:
                    {
                        PC_HS_ONHOOK_CFM_T pc_hs_onhook_cfm = (PC_HS_ONHOOK_CFM_T)ArryToStruct(typeof(PC_HS_ONHOOK_CFM_T), data);
                        logger.Debug("Receive [PC_HS_ONHOOK_CFM] result=" + Enum.GetName(typeof(BOOL), pc_hs_onhook_cfm.result));
                        break;
                    }
                case ConstVariable.PC_HS_OFFHOOK_CFM:
                    {
                        PC_HS_OFFHOOK_CFM_T pc_hs_offhook_cfm = (PC_HS_OFFHOOK_CFM_T)ArryToStruct(typeof(PC_HS_OFFHOOK_CFM_T), data);
                        logger.Debug("Receive [PC_HS_OFFHOOK_CFM] result=" + Enum.GetName(typeof(BOOL), pc_hs_offhook_cfm.result));
                        break;
                    }
                case ConstVariable.PC_RING_IND:
                    {
                        PC_RING_IND_T pc_ring_ind = (PC_RING_IND_T)ArryToStruct(typeof(PC_RING_IND_T), data);
                        logger.Debug("Receive [PC_RING_IND] line_id=" + ConstVariable.GetLineName(pc_ring_ind.line_id) + ", status=" + Enum.GetName(typeof(RING_STATUS), pc_ring_ind.status));
                        break;
                    }
                case ConstVariable.PC_PATCH_CFM:
                    {
                        PC_PATCH_CFM_T pc_patch_cfm = (PC_PATCH_CFM_T)ArryToStruct(typeof(PC_PATCH_CFM_T), data);
                        logger.Debug("Receive [PC_PATCH_CFM] Result=" + Enum.GetName(typeof(BOOL), pc_patch_cfm.result));
                        break;
                    }
                case ConstVariable.PC_CALLER_ID_IND:
                    {
                        // Name and number are fixed-size byte fields decoded as ASCII with zero
                        // padding removed. This is the same layout SEND_PC_CALLER_ID_IND fills
                        // when the PC sends caller ID.
                        PC_CALLER_ID_IND_T pc_caller_id_ind = (PC_CALLER_ID_IND_T)ArryToStruct(typeof(PC_CALLER_ID_IND_T), data);
                        logger.Debug("Receive [PC_CALLER_ID_IND] name=" + ConvertByteAryToString(pc_caller_id_ind.name) + ", number=" + ConvertByteAryToString(pc_caller_id_ind.number));
                        break;
                    }
                case ConstVariable.PC_HOLD_LINE_CFM:
                    {
                        PC_HOLD_LINE_CFM_T pc_hold_line_cfm = (PC_HOLD_LINE_CFM_T)ArryToStruct(typeof(PC_HOLD_LINE_CFM_T), data);
                        // headset is logged as a raw number here, while line_id is turned into a
                        // name.
                        logger.Debug("Receive [PC_HOLD_LINE_CFM] Result=" + Enum.GetName(typeof(BOOL), pc_hold_line_cfm.result) + ", headset=" + pc_hold_line_cfm.headset + ", line_id=" + ConstVariable.GetLineName(pc_hold_line_cfm.line_id));
                        break;
                    }
                case ConstVariable.PC_HS_SPK_VOLUME_CFM:
                    {
                        PC_HS_SPK_VOLUME_CFM_T pc_hs_spk_volume_cfm = (PC_HS_SPK_VOLUME_CFM_T)ArryToStruct(typeof(PC_HS_SPK_VOLUME_CFM_T), data);
                        logger.Debug("Receive [PC_HS_SPK_VOLUME_CFM] Result=" + Enum.GetName(typeof(BOOL), pc_hs_spk_volume_cfm.result) + ", headset=" + pc_hs_spk_volume_cfm.headset + ", volume=" + pc_hs_spk_volume_cfm.volume);
                        break;
                    }
                case ConstVariable.PC_HOLD_LINE_RELEASE_CFM:
                    {
                        PC_HOLD_LINE_RELEASE_CFM_T pc_hold_line_release_cfm = (PC_HOLD_LINE_RELEASE_CFM_T)ArryToStruct(typeof(PC_HOLD_LINE_RELEASE_CFM_T), data);
                        logger.Debug("Receive [PC_HOLD_LINE_RELEASE_CFM] Result=" + Enum.GetName(typeof(BOOL), pc_hold_line_release_cfm.result) + ", headset=" + ConstVariable.GetLineName(pc_hold_line_release_cfm.line_id));
                        break;
                    }
                case ConstVariable.PC_HS_SPK_MUTE_CFM:
                    {
                        PC_HS_SPK_MUTE_CFM_T pc_hs_spk_mute_cfm = (PC_HS_SPK_MUTE_CFM_T)ArryToStruct(typeof(PC_HS_SPK_MUTE_CFM_T), data);
                        logger.Debug("Receive [PC_HS_SPK_MUTE_CFM] Result=" + Enum.GetName(typeof(BOOL), pc_hs_spk_mute_cfm.result));
                        break;
                    }
                case ConstVariable.PC_HS_SPK_UNMUTE_CFM:
                    {
                        PC_HS_SPK_UNMUTE_CFM_T pc_hs_spk_unmute_cfm = (PC_HS_SPK_UNMUTE_CFM_T)ArryToStruct(typeof(PC_HS_SPK_UNMUTE_CFM_T), data);
                        logger.Debug("Receive [PC_HS_SPK_UNMUTE_CFM] Result=" + Enum.GetName(typeof(BOOL), pc_hs_spk_unmute_cfm.result));
                        break;
                    }
                case ConstVariable.PC_RINGER_MUTE_CFM:
                    {
                        PC_RINGER_MUTE_CFM_T pc_ringer_mute_cfm = (PC_RINGER_MUTE_CFM_T)ArryToStruct(typeof(PC_RINGER_MUTE_CFM_T), data);
                        logger.Debug("Receive [PC_RINGER_MUTE_CFM] Result=" + Enum.GetName(typeof(BOOL), pc_ringer_mute_cfm.result) + ", ringer_mute=" + Enum.GetName(typeof(BOOL), pc_ringer_mute_cfm.ringer_mute));
                        break;
                    }
                case ConstVariable.PC_CALL_WAITING_IND:
                    {
                        PC_CALL_WAITING_IND_T pc_call_waiting_ind = (PC_CALL_WAITING_IND_T)ArryToStruct(typeof(PC_CALL_WAITING_IND_T), data);
                        // Uses the same name and number decoding as the caller ID indication.
                        logger.Debug("Receive [PC_CALL_WAITING_IND] name=" + ConvertByteAryToString(pc_call_waiting_ind.name) + ", number=" + ConvertByteAryToString(pc_call_waiting_ind.number));
                        break;
                    }
                case ConstVariable.PC_HEADSET_STATUS_IND:
                    {
                        PC_HEADSET_STATUS_IND_T pc_headset_status_ind = (PC_HEADSET_STATUS_IND_T)ArryToStruct(typeof(PC_HEADSET_STATUS_IND_T), data);
                        // The headset status indication adds a battery status to the fields of the
                        // headset status confirmation. Each field is named through its enum.
                        logger.Debug("Receive [PC_HEADSET_STATUS_IND] headset=" + ConstVariable.GetHeadSetName(pc_headset_status_ind.headset) + ", hs_status=" + Enum.GetName(typeof(HEADSET_STATUS), pc_headset_status_ind.hs_status) + ", BATT_STATUS=" + Enum.GetName(typeof(BATT_STATUS), pc_headset_status_ind.batt_status));
                        break;
                    }
                case ConstVariable.PC_SETTINGS_CFM:
                    {
                        PC_SETTINGS_CFM_T pc_settings_cfm = (PC_SETTINGS_CFM_T)ArryToStruct(typeof(PC_SETTINGS_CFM_T), data);
                        logger.Debug("Receive [PC_SETTINGS_CFM] result=" + Enum.GetName(typeof(BOOL), pc_settings_cfm.result));
                        break;
                    }
                case ConstVariable.PC_VOICE_RECOG_SESSION_START_REQ:
                    {
                        // The voice-recognition and voice-announce requests below are decoded and
                        // logged only. No confirmation is sent from here, so any reply has to come
                        // from a caller using the SEND_ methods.
                        PC_VOICE_RECOG_SESSION_START_REQ_T pc_voice_recog_session_start_req = (PC_VOICE_RECOG_SESSION_START_REQ_T)ArryToStruct(typeof(PC_VOICE_RECOG_SESSION_START_REQ_T), data);
                        logger.Debug("Receive [PC_VOICE_RECOG_SESSION_START_REQ] headset=" + ConstVariable.GetHeadSetName(pc_voice_recog_session_start_req.headset));
                        break;
                    }
                case ConstVariable.PC_VOICE_RECOG_REQ:
                    {
                        PC_VOICE_RECOG_REQ_T pc_voice_recog_req = (PC_VOICE_RECOG_REQ_T)ArryToStruct(typeof(PC_VOICE_RECOG_REQ_T), data);
                        logger.Debug("Receive [PC_VOICE_RECOG_REQ] headset=" + ConstVariable.GetHeadSetName(pc_voice_recog_req.headset));
                        break;
                    }
                case ConstVariable.PC_VOICE_RECOG_SESSION_STOP_REQ:
                    {
                        PC_VOICE_RECOG_SESSION_STOP_REQ_T pc_voice_recog_session_stop_req = (PC_VOICE_RECOG_SESSION_STOP_REQ_T)ArryToStruct(typeof(PC_VOICE_RECOG_SESSION_STOP_REQ_T), data);
                        logger.Debug("Receive [PC_VOICE_RECOG_SESSION_STOP_REQ] headset=" + ConstVariable.GetHeadSetName(pc_voice_recog_session_stop_req.headset));
                        break;
                    }
                case ConstVariable.PC_VOICE_ANNOUNCE_SESSION_STOP_REQ:
                    {
                        PC_VOICE_ANNOUNCE_SESSION_STOP_REQ_T pc_voice_announce_session_stop_req = (PC_VOICE_ANNOUNCE_SESSION_STOP_REQ_T)ArryToStruct(typeof(PC_VOICE_ANNOUNCE_SESSION_STOP_REQ_T), data);
                        logger.Debug("Receive [PC_VOICE_ANNOUNCE_SESSION_STOP_REQ] headset=" + ConstVariable.GetHeadSetName(pc_voice_announce_session_stop_req.headset));
                        break;
                    }
                case ConstVariable.PC_CALL_STATUS_CFM:
                    {
                        PC_CALL_STATUS_CFM_T pc_call_status_cfm = (PC_CALL_STATUS_CFM_T)ArryToStruct(typeof(PC_CALL_STATUS_CFM_T), data);
                        // The confirmation reports one line: its name, call status and the
                        // headsets involved.
                        logger.Debug("Receive [PC_CALL_STATUS_CFM] line_id=" + ConstVariable.GetLineName(pc_call_status_cfm.line_id) + ", status=" + Enum.GetName(typeof(CALL_STATUS), pc_call_status_cfm.status) + ", headsets=" + ConstVariable.GetHeadSetName(pc_call_status_cfm.headsets));
                        break;
                    }
                // Recognised but not handled, so these two IDs neither log nor fall into the
                // unknown-message branch. The DataHandler still receives them.
                case ConstVariable.PC_PATCH_RES:
                    {
                        break;
                    }
                case ConstVariable.PC_VOICE_ANNOUNCE_REQ:
                    {
                        break;
                    }
                default:
                    {
                        //Unknown message
                        logger.Debug("Receive [Unknown Message] messageID=" + messageId + ", Data=" + BytesToHex(data));
                        break;
                    }
            }
        }

        /// <summary>
        /// Combine data from fragment
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private byte[] CombineDataFromFragment(List<byte[]> list)
        {
            // Works in two passes. The first sums the fragment lengths so the result can be
            // allocated once at its exact size, and the second copies each fragment after the
            // previous one. An empty list yields an empty array.
            int totalLength = 0, startIndex = 0;
            //Calculate total length
            foreach (byte[] value in list)
            {
                totalLength += value.Length;
            }

            //Initial start index and data for storing data
            startIndex = 0;
            byte[] data = new byte[totalLength];

            //Contine coping data
            foreach (byte[] value in list)
            {
                // startIndex always equals the number of bytes copied so far, so fragments of 64
                // and 62 bytes land at offsets 0 and 64.
                value.CopyTo(data, startIndex);
                startIndex += value.Length;
            }

            return data;
        }

        /// <summary>
        /// Calculate message ID
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        private ushort CalculateMessageId(byte d1, byte d2)
        {
            // The value is little-endian: d1 is the low byte and d2 the high byte, so d1 = 0x34
            // and d2 = 0x12 give 0x1234. The sum cannot exceed 0xFFFF, so the cast loses nothing.
            return (ushort)((d2 << 8) + d1);
        }

        /// <summary>
        /// Prepare output data
        /// </summary>
        /// <param name="originalData"></param>
        /// <returns></returns>
        private List<byte[]> PrepareOutputData(byte[] originalData)
        {
            // Each report is exactly OutputReportLength bytes. Byte 0 is the type (2 for more to
            // follow, 1 for the last), byte 1 is a counter starting at 0, and the rest carries up
            // to OutputReportLength - 2 bytes of payload, with any unused space left as zero. This
            // is the same header HandleReceivedData reads from the device. SpecifiedDevice is read
            // on every use, so it must be non-null, which SendOutputData checks first.
            List<byte[]> outputDataList = new List<byte[]>();

            //Check input data length
            if (originalData.Length > m_usbHidPort.SpecifiedDevice.OutputReportLength - 2)
            {
                // Payload longer than one report is taken in slices of OutputReportLength - 2
                // bytes. For example, with OutputReportLength 64 and 130 bytes of payload, slices
                // start at 0, 62 and 124. They become reports of type 2 (counter 0), type 2
                // (counter 1) and type 1 (counter 2), and the last report carries 6 bytes.
                int startIndex = 0;
                // This counter is written into byte 1 of each report. As a byte, it wraps from 255
                // back to 0 in the default unchecked context.
                byte fragment = 0;
                while (startIndex < originalData.Length)
                {
                    //Initial outputData
                    byte[] outputData = new byte[m_usbHidPort.SpecifiedDevice.OutputReportLength];

                    // A slice is final when it reaches or passes the end of the data. With 124
                    // bytes and 62 bytes per report, the second slice starts at 62, and 62 + 62 =
                    // 124 meets the length. It is therefore sent as type 1 carrying a full 62
                    // bytes, and no empty trailing report is produced.
                    if (startIndex + m_usbHidPort.SpecifiedDevice.OutputReportLength - 2 >= originalData.Length)
                    {
                        // The final slice copies only the remaining bytes, so the rest of the
                        // report stays zero.
                        outputData[0] = 1; //Final HID message type
                        outputData[1] = fragment;
                        //Starting at 3rd element
                        Array.Copy(originalData, startIndex, outputData, 2, originalData.Length - startIndex);
                    }
                    else
                    {
                        // A middle slice is always full, so exactly OutputReportLength - 2 bytes
                        // are copied.
                        outputData[0] = 2; //Continue HID message type
                        outputData[1] = fragment;
                        //Starting at 3rd element
                        Array.Copy(originalData, startIndex, outputData, 2, m_usbHidPort.SpecifiedDevice.OutputReportLength - 2);
                    }

                    //Add outputData to outputDataList
                    outputDataList.Add(outputData);

                    //increase fragment & startindex
                    fragment++;
                    // Advances by a full slice even after the final report. This pushes startIndex
                    // to or past the end of the data and ends the loop.
                    startIndex = startIndex + m_usbHidPort.SpecifiedDevice.OutputReportLength - 2;
                }
            }
            else
            {
                // Payload that fits in one report, including empty payload, goes out as a single
                // final report with counter 0.
                byte[] outputData = new byte[m_usbHidPort.SpecifiedDevice.OutputReportLength];
                outputData[0] = 1;
                outputData[1] = 0;
                originalData.CopyTo(outputData, 2);

                outputDataList.Add(outputData);
            }

            return outputDataList;
        }

        /// <summary>
        /// Convert byte array to string
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ConvertByteAryToString(byte[] data)
        {
            // Bytes outside the ASCII range decode as '?'. Every NUL is removed wherever it
            // appears, not only at the end, so embedded zeros are dropped rather than ending the
            // text. A null array makes GetString throw.
            return Encoding.ASCII.GetString(data).Replace("\0", string.Empty);
        }

        /// <summary>
        /// Send output data to devices
        /// </summary>
        /// <param name="originalData"></param>
        private void SendOutputData(byte[] originalData)
        {
            // Logs the unfragmented message in lowercase hex. The line is written even when no
            // device is attached and nothing is sent.
            logger.Debug("SendOutputData data=" + String.Join(" ", originalData.Select(d => d.ToString("x2")).ToArray()));
            //Check whether USB Device Port not null
            if (m_usbHidPort.SpecifiedDevice != null)
            {
                //Send data to device blindly
                foreach (byte[] outputData in PrepareOutputData(originalData))
                {
                    // Reports go out in the order PrepareOutputData built them, which the
                    // receiving side needs to rebuild the message. Nothing is awaited between
                    // reports. Any exception thrown by SendData leaves this method and is caught
                    // by the calling send method's handler.
                    m_usbHidPort.SpecifiedDevice.SendData(outputData);
                }
            }
        }

        /// <summary>
        /// Convert bytes to hex string
        /// </summary>
        private string BytesToHex(byte[] bytes)
        {
            // Produces uppercase hex pairs, each followed by a space, trailing space included: {
            // 0x0A, 0xFF } becomes "0A FF ". The capacity given to the StringBuilder is only an
            // initial size, and the builder grows as needed, since the output takes three
            // characters per byte.
            StringBuilder hex = new StringBuilder(bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                hex.Append(bytes[i].ToString("X2"));
                hex.Append(" ");
            }

            return hex.ToString();
        }

        /// <summary>
        /// Send Ping command back to device
        /// </summary>
        void Send_PC_PING_CFM()
        {
            // Automatic reply to PC_PING_REQ. The SpecifiedDevice check skips building the
            // structure when no device is attached. Any exception is logged and swallowed, so the
            // receive path that called this is not interrupted.
            try
            {
                //Check whether HID port is available, then send data
                if (m_usbHidPort.SpecifiedDevice != null)
                {
                    // Each send method sets len to the marshalled size of its own structure type,
                    // so len covers the whole structure, header fields included. Every message
                    // this class sends carries 0x20 in src and 0x40 in dest.
                    int iLen = Marshal.SizeOf(typeof(PC_PING_CFM_T));
                    PC_PING_CFM_T tempData = new PC_PING_CFM_T();
                    tempData.src = 0x20;
                    tempData.dest = 0x40;
                    tempData.msg_id = (ushort)MESSAGE_ID.PC_PING_CFM;
                    tempData.len = (ushort)iLen;
                    // SendOutputData logs, fragments and sends these bytes. Any exception from
                    // building them or from sending lands in the catch below.
                    SendOutputData(tempData.ToBytes);
                    logger.Debug("Send [PC_PING_CFM]");
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message and details go to the log. The method returns
                // normally, so the caller gets no sign that the send failed.
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Automatic reply to PC_HS_OFFHOOK_REQ, which can also be called directly. Its result is
        /// always CMW_TRUE. Like the ping reply, it builds nothing when no device is attached.
        /// </summary>
        public void SEND_PC_HS_OFFHOOK_CFM()
        {
            try
            {
                //Check whether HID port is available, then send data
                if (m_usbHidPort.SpecifiedDevice != null)
                {
                    int iLen = Marshal.SizeOf(typeof(PC_HS_OFFHOOK_CFM_T));
                    PC_HS_OFFHOOK_CFM_T tempData = new PC_HS_OFFHOOK_CFM_T();
                    tempData.src = 0x20;
                    tempData.dest = 0x40;
                    tempData.result = BOOL.CMW_TRUE;
                    tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_OFFHOOK_CFM;
                    tempData.len = (ushort)iLen;
                    SendOutputData(tempData.ToBytes);
                    logger.Debug("Send [PC_PING_CFM]");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Asks the device for its version. The answer arrives as PC_VERSION_CFM and is decoded
        /// only into the log. From here on, the send methods do not check SpecifiedDevice
        /// themselves; they rely on SendOutputData to send nothing when it is null. A null
        /// m_usbHidPort would throw inside SendOutputData and be logged here.
        /// </summary>
        public void SEND_PC_VERSION_REQ()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VERSION_REQ_T));
                PC_VERSION_REQ_T tempData = new PC_VERSION_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VERSION_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VERSION_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// A request with no body: only the common header fields are set. Its confirmation,
        /// PC_RESET_CFM, is logged without decoding.
        /// </summary>
        public void SEND_PC_RESET_REQ()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_RESET_REQ_T));
                PC_RESET_REQ_T tempData = new PC_RESET_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_RESET_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_RESET_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns as soon as the reports are handed to the device and does not wait. The matching
        /// PC_BASE_STATUS_CFM later arrives through HandleReceivedData, is logged field by field,
        /// and reaches the caller only through DataHandler.
        /// </summary>
        public void SEND_PC_BASE_STATUS_REQ()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_BASE_STATUS_REQ_T));
                PC_BASE_STATUS_REQ_T tempData = new PC_BASE_STATUS_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_BASE_STATUS_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_BASE_STATUS_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Starts pairing with a body-less request. The answering PC_PAIR_CFM is logged with its
        /// raw result value.
        /// </summary>
        public void SEND_PC_PAIR_REQ()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_PAIR_REQ_T));
                PC_PAIR_REQ_T tempData = new PC_PAIR_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_PAIR_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_PAIR_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Body-less request whose confirmation, PC_CANCEL_PAIR_CFM, is logged without decoding.
        /// </summary>
        public void SEND_PC_CANCEL_PAIR_REQ()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_CANCEL_PAIR_REQ_T));
                PC_CANCEL_PAIR_REQ_T tempData = new PC_CANCEL_PAIR_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_CANCEL_PAIR_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_CANCEL_PAIR_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the chosen mode with poll fixed to CMW_FALSE, since no parameter sets poll. The
        /// confirmation logs the mode the device reports back.
        /// </summary>
        public void SEND_PC_MODE_REQ(MODE mode)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_MODE_REQ_T));
                PC_MODE_REQ_T tempData = new PC_MODE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_MODE_REQ;
                tempData.mode = mode;
                tempData.poll = BOOL.CMW_FALSE;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_MODE_REQ] mode=" + mode);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// lifter is always CMW_TRUE and poll always CMW_FALSE, so every call sends the same
        /// request.
        /// </summary>
        public void SEND_PC_LIFER_MODE_REQ()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_LIFTER_MODE_REQ_T));
                PC_LIFTER_MODE_REQ_T tempData = new PC_LIFTER_MODE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_LIFTER_MODE_REQ;
                tempData.lifter = BOOL.CMW_TRUE;
                tempData.poll = BOOL.CMW_FALSE;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_LIFER_MODE_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// volume is written unchanged with no range check, together with the given mode. poll is
        /// fixed to CMW_FALSE.
        /// </summary>
        public void SEND_PC_BS_MIC_VOLUME_REQ(byte volume, MODE mode)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_BS_MIC_VOLUME_REQ_T));
                PC_BS_MIC_VOLUME_REQ_T tempData = new PC_BS_MIC_VOLUME_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_BS_MIC_VOLUME_REQ;
                tempData.volume = volume;
                tempData.poll = BOOL.CMW_FALSE;
                tempData.mode = mode;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug(string.Format("Send [SEND_PC_BS_MIC_VOLUME_REQ] volume={0}, mode={1}", volume, mode));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// digit is copied into a fresh 32-byte field from index 0, so unused bytes stay zero. An
        /// array longer than 32 bytes, or a null one, makes the copy throw. That exception is
        /// caught below, so nothing is sent and only the log records it.
        /// </summary>
        public void SEND_PC_DTMF_REQ(byte[] digit)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_DTMF_REQ_T));
                PC_DTMF_REQ_T tempData = new PC_DTMF_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_DTMF_REQ;
                tempData.digit = new byte[32];
                digit.CopyTo(tempData.digit, 0);

                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_DTMF_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Body-less request; the PC_FLASH_CFM answer is logged as a BOOL result.
        /// </summary>
        public void SEND_PC_FLASH_REQ()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_FLASH_REQ_T));
                PC_FLASH_REQ_T tempData = new PC_FLASH_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_FLASH_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_FLASH_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// headSetNumber is written as given. The matching PC_HS_MUTE_CFM is logged with its result
        /// only.
        /// </summary>
        public void SEND_PC_HS_MUTE_REQ(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_MUTE_REQ_T));
                PC_HS_MUTE_REQ_T tempData = new PC_HS_MUTE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_MUTE_REQ;
                tempData.headset = headSetNumber;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_HS_MUTE_REQ] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same shape as the mute request, with the unmute message ID; headSetNumber is not
        /// checked.
        /// </summary>
        public void SEND_PC_HS_UNMUTE_REQ(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_UNMUTE_REQ_T));
                PC_HS_UNMUTE_REQ_T tempData = new PC_HS_UNMUTE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_UNMUTE_REQ;
                tempData.headset = headSetNumber;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_HS_UNMUTE_REQ] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Asks the device to step a headset's volume up; the confirmation carries only a result
        /// flag, not the new level.
        /// </summary>
        public void SEND_PC_HS_INC_VOLUME_REQ(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_INC_VOLUME_REQ_T));
                PC_HS_INC_VOLUME_REQ_T tempData = new PC_HS_INC_VOLUME_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_INC_VOLUME_REQ;
                tempData.headset = headSetNumber;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_HS_INC_VOLUME_REQ] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Step-down counterpart of the volume increase request, with the same single headset
        /// field.
        /// </summary>
        public void SEND_PC_HS_DEC_VOLUME_REQ(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_DEC_VOLUME_REQ_T));
                PC_HS_DEC_VOLUME_REQ_T tempData = new PC_HS_DEC_VOLUME_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_DEC_VOLUME_REQ;
                tempData.headset = headSetNumber;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_HS_DEC_VOLUME_REQ] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Carries no line argument. The PC_TOGGLE_LINE_CFM answer reports which line became active
        /// and which one is on hold.
        /// </summary>
        public void SEND_PC_TOGGLE_LINE_REQ()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_TOGGLE_LINE_REQ_T));
                PC_TOGGLE_LINE_REQ_T tempData = new PC_TOGGLE_LINE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_TOGGLE_LINE_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_TOGGLE_LINE_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Body-less request; the confirmation is logged with its result only.
        /// </summary>
        public void SEND_PC_JOIN_CONFERENCE_REQ()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_JOIN_CONFERENCE_REQ_T));
                PC_JOIN_CONFERENCE_REQ_T tempData = new PC_JOIN_CONFERENCE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_JOIN_CONFERENCE_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_JOIN_CONFERENCE_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// lineId is written without being checked against the lines ConstVariable.GetLineName can
        /// name.
        /// </summary>
        public void SEND_PC_DROP_LINE_REQ(byte lineId)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_DROP_LINE_REQ_T));
                PC_DROP_LINE_REQ_T tempData = new PC_DROP_LINE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_DROP_LINE_REQ;
                tempData.line_id = lineId;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_DROP_LINE_REQ] lineId=" + lineId);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The confirmation echoes a headset field, which is logged through GetHeadSetName together
        /// with the result.
        /// </summary>
        public void SEND_PC_HS_CONNECT_REQ(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_CONNECT_REQ_T));
                PC_HS_CONNECT_REQ_T tempData = new PC_HS_CONNECT_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_CONNECT_REQ;
                tempData.headset = headSetNumber;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_HS_CONNECT_REQ] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The PC_HEADSET_STATUS_CFM answer carries the headset and its status.
        /// </summary>
        public void SEND_PC_HEADSET_STATUS_REQ(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HEADSET_STATUS_REQ_T));
                PC_HEADSET_STATUS_REQ_T tempData = new PC_HEADSET_STATUS_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HEADSET_STATUS_REQ;
                tempData.headset = headSetNumber;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_HEADSET_STATUS_REQ] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// An indication sent from the PC side, with the line fixed to 1 and only the ring status
        /// varying. ProcessDataFromMessageId uses the same structure type to decode a PC_RING_IND
        /// arriving from the device.
        /// </summary>
        public void SEND_PC_RING_IND(RING_STATUS status)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_RING_IND_T));
                PC_RING_IND_T tempData = new PC_RING_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_RING_IND;
                tempData.status = status;
                tempData.line_id = 1;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug(string.Format("Send [SEND_PC_RING_IND], status={0}",status));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload with no headset argument; the headset field is not set here.
        /// </summary>
        public void SEND_PC_VOICE_ANNOUNCE_START_IND()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_ANNOUNCE_START_IND_T));
                PC_VOICE_ANNOUNCE_START_IND_T tempData = new PC_VOICE_ANNOUNCE_START_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_ANNOUNCE_START_IND;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_ANNOUNCE_START_IND]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload with no headset argument, matching the parameterless start indication above.
        /// </summary>
        public void SEND_PC_VOICE_ANNOUNCE_STOP_IND()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_ANNOUNCE_STOP_IND_T));
                PC_VOICE_ANNOUNCE_STOP_IND_T tempData = new PC_VOICE_ANNOUNCE_STOP_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_ANNOUNCE_STOP_IND;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_ANNOUNCE_STOP_IND]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// name and number are each copied into a 32-byte field, with zeros after the given bytes.
        /// Either array longer than 32 bytes makes the copy throw, so nothing is sent. The
        /// receiving side decodes this layout with ConvertByteAryToString, which drops the zero
        /// padding.
        /// </summary>
        public void SEND_PC_CALLER_ID_IND(byte[] name, byte[] number)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_CALLER_ID_IND_T));
                PC_CALLER_ID_IND_T tempData = new PC_CALLER_ID_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_CALLER_ID_IND;
                tempData.name = new byte[32];
                name.CopyTo(tempData.name, 0);

                tempData.number = new byte[32];
                number.CopyTo(tempData.number, 0);

                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_CALLER_ID_IND]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Carries only the headset; the PC_HS_ONHOOK_CFM answer is logged as a BOOL result.
        /// </summary>
        public void SEND_PC_HS_ONHOOK_REQ(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_ONHOOK_REQ_T));
                PC_HS_ONHOOK_REQ_T tempData = new PC_HS_ONHOOK_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.headset = headSetNumber;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_ONHOOK_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_HS_ONHOOK_REQ] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Asks the device to take a headset off hook. It differs from SEND_PC_HS_OFFHOOK_CFM,
        /// which answers an off-hook request coming from the device.
        /// </summary>
        public void SEND_PC_HS_OFFHOOK_REQ(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_OFFHOOK_REQ_T));
                PC_HS_OFFHOOK_REQ_T tempData = new PC_HS_OFFHOOK_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.headset = headSetNumber;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_OFFHOOK_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug(string.Format("Send [SEND_PC_HS_OFFHOOK_REQ] headSetNumber={0}", headSetNumber));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }


        /// <summary>
        /// Announces a patch with patch_size as given and a 16-byte md5 field. len is set before
        /// the copy, but a longer md5 array throws before SendOutputData runs, so no message is
        /// sent in that case.
        /// </summary>
        public void SEND_PC_PATCH_REQ(ushort patch_size, byte[] md5)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_PATCH_REQ_T));
                PC_PATCH_REQ_T tempData = new PC_PATCH_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_PATCH_REQ;
                tempData.len = (ushort)iLen;
                tempData.patch_size = patch_size;
                tempData.md5 = new byte[16];
                md5.CopyTo(tempData.md5, 0);

                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_PATCH_REQ]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends one block of patch data in a 54-byte field. len is the marshalled size minus the
        /// unused tail of that field. With 40 data bytes it is 14 less than the full size, and with
        /// 54 bytes it equals the full size. A block longer than 54 bytes makes the copy throw
        /// after len is computed, so nothing is sent.
        /// </summary>
        public void SEND_PC_PATCH_IND_T(UInt16 block_id, byte[] patch_data)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_PATCH_IND_T));
                PC_PATCH_IND_T tempData = new PC_PATCH_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_PATCH_IND;
                //Actual length - Maximum data length  + actual data length
                tempData.len = (ushort)(iLen - (54 - patch_data.Length));
                tempData.block_id = block_id;
                tempData.patch_data = new byte[54];
                patch_data.CopyTo(tempData.patch_data, 0);
                SendOutputData(tempData.ToBytes);
                logger.Debug(string.Format("Send [SEND_PC_PATCH_IND_T] block_id={0}", block_id));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Both arguments are written unchanged. The PC_HOLD_LINE_CFM answer logs the result, the
        /// headset and the named line.
        /// </summary>
        public void SEND_PC_HOLD_LINE_REQ_T(byte headset, byte line_id)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HOLD_LINE_REQ_T));
                PC_HOLD_LINE_REQ_T tempData = new PC_HOLD_LINE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.line_id = line_id;
                tempData.headset = headset;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HOLD_LINE_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug(string.Format("Send [SEND_PC_HOLD_LINE_REQ_T] headset={0}, line_id={1}", headset, line_id));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes no arguments: poll is CMW_TRUE, volume 0 and headset 2 are fixed, so every call
        /// sends the same message.
        /// </summary>
        public void SEND_PC_HS_SPK_VOLUME_REQ_T()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_SPK_VOLUME_REQ_T));
                PC_HS_SPK_VOLUME_REQ_T tempData = new PC_HS_SPK_VOLUME_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_SPK_VOLUME_REQ;
                tempData.len = (ushort)iLen;
                tempData.poll = BOOL.CMW_TRUE;
                tempData.volume = 0x00;
                tempData.headset = 0x02;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_HS_SPK_VOLUME_REQ_T]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Only line_id is set besides the header. The confirmation logs the result and the named
        /// line.
        /// </summary>
        public void SEND_PC_HOLD_LINE_RELEASE_REQ_T(byte line_id)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HOLD_LINE_RELEASE_REQ_T));
                PC_HOLD_LINE_RELEASE_REQ_T tempData = new PC_HOLD_LINE_RELEASE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.line_id = line_id;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HOLD_LINE_RELEASE_REQ;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug(string.Format("Send [SEND_PC_HOLD_LINE_RELEASE_REQ_T] line_id={0}", line_id));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Mutes a headset speaker by number; the PC_HS_SPK_MUTE_CFM answer carries only a result.
        /// </summary>
        public void SEND_PC_HS_SPK_MUTE_REQ_T(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_SPK_MUTE_REQ_T));
                PC_HS_SPK_MUTE_REQ_T tempData = new PC_HS_SPK_MUTE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_SPK_MUTE_REQ;
                tempData.headset = headSetNumber;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug(string.Format("Send [SEND_PC_HS_SPK_MUTE_REQ_T] headSetNumber={0}", headSetNumber));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unmute counterpart of the speaker mute request, with the same single headset field.
        /// </summary>
        public void SEND_PC_HS_SPK_UNMUTE_REQ_T(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_HS_SPK_UNMUTE_REQ_T));
                PC_HS_SPK_UNMUTE_REQ_T tempData = new PC_HS_SPK_UNMUTE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_HS_SPK_UNMUTE_REQ;
                tempData.headset = headSetNumber;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug(string.Format("Send [SEND_PC_HS_SPK_UNMUTE_REQ_T] headSetNumber={0}", headSetNumber));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// flag becomes ringer_mute directly. The confirmation logs both a result and the
        /// ringer_mute value the device reports.
        /// </summary>
        public void SEND_PC_RINGER_MUTE_REQ_T(BOOL flag)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_RINGER_MUTE_REQ_T));
                PC_RINGER_MUTE_REQ_T tempData = new PC_RINGER_MUTE_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_RINGER_MUTE_REQ;
                tempData.ringer_mute = flag;
                tempData.len = (ushort)iLen;
                SendOutputData(tempData.ToBytes);
                logger.Debug(string.Format("Send [SEND_PC_RINGER_MUTE_REQ_T] flag={0}", flag));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Each argument maps to one field. dial_type goes to dial_mode and second_call_alter_type
        /// to sec_alert, and nothing is range-checked. The PC_SETTINGS_CFM answer carries only a
        /// result.
        /// </summary>
        public void SEND_PC_SETTINGS_REQ_T(byte headSetNumber, BOOL low_alert, BOOL mute_alert, byte range,
                        byte ringer_tone, byte ringer_volume, DIAL_TYPE dial_type, SECOND_CALL_ALERT_TYPE second_call_alter_type)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_SETTINGS_REQ_T));
                PC_SETTINGS_REQ_T tempData = new PC_SETTINGS_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_SETTINGS_REQ;
                tempData.len = (ushort)iLen;
                tempData.headset = headSetNumber;
                tempData.low_alert = low_alert;
                tempData.mute_alert = mute_alert;
                tempData.range = range;
                tempData.ringer_tone = ringer_tone;
                tempData.ringer_volume = ringer_volume;
                tempData.dial_mode = dial_type;
                tempData.sec_alert = second_call_alter_type;
                SendOutputData(tempData.ToBytes);
                logger.DebugFormat(string.Format("Send [SEND_PC_SETTINGS_REQ_T] headSetNumber={0}, low_alert={1}, mute_alert={2}, range={3}, ringer_tone={4}, ringer_volume={5}, dial_type={6}, second_call_alter_type={7}", headSetNumber, low_alert, mute_alert, range, ringer_tone, ringer_volume, dial_type, second_call_alter_type));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Always confirms with CMW_TRUE. ProcessDataFromMessageId logs
        /// PC_VOICE_RECOG_SESSION_START_REQ but does not call this method, so the caller decides
        /// when to send it.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_SESSION_START_CFM()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_RECOG_SESSION_START_CFM_T));
                PC_VOICE_RECOG_SESSION_START_CFM_T tempData = new PC_VOICE_RECOG_SESSION_START_CFM_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_CFM;
                tempData.len = (ushort)iLen;
                tempData.result = BOOL.CMW_TRUE;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_RECOG_SESSION_START_CFM]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Always confirms with CMW_TRUE. An incoming PC_VOICE_RECOG_REQ is only logged, so this
        /// method is not sent automatically.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_CFM()
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_RECOG_CFM_T));
                PC_VOICE_RECOG_CFM_T tempData = new PC_VOICE_RECOG_CFM_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_RECOG_CFM;
                tempData.len = (ushort)iLen;
                tempData.result = BOOL.CMW_TRUE;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_RECOG_CFM]");
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Indicates to the device that a recognition session on the given headset has stopped.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_SESSION_STOP_IND(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_RECOG_SESSION_STOP_IND_T));
                PC_VOICE_RECOG_SESSION_STOP_IND_T tempData = new PC_VOICE_RECOG_SESSION_STOP_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_IND;
                tempData.len = (ushort)iLen;
                tempData.headset = headSetNumber;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_RECOG_SESSION_STOP_IND] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Session-level start indication for voice announce, carrying the headset number.
        /// </summary>
        public void SEND_PC_VOICE_ANNOUNCE_SESSION_START_IND(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_ANNOUNCE_SESSION_START_IND_T));
                PC_VOICE_ANNOUNCE_SESSION_START_IND_T tempData = new PC_VOICE_ANNOUNCE_SESSION_START_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_ANNOUNCE_SESSION_START_IND;
                tempData.len = (ushort)iLen;
                tempData.headset = headSetNumber;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_ANNOUNCE_SESSION_START_IND] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload of the parameterless start indication that also sets headset.
        /// </summary>
        public void SEND_PC_VOICE_ANNOUNCE_START_IND(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_ANNOUNCE_START_IND_T));
                PC_VOICE_ANNOUNCE_START_IND_T tempData = new PC_VOICE_ANNOUNCE_START_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_ANNOUNCE_START_IND;
                tempData.len = (ushort)iLen;
                tempData.headset = headSetNumber;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_ANNOUNCE_START_IND] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload of the parameterless stop indication that also sets headset.
        /// </summary>
        public void SEND_PC_VOICE_ANNOUNCE_STOP_IND(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_ANNOUNCE_STOP_IND_T));
                PC_VOICE_ANNOUNCE_STOP_IND_T tempData = new PC_VOICE_ANNOUNCE_STOP_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_ANNOUNCE_STOP_IND;
                tempData.len = (ushort)iLen;
                tempData.headset = headSetNumber;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_ANNOUNCE_STOP_IND] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Start indication for voice recognition on one headset, with no result field.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_START_IND(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_RECOG_START_IND_T));
                PC_VOICE_RECOG_START_IND_T tempData = new PC_VOICE_RECOG_START_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_RECOG_START_IND;
                tempData.len = (ushort)iLen;
                tempData.headset = headSetNumber;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_RECOG_START_IND] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Stop counterpart of the recognition start indication, with the same single headset
        /// field.
        /// </summary>
        public void SEND_PC_VOICE_RECOG_STOP_IND(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_RECOG_STOP_IND_T));
                PC_VOICE_RECOG_STOP_IND_T tempData = new PC_VOICE_RECOG_STOP_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_RECOG_STOP_IND;
                tempData.len = (ushort)iLen;
                tempData.headset = headSetNumber;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_RECOG_STOP_IND] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The device can send PC_VOICE_ANNOUNCE_SESSION_STOP_REQ, which is only logged on receipt.
        /// This is the indication sent from the PC side.
        /// </summary>
        public void SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND(byte headSetNumber)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_VOICE_ANNOUNCE_SESSION_STOP_IND_T));
                PC_VOICE_ANNOUNCE_SESSION_STOP_IND_T tempData = new PC_VOICE_ANNOUNCE_SESSION_STOP_IND_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_VOICE_ANNOUNCE_SESSION_STOP_IND;
                tempData.len = (ushort)iLen;
                tempData.headset = headSetNumber;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_VOICE_ANNOUNCE_SESSION_STOP_IND] headSetNumber=" + headSetNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Asks for one line's state. The PC_CALL_STATUS_CFM answer reports that line's call status
        /// and the headsets involved.
        /// </summary>
        public void SEND_PC_CALL_STATUS_REQ(byte lineId)
        {
            try
            {
                int iLen = Marshal.SizeOf(typeof(PC_CALL_STATUS_REQ_T));
                PC_CALL_STATUS_REQ_T tempData = new PC_CALL_STATUS_REQ_T();
                tempData.src = 0x20;
                tempData.dest = 0x40;
                tempData.msg_id = (ushort)MESSAGE_ID.PC_CALL_STATUS_REQ;
                tempData.len = (ushort)iLen;
                tempData.line_id = lineId;
                SendOutputData(tempData.ToBytes);
                logger.Debug("Send [SEND_PC_CALL_STATUS_REQ] lineId=" + lineId);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

    }
}
