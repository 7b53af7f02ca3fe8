/*
 * Defines two plain data holders with public mutable fields. IncomingObj holds a caller's name,
 * number and type; StatusCollection holds the call, line, headset, volume and voice-prompt state.
 * StatusCollection has no methods besides its constructor, so every reader and writer shares the
 * same instance fields directly, and no access is synchronized here. The constructor creates the
 * lists and dictionaries and sets a few non-default starting values; fields it skips keep the
 * language defaults.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using BranoRo;
using System.Runtime.InteropServices;

namespace VelvoNix
{
    internal class IncomingObj
    {
        public string CallerName;
        public string CallNumber;
        public string CallerType;

        /// <summary>
        /// All three strings start empty rather than null.
        /// </summary>
        public IncomingObj()
        {
            CallerName = String.Empty;
            CallNumber = String.Empty;
            CallerType = String.Empty;
        }
    }

    internal class StatusCollection
    {

        #region Volume vars

        /// <summary>
        /// Volumes start at zero; the constructor sets them explicitly, matching the byte default.
        /// </summary>
        public byte m_currentHeadsetVolume;
        public byte m_currentMicVolume;

        #endregion

        #region HeadSet vars

        public byte m_lastHeadsetId;
        /// <summary>
        /// The current headset id starts at 1 while the last id keeps the default 0, so the two
        /// differ on a new instance.
        /// </summary>
        public byte m_currentHeadsetId;

        #endregion

        public bool m_isThreadWorking;

        public bool m_isPSTNLineConnected;
        public bool m_isPCLineConnected;

        public bool m_hasIncomingCall;
        public bool IsStopPlayRinnger;

        public bool IsStopSendPCMODEREQ;

        public bool m_isHeadsetConnectedToBaseForVoiceAnnouceSession;

        /// <summary>
        /// Typed as object lists, so entries can be of any type and need casting when read.
        /// </summary>
        public List<object> m_IncomingOrderList;

        public object m_CurrentActiveLine;
        public object m_lastActiveLineWhenToggledByBase;
        public object m_delayToProcessImControl;

        public bool m_hasPSTNLine_Park;
        public bool m_hasPCLine_Park;

        public bool m_ShowCallEnd;
        public bool m_isCountingCallDuration;
        public int m_duration;
        public int m_wholeDuration;

        public bool m_allowToggle;

        /// <summary>
        /// Created in the constructor, so it is never null on a new instance.
        /// </summary>
        public PC_BASE_STATUS_CFM_T m_baseStatus;

        public bool m_IsRinging;

        public bool m_isHeadSetLeaveBase;

        public bool m_AllowAutoCall;

        public bool m_hasSetDefaultMode;

        /// <summary>
        /// Strings not set in the constructor, such as this one, the voice caller fields and
        /// FirstCallerName, start as null rather than empty.
        /// </summary>
        public string m_PSTN_CALLING_TO_STRING;

        public bool m_FlashAfterToggle;
        public bool m_ToggledBySoftware;

        public bool m_isLifterMode;

        public bool m_isTwoHeadsetOn;

        public bool m_hasCallWaiting;

        public bool m_IM_HasStarted;

        public bool m_isLiveDial;

        public bool m_offHookAfterModeChanged;

        public bool m_skip_PC_CALL_STATUS_IND;
        public bool m_skip_PC_CALL_STATUS_IND2;

        public bool m_skip_VR_Action;

        public VR_Action_Type m_VoiceActionType;
        public string m_vrCallerName;
        public string m_vrCallerType;

        public Dictionary<string, string> m_PendingCallerName;

        public bool m_isVR_Connected;

        public bool m_isVA_Announce_Session_Cmd_Sent;

        public bool m_should_Announce_CallerId;
        public bool m_isVA_Announce_Broken;

        public bool AllowVAVROnSkypeLyncInComing;

        public bool SayCallConnected;

        public string m_IM_Control_CallerName;

        public List<object> m_startedSkypeCallList;
        public List<object> m_startedLyncCallList;

        /// <summary>
        /// To suspned building conversation window while PC being destoryed.
        /// </summary>
        public bool SuspendPcLineHandling;

        /// <summary>
        /// Double check if balloon tips has been shown when incoming 
        /// </summary>
        public bool HasShownBalloonTip;

        /// <summary>
        /// Holds DateTime.MinValue until something assigns it.
        /// </summary>
        public DateTime OffHookTime;

        public int MissedCallNumber;

        /// <summary>
        /// 记录来电者的姓名和号码
        /// </summary>
        public Dictionary<string, string> m_recentHistoryDictionary;

        public bool SayCallFromWhomOnce;

        public string FirstCallerName;

        public string FirstCallerNumberType;

        public bool IsHaveCall;

        /// <summary>
        /// Win32 call from user32 that asks Windows to bring the given window to the foreground and
        /// returns whether it succeeded.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        public StatusCollection()
        {

            m_IM_Control_CallerName = String.Empty;

            AllowVAVROnSkypeLyncInComing = true;
            // These two flags start true; every other bool field keeps the default false.
            m_isHeadSetLeaveBase = true;
            m_currentHeadsetVolume = 0x00;
            m_currentMicVolume = 0x00;

            m_currentHeadsetId = 1;

            m_baseStatus = new PC_BASE_STATUS_CFM_T();

            m_IncomingOrderList = new List<object>();

            m_startedSkypeCallList = new List<object>();
            m_startedLyncCallList = new List<object>();
            m_PendingCallerName = new Dictionary<string, string>();

            SuspendPcLineHandling = false;

            m_recentHistoryDictionary = new Dictionary<string, string>();

            IsHaveCall = false;
        }
    }
}
