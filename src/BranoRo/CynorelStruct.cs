/*
 * Defines the binary messages exchanged with the base as packed C# structs, and turns the outgoing
 * ones into raw bytes. Each send-side struct's ToBytes boxes the struct and passes it to
 * MessageBytes.Of. That method has the interop marshaller lay the fields out in unmanaged memory,
 * then copies them into a new array. Receive-side structs have no ToBytes; all they contribute is
 * their layout. Sequential layout with Pack = 1 makes field order and width the whole wire format,
 * so the header always fills offsets 0 to 5 and the payload starts at offset 6.
 */
using System.Runtime.InteropServices;

namespace BranoRo
{
    // The messages exchanged with the base. Every one starts with the same header (src, dest,
    // msg_id, len); the fields follow in the order the base lays them out, packed to the byte.

    internal static class MessageBytes
    {
        /// <summary>
        /// The marshalled bytes of a message struct, as they go to the base.
        /// </summary>
        public static byte[] Of(object message)
        {
            // Marshal.SizeOf gives the unmanaged size and counts each ByValArray at its SizeConst,
            // not at the managed array's length. For PC_DTMF_REQ_T that is 1 + 1 + 2 + 2 + 32 = 38
            // bytes; for a header-only struct such as PC_PING_CFM_T it is 6.
            int size = Marshal.SizeOf(message);
            byte[] bytes = new byte[size];
            // This scratch buffer sits outside the managed heap and is owned by this method alone,
            // so it has to be released on every path. The finally block below does that, including
            // when marshalling throws.
            System.IntPtr buf = Marshal.AllocHGlobal(size);
            try
            {
                // fDeleteOld is false because the buffer has just been allocated and holds nothing
                // marshalled earlier, so there are no prior contents to destroy.
                Marshal.StructureToPtr(message, buf, false);
                // Exactly size bytes are copied, so the result has no trailer. Multi-byte fields
                // such as msg_id and len come out in the machine's native byte order, which is low
                // byte first on x86 and x64.
                Marshal.Copy(buf, bytes, 0, size);
            }
            finally
            {
                // This runs whether or not StructureToPtr succeeded, so a failed conversion leaks
                // no unmanaged memory. The exception still reaches the caller.
                Marshal.FreeHGlobal(buf);
            }
            // Every call returns a newly allocated array that nothing else refers to, so the
            // caller may change or keep it freely.
            return bytes;
        }
    }

