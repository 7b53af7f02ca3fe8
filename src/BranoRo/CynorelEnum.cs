/*
 * Declares the enums for messages between the PC and the base station: message identifiers,
 * operating mode, ring status and second-call alert type. Every member's number comes from its
 * position, so inserting, removing or reordering a member changes the values of all members after
 * it.
 */
namespace BranoRo
{
    // Message ID enum

    public enum MESSAGE_ID
    {
        /// <summary>
        /// ACK starts the numbering at 1, so NAK is 2, PC_PING_REQ is 3 and PC_PING_CFM is 4. Each
        /// later member without an explicit value is one more than the member before it.
        /// </summary>
        ACK = 0x01,
        NAK,

        /* Base command */

        PC_PING_REQ,
        PC_PING_CFM,

        PC_VERSION_REQ,
        PC_VERSION_CFM,

        PC_RESET_REQ,
        PC_RESET_CFM, // Response only if failed

        PC_READ_RAM_REQ,
        PC_READ_RAM_CFM,

        PC_SET_RAM_REQ,
        PC_SET_RAM_CFM,

        PC_BASE_STATUS_REQ,
        PC_BASE_STATUS_CFM,
        /// <summary>
        /// This indication has no matching confirm, so it breaks the request/confirm alternation.
        /// Requests before it are odd (PC_BASE_STATUS_REQ is 13), but PC_PAIR_REQ becomes 16, so no
        /// rule can tell requests from confirms by parity.
        /// </summary>
        PC_BASE_STATUS_IND,
        PC_PAIR_REQ,
        PC_PAIR_CFM,
        PC_CANCEL_PAIR_REQ,
        PC_CANCEL_PAIR_CFM,

        PC_MODE_REQ,
        PC_MODE_CFM,

        PC_LIFTER_MODE_REQ,
        PC_LIFTER_MODE_CFM,

        PC_BS_MIC_VOLUME_REQ,
        PC_BS_MIC_VOLUME_CFM,

        PC_BS_SPK_VOLUME_REQ,
        PC_BS_SPK_VOLUME_CFM,

        PC_RING_IND,
        PC_CALLER_ID_IND,
        PC_CALL_WAITING_IND,

        PC_CALL_STATUS_REQ,
        PC_CALL_STATUS_CFM,
        PC_CALL_STATUS_IND,

        PC_HS_OFFHOOK_REQ,
        PC_HS_OFFHOOK_CFM,

        PC_HS_ONHOOK_REQ,
        PC_HS_ONHOOK_CFM,

        PC_DTMF_REQ,
        PC_DTMF_CFM,

        PC_FLASH_REQ,
        PC_FLASH_CFM,

        PC_HS_MUTE_REQ,
        PC_HS_MUTE_CFM,

        PC_HS_UNMUTE_REQ,
        PC_HS_UNMUTE_CFM,

        PC_HS_INC_VOLUME_REQ,
        PC_HS_INC_VOLUME_CFM,

        PC_HS_DEC_VOLUME_REQ,
        PC_HS_DEC_VOLUME_CFM,

        PC_TOGGLE_LINE_REQ,
        PC_TOGGLE_LINE_CFM,

        PC_DROP_LINE_REQ,
        PC_DROP_LINE_CFM,

        PC_JOIN_CONFERENCE_REQ,
        PC_JOIN_CONFERENCE_CFM,

        PC_KEY_PRESS_REQ,
        PC_KEY_PRESS_CFM,

        PC_KEY_JUST_HELD_REQ,
        PC_KEY_JUST_HELD_CFM,

        PC_BASE_POWERUP_IND,

        PC_PATCH_REQ,
        PC_PATCH_CFM,
        PC_PATCH_IND, // Asynchronous to host
        PC_PATCH_RES, // Sending patch commands (test only)
        PC_PATCH_FINISH_IND, // Finish patch downloading and execution

        /* Voice Assistance */

        PC_VOICE_ANNOUNCE_START_IND,
        PC_VOICE_ANNOUNCE_STOP_IND,

        PC_VOICE_RECOG_REQ,
        PC_VOICE_RECOG_CFM,
        PC_VOICE_RECOG_START_IND,
        PC_VOICE_RECOG_STOP_IND,

        PC_HS_CONNECT_REQ, // For OTA
        PC_HS_CONNECT_CFM, // For OTA

        PC_HEADSET_STATUS_REQ,
        PC_HEADSET_STATUS_CFM,

        PC_HOLD_LINE_REQ,
        PC_HOLD_LINE_CFM,

        PC_HS_SPK_VOLUME_REQ,
        PC_HS_SPK_VOLUME_CFM,

        PC_HOLD_LINE_RELEASE_REQ,
        PC_HOLD_LINE_RELEASE_CFM,

        PC_HS_SPK_MUTE_REQ,
        PC_HS_SPK_MUTE_CFM,

        PC_HS_SPK_UNMUTE_REQ,
        PC_HS_SPK_UNMUTE_CFM,

        PC_RINGER_MUTE_REQ, // PC "Mute" action after ring, enters "ringing mute" state automatically
        PC_RINGER_MUTE_CFM,

        PC_FLASH_IND, // Asynchronous

        PC_KEY_IND, // Base Station notifies PC for Handset key press/release

        PC_VOICE_ANNOUNCE_SESSION_START_IND,
        PC_VOICE_ANNOUNCE_SESSION_STOP_IND,
        PC_VOICE_ANNOUNCE_SESSION_STOP_REQ,
        PC_VOICE_ANNOUNCE_SESSION_STOP_CFM,

        PC_VOICE_RECOG_SESSION_START_REQ,
        PC_VOICE_RECOG_SESSION_START_CFM,
        PC_VOICE_RECOG_SESSION_STOP_REQ,
        PC_VOICE_RECOG_SESSION_STOP_CFM,

        PC_VOICE_RECOG_SESSION_STOP_IND,

        PC_HEADSET_STATUS_IND, // Asynchronous

        PC_SETTINGS_REQ,
        PC_SETTINGS_CFM,
        PC_CALL_BACK_RING_IND,

        PC_WB_CALL_REQ,
        PC_WB_CALL_CFM,

        /// <summary>
        /// Its value is one more than PC_WB_CALL_CFM. Since numbering starts at 1, this equals the
        /// number of real message members plus one, not the count itself.
        /// </summary>
        TOTAL_NUM_OF_PC_MSG
    }

    // Mode ENUM

    public enum MODE : byte
    {
        /// <summary>
        /// The enum is byte-backed and starts at 1, so LIFTER is 2, USB_PSTN is 3 and USB_LIFTER is
        /// 4. Zero names no member, so default(MODE) is not a named mode.
        /// </summary>
        PSTN = 0x01,
        LIFTER,
        USB_PSTN,
        USB_LIFTER
    }

    // RING_STATUS ENUM

    public enum RING_STATUS : byte
    {
        /// <summary>
        /// Values run from 1 to 3, so zero is again outside the named set.
        /// </summary>
        RING_ON = 0x01,
        RING_OFF,
        RING_EXPIRE  // Ring Back
    }

    public enum SECOND_CALL_ALERT_TYPE : byte
    {
        /// <summary>
        /// ONCE is 2 and DISABLE is 3, so turning the alert off is a named value rather than zero.
        /// </summary>
        CONTINUOUS = 0x01,
        ONCE,
        DISABLE
    }
}
