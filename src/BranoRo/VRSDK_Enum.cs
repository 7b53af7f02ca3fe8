/*
 * Byte-backed codes for battery, headset, base, call and dial states, so each value converts to
 * and from a single byte.
 */
namespace BranoRo
{
    public enum BATT_STATUS : byte
    {
        FULL_BATT = 1,
        NORMAL_BATT = 2,
        LOW_BATT = 3,
        NORMAL_BATT_1 = 4,
    }

    public enum HEADSET_STATUS : byte
    {
        IDLE = 1,
        CHARGING = 2
    }

    public enum BASE_STATUS : byte
    {
        BS_PAIRING = 1,
        BS_IDLE = 2,
        BS_ACTIVE = 3
    };

    /// <summary>
    /// Only LINE_FREE is fixed; the rest count on from it, so LINE_HDS_CONF is 6.
    /// </summary>
    public enum CALL_STATUS : byte
    {
        LINE_FREE = 1,
        LINE_RINGING,
        LINE_CONNECTED,
        LINE_PARK,
        LINE_CONF,
        LINE_HDS_CONF
    };

    public enum DIAL_TYPE : byte
    {
        TONE = 1,
        PULSE
    };

    public enum BOOL : byte
    {
        CMW_FALSE = 0,
        CMW_TRUE = 1
    };
}