    // Sent to the base.

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PING_CFM_T
    {
        /// <summary>
        /// Header fields are copied exactly as they stand. The sender must set src, dest, msg_id
        /// and len before reading ToBytes, because a default struct marshals all four as zero.
        /// </summary>
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;

        /// <summary>
        /// Each read allocates a new array and a new unmanaged buffer, so read it once per send.
        /// Passing this to an object parameter boxes a copy, so later changes to the struct never
        /// alter bytes already taken.
        /// </summary>
        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VERSION_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_RESET_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BASE_STATUS_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PAIR_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CANCEL_PAIR_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_FLASH_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_TOGGLE_LINE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_JOIN_CONFERENCE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_OFFHOOK_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// This struct is sent to the base despite its CFM name, as are PC_PING_CFM_T and the voice
        /// IND and CFM structs further down. Direction follows the section each struct sits in and
        /// whether it has ToBytes, not the name suffix.
        /// </summary>
        public BOOL result;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_MODE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// The widths of MODE and BOOL come from their own type declarations. Changing either one
        /// moves poll and changes the total message size.
        /// </summary>
        public MODE mode;
        public BOOL poll;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_LIFTER_MODE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL lifter;
        public BOOL poll;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BS_MIC_VOLUME_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// The order here is volume, poll, mode, which differs from PC_MODE_REQ_T, and it must be
        /// kept. Sequential layout emits fields in declaration order, so reordering them to match
        /// other structs changes the bytes sent.
        /// </summary>
        public byte volume;
        public BOOL poll;
        public MODE mode;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_DTMF_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// ByValArray fixes digit at 32 bytes, offsets 6 to 37. The message size comes from
        /// SizeConst, not from the array the caller assigns.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] digit;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_MUTE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// The one payload byte sits at offset 6, for 7 bytes in all. Without Pack = 1 the
        /// marshaller would round the size up to 8 to keep the ushort header fields aligned, and
        /// one extra trailing byte would go out.
        /// </summary>
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_UNMUTE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    /// <summary>
    /// This has the same 7-byte shape as the mute and unmute requests above and the headset structs
    /// below it. Because their layouts are identical, only header values such as msg_id can tell
    /// them apart on the wire.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_INC_VOLUME_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_DEC_VOLUME_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_CONNECT_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HEADSET_STATUS_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_ONHOOK_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_OFFHOOK_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_SPK_MUTE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_SPK_UNMUTE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    /// <summary>
    /// This indication is sent to the base. It and the other voice-announce and voice-recognition
    /// IND structs that follow share the 7-byte header-plus-headset layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_ANNOUNCE_START_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_ANNOUNCE_STOP_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_ANNOUNCE_SESSION_START_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_ANNOUNCE_SESSION_STOP_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_START_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_STOP_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_SESSION_STOP_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_DROP_LINE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// line_id occupies offset 6, the same slot that headset takes in the structs above. Using
        /// the wrong struct for a message would still produce 7 well-formed bytes, so only the
        /// choice of type keeps the meaning right.
        /// </summary>
        public byte line_id;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HOLD_LINE_RELEASE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_STATUS_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HOLD_LINE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// headset comes first at offset 6 and line_id at offset 7, for 8 bytes in all.
        /// PC_HOLD_LINE_CFM_T, in the received section, puts result first and then headset and
        /// line_id.
        /// </summary>
        public byte headset;
        public byte line_id;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_RING_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte line_id;
        /// <summary>
        /// status follows line_id directly with no padding, and its width comes from the
        /// RING_STATUS declaration.
        /// </summary>
        public RING_STATUS status;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALLER_ID_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// name and number are each fixed at 32 bytes: name spans offsets 6 to 37 and number spans
        /// 38 to 69, 70 bytes in total. PC_CALL_WAITING_IND_T in the received section uses the same
        /// layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PATCH_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// patch_size occupies offsets 6 and 7, so it cannot exceed 65535. md5 follows at offsets 8
        /// to 23, 16 bytes, which is the length of an MD5 digest, for 24 bytes in all.
        /// </summary>
        public ushort patch_size;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] md5;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PATCH_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// block_id occupies offsets 6 and 7, and patch_data always sends all 54 bytes at offsets 8
        /// to 61, so each message is 62 bytes. If a 1000-byte patch is cut into 54-byte blocks, it
        /// needs 19 of them, and the last carries 1000 - 18 * 54 = 28 real bytes inside the full
        /// field.
        /// </summary>
        public ushort block_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 54)]
        public byte[] patch_data;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_SPK_VOLUME_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// Here poll comes first, then volume and headset, whereas PC_HS_SPK_VOLUME_CFM_T uses
        /// result, headset, volume. Each order has to stay as declared because the two messages are
        /// laid out differently.
        /// </summary>
        public BOOL poll;
        public byte volume;
        public byte headset;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_RINGER_MUTE_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL ringer_mute;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SETTINGS_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// There are eight payload fields in a fixed order: headset, two BOOL alerts, three plain
        /// bytes, then the dial and second-call-alert enums. Nothing here limits range, ringer_tone
        /// or ringer_volume, so any byte value passes through.
        /// </summary>
        public byte headset;
        public BOOL low_alert;
        public BOOL mute_alert;
        public byte range;
        public byte ringer_tone;
        public byte ringer_volume;
        public DIAL_TYPE dial_mode;
        public SECOND_CALL_ALERT_TYPE sec_alert;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_SESSION_START_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;

        public byte[] ToBytes
        {
            get { return MessageBytes.Of(this); }
        }
    }

    // Received from the base.

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VERSION_CFM_T
    {
        /// <summary>
        /// The three 16-byte fields sit at offsets 6, 22 and 38, so the message is 54 bytes. The
        /// layout defines no terminator or encoding, so whatever turns these bytes into text has to
        /// decide how to treat unused trailing bytes.
        /// </summary>
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] model;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] sw_ver;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] patch_ver;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BASE_STATUS_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// The fields and their order match PC_BASE_STATUS_IND_T exactly, so the two structs read
        /// the same bytes. A change to one must be made to the other too, or one of them will
        /// misread.
        /// </summary>
        public BASE_STATUS bs_status;
        public byte paired_headsets;
        public MODE mode;
        public BOOL lifter;
        public byte mic_muted_headsets;
        /// <summary>
        /// Only two per-headset speaker volumes have fields, so this message can report at most two
        /// headsets' speaker levels.
        /// </summary>
        public byte headset1_spk_vol;
        public byte headset2_spk_vol;
        public byte bs_pstn_mic_vol;
        public byte bs_rhl_mic_vol;
        public byte bs_usb_mic_vol;
        public byte spk_muted_headsets;
        public BOOL pstn_line_available;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BASE_STATUS_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BASE_STATUS bs_status;
        public byte paired_headsets;
        public MODE mode;
        public BOOL lifter;
        public byte mic_muted_headsets;
        public byte headset1_spk_vol;
        public byte headset2_spk_vol;
        public byte bs_pstn_mic_vol;
        public byte bs_rhl_mic_vol;
        public byte bs_usb_mic_vol;
        public byte spk_muted_headsets;
        public BOOL pstn_line_available;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PAIR_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// The payload is a single BOOL result. The structs that follow, up to
        /// PC_PATCH_FINISH_IND_T, share this exact shape, so on the wire only header values
        /// distinguish them.
        /// </summary>
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_DTMF_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_FLASH_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_MUTE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_UNMUTE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_INC_VOLUME_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_DEC_VOLUME_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_JOIN_CONFERENCE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_DROP_LINE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_ONHOOK_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PATCH_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_SPK_MUTE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_SPK_UNMUTE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_SETTINGS_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PATCH_FINISH_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_MODE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// The payload is just the mode. The poll flag sent in PC_MODE_REQ_T has no counterpart
        /// here.
        /// </summary>
        public MODE mode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_LIFTER_MODE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL lifter;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_BS_MIC_VOLUME_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte volume;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_TOGGLE_LINE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        /// <summary>
        /// The two line id bytes follow result directly, and Pack = 1 keeps padding out of the
        /// layout.
        /// </summary>
        public byte active_line_id;
        public byte hold_line_id;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_CONNECT_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte headset;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HEADSET_STATUS_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;
        /// <summary>
        /// This struct has the same field order as PC_HEADSET_STATUS_IND_T, so the confirmation and
        /// the indication map the same bytes.
        /// </summary>
        public HEADSET_STATUS hs_status;
        public BATT_STATUS batt_status;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HEADSET_STATUS_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;
        public HEADSET_STATUS hs_status;
        public BATT_STATUS batt_status;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_STATUS_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// There are four fixed slots, each a line id, a CALL_STATUS and an hdsinv byte. They are
        /// declared as separate fields so that they marshal inline. A reader has to examine all
        /// four, since nothing in the layout marks which slots are in use.
        /// </summary>
        public byte line_id0;
        public CALL_STATUS status0;
        public byte hdsinv0;
        public byte line_id1;
        public CALL_STATUS status1;
        public byte hdsinv1;
        public byte line_id2;
        public CALL_STATUS status2;
        public byte hdsinv2;
        public byte line_id3;
        public CALL_STATUS status3;
        public byte hdsinv3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_STATUS_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// Unlike the indication above, this struct reports a single line, with one status and one
        /// headsets byte.
        /// </summary>
        public byte line_id;
        public CALL_STATUS status;
        public byte headsets;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_CALL_WAITING_IND_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] number;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HOLD_LINE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte headset;
        public byte line_id;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HS_SPK_VOLUME_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// result, headset, volume is the reverse of the request's volume-then-headset order, so
        /// each field has to be read from its own offset.
        /// </summary>
        public BOOL result;
        public byte headset;
        public byte volume;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_HOLD_LINE_RELEASE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        public byte line_id;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_RINGER_MUTE_CFM_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public BOOL result;
        /// <summary>
        /// This struct carries both an outcome and the resulting ringer_mute state, two values laid
        /// out back to back.
        /// </summary>
        public BOOL ringer_mute;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_PATCH_RES_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// block_id has the same ushort type and the same offset 6 as in PC_PATCH_IND_T, and result
        /// follows it.
        /// </summary>
        public ushort block_id;
        public BOOL result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_SESSION_START_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        /// <summary>
        /// Although named requests, these structs sit in the received section and have no ToBytes.
        /// Each is a header plus one headset byte at offset 6, 7 bytes in all.
        /// </summary>
        public byte headset;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_RECOG_SESSION_STOP_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PC_VOICE_ANNOUNCE_SESSION_STOP_REQ_T
    {
        public byte src;
        public byte dest;
        public ushort msg_id;
        public ushort len;
        public byte headset;
    }
}
