/*
 * Main window of a headset telephony application. The constructor subscribes this form's handlers
 * to events from the USB controller, the call log, the phone book, the landline popup, the three
 * IM call controls and the voice recognition form. HID traffic reaches the USB port through
 * WndProc, is moved onto the UI thread in m_usbHidHandle_OnDataRecieved, and is passed to
 * m_controller, whose DataHandler event is subscribed to UpdateValues. Call and line state shared
 * by all handlers lives in m_statusCollection, which ResetToDefaultMode reads to pick the mode
 * request. The landline ringer is a DirectSound buffer that is rebuilt only when the playback
 * device setting changes.
 */
using log4net;
using Microsoft.DirectX.DirectSound;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using File = System.IO.File;

using VelvoNix.ButtonCtrl;
using VelvoNix.Common;
using VelvoNix.ImControl;
using VelvoNix.Properties;
using VelvoNix.Skype;
using VelvoNix.SettingControl;
using VelvoNix.VRControl;

using BranoRo;
using Label = System.Windows.Forms.Label;
using Timer = System.Windows.Forms.Timer;
using System.Data.SqlClient;

namespace VelvoNix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Requested window position; -10000 means none was given, and Form1_Load then centres the
        /// form on the primary screen's working area instead.
        /// </summary>
        public int DefinedLeft;
        public int DefinedTop;

        /// <summary>
        /// Standard Windows message sent when the user session is ending; WndProc records it in
        /// m_allowQuit.
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x0011;
        /// <summary>
        /// Message number handled by WndProc by restoring the window to normal state and showing
        /// it.
        /// </summary>
        private const int WM_ACTIVEWINDOW = 4000;
        private const int VOLUMESTEP = 12;

        /// <summary>
        /// Standard Windows values for a non-client left button press and the caption hit-test
        /// code.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        public const int WM_NCAPTION = 0x201;

        /// <summary>
        /// Wraps m_usbHidHandle, sends mode, mute and other requests to the device, and reports
        /// parsed device data through DataHandler.
        /// </summary>
        QuadarixController m_controller;

        IncomingObj m_incomingObj;

        private Thread m_workingThread;

        /// <summary>
        /// Call state shared by every handler in this form: line connection flags, the queue of
        /// incoming calls, the missed call count, the last voice action and the worker-thread flag.
        /// </summary>
        private StatusCollection m_statusCollection;

        /// <summary>
        /// Popup used for landline calls; created once in the constructor, and its Answer, HOLD,
        /// Flash, MUTE and second-call timeout events are routed to handlers on this form.
        /// </summary>
        private LandlinePopupForm m_popupForm = null;

        private FirmwareStatus m_firmwareStatus;
        private System.IO.FileStream m_firwareStream = null;

        private string m_headsetChargingOrIdle;

        /// <summary>
        /// Set to true when Windows sends WM_QUERYENDSESSION; no code in this form sets it back to
        /// false.
        /// </summary>
        private bool m_allowQuit = false;

        /// <summary>
        /// Becomes true partway through Form1_Load, after the phone book, call log, IM control
        /// settings and LoadSkype have been set up.
        /// </summary>
        private bool m_isLoaded = false;

        string m_lastDialnumber;

        /// <summary>
        /// Playback device GUID the current ringer objects were built for; InitialLandlineRinger
        /// compares it with the setting to decide whether to rebuild them.
        /// </summary>
        private Guid m_currentPlayBackGuid = new Guid();

        /// <summary>
        /// Device, buffer description and secondary buffer for the PC-side landline ringer, always
        /// rebuilt together by InitialLandlineRinger; m_ringerPlayer is null after a failed build.
        /// </summary>
        private Device m_ringer = null;
        private BufferDescription m_ringerBuffer = null;
        private SecondaryBuffer m_ringerPlayer = null;

        VAController m_vaController;

        /// <summary>
        /// Set once the specified HID device has been removed; it stays true for the rest of the
        /// run.
        /// </summary>
        private bool m_hasEverBeenUnplugin = false;

        private Label m_currentTab = null;

        VRMessageForm m_VRMessageForm;

        ILog logger = Common.Utility.GetLogger();
        
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel m_dialerPanel;

        private VButton button44;
        private VButton button45;
        private VButton button48;

        private Label m_modeName;
        private UsbLibrary.UsbHidPort m_usbHidHandle;
        private Label m_headsetStatus;
        private Label m_headSetStatusLabel;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox m_progressMic;
        private PictureBox m_progressSpeaker;
        private Label m_increaseMic;
        private Label m_decreaseSpeaker;
        private Label m_decrease;
        private Label m_personName;
        private Label m_phoneNumber;
        private Panel m_firmwarePanel;
        private VButton m_firmwareUpdateOk;
        private ProgressBar m_frmUpgradeProcessBar;
        private Label m_firmwareUpgradeLabel;
        private VButton button32;
        private VButton button46;
        private SaveFileDialog saveFileDialog1;
        private Label label2;
        private Label label1;
        private ListBox listBox1;
        private PhoneLogView m_historyLogView;
        private Label m_currentModeLabel;
        private Label m_volumeLabel;
        private ComboBox m_recentCB;
        private Label m_callLogTab;
        private Label m_phoneBookTab;
        private Label m_settingsBtn;
        private Label m_landLineBtn;
        private Label m_softPhoneBtn;
        private Label m_voiceControlTab;
        private Panel m_phoneBookPanel;
        private TextBox m_SearchTB;
        private Panel panel1;
        private PictureBox m_phonebookSearchBtn;
        private VButton m_addContactBtn;
        private VButton m_outlookImportBtn;
        private Panel m_callLogPanel;
        private Panel m_voiceControlPanel;
        private PictureBox m_callLogTabBG;
        private VButton m_clearBtn;
        private VButton m_formatNumberBtn;
        private VButton m_dialerAddContactBtn;
        private Label m_increaseSpeaker;
        private Label m_micBtn;
        private Label m_speakerBtn;

        private PictureBox pictureBox3;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Timer m_searchTimer;
        private Label m_badgePic;
        private Timer m_durationCounter;
        private Timer m_cleanerTimer;
        private Panel panel5;
        private TextBox m_searchLogTextBox;
        private PictureBox pictureBox6;
        private VButton m_clearLogBtn;
        private Timer m_searchLogTimer;
        private OpenFileDialog openFileDialog1;
        private Panel m_MainVolumePanel;
        private Panel m_softPhonePanel;
        private Panel m_settingTabPanel;
        private Label m_landlineLabel;
        private Label m_lyncLabel;
        private Label m_skypeLabel;
        private SettingTab m_settingTab;
        private SkypeIMControl m_skypeIMControl;
        private PSTN_IMControl m_PSTN_IMControl;
        private Timer m_endCalltimer;
        private LyncIMControl m_lyncIMControl;
        private Timer m_ringTimer;
        private PictureBox m_ringerMuted;
        private NotifyIcon m_notifyIcon;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem m_showToolStripMenuItem;
        private ToolStripMenuItem m_quitToolStripMenuItem;
        private PictureBox m_skypeShortCut;
        private PictureBox m_landlineShortCut;
        private PictureBox m_lyncShortCut;
        private Panel panel6;
        private Timer m_disappearTimer;
        private Timer m_volumeTimer;
        private Timer m_lyncProgramCheckingTimer;
        private Panel m_emptyLogPanel;
        private Label m_emptyLogLabel;
        private Label m_clearSearchTBLabel;
        private Label m_clearPredialLabel;
        private Label m_clearSearchlogLabel;
        private Panel m_keyPadPanel;
        private Button m_dialBtn;
        private VButton m_flashBtn;
        private VButton button31;
        private VButton button33;
        private VButton button34;
        private VButton button35;
        private VButton button36;
        private VButton button37;
        private VButton button38;
        private VButton button39;
        private VButton button40;
        private VButton button41;
        private VButton button42;
        private VButton button43;
        private VButton m_holdBtn;
        private VR_Form m_voiceCtrl_VR_Form;
        private Timer m_vrClose;
        private Timer m_incomingVRVATimer;
        private Timer m_vrAction;
        private Timer m_SayCallFromTimer;
        private Timer m_incomingVR_Action;
        private Label m_titleLabel;
        private PictureBox m_batteryImg;
        private PictureBox m_hsImg;

        private Label m_softphoneTabNameLabel;
        private Label label7;
        private Panel m_callLogTabPanel;
        private Label m_callLogMissedLabel;
        private Label m_callLogOutLabel;
        private Label m_callLogInLabel;
        private Label m_callLogAllLabel;

        private Label m_activeHeadsetId;
        private Label label3;
        private Label m_landlineLcdBoard;
        private VButton m_minimizeBtn;
        private VButton m_closeBtn;
        private Label m_speakerVolume;
        private Label m_micVolume;
        private Label label4;
        private Label label6;
        private Label label5;

        PhoneBookTreeView m_phoneBookTreeView;
        private Timer m_autoUnMuteHeadset;
        private Timer m_imControl_Incoming_Reject_Timer;
        private Timer m_PlayPcLineRingerTimer;
        private PictureBox m_softwareLogo;
        private Timer m_recentCBTimer;

        PictureBox pictureBox7;
        Label label8;


        /// <summary>
        /// Wires every subcontrol's events to this form. InitializeComponent must run first,
        /// because m_usbHidHandle, m_settingTab and the IM controls are null before it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            m_VRMessageForm = new VRMessageForm();

            // Voice gets the path of the running executable.
            Voice.VoicePath = Process.GetCurrentProcess().MainModule.FileName;
            DefinedLeft = -10000;
            DefinedTop = -10000;
            m_hasEverBeenUnplugin = false;

            // A fresh status object with auto-call allowed and the calling-number text taken from
            // resources.
            m_statusCollection = new StatusCollection();
            m_statusCollection.m_PSTN_CALLING_TO_STRING = Resources.CallingNumber;
            #region statuscollection
            m_statusCollection.m_AllowAutoCall = true;
            #endregion

            // The controller wraps the designer-created HID port, so it cannot be built before
            // InitializeComponent.
            m_controller = new QuadarixController(m_usbHidHandle);
            m_controller.DataHandler += new HandleData(UpdateValues);
            m_speakerVolume.Text = string.Empty;
            m_micVolume.Text = string.Empty;
            SetThreadStatusToIdle();
            m_firmwareStatus = new FirmwareStatus();
            // Call log and phone book requests for a number both go to GetPhoneNumberEventHandler,
            // so a dial from either view takes the same path.
            m_historyLogView.ContactAdded += new PhoneLogView.ContactAddedEvent(ContactAddedEvent);
            m_historyLogView.OnCallLogEmpty += new PhoneLogView.EmptyLog(ShowEmptyLogView);
            m_historyLogView.OnCallLogNotEmpty += new PhoneLogView.EmptyLog(HideEmptyLogView);
            m_historyLogView.GetPhoneNumber += new PhoneLogView.GetPhoneNumberEventHandler(GetPhoneNumberEventHandler);
            m_phoneBookTreeView.OnUpdatePhoneBookEntry += new PhoneBookTreeView.UpdatePhoneBookEntry(m_phoneBookTreeView_OnUpdatePhoneBookEntry);
            m_phoneBookTreeView.GetPhoneNumber += new PhoneBookTreeView.GetPhoneNumberEventHandler(GetPhoneNumberEventHandler);
            m_historyLogView.UpdateBadgeEvent += new PhoneLogView.UpdateBadge(UpdateBadge);

            m_phoneBookTreeView.PanelHided += new PhoneBookTreeView.BookPanelHideEventHndler(m_phoneBookTreeView_PanelHided);
            m_phoneBookTreeView.PanelShowed += new PhoneBookTreeView.BookPanelShowEventHandler(m_phoneBookTreeView_PanelShowed);

            // The popup's Answer also shows the main form, while the PSTN control's Answer below
            // goes to PopupFormAnswer. Hold, flash and mute share handlers between the two.
            m_popupForm = new LandlinePopupForm();
            m_popupForm.Answer += new LandlinePopupForm.NoParameterMethod(PopupFormAnswerAndShowMainForm);
            m_popupForm.HOLD += new LandlinePopupForm.NoParameterMethod(PopupFormPause);
            m_popupForm.Flash += new LandlinePopupForm.NoParameterMethod(PopupFormFlash);
            m_popupForm.MUTE += new LandlinePopupForm.NoParameterMethod(PopupFormMute);
            m_popupForm.SecondCallWaitingTimeOut += new LandlinePopupForm.NoParameterMethod(PopupFormSecondCallTimeOut);

            m_PSTN_IMControl.Answer += new PSTN_IMControl.NoParameterMethod(PopupFormAnswer);
            m_PSTN_IMControl.Hold += new PSTN_IMControl.NoParameterMethod(PopupFormPause);
            m_PSTN_IMControl.MUTE += new PSTN_IMControl.NoParameterMethod(PopupFormMute);
            m_PSTN_IMControl.FLASH += new PSTN_IMControl.NoParameterMethod(PopupFormFlash);
            m_PSTN_IMControl.OnControlClick += new IMControl.NotificationMethod(OnControlBoxClicked);

            // The Lync and Skype controls raise the same notification set into shared handlers.
            // Each one's HoldAll event asks for the other control's calls to be held.
            m_lyncIMControl.OnCallEnded += new IMControl.NotificationMethod(OnCallEnded);
            m_lyncIMControl.OnCallStarted += new IMControl.NotificationMethod(OnCallStarted);
            m_lyncIMControl.OnIncomingCallRefused += new IMControl.NotificationMethod(OnInComingCallRefused);
            m_lyncIMControl.OnIncomingCallRinging += new IMControl.NotificationMethod(OnInComingCallRinging);
            m_lyncIMControl.OnOutgoingCallRouting += new IMControl.NotificationMethod(OnOutgoingCallRouting);
            m_lyncIMControl.OnIncomingCallExpired += new IMControl.NotificationMethod(OnInComingCallExpired);
            m_lyncIMControl.OnMute += new IMControl.NotificationMethod(OnIncomingCallMute);
            m_lyncIMControl.HoldAllSkype += new IMControl.NotificationMethod(HoldAllSkype);
            m_lyncIMControl.OnReady += new IMControl.NotificationMethod(OnReady);
            m_lyncIMControl.OnLogout += new IMControl.NotificationMethod(OnImControlLogout);
            m_lyncIMControl.OnImControlAvailable += new IMControl.NotificationMethod(OnImControlAvailable);
            m_lyncIMControl.OnAllCallHeld += new IMControl.NotificationMethod(OnAllCallHeld);
            m_lyncIMControl.OnControlClick += new IMControl.NotificationMethod(OnControlBoxClicked);

            m_skypeIMControl.OnCallEnded += new IMControl.NotificationMethod(OnCallEnded);
            m_skypeIMControl.OnCallStarted += new IMControl.NotificationMethod(OnCallStarted);
            m_skypeIMControl.OnIncomingCallRefused += new IMControl.NotificationMethod(OnInComingCallRefused);
            m_skypeIMControl.OnIncomingCallRinging += new IMControl.NotificationMethod(OnInComingCallRinging);
            m_skypeIMControl.OnOutgoingCallRouting += new IMControl.NotificationMethod(OnOutgoingCallRouting);
            m_skypeIMControl.OnIncomingCallExpired += new IMControl.NotificationMethod(OnInComingCallExpired);
            m_skypeIMControl.OnMute += new IMControl.NotificationMethod(OnIncomingCallMute);
            m_skypeIMControl.HoldAllLync += new IMControl.NotificationMethod(HoldAllLync);
            m_skypeIMControl.OnReady += new IMControl.NotificationMethod(OnReady);
            m_skypeIMControl.OnAllCallHeld += new IMControl.NotificationMethod(OnAllCallHeld);
            m_skypeIMControl.OnControlClick += new IMControl.NotificationMethod(OnControlBoxClicked);
            m_skypeIMControl.OnLogout += new IMControl.NotificationMethod(OnImControlLogout);
            m_skypeIMControl.OnImControlAvailable += new IMControl.NotificationMethod(OnImControlAvailable);

            // Each of the three input boxes starts with its tooltip resource as gray text and Tag
            // set to 1.
            m_SearchTB.Tag = 1;
            m_SearchTB.Text = Resources.SearchTooltip;

            m_recentCB.Tag = 1;
            m_recentCB.Text = Resources.DialBufferTooltip;

            m_searchLogTextBox.Tag = 1;
            m_searchLogTextBox.Text = Resources.SearchTooltip;
            m_searchLogTextBox.ForeColor = Color.Gray;

            m_SearchTB.ForeColor = Color.Gray;
            m_recentCB.ForeColor = Color.Gray;

            #region Voice Control
            m_voiceCtrl_VR_Form.OnAnswer += new VR_Form.ImcomingcallMethod(VR_Answer_Incoming_Call);
            m_voiceCtrl_VR_Form.OnMute += new VR_Form.ImcomingcallMethod(VR_Mute_Incoming_Call);
            m_voiceCtrl_VR_Form.OnReject += new VR_Form.ImcomingcallMethod(VR_Decline_Incoming_Call);
            m_voiceCtrl_VR_Form.OnSayCallerName += new VR_Form.IdleMethod(VR_Request_Say_Caller_Id);
            m_voiceCtrl_VR_Form.OnPcMode += new VR_Form.IdleMethod(VR_Switch_To_Pc_Mode);
            m_voiceCtrl_VR_Form.OnPhoneMode += new VR_Form.IdleMethod(VR_Switch_To_Phone_Mode);
            m_voiceCtrl_VR_Form.OnRedial += new VR_Form.IdleMethod(VR_Redial_LastNumber);
            // Plain assignment, not +=, so VR_PhoneCall replaces any delegate already set and is
            // the only phone-call handler.
            m_voiceCtrl_VR_Form.OnPhoneCall = new VR_Form.PhoneCallMethod(VR_PhoneCall);
            m_voiceCtrl_VR_Form.OnPlaySound += new VR_Form.PlaySoundFromString(VA_Voice);
            m_voiceCtrl_VR_Form.OnCancelOutgoing += new VR_Form.IdleMethod(VR_Outgoing_Cancel);
            m_voiceCtrl_VR_Form.OnCancelIncoming += new VR_Form.IdleMethod(VR_Incoming_Cancel);
            m_voiceCtrl_VR_Form.GetTypesFromContactName += new VR_Form.GetContactTypes(GetContactTypes);
            m_voiceCtrl_VR_Form.NoPhoneRecord += new VR_Form.NoPhoneRecordInContact(NoPhoneRecordInContact);
            m_voiceCtrl_VR_Form.OnCancelNotRecognized += new VR_Form.IdleMethod(VR_Outgoing_Cancel_NotRecognized);
            m_voiceCtrl_VR_Form.OnNamesReturnFromVREngine += new VR_Form.VR_ReturnNames(UpdateVRMessageForm);
            
            // A name picked on the message form is dialled through VR_PhoneCallByUserSelected, and
            // cancelling there goes to VRMessageFormCancelVR.
            m_VRMessageForm.GetPhoneNumber += new VRMessageForm.GetPhoneNumberEventHandler(VR_PhoneCallByUserSelected);
            m_VRMessageForm.CancelVR += new VRMessageForm.NoParameterMethod(VRMessageFormCancelVR);

            #endregion
            // The ringer is built from the setting tab's playback device before the voice
            // assistant controller is created with this form as owner.
            InitialLandlineRinger();
            m_vaController = new VAController(this);
        }

        /// <summary>
        /// Builds, or rebuilds, the DirectSound objects used to ring a landline call on the PC. It
        /// does nothing while PlayRingerOnPc is off, or when a ringer already exists for the same
        /// playback device GUID. Otherwise the old player, buffer description and device are
        /// disposed and new ones are created from the selected device and the ringer file.
        /// </summary>
        public void InitialLandlineRinger()
        {
            if (!m_settingTab.PlayRingerOnPc)
            {
                return;
            }
            if (m_ringer != null)
            {
                // Same device as last time: the existing objects are kept, so calling this again
                // after every settings change is cheap.
                if (m_settingTab.PlayBackDeviceGuid.Equals(m_currentPlayBackGuid))
                {
                    return;
                }
            }

            // The player depends on the buffer description and device, so it is disposed before
            // them.
            if (m_ringerPlayer != null)
            {
                m_ringerPlayer.Dispose();
            }

            if (m_ringerBuffer != null)
            {
                m_ringerBuffer.Dispose();
            }

            if (m_ringer != null)
            {
                m_ringer.Dispose();
            }

            try
            {
                m_ringer = new Device(m_settingTab.PlayBackDeviceGuid);
                // Normal cooperative level tied to this window lets the device share output with
                // other applications.
                m_ringer.SetCooperativeLevel(this, CooperativeLevel.Normal);

                m_ringerBuffer = new BufferDescription();
                // GlobalFocus lets the buffer keep playing while this window is not focused.
                // ControlVolume and ControlPan allow its volume and pan to be changed.
                m_ringerBuffer.GlobalFocus = true;
                m_ringerBuffer.ControlVolume = true;
                m_ringerBuffer.ControlPan = true;
                m_ringerPlayer = new SecondaryBuffer(ConstVariable.GetRingerFilePath(), m_ringerBuffer, m_ringer);

                // Recorded only after every object is built, so a failed attempt leaves the old
                // GUID and the next call tries again.
                m_currentPlayBackGuid = m_settingTab.PlayBackDeviceGuid;
            }
            catch(Exception ex)
            {
                this.logger.Error(ex.Message, ex);
                // On any failure the player is nulled; other code can check m_ringerPlayer for
                // null to tell whether a PC ring is possible.
                m_ringerPlayer = null;
            }
        }

        /// <summary>
        /// The HID port is registered with the window handle once the handle exists, and again each
        /// time it is recreated, so device notifications reach WndProc.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            m_usbHidHandle.RegisterHandle(Handle);
        }

        protected override void WndProc(ref Message m)
        {
            // Every message goes to the HID port before any handling here, so device arrival,
            // removal and data notifications are never consumed by the form.
            m_usbHidHandle.ParseMessages(ref m);
            if (m.Msg == WM_QUERYENDSESSION)
            {
                m_allowQuit = true;
            }
            else if (m.Msg == WM_ACTIVEWINDOW)
            {
                this.WindowState = FormWindowState.Normal;
                Show();
            }
            // Base processing runs for every message, including the two handled above.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Sizes and places the window, opens the HID device and phone book, loads the call history
        /// and IM control settings, and then selects the softphone tab.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            int defaultWidth = 501;
            int defaultHeight = 600;
            // 501x600 is the desired client size, and the frame size is added to it. Example:
            // Width 517 with client width 501 gives a 16-pixel frame, so formWidth is 517.
            int formWidth = defaultWidth + (Width - ClientRectangle.Width);
            int formHeigth = defaultHeight + (Height - ClientRectangle.Height);
            // Without a given position the form is centred. Example: working area 1920 wide and
            // formWidth 517 gives Left = (1920 - 517) / 2 = 701.
            Left = DefinedLeft > -10000 ? DefinedLeft : (Screen.PrimaryScreen.WorkingArea.Width - formWidth) / 2;
            Top = DefinedTop > -10000 ? DefinedTop : (Screen.PrimaryScreen.WorkingArea.Height - formHeigth) / 2;
            Width = formWidth;
            Height = formHeigth;

            // Product and vendor IDs are parsed from hex strings and must be set before
            // CheckDevicePresent so the presence check uses them.
            m_usbHidHandle.ProductId = Int32.Parse("65C8", NumberStyles.HexNumber);
            m_usbHidHandle.VendorId = Int32.Parse("0e91", NumberStyles.HexNumber);
            m_usbHidHandle.CheckDevicePresent();
            m_phoneBookTreeView.GetPhoneBookData(ConstVariable.GetDatabasePath());
            m_phoneBookTreeView.Invalidate();

            InitRecentCall();
            // The missed call count is read from the loaded call log and shown on the badge
            // straight away.
            m_statusCollection.MissedCallNumber = m_historyLogView.GetMissedCallNumber();
            UpdateBadge(m_statusCollection.MissedCallNumber);

            // Visual alert and caller-id announce settings are copied into each IM control, and
            // the visual alert is refreshed, before LoadSkype runs.
            m_PSTN_IMControl.CanVisualAlert = m_settingTab.IsLandVisualAlert;
            m_skypeIMControl.AllowAnnounceCallerId = m_settingTab.AllowAnnounceSkypeCallerId;
            m_skypeIMControl.CanVisualAlert = m_settingTab.IsSkypeVisualAlert;
            m_skypeIMControl.RefreshVisualAlert();

            m_lyncIMControl.AllowAnnounceCallerId = m_settingTab.AllowAnnounceLyncCallerId;
            m_lyncIMControl.CanVisualAlert = m_settingTab.IsLyncVisualAlert;
            m_lyncIMControl.RefreshVisualAlert();

            m_skypeIMControl.LoadSkype();

            m_isLoaded = true;
            #region Load SubForms
            // Both panels are made visible but placed at x=1000, beyond the 501-pixel client
            // width, so they are laid out without being seen.
            m_softPhonePanel.Visible = true;
            m_settingTabPanel.Visible = true;
            m_settingTabPanel.Left = 1000;
            m_softPhonePanel.Left = 1000;
            m_settingTabPanel.Top = 0;
            m_softPhonePanel.Top = 0;
            #endregion
            m_settingTab.BrandableMode = true;

            // An optional LogoIcon.ico next to the executable replaces the icons of this form, the
            // popup and the tray icon, each with its own Icon instance. Nothing changes if the
            // file is absent.
            string icoPath = Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "LogoIcon.ico");
            if (System.IO.File.Exists(icoPath))
            {
                this.Icon = new Icon(icoPath);
                m_popupForm.Icon = new Icon(icoPath);
                m_notifyIcon.Icon = new Icon(icoPath);
            }
            
            // Simulates a click on the softphone tab so the form opens on that view.
            m_softPhoneBtn_Click(m_softPhoneBtn, EventArgs.Empty);
            PrepareHistoryDictionary();
        }

        private void ResetHeadsetRinger()
        {           
        }

        /// <summary>
        /// Sends the device a mode request that matches the current call state. The first matching
        /// case applies: fully idle sends the default mode from settings; no line connected with a
        /// queued incoming call that is not the PSTN control sends USB_PSTN; no line connected with
        /// an incoming call otherwise sends PSTN. Any other state sends no mode request.
        /// send_PC_HS_UNMUTE_REQ controls unmuting, which only happens in the idle case.
        /// </summary>
        private void ResetToDefaultMode(bool send_PC_HS_UNMUTE_REQ)
        {
            // Idle means no PC or PSTN line connected, no incoming call, an empty incoming queue,
            // and no call active on any of the three IM controls.
            if (!m_statusCollection.m_isPCLineConnected &&
                !m_statusCollection.m_isPSTNLineConnected &&              
                !m_statusCollection.m_hasIncomingCall &&
                m_statusCollection.m_IncomingOrderList.Count == 0 &&
                m_skypeIMControl.IsAllCallOff() &&
                m_lyncIMControl.IsAllCallOff() &&
                m_PSTN_IMControl.IsAllCallOff())
            {
                if (m_settingTab.IsDefaultLandlineTab)
                {
                    m_controller.SEND_PC_MODE_REQ(MODE.PSTN);
                }  
                else
                {
                    m_controller.SEND_PC_MODE_REQ(MODE.USB_PSTN);           
                }
                // Both base ids are unmuted unless the last voice action was a refused IM control
                // call; in that case mute is left as it is.
                if (send_PC_HS_UNMUTE_REQ && m_statusCollection.m_VoiceActionType != VR_Action_Type.IncomingImControlRefused)
                {
                    m_controller.SEND_PC_HS_UNMUTE_REQ(1);//base id 1 receovery
                    m_controller.SEND_PC_HS_UNMUTE_REQ(2);//base id 2 recovery
                }
            }
            else if (!m_statusCollection.m_isPCLineConnected &&
                !m_statusCollection.m_isPSTNLineConnected &&
                m_statusCollection.m_IncomingOrderList.Count > 0 &&
                m_statusCollection.m_IncomingOrderList[0] != m_PSTN_IMControl)
            {
                m_controller.SEND_PC_MODE_REQ(MODE.USB_PSTN);
            }
            else if (!m_statusCollection.m_isPCLineConnected
                   && !m_statusCollection.m_isPSTNLineConnected
                   && m_statusCollection.m_hasIncomingCall)
          
            {
                m_controller.SEND_PC_MODE_REQ(MODE.PSTN);
            }
            #region Reset Ringer when back to idle   
            ResetHeadsetRinger();
            #endregion
        }

        /// <summary>
        /// Raised off the UI thread by the HID port. Invoke blocks until the data has been handled
        /// on the UI thread, so packets reach the controller in order.
        /// </summary>
        private void m_usbHidHandle_OnDataRecieved(object sender, UsbLibrary.DataRecievedEventArgs args)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new UsbLibrary.DataRecievedEventHandler(m_usbHidHandle_OnDataRecieved), new object[] { sender, args });
                }
                catch (Exception ex)
                {
                    // If marshalling fails, for example while the form is being torn down, the
                    // packet is dropped and only logged at debug level.
                    logger.Debug(ex.ToString(), ex);
                }
            }
            else
            {
                // On the UI thread the controller parses the packet; its DataHandler event is
                // subscribed to UpdateValues in the constructor.
                m_controller.HandleReceivedData(args);
            }
        }

        // Handler for device arrival
        private void m_usbHidHandle_OnDeviceArrived(object sender, EventArgs e)
        {
            
        }

        // Handler for device removal
        private void m_usbHidHandle_OnDeviceRemoved(object sender, EventArgs e)
        {
            
        }

        // Connect event - show the landline as available
        private void m_usbHidHandle_OnSpecifiedDeviceArrived(object sender, System.EventArgs e)
        {
            m_landlineShortCut.Image = Resources.New_People_On;
        }

        // Disconnect event - enable / disable appropriate buttons and display new status
        private void m_usbHidHandle_OnSpecifiedDeviceRemoved(object sender, System.EventArgs e)
        {
            // Removal can be reported off the UI thread, so the handler re-invokes itself on it
            // before touching any controls.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new EventHandler(m_usbHidHandle_OnSpecifiedDeviceRemoved), new object[] { sender, e });
                }
                catch (Exception ex)
                {
                    logger.Debug(ex.ToString(), ex);
                }
            }
            else
            {
                m_hasEverBeenUnplugin = true;
                // Sound playback, the voice assistant device and voice recognition are stopped
                // first, since the headset they use is gone.
                m_vaController.StopPlaySound();
                m_vaController.ReleaseDevice();
                m_voiceCtrl_VR_Form.Stop();

                // Cleared so the default mode is treated as not set once the device is gone.
                m_statusCollection.m_hasSetDefaultMode = false;

                m_modeName.Text = string.Empty;
                m_headsetStatus.Text = string.Empty;

                m_progressSpeaker.Width = 0;
                m_speakerVolume.Text = string.Empty;

                m_progressMic.Width = 0;
                m_micVolume.Text = string.Empty;

                m_activeHeadsetId.Text = string.Empty;

                m_speakerBtn.Image = Resources.New_HS_Off;
                m_speakerVolume.ForeColor = Color.Gray;

                m_micBtn.Image = Resources.New_HS_Mic;
                m_micVolume.ForeColor = Color.Gray;

                m_batteryImg.Image = null;

                // Volumes, headset id, battery, firmware version, caller details and LCD text are
                // blanked, and icons switch to their off images, so nothing stale remains from the
                // removed device.
                m_settingTab.SetFirmwareVersion(string.Empty, string.Empty);

                m_durationCounter.Enabled = false;

                m_personName.Text = string.Empty;
                m_phoneNumber.Text = string.Empty;

                m_landlineLcdBoard.Text = string.Empty;

                m_popupForm.Hide();
                m_PSTN_IMControl.ShowMessage(string.Empty);
                m_PSTN_IMControl.HideBG();
                m_landlineShortCut.Image = Resources.New_People_Off;
                m_landlineLabel.Image = Resources.New_HS_Off;
                m_VRMessageForm.Hide();
                
                // Leaves the dial button in its call state, so the removal does not leave a drop
                // button showing.
                SetDropBtnToCallBtn();
            }
        }

        // Handler for data write complete
        private void m_usbHidHandle_OnDataSend(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Sets the shared worker flag in m_statusCollection; the constructor starts it as idle.
        /// </summary>
        private void SetThreadStatusToWorking()
        {
            m_statusCollection.m_isThreadWorking = true;
        }

        private void SetThreadStatusToIdle()
        {
            m_statusCollection.m_isThreadWorking = false;
        }
    
        /// <summary>
        /// Placeholder work for a waiting thread: it sleeps in 10-second steps until the thread is
        /// aborted. The abort exception is caught here, the runtime raises it again at the end of
        /// the catch, and the thread ends quietly.
        /// </summary>
        private void WaitingThreadMethod()
        {
            try
            {
                while (true)
                {
                    Thread.Sleep(10000);
                }
            }
            catch (ThreadAbortException)
            {

            }
        }

        /// <summary>
        /// Starts a waiting thread named after the message id's enum member; Enum.GetName gives
        /// null for an undefined value, which leaves the thread unnamed. The thread is not marked
        /// as background, so it keeps the process alive until it is aborted.
        /// </summary>
        private void PrepareWaiting(MESSAGE_ID id)
        {
            string name = Enum.GetName(typeof(MESSAGE_ID), id);
            m_workingThread = new Thread(new ThreadStart(WaitingThreadMethod));
            m_workingThread.Name = name;
            m_workingThread.Start();
        }
    }
}
