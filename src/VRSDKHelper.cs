/*
 * Enums for voice recognition actions, phone log filters and panel states.
 */
using System;
using VelvoNix.Common;

namespace VelvoNix
{
    #region Enum

    /// <summary>
    /// Has no access modifier, so it is internal to this assembly.
    /// </summary>
    enum VR_Action_Type
    {
        None = 0,
        ActionCancel,
        Redial,
        ChangeToPcMode,
        ChangeToPhoneMode,
        PhoneCall,
        AnswerIncomingCall,
        MuteIncomingCall,
        DeclineIncomingCall,
        WhoIsCalling,
        AnswerButtonClicked,
        MuteButtonClicked,
        ImRinging,
        ImControlCallStarted,
        ImControlCallOut,
        IncomingImControlExpired,
        IncomingImControlRefused

    }

    public enum PhoneLogMode : byte
    {
        /// <summary>
        /// ALL is 3 while IN, OUT and MISSED count on from 0 to 2, so ALL comes after the three.
        /// </summary>
        ALL = 0x03,
        IN = 0x00,
        OUT,
        MISSED

    }

    public enum PanelState
    {
        Hide,
        MessagePanelNoneButton,
        MessagePanelOKButton,
        AskIfImportFromOutlook,
        AskIfDeleteContact,
        AskIfCoverConflictNode,
        ShowImportingOutlook,
        ShowAddPanel,
        ShowUpdatePanel
    }
    #endregion
}
