/*
 * Runs the settings screen, a user control whose combo boxes and text box mirror a settings XML
 * file, and which also checks for and downloads newer software and base firmware. Settings flow
 * from the XML document into the controls on load, back out on Apply, and out to the host through
 * read-only properties and OnSettingsChanged. Any edit enables the Apply button, which also serves
 * as the "unsaved changes" flag. Software updates run on worker threads that fetch a version XML,
 * compare versions, then download an installer with resume and MD5 check, routing every UI change
 * through Invoke while the control still has a Parent. Firmware updates go through FirmwareUpdater
 * callbacks and end by calling the host's OnUpgradeFirmware handler.
 */
namespace VelvoNix.SettingControl
{
    #region<<Using>>


    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Xml;
    using BranoRo;
    using VelvoNix.ButtonCtrl;
    using VelvoNix.Common;
    using System.Collections.Generic;
    using Microsoft.DirectX.DirectSound;
    using System.Drawing;
    using System.Reflection;
    using System.Text;
    using log4net;
    using System.Threading;
    using System.Net;
    using System.Diagnostics;
    using VelvoNix.Properties;
    using VelvoNix.FirmwareUpdate;
    #endregion

    /// <summary>
    /// The control's public properties turn combo selection indexes into device settings, so each
    /// property depends on the item order set in InitializeComponent. Reordering items in a combo
    /// changes what the host reads.
    /// </summary>
    public class SettingTab : UserControl
    {
        #region <<Fileds>>

        /// <summary>
        /// Cached copy of the downloaded version XML. If it is still present when the control
        /// loads, SettingTab_Load uses it to decide whether to offer the Update button, show
        /// "upgrade now", or delete the stale installer.
        /// </summary>
        private string m_versionPath = Path.Combine(BranoRo.ConstVariable.GetWorkFolder(), "version.xml");
        /// <summary>
        /// In-memory settings document. Its root is "Content", with one child element per control
        /// Name holding either a combo SelectedIndex or a text box's text. LoadSettings,
        /// ResetFromXml, m_ApplyBtn_Click and UpdateDefaultMode all share this instance.
        /// </summary>
        private XmlDocument m_doc;

        /// <summary>
        /// Version read from the version XML by GetResourceInfo. It is written on worker threads
        /// and read by DownloadFile() to detect whether the offered version changed between the
        /// check and the download.
        /// </summary>
        private string m_resourcesVersion;
        private string m_resourcesDescription;
        /// <summary>
        /// Parallel to m_pcSpeakerList.Items: entry i is the driver GUID of the device shown at
        /// combo index i, so both lists must always be filled and cleared together.
        /// </summary>
        private List<Guid> m_deviceGuidList;
        /// <summary>
        /// Help text staged by PanelBringToFront and pushed into the browser by the next
        /// description timer tick.
        /// </summary>
        private string m_InformationRichTextBox_Value;
        /// <summary>
        /// Default-mode combo index as of the last load or apply, not the live selection.
        /// IsDefaultLandlineTab reads this, so unapplied edits do not affect it.
        /// </summary>
        private int defaultModeIndex = 0;
        /// <summary>
        /// When set, texts built afterwards have the brand prefix word stripped before display.
        /// </summary>
        bool m_brandableMode;
        /// <summary>
        /// Created anew by each firmware check. The download and update handlers reuse the instance
        /// from the latest check, so they must run after one.
        /// </summary>
        private FirmwareUpdater firmwareUpdater;
        private ILog logger;
        #endregion

        #region <<Controls>>

        private System.ComponentModel.IContainer components;
        private Label m_MediaPlayerBtn;
        private Label m_SupportBtn;
        private Label m_SoftPhoneBtn;
        private Label m_LandlineBtn;
        private Label m_GeneralBtn;
        private Panel m_LandlinePanel;
        private Panel m_SoftPhonePanel;
        private Panel m_MediaPlayerPanel;
        private Panel m_SupportPanel;
        private Label m_DefaultModeLbl;
        private Label m_BatteryAlertLbl;
        private Label m_MutedAlertLbl;
        private Label m_DisplaylanguageLbl;
        private ComboBox m_DefaultModeCbo;
        private ComboBox m_BatteryAlertCbo;
        private ComboBox m_MutedAlertCbo;
        private Panel m_GeneralPanel;
        private ComboBox m_DisplayLanguageCbo;
        private VButton m_ApplyBtn;
        private VButton m_RestoreBtn;
        private Panel panel2;
        private Label m_SoftWareLbl;
        private LinkLabel m_LinkLbl;
        private Label m_FirmwareLbl;
        private VButton m_CheckNowBtn;
        private VButton m_UpdateBtn;
        private ComboBox m_RingerVolumeCbo;
        private ComboBox m_RingerToneCbo;
        private Label m_Landline_RingerToneLbl;
        private Label m_Landline_RingerVolumem_LandlineDialerLbl;
        private ComboBox m_secondInBoundCallAlert;
        private Label m_SoftPhone_Skype_CallAlertLbl;
        private Panel m_InfomationPnl;
        private TextBox m_HomeCodeTxt;
        private Label label1;
        private ComboBox m_lyncIncompatibleCB;
        private ComboBox m_SoftPhone_Lync_VisualAlertCbo;
        private Label m_LyncLbl;
        private Label m_SoftPhone_Lync_CallIDLbl;
        private Label m_SoftPhone_Lync_VisualAlertLbl;
        private ComboBox m_skypeIncompatibleCB;
        private ComboBox m_SoftPhone_Skype_VisualAlertCbo;
        private Label m_SkypeLbl;
        private Label m_SoftPhone_Skype_CallIDLbl;
        private Label m_SoftPhone_Skype_VisualAlertLbl;
        private ProgressBar m_progressBar;
        private Label m_softVersionLabel;
        private Label m_frmVersion;
        private ComboBox m_RingerPlayedCbo;
        private Label m_Landline_RingerPlayedm_LandlineDialerLbl;
        private Label label3;
        /// <summary>
        /// Besides its items, this combo's Tag carries the selected device GUID as a string. That
        /// is the value persisted in the settings XML, rather than an index.
        /// </summary>
        private ComboBox m_pcSpeakerList;
        private Label m_launchAudioPanel;
        private WebBrowser m_InformationRichTextBox;
        private RichTextBox m_UpdateVersionLbl;
        private VButton m_upgradeNow;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private ComboBox m_lyncAnnounceCallId;
        private Label label6;
        private ComboBox m_skypeAnnounceCallId;
        private Label label4;
        private Button m_CancelBtn;
        private ComboBox m_iTunes_CallsEndCbo;
        private ComboBox m_iTunes_CallsBeginCbo;
        private Label label9;
        private Label m_iTunes_CallsBeginLbl;
        private Label label11;
        private Label m_iTunes_CallsEndLbl;
        private ComboBox m_MediaPlayer_CallsEndCbo;
        private Label m_MediaPlayer;
        private Label m_MediaPlayer_CallsEndLbl;
        private Label label13;
        private ComboBox m_MediaPlayer_CallsBeginCbo;
        private Label m_MediaPlayer_CallsBeginLbl;
        private Label label5;
        private Label m_Landline_LandlineDialerLbl;
        private Label label2;
        private Label label8;
        private Label label7;
        private ComboBox m_OperatingRangeCbo;
        private Label m_OperatingRangeLbl;
        private Label label10;
        private Label label12;
        private Label label15;
        private Label label16;
        /// <summary>
        /// One-shot delay between clearing the help browser and setting its new text; the tick
        /// handler disables it again.
        /// </summary>
        private System.Windows.Forms.Timer m_descriptionTimer;
        private Label label20;
        private VButton btnUpdateNowFM;
        private RichTextBox m_UpdateVersionLblFM;
        private VButton btnDownloadFM;
        private VButton btnCheckNewVersionFM;
        #endregion

        /// <summary>
        /// Raised after Apply saves the file, so subscribers can read the new values through the
        /// properties.
        /// </summary>
        public event EventHandler OnSettingsChanged;
        /// <summary>
        /// Raised by the "upgrade now" button once an installer has been downloaded; what happens
        /// next is up to the subscriber.
        /// </summary>
        public event EventHandler OnCloseToUgrade;
        /// <summary>
        /// Upgrades the base from a firmware file; true when the base took it.
        /// </summary>
        public event Func<string, bool> OnUpgradeFirmware;

        /// <summary>
        /// Order matters here. Controls must exist before LoadSettings fills them, and filling them
        /// fires SelectedIndexChanged, which enables Apply, so Apply is disabled afterwards. The
        /// device list is built only after settings are loaded, because the saved device GUID sits
        /// in m_pcSpeakerList.Tag until it is matched against the enumerated devices.
        /// </summary>
        public SettingTab()
        {
            logger = Utility.GetLogger();
            this.InitializeComponent();
            this.m_doc = new XmlDocument();

            LoadSettings();
            this.m_ApplyBtn.Enabled = false;
            m_deviceGuidList = new List<Guid>();
            LoadPlayBackDevices();
            // With no output devices, "play ringer on PC" is forced to index 0 and locked, so
            // PlayRingerOnPc reads false.
            if (m_deviceGuidList.Count <= 0)
            {
                m_RingerPlayedCbo.SelectedIndex = 0;
                m_RingerPlayedCbo.Enabled = false;
                return;
            }
            Guid playBackDeviceGuid = Guid.Empty;
            // A missing or unparsable saved GUID (null Tag when no settings file exists, or an
            // empty string) throws here. It is logged and Guid.Empty is kept, which then matches
            // no device.
            try
            {
                playBackDeviceGuid = new Guid(m_pcSpeakerList.Tag.ToString());
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }

            // An unknown GUID gives IndexOf -1, which falls back to the first device. Setting the
            // index fires m_pcSpeakerList_SelectedIndexChanged, which rewrites Tag in "B" format
            // and enables Apply. SettingTab_Load later disables Apply again.
            int index = m_deviceGuidList.IndexOf(playBackDeviceGuid);
            index = index < 0 ? 0 : index;
            m_pcSpeakerList.SelectedIndex = index;
        }

        #region <<Properities>>

        /// <summary>
        /// Write-only. Only text produced after the value is set is affected; text already on
        /// screen is left as it was.
        /// </summary>
        public bool BrandableMode
        {
            set { m_brandableMode = value; }
        }

        /// <summary>
        /// Get value play back device guid
        /// </summary>
        public Guid PlayBackDeviceGuid
        {
            // Maps the speaker combo's index to the GUID list kept in step with it. With no
            // devices it returns Guid.Empty instead of indexing.
            get
            {
                if (m_deviceGuidList.Count <= 0)
                {
                    return Guid.Empty;
                }
                return m_deviceGuidList[m_pcSpeakerList.SelectedIndex];
            }
        }

        /// <summary>
        /// Get value play ringer PC speaker
        /// </summary>
        public bool PlayRingerOnPc
        {
            get
            {
                // Index 0 means "not on PC". Any other index, including -1 with nothing selected,
                // reads as true.
                return this.m_RingerPlayedCbo.SelectedIndex != 0;
            }
        }

        /// <summary>
        /// Get value play ringer headset
        /// </summary>
        public bool PlayRingerOnHeadset
        {
            get
            {
                // Constant: the headset always rings, whatever is chosen in the controls.
                return true;
            }
        }

        /// <summary>
        /// Get value play announce Skype caller ID
        /// </summary>
        public bool AllowAnnounceSkypeCallerId
        {
            get
            {
                // Index 0 allows announcing. Together with its Disallow counterpart, exactly one
                // of the pair is true for index 0 or 1; with no selection (-1), both read false.
                return this.m_skypeAnnounceCallId.SelectedIndex == 0;
            }
        }

        /// <summary>
        /// Get value play announce Lync caller ID
        /// </summary>
        public bool AllowAnnounceLyncCallerId
        {
            get
            {
                // Same mapping as the other softphone announce combo: 0 allows, 1 disallows.
                return this.m_lyncAnnounceCallId.SelectedIndex == 0;
            }
        }

        /// <summary>
        /// Get value play announce Skype caller ID
        /// </summary>
        public bool DisallowAnnounceSkypeCallerId
        {
            get
            {
                // True only for index 1, so it is not simply the negation of the Allow property.
                return this.m_skypeAnnounceCallId.SelectedIndex == 1;
            }
        }

        /// <summary>
        /// Get value play announce Lync caller ID
        /// </summary>
        public bool DisallowAnnounceLyncCallerId
        {
            get
            {
                // Index 1 disallows; -1 makes both this and the Allow property false.
                return this.m_lyncAnnounceCallId.SelectedIndex == 1;
            }
        }

        public bool DisallowAnnouncePstnCallerId
        {
            get
            {
                // Constant false. No control on this screen drives the landline caller-ID
                // announcement.
                return false;
            }
        }

        public bool AllowAnnouncePstnCallerId
        {
            get
            {
                // Constant false, paired with DisallowAnnouncePstnCallerId above.
                return false;
            }
        }

        /// <summary>
        /// Get a value indicate whether allow low battery alert
        /// </summary>
        public BOOL LowBatteryAlert
        {
            get
            {
                // The first item means "alert on". Every other index, including -1, maps to
                // CMW_FALSE.
                if (m_BatteryAlertCbo.SelectedIndex != 0)
                {
                    return BOOL.CMW_FALSE;
                }
                return BOOL.CMW_TRUE;
            }
        }

        /// <summary>
        /// Get a value indicate whether allow mute alert
        /// </summary>
        public BOOL Mute_Alert
        {
            get
            {
                // Same mapping as LowBatteryAlert: index 0 gives CMW_TRUE, anything else
                // CMW_FALSE.
                if (m_MutedAlertCbo.SelectedIndex != 0)
                {
                    return BOOL.CMW_FALSE;
                }
                return BOOL.CMW_TRUE;
            }
        }

        /// <summary>
        /// Get value for operating range
        /// </summary>
        public byte Range
        {
            get
            {
                // The combo lists ranges in reverse order of the device value: index 0 sends 2,
                // index 1 sends 1, index 2 sends 0.
                return (byte)(2 - this.m_OperatingRangeCbo.SelectedIndex);
            }
        }

        /// <summary>
        /// Get value for ranger tone
        /// </summary>
        public byte RingerTone
        {
            get
            {
                // The combo index is sent as the tone number, 0 to 9 for the ten items. A -1
                // selection cast to byte in the default unchecked context becomes 255.
                return (byte)this.m_RingerToneCbo.SelectedIndex;
            }
        }

        /// <summary>
        /// Get value for ranger volume
        /// </summary>
        public byte RingerVolume
        {
            get
            {
                // Index 0 to 6 is sent as the volume level, so item order in the combo is the
                // volume scale.
                return (byte)this.m_RingerVolumeCbo.SelectedIndex;
            }
        }

        public DIAL_TYPE DialType
        {
            get
            {
                // Constant; no dial-type control exists on this screen.
                return DIAL_TYPE.TONE;
            }
        }

        public SECOND_CALL_ALERT_TYPE SecondCallAlertType
        {
            get
            {
                // Index 0 maps to CONTINUOUS and 1 to ONCE. Index 2, or -1 with no selection,
                // falls through to DISABLE.
                if (this.m_secondInBoundCallAlert.SelectedIndex == 0)
                {
                    return SECOND_CALL_ALERT_TYPE.CONTINUOUS;
                }
                else if (this.m_secondInBoundCallAlert.SelectedIndex == 1)
                {
                    return SECOND_CALL_ALERT_TYPE.ONCE;
                }
                else
                {
                    return SECOND_CALL_ALERT_TYPE.DISABLE;
                }
            }
        }

        public string HomeCode
        {
            get
            {
                // Digits only, because m_HomeCodeTxt_TextChanged_1 strips every other character as
                // it is typed.
                return this.m_HomeCodeTxt.Text;
            }
        }

        public bool IsDefaultLandlineTab
        {
            get
            {
                // Index 1 is the landline entry, the one UpdateDefaultMode selects for MODE.PSTN.
                return this.defaultModeIndex == 1;
            }
        }

        public bool IsStopWindowMediaPlayer
        {
            get
            {
                // Index 0 of the media-player "calls begin" combo means stop playback.
                return this.m_MediaPlayer_CallsBeginCbo.SelectedIndex == 0;
            }
        }

        public bool IsStopiTune
        {
            get
            {
                // Reads index 0 of the media-player "calls begin" combo, the same value as
                // IsStopWindowMediaPlayer.
                return this.m_MediaPlayer_CallsBeginCbo.SelectedIndex == 0;
            }
        }

        /// <summary>
        /// Get value is landline visual alert
        /// </summary>
        public bool IsLandVisualAlert
        {
            get
            {
                // Constant false; no landline visual-alert control is shown.
                return false;
            }
        }

        /// <summary>
        /// Get value is Skype visual alert
        /// </summary>
        public bool IsSkypeVisualAlert
        {
            get
            {
                // Index 0 enables the visual alert for this softphone.
                return this.m_SoftPhone_Skype_VisualAlertCbo.SelectedIndex == 0;
            }
        }

        /// <summary>
        /// Get value is Lync visual alert
        /// </summary>
        public bool IsLyncVisualAlert
        {
            get
            {
                // Index 0 enables the visual alert for the second softphone.
                return this.m_SoftPhone_Lync_VisualAlertCbo.SelectedIndex == 0;
            }
        }
        #endregion

        #region <<Method>>

        /// <summary>
        /// Update default mode from handset
        /// </summary>
        /// <param name="mode"></param>
        public void UpdateDefaultMode(MODE mode)
        {
            // Mirrors a mode reported by the handset into the combo: PSTN selects index 1 and
            // USB_PSTN selects index 0, while other modes change nothing. update is true only when
            // the selection actually moves, to avoid rewriting the file on every report.
            bool update = false;
            if (mode == MODE.PSTN)
            {
                update = this.m_DefaultModeCbo.SelectedIndex != 1;
                this.m_DefaultModeCbo.SelectedIndex = 1;
            }
            else if (mode == MODE.USB_PSTN)
            {
                update = this.m_DefaultModeCbo.SelectedIndex != 0;
                this.m_DefaultModeCbo.SelectedIndex = 0;
            }

            // Only the default-mode node is written before saving. m_doc still holds the last
            // loaded or applied values for everything else, so other unapplied edits are not
            // persisted. defaultModeIndex is not updated here.
            if (update)
            {
                SetValueToXml(m_doc, this.m_DefaultModeCbo);
                m_doc.Save(BranoRo.ConstVariable.GetSettingPath());
            }
        }

        /// <summary>
        /// Update firmware version from handset
        /// </summary>
        /// <param name="version"></param>
        /// <param name="patch"></param>
        public void SetFirmwareVersion(string version, string patch)
        {
            // When both parts are empty, the firmware label is cleared rather than showing "p0".
            if (string.IsNullOrEmpty(version) && string.IsNullOrEmpty(patch))
            {
                m_frmVersion.Text = string.Empty;
                return;
            }
            // Formats the version as shown on screen. For example, version "01.23.45" with patch
            // "7" is cut to "01.23", loses its leading zero to give "1.23", has its dot replaced
            // to give "1v23", and ends as "1v23p7". A non-numeric patch shows as p0, because
            // TryParse leaves 0 on failure.
            if (version.Length > 5)
            {
                version = version.Substring(0, 5);
            }

            if (version.StartsWith("0"))
            {
                version = version.Substring(1, version.Length - 1);
            }

            version = version.Replace(".", "v");
            int patchNumber = 0;
            int.TryParse(patch, out patchNumber);
            m_frmVersion.Text = version + "p" + patchNumber.ToString();
        }

        /// <summary>
        /// Ready command
        /// </summary>
        public void Ready()
        {
            // Called by the host to clear the pending-changes state, since the enabled Apply
            // button is what marks unsaved edits.
            this.m_ApplyBtn.Enabled = false;
        }

        #endregion

        #region <<Private Method>>

        /// <summary>
        /// Runs only when the settings file exists; otherwise the designer's selections stay and
        /// m_doc remains empty. Each combo takes its stored index, with a per-control fallback of 0
        /// or 1 when its node is absent.
        /// </summary>
        private void LoadSettings()
        {
            string xmlPath = BranoRo.ConstVariable.GetSettingPath();
            if (File.Exists(xmlPath))
            {
                m_doc.Load(xmlPath);
                GetValueFromXml(m_doc, this.m_DefaultModeCbo);
                GetValueFromXml(m_doc, this.m_OperatingRangeCbo, 0);
                GetValueFromXml(m_doc, this.m_BatteryAlertCbo);
                GetValueFromXml(m_doc, this.m_MutedAlertCbo);
                GetValueFromXml(m_doc, this.m_DisplayLanguageCbo);
                GetValueFromXml(m_doc, this.m_RingerToneCbo);
                GetValueFromXml(m_doc, this.m_RingerVolumeCbo, 1);
                GetValueFromXml(m_doc, this.m_RingerPlayedCbo, 1);
                GetValueFromXml(m_doc, this.m_HomeCodeTxt);
                GetValueFromXml(m_doc, this.m_MediaPlayer_CallsBeginCbo);
                GetValueFromXml(m_doc, this.m_iTunes_CallsBeginCbo);
                GetValueFromXml(m_doc, this.m_secondInBoundCallAlert, 1);
                GetValueFromXml(m_doc, this.m_SoftPhone_Skype_VisualAlertCbo);
                GetValueFromXml(m_doc, this.m_skypeAnnounceCallId);
                GetValueFromXml(m_doc, this.m_lyncAnnounceCallId);
                GetValueFromXml(m_doc, this.m_skypeIncompatibleCB);
                GetValueFromXml(m_doc, this.m_SoftPhone_Lync_VisualAlertCbo);
                GetValueFromXml(m_doc, this.m_lyncIncompatibleCB);
                // The speaker choice is stored as a GUID string rather than an index, so it lands
                // in Tag. The constructor and m_pcSpeakerList_SelectedIndexChanged turn it into a
                // selection.
                this.m_pcSpeakerList.Tag = GetValueFromXml(m_doc, this.m_pcSpeakerList.Name);
                // Captures the loaded default mode so IsDefaultLandlineTab reflects saved state.
                this.defaultModeIndex = this.m_DefaultModeCbo.SelectedIndex;
            }
        }

        /// <summary>
        /// Same mapping as LoadSettings, but re-reads the in-memory m_doc instead of the file. It
        /// therefore returns to the last loaded or applied values without disk access.
        /// </summary>
        private void ResetFromXml()
        {
            GetValueFromXml(m_doc, this.m_DefaultModeCbo);
            GetValueFromXml(m_doc, this.m_OperatingRangeCbo, 0);
            GetValueFromXml(m_doc, this.m_BatteryAlertCbo);
            GetValueFromXml(m_doc, this.m_MutedAlertCbo);
            GetValueFromXml(m_doc, this.m_DisplayLanguageCbo);
            GetValueFromXml(m_doc, this.m_RingerToneCbo);
            GetValueFromXml(m_doc, this.m_RingerVolumeCbo, 1);
            GetValueFromXml(m_doc, this.m_RingerPlayedCbo, 1);
            GetValueFromXml(m_doc, this.m_HomeCodeTxt);
            GetValueFromXml(m_doc, this.m_MediaPlayer_CallsBeginCbo);
            GetValueFromXml(m_doc, this.m_iTunes_CallsBeginCbo);
            GetValueFromXml(m_doc, this.m_secondInBoundCallAlert, 1);
            GetValueFromXml(m_doc, this.m_SoftPhone_Skype_VisualAlertCbo);
            GetValueFromXml(m_doc, this.m_skypeAnnounceCallId);
            GetValueFromXml(m_doc, this.m_lyncAnnounceCallId);
            GetValueFromXml(m_doc, this.m_skypeIncompatibleCB);
            GetValueFromXml(m_doc, this.m_SoftPhone_Lync_VisualAlertCbo);
            GetValueFromXml(m_doc, this.m_lyncIncompatibleCB);
            this.m_pcSpeakerList.Tag = GetValueFromXml(m_doc, this.m_pcSpeakerList.Name);
            this.defaultModeIndex = this.m_DefaultModeCbo.SelectedIndex;
        }

        /// <summary>
        /// Apply being enabled is the only signal of pending edits. If there are none, nothing is
        /// reset. Apply is disabled after the reset because repopulating the combos re-enables it.
        /// </summary>
        public void RestoreUnSubmittedValues()
        {
            if (this.m_ApplyBtn.Enabled)
            {
                ResetFromXml();
                this.m_ApplyBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the inner text of Content/name, or an empty string when the node is absent.
        /// </summary>
        private string GetValueFromXml(XmlDocument doc, string name)
        {
            XmlNode newNode = doc.SelectSingleNode("Content/" + name);
            if (newNode == null)
            {
                return string.Empty;
            }
            return newNode.InnerText;
        }

        /// <summary>
        /// defaultValue is used only when the node is missing. A node whose text does not parse
        /// still gives index 0, because TryParse writes 0 to its out argument on failure.
        /// </summary>
        private void GetValueFromXml(XmlDocument doc, Control control, params int[] defaultValue)
        {
            if (control is ComboBox)
            {
                ComboBox cbo = control as ComboBox;
                int index = defaultValue.Length != 0 ? defaultValue[0] : 0;
                XmlNode newNode = doc.SelectSingleNode("Content/" + control.Name);
                if (newNode != null)
                {
                    int.TryParse(newNode.InnerText, out index);
                }
                // An out-of-range stored index throws and is replaced by the last item. For
                // example, a stored 9 in the seven-item volume combo selects index 6. A stored -1
                // is accepted and leaves the combo with no selection.
                try
                {
                    cbo.SelectedIndex = index;
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                    cbo.SelectedIndex = cbo.Items.Count - 1;
                }
            }

            else if (control is TextBox)
            {
                TextBox txt = control as TextBox;
                XmlNode newNode = doc.SelectSingleNode("Content/" + control.Name);
                if (newNode != null)
                {
                    txt.Text = newNode.InnerText;
                }
            }
        }

        /// <summary>
        /// Creates the Content/name element on first use and then overwrites its text. The document
        /// must already have a Content element, because a null root would make AppendChild throw.
        /// </summary>
        private void SetValueToXml(XmlDocument doc, string name, string value)
        {
            XmlNode root = doc.SelectSingleNode("Content");
            XmlNode newNode = doc.SelectSingleNode("Content/" + name);
            if (newNode == null)
            {
                newNode = doc.CreateNode(XmlNodeType.Element, name, string.Empty);
                root.AppendChild(newNode);
            }
            newNode.InnerText = value;
        }

        /// <summary>
        /// Writes a combo's SelectedIndex, or a text box's Text, under the control's Name. This is
        /// the exact key GetValueFromXml reads back, so renaming a control orphans its saved value.
        /// Like the string overload, it needs an existing Content root.
        /// </summary>
        private void SetValueToXml(XmlDocument doc, Control control)
        {
            XmlNode root = doc.SelectSingleNode("Content");

            if (control is ComboBox)
            {
                XmlNode newNode = doc.SelectSingleNode("Content/" + control.Name);
                if (newNode == null)
                {
                    newNode = doc.CreateNode(XmlNodeType.Element, control.Name, string.Empty);
                    root.AppendChild(newNode);
                }
                ComboBox cbo = control as ComboBox;
                newNode.InnerText = cbo.SelectedIndex.ToString();
            }
            else if (control is TextBox)
            {
                XmlNode newNode = doc.SelectSingleNode("Content/" + control.Name);
                if (newNode == null)
                {
                    newNode = doc.CreateNode(XmlNodeType.Element, control.Name, string.Empty);
                    root.AppendChild(newNode);
                }

                TextBox txt = control as TextBox;
                newNode.InnerText = txt.Text;
            }
        }

        /// <summary>
        /// Puts all four tab labels back in the grey, unselected style before the clicked one is
        /// highlighted.
        /// </summary>
        private void ResetSettingTabFontColor()
        {
            this.m_GeneralBtn.ForeColor = Color.FromArgb(128, 128, 128);
            this.m_LandlineBtn.ForeColor = Color.FromArgb(128, 128, 128);
            this.m_SoftPhoneBtn.ForeColor = Color.FromArgb(128, 128, 128);
            this.m_SupportBtn.ForeColor = Color.FromArgb(128, 128, 128);
            m_GeneralBtn.BackColor = Color.FromArgb(190, 192, 194);
            m_LandlineBtn.BackColor = Color.FromArgb(190, 192, 194);
            m_SoftPhoneBtn.BackColor = Color.FromArgb(190, 192, 194);
            m_SupportBtn.BackColor = Color.FromArgb(190, 192, 194);
        }

        /// <summary>
        /// Hides all four setting panels and shows the one named by the tab label's Tag. An
        /// unmatched name, such as the media-player tag, leaves every panel hidden and keeps the
        /// previous help text staged.
        /// </summary>
        private void PanelBringToFront(string panel)
        {
            this.m_GeneralPanel.Visible = false;
            this.m_LandlinePanel.Visible = false;
            this.m_SoftPhonePanel.Visible = false;
            this.m_SupportPanel.Visible = false;
            switch (panel)
            {
                case "General":
                    this.m_GeneralPanel.Visible = true;
                    m_InformationRichTextBox_Value = VelvoNix.Properties.Resources.TextGeneralInformation;
                    break;
                case "Landline":
                    this.m_LandlinePanel.Visible = true;
                    m_InformationRichTextBox_Value = VelvoNix.Properties.Resources.TextLandlineAndSoftPhoneInformation;
                    break;
                case "SoftPhone":
                    this.m_SoftPhonePanel.Visible = true;
                    m_InformationRichTextBox_Value = VelvoNix.Properties.Resources.TextAdjustInformation;
                    break;
                case "Support":
                    this.m_SupportPanel.Visible = true;
                    if (m_brandableMode)
                    {
                        // In brandable mode, the brand word followed by a space is removed from
                        // the support text.
                        m_InformationRichTextBox_Value = VelvoNix.Properties.Resources.TextSupportInformation.Replace("CynoRel ", string.Empty);
                    }
                    else
                    {
                        m_InformationRichTextBox_Value = VelvoNix.Properties.Resources.TextSupportInformation;
                    }
                    break;
            }
            // The browser is blanked at once, and the staged text is applied on the timer's first
            // tick.
            m_InformationRichTextBox.DocumentText = string.Empty;
            m_descriptionTimer.Enabled = true;
        }

        /// <summary>
        /// Sets the first-run selections used before any file is read, with volume, ringer-played
        /// and second-call alert starting at index 1.
        /// </summary>
        private void InitComboBoxSelectIndex()
        {
            this.m_DefaultModeCbo.SelectedIndex = 0;
            this.m_OperatingRangeCbo.SelectedIndex = 0;
            this.m_BatteryAlertCbo.SelectedIndex = 0;
            this.m_MutedAlertCbo.SelectedIndex = 0;
            this.m_DisplayLanguageCbo.SelectedIndex = 0;
            this.m_RingerToneCbo.SelectedIndex = 0;
            this.m_RingerVolumeCbo.SelectedIndex = 1;
            this.m_RingerPlayedCbo.SelectedIndex = 1;
            this.m_secondInBoundCallAlert.SelectedIndex = 1;
            this.m_SoftPhone_Skype_VisualAlertCbo.SelectedIndex = 0;
            this.m_skypeAnnounceCallId.SelectedIndex = 0;
            this.m_lyncAnnounceCallId.SelectedIndex = 0;
            this.m_skypeIncompatibleCB.SelectedIndex = 0;
            this.m_SoftPhone_Lync_VisualAlertCbo.SelectedIndex = 0;
            this.m_lyncIncompatibleCB.SelectedIndex = 0;
            this.m_MediaPlayer_CallsBeginCbo.SelectedIndex = 0;
            this.m_MediaPlayer_CallsEndCbo.SelectedIndex = 0;
            this.m_iTunes_CallsBeginCbo.SelectedIndex = 0;
            this.m_iTunes_CallsEndCbo.SelectedIndex = 0;
        }
        #endregion

        #region <<Control envent handler>>

        /// <summary>
        /// Shared click handler for the tab labels. A label with no Tag is still highlighted but
        /// switches no panel.
        /// </summary>
        private void m_settingTabBtn_Click(object sender, EventArgs e)
        {
            if (sender is Label)
            {
                Label label = sender as Label;
                ResetSettingTabFontColor();
                if (label.Tag != null)
                {
                    PanelBringToFront(label.Tag.ToString());
                }

                label.ForeColor = Color.FromArgb(6, 122, 180);
                label.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Shows the running assembly version without its last segment, then looks at a version
        /// file left by an earlier check. If that file names the running version, or an older one,
        /// the installer and version file are deleted. If it names a newer one, the screen offers
        /// either "upgrade now" (installer already downloaded) or the Update button.
        /// </summary>
        private void SettingTab_Load(object sender, EventArgs e)
        {
            m_softVersionLabel.Text = DisplayShortVersionNumber(Assembly.GetExecutingAssembly().GetName().Version.ToString());
            this.m_progressBar.Visible = false;
            this.m_upgradeNow.Visible = false;
            this.m_UpdateBtn.Visible = false;
            if (File.Exists(m_versionPath))
            {
                XmlDocument doc = GetDataResources(m_versionPath);
                GetResourceInfo(doc);
                // Equal versions mean the downloaded update is the one now running, so its files
                // are no longer needed.
                if (m_resourcesVersion.Equals(BranoRo.ConstVariable.SoftwareVersion, StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        File.Delete(BranoRo.ConstVariable.SoftwareUpdateFilePath);
                        File.Delete(m_versionPath);
                        this.m_UpdateBtn.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message, ex);
                    }
                }
                else if (IsGreaterThan(m_resourcesVersion, BranoRo.ConstVariable.SoftwareVersion))
                {
                    m_UpdateVersionLbl.Text = string.Format(VelvoNix.Properties.Resources.LBLVersionDescription, DisplayVersionNumber(m_resourcesVersion), m_resourcesDescription);
                    // An installer already on disk means the download finished earlier, so only
                    // "upgrade now" is offered.
                    if (File.Exists(BranoRo.ConstVariable.SoftwareUpdateFilePath))
                    {
                        m_UpdateVersionLbl.Text = string.Format(Resources.SoftwareUpdateSuccessfully, DisplayVersionNumber(m_resourcesVersion));
                        this.m_upgradeNow.Visible = true;
                        this.m_CheckNowBtn.Visible = false;
                        this.m_UpdateBtn.Visible = false;
                        this.m_progressBar.Visible = false;
                    }
                    else
                    {
                        m_UpdateBtn.Visible = true;
                    }
                }
                else
                {
                    try
                    {
                        File.Delete(BranoRo.ConstVariable.SoftwareUpdateFilePath);
                        File.Delete(m_versionPath);
                        this.m_UpdateBtn.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message, ex);
                    }
                }
            }
            // Raises the tab labels, action buttons and help panel above the overlapping setting
            // panels, then opens the General tab. Apply is disabled last because the constructor's
            // device selection may have enabled it.
            m_InfomationPnl.BringToFront();
            m_GeneralBtn.BringToFront();
            m_LandlineBtn.BringToFront();
            m_SoftPhoneBtn.BringToFront();
            m_SupportBtn.BringToFront();
            m_RestoreBtn.BringToFront();
            m_CancelBtn.BringToFront();
            m_ApplyBtn.BringToFront();
            PanelBringToFront("General");
            m_ApplyBtn.Enabled = false;
        }

        /// <summary>
        /// Starts the process named in the code with the link label's Tag as its argument, so each
        /// link label must carry a non-null Tag.
        /// </summary>
        private void ManualLink_Click(object sender, EventArgs e)
        {
            LinkLabel link = sender as LinkLabel;
            Process p = new Process();
            p.StartInfo.FileName = "IEXPLORE.EXE";
            p.StartInfo.Arguments = link.Tag.ToString();
            p.Start();
        }

        /// <summary>
        /// defaultModeIndex is taken before saving, so IsDefaultLandlineTab reflects the applied
        /// choice. The speaker device goes in as its GUID string from Tag, not as an index.
        /// </summary>
        private void m_ApplyBtn_Click(object sender, EventArgs e)
        {
            this.defaultModeIndex = this.m_DefaultModeCbo.SelectedIndex;
            SetValueToXml(m_doc, this.m_DefaultModeCbo);
            SetValueToXml(m_doc, this.m_OperatingRangeCbo);
            SetValueToXml(m_doc, this.m_BatteryAlertCbo);
            SetValueToXml(m_doc, this.m_MutedAlertCbo);
            SetValueToXml(m_doc, this.m_DisplayLanguageCbo);
            SetValueToXml(m_doc, this.m_RingerToneCbo);
            SetValueToXml(m_doc, this.m_RingerVolumeCbo);
            SetValueToXml(m_doc, this.m_RingerPlayedCbo);
            SetValueToXml(m_doc, this.m_HomeCodeTxt);
            SetValueToXml(m_doc, this.m_MediaPlayer_CallsBeginCbo);
            SetValueToXml(m_doc, this.m_iTunes_CallsBeginCbo);
            SetValueToXml(m_doc, this.m_secondInBoundCallAlert);
            SetValueToXml(m_doc, this.m_SoftPhone_Skype_VisualAlertCbo);
            SetValueToXml(m_doc, this.m_skypeAnnounceCallId);
            SetValueToXml(m_doc, this.m_lyncAnnounceCallId);
            SetValueToXml(m_doc, this.m_skypeIncompatibleCB);
            SetValueToXml(m_doc, this.m_SoftPhone_Lync_VisualAlertCbo);
            SetValueToXml(m_doc, this.m_lyncIncompatibleCB);
            SetValueToXml(m_doc, this.m_pcSpeakerList.Name, this.m_pcSpeakerList.Tag.ToString());

            // Saves before raising OnSettingsChanged, so subscribers that reread the file see the
            // new values.
            this.m_doc.Save(BranoRo.ConstVariable.GetSettingPath());
            this.m_ApplyBtn.Enabled = false;
            if (OnSettingsChanged != null)
            {
                OnSettingsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Resets choices in the controls only. Nothing is saved here, and each change enables
        /// Apply, so the user still has to press Apply. Display language and home code are left as
        /// they are, and the first speaker device is chosen when any exist.
        /// </summary>
        private void m_RestoreBtn_Click(object sender, EventArgs e)
        {
            this.m_secondInBoundCallAlert.SelectedIndex = 1;
            this.m_DefaultModeCbo.SelectedIndex = 0;
            this.m_OperatingRangeCbo.SelectedIndex = 0;
            this.m_BatteryAlertCbo.SelectedIndex = 0;
            this.m_MutedAlertCbo.SelectedIndex = 0;
            this.m_RingerToneCbo.SelectedIndex = 0;
            this.m_RingerVolumeCbo.SelectedIndex = 4;
            this.m_RingerPlayedCbo.SelectedIndex = 1;
            this.m_SoftPhone_Skype_VisualAlertCbo.SelectedIndex = 0;
            this.m_skypeAnnounceCallId.SelectedIndex = 0;
            this.m_lyncAnnounceCallId.SelectedIndex = 0;
            this.m_skypeIncompatibleCB.SelectedIndex = 0;
            this.m_SoftPhone_Lync_VisualAlertCbo.SelectedIndex = 0;
            this.m_lyncIncompatibleCB.SelectedIndex = 0;
            this.m_MediaPlayer_CallsBeginCbo.SelectedIndex = 0;
            this.m_iTunes_CallsBeginCbo.SelectedIndex = 0;
            if (this.m_pcSpeakerList.Items.Count > 0)
            {
                m_pcSpeakerList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shared by most combos. Any selection change, including one made in code, marks the
        /// screen as having unsaved edits.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_ApplyBtn.Enabled = true;
        }

        private void m_HomeCodeTxt_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps only the characters '0' to '9'; for example, "12-3a" becomes "123". Reassigning
        /// Text raises TextChanged again, but that pass produces the same digits-only text. The
        /// caret is moved to the end because replacing Text resets it.
        /// </summary>
        private void m_HomeCodeTxt_TextChanged_1(object sender, EventArgs e)
        {
            string text = m_HomeCodeTxt.Text;
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] >= '0' && text[i] <= '9')
                {
                    builder.Append(text[i]);
                }
            }
            m_HomeCodeTxt.Text = builder.ToString();
            m_HomeCodeTxt.SelectionStart = m_HomeCodeTxt.Text.Length;
            m_ApplyBtn.Enabled = true;
        }

        /// <summary>
        /// Re-reads the file from disk. When no file exists this changes nothing, but pending edits
        /// are still marked as cleared.
        /// </summary>
        private void m_CancelBtn_Click(object sender, EventArgs e)
        {
            this.LoadSettings();
            m_ApplyBtn.Enabled = false;
        }

        /// <summary>
        /// Deletes the partial installer download. Because DownloadFile() resumes from this file's
        /// length, removing it forces the next download to start from zero.
        /// </summary>
        private void RemoveTempDownloadedFile()
        {
            string tmp = BranoRo.ConstVariable.UpdateTempFilePath;
            if (File.Exists(tmp))
            {
                try
                {
                    File.Delete(tmp);
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// The check runs on a new thread so the network request does not block the UI. Any partial
        /// installer is discarded first, so a later Update starts a fresh download.
        /// </summary>
        private void m_CheckNowBtn_Click(object sender, EventArgs e)
        {
            RemoveTempDownloadedFile();
            this.m_UpdateVersionLbl.Text = VelvoNix.Properties.Resources.SoftwareChecking;
            this.m_UpdateBtn.Visible = false;
            Thread thread = new Thread(new ThreadStart(UpdateProgram));
            thread.Start();
        }

        /// <summary>
        /// Background check. It fetches the version XML to m_versionPath, parses it into
        /// m_resourcesVersion, m_resourcesDescription and the shared setup link and checksum, then
        /// reports through Invoke. Every Invoke is guarded by Parent, so a control removed from its
        /// host skips UI updates instead of touching a detached window.
        /// </summary>
        private void UpdateProgram()
        {
            // Cleared first so that a failed download, where GetResourceInfo throws before
            // assigning, leaves an empty version, which selects the failure branch below.
            this.m_resourcesVersion = string.Empty;
            this.m_resourcesDescription = string.Empty;
            string currVersion = BranoRo.ConstVariable.SoftwareVersion;
            if (this.Parent != null)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.m_CheckNowBtn.Enabled = false;
                });
            }

            // On failure, DownloadFile deletes the target file. GetDataResources then finds no
            // file, tries the download once more, and returns an empty document, so the check
            // reports failure.
            DownloadFile(BranoRo.ConstVariable.UpdateLink, m_versionPath);
            XmlDocument doc = GetDataResources(m_versionPath);
            GetResourceInfo(doc);
            if (!string.IsNullOrEmpty(m_resourcesVersion))
            {
                if (this.Parent != null)
                {
                    // Only a strictly greater remote version offers the Update button. An equal
                    // one, or one with a different number of segments, reports up to date.
                    if (IsGreaterThan(m_resourcesVersion, currVersion))
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            m_UpdateVersionLbl.Text = string.Format(VelvoNix.Properties.Resources.LBLVersionDescription, DisplayVersionNumber(m_resourcesVersion), m_resourcesDescription);
                            this.m_CheckNowBtn.Enabled = false;
                            this.m_UpdateBtn.Visible = true;
                            this.m_UpdateBtn.Enabled = true;
                        });
                    }
                    else
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            m_UpdateVersionLbl.Text = VelvoNix.Properties.Resources.SoftwareUpToDate;
                        });
                    }
                }
            }
            else
            {
                if (this.Parent != null)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        m_UpdateVersionLbl.Text = VelvoNix.Properties.Resources.SoftwareCheckFailure;
                        if (m_brandableMode)
                        {
                            m_UpdateVersionLbl.Text = m_UpdateVersionLbl.Text.Replace("CynoRel ", string.Empty);
                        }
                    });
                }
            }
            // Check Now is re-enabled on every path, after any result text has been set.
            if (this.Parent != null)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.m_CheckNowBtn.Enabled = true;
                });
            }
        }

        /// <summary>
        /// Loads the file when present. When it is missing, it fetches the file to disk but still
        /// returns the empty document created above, so this call sees no Root element. Load errors
        /// are logged and also yield the empty document.
        /// </summary>
        XmlDocument GetDataResources(string resourcesPath)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                if (File.Exists(resourcesPath))
                {
                    doc.Load(resourcesPath);
                }
                else
                {
                    DownloadFile(BranoRo.ConstVariable.UpdateLink, resourcesPath);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
            return doc;
        }

        /// <summary>
        /// Reads Version, Description, Url and CheckSum from the Root element's children with a
        /// case-sensitive name match. The checksum is cleared first so a stale one is never
        /// compared against a new download. Version defaults to "0.0.0" when Root exists but has no
        /// Version child, and stays unchanged when Root is missing and the lookup throws.
        /// </summary>
        void GetResourceInfo(XmlDocument xmlDoc)
        {
            try
            {
                ConstVariable.UpdateFileCheckSum = string.Empty;
                XmlNodeList items = xmlDoc.SelectSingleNode("Root").ChildNodes;
                this.m_resourcesVersion = "0.0.0";
                this.m_resourcesDescription = string.Empty;
                foreach (XmlElement item in items)
                {
                    if (string.Compare(item.Name, "Version") == 0)
                    {
                        m_resourcesVersion = item.InnerText;
                    }
                    else if (string.Compare(item.Name, "Description") == 0)
                    {
                        m_resourcesDescription = item.InnerText;
                    }
                    else if (string.Compare(item.Name, "Url") == 0)
                    {
                        // The setup link and checksum are stored in shared static fields, which
                        // DownloadFile() later uses for the installer request and the MD5
                        // comparison.
                        ConstVariable.SetupLink = item.InnerText;
                    }
                    else if (string.Compare(item.Name, "CheckSum") == 0)
                    {
                        ConstVariable.UpdateFileCheckSum = item.InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Compare fisrt version with seconds version
        /// </summary>
        /// <param name="firstVersion">The first version</param>
        /// <param name="secondVersion">The second version</param>
        /// <returns></returns>
        private bool IsGreaterThan(string firstVersion, string secondVersion)
        {
            // Compares versions segment by segment by padding each pair to equal width and joining
            // them into one number. For example, "1.10.2" against "1.9.10" pads to 1/1, 10/09 and
            // 02/10, giving 11002 against 10910, so the result is true. A different segment count,
            // or any non-numeric segment, returns false.
            bool result = false;
            string[] separator = new string[] { "." };
            string[] firstSplit = firstVersion.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            string[] secondSplit = secondVersion.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            int length = firstSplit.Length;
            result = length.Equals(secondSplit.Length);
            if (result)
            {
                result = false;
                string firstText = string.Empty;
                string secondText = string.Empty;

                // Padding pairs each segment with its counterpart so that digit positions line up
                // before the segments are concatenated.
                for (int i = 0; i < firstSplit.Length; i++)
                {
                    AddZero(ref firstSplit[i], ref secondSplit[i]);
                }
                foreach (string item in firstSplit)
                {
                    firstText += item;
                }
                foreach (string item in secondSplit)
                {
                    secondText += item;
                }
                long firstVer = 0;
                long secondVer = 0;
                // The result is true only when both strings parse as long and the first is
                // strictly larger.
                result = long.TryParse(firstText, out firstVer);
                result = result && long.TryParse(secondText, out secondVer);
                if (result)
                {
                    result = firstVer > secondVer;
                }
            }
            return result;
        }

        /// <summary>
        /// Add the character '0' into the smaller version string
        /// </summary>
        /// <param name="a1"></param>
        /// <param name="a2"></param>
        private void AddZero(ref string a1, ref string a2)
        {
            // Left-pads the shorter string with '0' until both lengths match; for example, "9" and
            // "10" become "09" and "10".
            while (a1.Length > a2.Length)
            {
                a2 = "0" + a2;
            }
            while (a2.Length > a1.Length)
            {
                a1 = "0" + a1;
            }
        }

        /// <summary>
        /// Create a new file at location newFilePath and copy bytes from the file on the link downloadUrl to this file.
        /// </summary>
        /// <param name="downloadUrl"></param>
        /// <param name="newFilePath"></param>
        private void DownloadFile(string downloadUrl, string newFilePath)
        {
            try
            {
                // These are process-wide settings, so forcing TLS 1.2 here also affects every
                // other web request made by the application.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpWebRequest request = WebRequest.Create(downloadUrl) as HttpWebRequest;
                // The response is parsed as XML before it is saved, so a non-XML body throws and
                // reaches the general catch, and nothing is written.
                using (Stream responseStream = request.GetResponse().GetResponseStream())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(responseStream);
                    doc.Save(newFilePath);
                }
            }
            catch (ThreadAbortException)
            {
                if (File.Exists(m_versionPath))
                {
                    try
                    {
                        File.Delete(m_versionPath);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message, ex);
                    }
                }
                if (this.Parent != null)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.m_CheckNowBtn.Enabled = true;
                    });
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                // A version file from an earlier check would otherwise be read as this check's
                // answer.
                try
                {
                    File.Delete(newFilePath);
                }
                catch (Exception deleteEx)
                {
                    logger.Error(deleteEx.Message, deleteEx);
                }
                if (this.Parent != null)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.m_CheckNowBtn.Enabled = true;
                    });
                }
            }
        }

        /// <summary>
        /// Both update buttons are disabled before the worker starts, so a second download cannot
        /// begin while one is running.
        /// </summary>
        private void m_UpdateBtn_Click(object sender, EventArgs e)
        {
            this.m_CheckNowBtn.Enabled = false;
            this.m_UpdateBtn.Enabled = false;
            Thread thread = new Thread(new ThreadStart(DownloadFile));
            thread.Start();
        }

        /// <summary>
        /// Download worker. It first reruns the version check. If the offered version changed since
        /// the user saw it, or the check failed, it stops without downloading. Otherwise it
        /// downloads the installer from the shared setup link into a temp file, resuming a partial
        /// one, verifies its MD5, and moves it to the update path.
        /// </summary>
        public void DownloadFile()
        {
            string currSetUpVersion = m_resourcesVersion;
            UpdateProgram();
            // A different, non-empty version means a newer release appeared after the user's
            // check. UpdateProgram has already shown it, so the buttons are re-enabled for a fresh
            // decision and the partial file of the old version is removed.
            if (!currSetUpVersion.Equals(m_resourcesVersion) && !string.IsNullOrEmpty(m_resourcesVersion))
            {
                if (this.Parent != null)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.m_UpdateBtn.Enabled = true;
                        this.m_progressBar.Visible = false;
                        this.m_CheckNowBtn.Enabled = true;
                    });
                }
                RemoveTempDownloadedFile();
                return;
            }
            else if (string.IsNullOrEmpty(m_resourcesVersion))
            {
                if (this.Parent != null)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.m_UpdateVersionLbl.Text = VelvoNix.Properties.Resources.SoftwareUpdateFailure;
                        if (m_brandableMode)
                        {
                            m_UpdateVersionLbl.Text = m_UpdateVersionLbl.Text.Replace("CynoRel ", string.Empty);
                        }
                        this.m_UpdateBtn.Enabled = true;
                        this.m_progressBar.Visible = false;
                        this.m_CheckNowBtn.Enabled = true;
                    });
                }
                return;
            }
            else
            {
                if (this.Parent != null)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.m_CheckNowBtn.Enabled = false;
                        this.m_UpdateBtn.Enabled = false;
                        this.m_UpdateVersionLbl.Text = string.Format(Resources.SoftwareDownloading, DisplayVersionNumber(m_resourcesVersion));
                        this.m_progressBar.Value = 0;
                        this.m_progressBar.Visible = true;
                        this.panel2.ScrollControlIntoView(this.m_progressBar);
                    });
                }

                bool bUserStop = false;
                long lStartPos = 0;
                FileStream fs = null;

                try
                {
                    // An existing temp file is opened and positioned at its end, and its length
                    // becomes the resume offset. Seeking relative to the current position, which
                    // starts at 0, lands exactly on the end.
                    if (File.Exists(BranoRo.ConstVariable.UpdateTempFilePath))
                    {
                        fs = File.OpenWrite(BranoRo.ConstVariable.UpdateTempFilePath);
                        lStartPos = fs.Length;
                        fs.Seek(lStartPos, SeekOrigin.Current);
                    }
                    else
                    {
                        fs = new FileStream(BranoRo.ConstVariable.UpdateTempFilePath, FileMode.Create);
                        lStartPos = 0;
                    }

                    HttpWebRequest request = WebRequest.Create(BranoRo.ConstVariable.SetupLink) as HttpWebRequest;
                    // With a non-zero offset, a Range request asks only for the remaining bytes.
                    if (lStartPos > 0)
                    {
                        request.AddRange((int)lStartPos);
                    }

                    request.Timeout = 15000;
                    using (Stream responseStream = request.GetResponse().GetResponseStream())
                    {
                        // This initial value is kept as the length only if reading ContentLength
                        // throws. In that case the temp file is truncated and the resume offset
                        // reset to 0.
                        long ConLength = 31475280;
                        try
                        {
                            ConLength = request.GetResponse().ContentLength;
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex.Message, ex);
                            fs.Close();
                            fs = new FileStream(BranoRo.ConstVariable.UpdateTempFilePath, FileMode.Truncate);
                            lStartPos = 0;
                        }
                        if (this.Parent != null)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                // With a range request, ContentLength counts only the remaining
                                // bytes, so the bar's maximum adds back what is already on disk.
                                // For example, 4,000,000 bytes on disk and 6,000,000 remaining
                                // give a maximum of 10,000,000, with the bar starting at
                                // 4,000,000.
                                m_progressBar.Maximum = (int)ConLength + (int)lStartPos;
                                m_progressBar.Value = (int)lStartPos;
                            });
                            byte[] buffer = new byte[10240];
                            int nReadSize = 0;
                            // The first chunk is read before the loop, then each pass writes the
                            // previous chunk and reads the next. The loop ends when a read returns
                            // 0 bytes.
                            nReadSize = responseStream.Read(buffer, 0, 10240);
                            lStartPos += nReadSize;
                            while (nReadSize > 0)
                            {
                                fs.Write(buffer, 0, nReadSize);
                                nReadSize = responseStream.Read(buffer, 0, 10240);
                                lStartPos += nReadSize;
                                // A lost Parent means the control was removed from its host. The
                                // loop stops and bUserStop keeps the temp file from being moved
                                // into place.
                                if (this.Parent != null)
                                {
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        m_progressBar.Value = m_progressBar.Value + nReadSize;
                                    });
                                }
                                else
                                {
                                    bUserStop = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            bUserStop = true;
                        }
                    }
                    // fs is set to null once the file is closed. The catch below uses this to tell
                    // a failure during transfer (stream still open) from a checksum failure
                    // (stream already closed).
                    fs.Close();
                    fs = null;
                    string resultCheckSum = Utility.MD5FromFile(BranoRo.ConstVariable.UpdateTempFilePath);
                    // The MD5 is compared case-insensitively with the checksum from the version
                    // XML. On mismatch the temp file is deleted and the exception sends control to
                    // the catch. Because fs is already null there, the checksum message stays
                    // instead of being replaced by the generic failure text.
                    if (!BranoRo.ConstVariable.UpdateFileCheckSum.Equals(resultCheckSum, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RemoveTempDownloadedFile();
                        if (this.Parent != null)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.m_UpdateVersionLbl.Text = VelvoNix.Properties.Resources.SoftwareCheckSumFail;
                            });
                        }

                        throw new ApplicationException();
                    }
                    if (!bUserStop)
                    {
                        // Moving the verified file to the update path is what SettingTab_Load
                        // later takes as a finished download.
                        File.Move(BranoRo.ConstVariable.UpdateTempFilePath, BranoRo.ConstVariable.SoftwareUpdateFilePath);
                        if (this.Parent != null)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.m_upgradeNow.Visible = true;
                                this.m_CheckNowBtn.Visible = false;
                                this.m_UpdateBtn.Visible = false;
                                this.m_progressBar.Visible = false;
                                this.m_UpdateVersionLbl.Text = string.Format(Resources.SoftwareUpdateSuccessfully, DisplayVersionNumber(m_resourcesVersion));
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                    // A failure while the stream was open keeps the partial temp file, so the next
                    // Update resumes from its length unless Check Now deletes it first.
                    if (fs != null)
                    {
                        if (this.Parent != null)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.m_UpdateVersionLbl.Text = VelvoNix.Properties.Resources.SoftwareUpdateFailure;
                                if (m_brandableMode)
                                {
                                    m_UpdateVersionLbl.Text = m_UpdateVersionLbl.Text.Replace("CynoRel ", string.Empty);
                                }
                            });
                        }
                        fs.Close();
                    }
                    if (this.Parent != null)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.m_UpdateBtn.Enabled = true;
                            this.m_progressBar.Visible = false;
                            this.m_CheckNowBtn.Enabled = true;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Handler of the "upgrade now" button; it only forwards the click to OnCloseToUgrade
        /// subscribers.
        /// </summary>
        private void m_YesBtn_Click(object sender, EventArgs e)
        {
            if (this.OnCloseToUgrade != null)
            {
                OnCloseToUgrade(this, EventArgs.Empty);
            }
        }

        private void m_OkBtn_Click(object sender, EventArgs e)
        {
            this.m_UpdateBtn.Enabled = true;
            this.m_UpdateBtn.Enabled = true;
            this.m_progressBar.Visible = false;
        }

        /// <summary>
        /// Rebuilds the speaker combo and the GUID list together so their indexes stay paired.
        /// Enumeration starts at 1, so the first entry DirectSound reports is never listed, and
        /// devices whose description contains the product's own headset name are excluded.
        /// </summary>
        private void LoadPlayBackDevices()
        {
            m_pcSpeakerList.Items.Clear();
            m_deviceGuidList.Clear();
            DevicesCollection devices = new DevicesCollection();
            for (int i = 1; i < devices.Count; i++)
            {
                DeviceInformation device = devices[i];
                if (device.Description.IndexOf("CynoRel Headset", StringComparison.InvariantCultureIgnoreCase) < 0)
                {
                    m_pcSpeakerList.Items.Add(device.Description);
                    m_deviceGuidList.Add(device.DriverGuid);
                }
            }
        }
        #endregion

        /// <summary>
        /// Stores the chosen device's GUID in "B" format (braced). m_ApplyBtn_Click saves this
        /// string and the constructor parses it back with new Guid.
        /// </summary>
        private void m_pcSpeakerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_ApplyBtn.Enabled = true;
            m_pcSpeakerList.Tag = m_deviceGuidList[m_pcSpeakerList.SelectedIndex].ToString("B");
        }

        /// <summary>
        /// Opens the Sound control panel through RunDLL32, only on NT-family systems. Start
        /// failures are logged and otherwise ignored.
        /// </summary>
        private void m_launchAudioPanel_Click(object sender, EventArgs e)
        {
            //Launch Sound Control Panel
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Keeps "major.minor" by cutting at the first dot found from position 2. For
                // example, "6.1.7601.0" gives "6.1", while "10.0.19045.0" finds the dot at
                // position 2 and gives "10", which takes the default branch.
                string sysver = Environment.OSVersion.Version.ToString();
                sysver = sysver.Substring(0, sysver.IndexOf(".", 2));
                string launch = string.Empty;
                switch (sysver)
                {
                    case "5.0":
                        //Win2000 System
                        launch = "shell32.dll,Control_RunDLL mmsys.cpl,,1";
                        break;
                    case "5.1":
                        //WinXP System
                        launch = "shell32.dll,Control_RunDLL mmsys.cpl,,2";
                        break;
                    case "6.0":
                    case "6.1":
                    default:
                        launch = "shell32.dll,Control_RunDLL mmsys.cpl";
                        break;
                }

                try
                {
                    Process.Start("RunDLL32.exe", launch);
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Returns the version unchanged; it is the single place version strings pass through
        /// before display.
        /// </summary>
        private string DisplayVersionNumber(string number)
        {
            return number;
        }

        private string DisplayShortVersionNumber(string number)
        {
            string result = number;
            int index = number.LastIndexOf(".");
            if (index > 0)
            {
                result = number.Substring(0, index);
            }
            return result;
        }

        /// <summary>
        /// Fires once per tab switch: the timer disables itself and then shows the help text staged
        /// by PanelBringToFront.
        /// </summary>
        private void m_descriptionTimer_Tick(object sender, EventArgs e)
        {
            m_descriptionTimer.Enabled = false;
            m_InformationRichTextBox.DocumentText = m_InformationRichTextBox_Value;
        }

        /// <summary>
        /// Starts a firmware check with a new FirmwareUpdater. The callback's work is run on the UI
        /// thread through Invoke. A null result means the check failed. Otherwise the remote
        /// version is compared with the current firmware version using IsGreaterThan, so versions
        /// with different segment counts count as up to date.
        /// </summary>
        private void btnCheckNewVersionFM_Click(object sender, EventArgs e)
        {
            this.btnCheckNewVersionFM.Enabled = false;
            this.m_UpdateVersionLblFM.Text = VelvoNix.Properties.Resources.SoftwareChecking;
            this.firmwareUpdater = new FirmwareUpdater();
            this.firmwareUpdater.CheckNewVersion((versionXml) =>
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (versionXml != null)
                    {
                        var currentVer = ConstVariable.FirmwareVersion;
                        if (this.IsGreaterThan(versionXml.Version, currentVer))
                        {
                            this.m_UpdateVersionLblFM.Text = string.Format(VelvoNix.Properties.Resources.LBLVersionDescription, DisplayVersionNumber(versionXml.Version), versionXml.Description);
                            // A newer firmware version swaps the Check button for the Download
                            // button, so downloading always follows a successful check on this
                            // firmware updater.
                            this.btnCheckNewVersionFM.Visible = false;
                            this.btnCheckNewVersionFM.Enabled = true;
                            this.btnDownloadFM.Visible = true;
                        }
                        else
                        {
                            this.m_UpdateVersionLblFM.Text = VelvoNix.Properties.Resources.SoftwareUpToDate;
                            this.btnCheckNewVersionFM.Enabled = true;
                        }
                    }
                    else
                    {
                        this.m_UpdateVersionLblFM.Text = VelvoNix.Properties.Resources.SoftwareCheckFailure;
                        this.btnCheckNewVersionFM.Enabled = true;
                    }
                });
            });
        }

        /// <summary>
        /// Reuses the updater and version from the last check. The progress bar is shared with the
        /// software download, and each report sets its value to DownloadedPercent times the bar's
        /// Maximum.
        /// </summary>
        private void btnDownloadFM_Click(object sender, EventArgs e)
        {
            this.m_UpdateVersionLblFM.Text = string.Format(Resources.SoftwareDownloading, DisplayVersionNumber(this.firmwareUpdater.FirmwareVersion.Version));
            this.btnCheckNewVersionFM.Enabled = false;
            this.btnDownloadFM.Enabled = false;
            this.m_progressBar.Value = 0;
            this.m_progressBar.Visible = true;
            this.firmwareUpdater.DownloadFile((progress) =>
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.m_progressBar.Value = (int)(progress.DownloadedPercent * this.m_progressBar.Maximum);
                });
            },
            (downloadResult) =>
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // Success offers "update now". Checksum and download failures re-enable
                    // Download and Check for a retry. Any other result leaves the buttons as they
                    // are.
                    if (downloadResult == FirmwareDownloadResult.Success)
                    {
                        this.m_UpdateVersionLblFM.Text = string.Format(Resources.SoftwareUpdateSuccessfully, DisplayVersionNumber(this.firmwareUpdater.FirmwareVersion.Version));
                        this.btnUpdateNowFM.Visible = true;
                        this.btnCheckNewVersionFM.Visible = false;
                        this.btnDownloadFM.Visible = false;
                        this.m_progressBar.Visible = false;
                    }
                    else if (downloadResult == FirmwareDownloadResult.CheckSumFail)
                    {
                        this.m_UpdateVersionLblFM.Text = VelvoNix.Properties.Resources.SoftwareCheckSumFail;
                        this.btnDownloadFM.Enabled = true;
                        this.m_progressBar.Visible = false;
                        this.btnCheckNewVersionFM.Enabled = true;
                    }
                    else if (downloadResult == FirmwareDownloadResult.DownloadFail)
                    {
                        this.m_UpdateVersionLblFM.Text = VelvoNix.Properties.Resources.SoftwareUpdateFailure;
                        this.btnDownloadFM.Enabled = true;
                        this.m_progressBar.Visible = false;
                        this.btnCheckNewVersionFM.Enabled = true;
                    }
                });
            }); //end  downloadFile
        }

        /// <summary>
        /// Passes the host's OnUpgradeFirmware handler to the updater as the step that pushes the
        /// firmware file to the base; the host is expected to return true when the base accepts it.
        /// Progress reports are ignored. A failed update keeps "update now" visible so it can be
        /// retried.
        /// </summary>
        private void btnUpdateNowFM_Click(object sender, EventArgs e)
        {
            this.firmwareUpdater.UpgradeBase = this.OnUpgradeFirmware;
            this.firmwareUpdater.Update(updateProgress =>
            {
                this.Invoke((MethodInvoker)delegate
                {
                });
            }, updateResult =>
            {
                this.Invoke((MethodInvoker)delegate
                {
                    bool upgraded = updateResult == FirmwareUpdateResult.Success;
                    this.m_UpdateVersionLblFM.Text = upgraded ? Resources.SoftwareUpToDate : Resources.SoftwareUpdateFailure;
                    this.btnUpdateNowFM.Visible = !upgraded;
                    this.btnCheckNewVersionFM.Visible = upgraded;
                });
            });
        }

        /// <summary>
        /// Disposes the designer container, which owns the description timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out all controls. The tab labels' Tag strings are the panel names
        /// PanelBringToFront switches on. Combos wired to SelectedIndexChanged enable Apply when
        /// changed, and the home-code box is wired to the digits-only filter. The link labels carry
        /// their targets in Tag for ManualLink_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingTab));
            this.m_MediaPlayerBtn = new Label();
            this.m_SupportBtn = new Label();
            this.m_SoftPhoneBtn = new Label();
            this.m_LandlineBtn = new Label();
            this.m_GeneralBtn = new Label();
            this.m_LandlinePanel = new Panel();
            this.m_pcSpeakerList = new ComboBox();
            this.label3 = new Label();
            this.m_RingerPlayedCbo = new ComboBox();
            this.m_Landline_RingerPlayedm_LandlineDialerLbl = new Label();
            this.m_HomeCodeTxt = new TextBox();
            this.label1 = new Label();
            this.m_SoftPhonePanel = new Panel();
            this.label8 = new Label();
            this.label7 = new Label();
            this.m_lyncAnnounceCallId = new ComboBox();
            this.label6 = new Label();
            this.m_skypeAnnounceCallId = new ComboBox();
            this.label4 = new Label();
            this.m_lyncIncompatibleCB = new ComboBox();
            this.m_SoftPhone_Lync_VisualAlertCbo = new ComboBox();
            this.m_LyncLbl = new Label();
            this.m_SoftPhone_Lync_CallIDLbl = new Label();
            this.m_SoftPhone_Lync_VisualAlertLbl = new Label();
            this.m_skypeIncompatibleCB = new ComboBox();
            this.m_SoftPhone_Skype_VisualAlertCbo = new ComboBox();
            this.m_SkypeLbl = new Label();
            this.m_SoftPhone_Skype_CallIDLbl = new Label();
            this.m_SoftPhone_Skype_VisualAlertLbl = new Label();
            this.m_MediaPlayerPanel = new Panel();
            this.label5 = new Label();
            this.m_Landline_LandlineDialerLbl = new Label();
            this.label2 = new Label();
            this.m_iTunes_CallsEndCbo = new ComboBox();
            this.m_iTunes_CallsBeginCbo = new ComboBox();
            this.label9 = new Label();
            this.m_iTunes_CallsBeginLbl = new Label();
            this.label11 = new Label();
            this.m_iTunes_CallsEndLbl = new Label();
            this.m_MediaPlayer_CallsEndCbo = new ComboBox();
            this.m_MediaPlayer = new Label();
            this.m_MediaPlayer_CallsEndLbl = new Label();
            this.m_CancelBtn = new Button();
            this.m_DisplayLanguageCbo = new ComboBox();
            this.m_SupportPanel = new Panel();
            this.panel2 = new Panel();
            this.btnCheckNewVersionFM = new VButton();
            this.label20 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.label10 = new Label();
            this.m_OperatingRangeCbo = new ComboBox();
            this.m_OperatingRangeLbl = new Label();
            this.linkLabel2 = new LinkLabel();
            this.btnUpdateNowFM = new VButton();
            this.linkLabel1 = new LinkLabel();
            this.m_UpdateVersionLblFM = new RichTextBox();
            this.m_upgradeNow = new VButton();
            this.m_UpdateVersionLbl = new RichTextBox();
            this.m_progressBar = new ProgressBar();
            this.m_frmVersion = new Label();
            this.btnDownloadFM = new VButton();
            this.m_softVersionLabel = new Label();
            this.m_UpdateBtn = new VButton();
            this.m_CheckNowBtn = new VButton();
            this.m_FirmwareLbl = new Label();
            this.m_LinkLbl = new LinkLabel();
            this.m_SoftWareLbl = new Label();
            this.label12 = new Label();
            this.m_DefaultModeLbl = new Label();
            this.m_BatteryAlertLbl = new Label();
            this.m_MutedAlertLbl = new Label();
            this.m_DisplaylanguageLbl = new Label();
            this.m_DefaultModeCbo = new ComboBox();
            this.m_BatteryAlertCbo = new ComboBox();
            this.m_MutedAlertCbo = new ComboBox();
            this.m_GeneralPanel = new Panel();
            this.label13 = new Label();
            this.m_MediaPlayer_CallsBeginCbo = new ComboBox();
            this.m_MediaPlayer_CallsBeginLbl = new Label();
            this.m_launchAudioPanel = new Label();
            this.m_secondInBoundCallAlert = new ComboBox();
            this.m_SoftPhone_Skype_CallAlertLbl = new Label();
            this.m_RingerVolumeCbo = new ComboBox();
            this.m_RingerToneCbo = new ComboBox();
            this.m_Landline_RingerToneLbl = new Label();
            this.m_Landline_RingerVolumem_LandlineDialerLbl = new Label();
            this.m_InfomationPnl = new Panel();
            this.m_InformationRichTextBox = new WebBrowser();
            this.m_descriptionTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ApplyBtn = new VButton();
            this.m_RestoreBtn = new VButton();
            this.m_LandlinePanel.SuspendLayout();
            this.m_SoftPhonePanel.SuspendLayout();
            this.m_MediaPlayerPanel.SuspendLayout();
            this.m_SupportPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.m_GeneralPanel.SuspendLayout();
            this.m_InfomationPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MediaPlayerBtn
            // 
            resources.ApplyResources(this.m_MediaPlayerBtn, "m_MediaPlayerBtn");
            this.m_MediaPlayerBtn.BackColor = Color.Transparent;
            this.m_MediaPlayerBtn.Cursor = Cursors.Hand;
            this.m_MediaPlayerBtn.ForeColor = Color.DeepSkyBlue;
            this.m_MediaPlayerBtn.Name = "m_MediaPlayerBtn";
            this.m_MediaPlayerBtn.Tag = "MediaPlayer";
            this.m_MediaPlayerBtn.Click += new EventHandler(this.m_settingTabBtn_Click);
            // 
            // m_SupportBtn
            // 
            resources.ApplyResources(this.m_SupportBtn, "m_SupportBtn");
            this.m_SupportBtn.BackColor = Color.FromArgb(190, 192, 194);
            this.m_SupportBtn.Cursor = Cursors.Hand;
            this.m_SupportBtn.ForeColor = Color.Gray;
            this.m_SupportBtn.Name = "m_SupportBtn";
            this.m_SupportBtn.Tag = "Support";
            this.m_SupportBtn.Click += new EventHandler(this.m_settingTabBtn_Click);
            // 
            // m_SoftPhoneBtn
            // 
            resources.ApplyResources(this.m_SoftPhoneBtn, "m_SoftPhoneBtn");
            this.m_SoftPhoneBtn.BackColor = Color.FromArgb(190, 192, 194);
            this.m_SoftPhoneBtn.Cursor = Cursors.Hand;
            this.m_SoftPhoneBtn.ForeColor = Color.Gray;
            this.m_SoftPhoneBtn.Name = "m_SoftPhoneBtn";
            this.m_SoftPhoneBtn.Tag = "SoftPhone";
            this.m_SoftPhoneBtn.Click += new EventHandler(this.m_settingTabBtn_Click);
            // 
            // m_LandlineBtn
            // 
            resources.ApplyResources(this.m_LandlineBtn, "m_LandlineBtn");
            this.m_LandlineBtn.BackColor = Color.FromArgb(190, 192, 194);
            this.m_LandlineBtn.Cursor = Cursors.Hand;
            this.m_LandlineBtn.ForeColor = Color.Gray;
            this.m_LandlineBtn.Name = "m_LandlineBtn";
            this.m_LandlineBtn.Tag = "Landline";
            this.m_LandlineBtn.Click += new EventHandler(this.m_settingTabBtn_Click);
            // 
            // m_GeneralBtn
            // 
            resources.ApplyResources(this.m_GeneralBtn, "m_GeneralBtn");
            this.m_GeneralBtn.BackColor = Color.White;
            this.m_GeneralBtn.Cursor = Cursors.Hand;
            this.m_GeneralBtn.ForeColor = Color.FromArgb(6, 122, 180);
            this.m_GeneralBtn.Name = "m_GeneralBtn";
            this.m_GeneralBtn.Tag = "General";
            this.m_GeneralBtn.Click += new EventHandler(this.m_settingTabBtn_Click);
            // 
            // m_LandlinePanel
            // 
            resources.ApplyResources(this.m_LandlinePanel, "m_LandlinePanel");
            this.m_LandlinePanel.BackColor = Color.White;
            this.m_LandlinePanel.BackgroundImage = Resources.New_Setting_Landline;
            this.m_LandlinePanel.Controls.Add(this.m_pcSpeakerList);
            this.m_LandlinePanel.Controls.Add(this.label3);
            this.m_LandlinePanel.Controls.Add(this.m_RingerPlayedCbo);
            this.m_LandlinePanel.Controls.Add(this.m_Landline_RingerPlayedm_LandlineDialerLbl);
            this.m_LandlinePanel.Controls.Add(this.m_HomeCodeTxt);
            this.m_LandlinePanel.Controls.Add(this.label1);
            this.m_LandlinePanel.Name = "m_LandlinePanel";
            // 
            // m_pcSpeakerList
            // 
            resources.ApplyResources(this.m_pcSpeakerList, "m_pcSpeakerList");
            this.m_pcSpeakerList.BackColor = Color.White;
            this.m_pcSpeakerList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_pcSpeakerList.FormattingEnabled = true;
            this.m_pcSpeakerList.Items.AddRange(new object[] {
            resources.GetString("m_pcSpeakerList.Items"),
            resources.GetString("m_pcSpeakerList.Items1"),
            resources.GetString("m_pcSpeakerList.Items2")});
            this.m_pcSpeakerList.Name = "m_pcSpeakerList";
            this.m_pcSpeakerList.SelectedIndexChanged += new EventHandler(this.m_pcSpeakerList_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = Color.White;
            this.label3.Cursor = Cursors.Default;
            this.label3.ForeColor = Color.Black;
            this.label3.Name = "label3";
            this.label3.Tag = "";
            // 
            // m_RingerPlayedCbo
            // 
            resources.ApplyResources(this.m_RingerPlayedCbo, "m_RingerPlayedCbo");
            this.m_RingerPlayedCbo.BackColor = Color.White;
            this.m_RingerPlayedCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_RingerPlayedCbo.FormattingEnabled = true;
            this.m_RingerPlayedCbo.Items.AddRange(new object[] {
            resources.GetString("m_RingerPlayedCbo.Items"),
            resources.GetString("m_RingerPlayedCbo.Items1")});
            this.m_RingerPlayedCbo.Name = "m_RingerPlayedCbo";
            this.m_RingerPlayedCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_Landline_RingerPlayedm_LandlineDialerLbl
            // 
            resources.ApplyResources(this.m_Landline_RingerPlayedm_LandlineDialerLbl, "m_Landline_RingerPlayedm_LandlineDialerLbl");
            this.m_Landline_RingerPlayedm_LandlineDialerLbl.BackColor = Color.White;
            this.m_Landline_RingerPlayedm_LandlineDialerLbl.Cursor = Cursors.Default;
            this.m_Landline_RingerPlayedm_LandlineDialerLbl.ForeColor = Color.Black;
            this.m_Landline_RingerPlayedm_LandlineDialerLbl.Name = "m_Landline_RingerPlayedm_LandlineDialerLbl";
            this.m_Landline_RingerPlayedm_LandlineDialerLbl.Tag = "";
            // 
            // m_HomeCodeTxt
            // 
            resources.ApplyResources(this.m_HomeCodeTxt, "m_HomeCodeTxt");
            this.m_HomeCodeTxt.Name = "m_HomeCodeTxt";
            this.m_HomeCodeTxt.TextChanged += new EventHandler(this.m_HomeCodeTxt_TextChanged_1);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.White;
            this.label1.Cursor = Cursors.Default;
            this.label1.ForeColor = Color.Black;
            this.label1.Name = "label1";
            this.label1.Tag = "";
            // 
            // m_SoftPhonePanel
            // 
            resources.ApplyResources(this.m_SoftPhonePanel, "m_SoftPhonePanel");
            this.m_SoftPhonePanel.BackColor = Color.White;
            this.m_SoftPhonePanel.BackgroundImage = Resources.New_Setting_Softphone;
            this.m_SoftPhonePanel.Controls.Add(this.label8);
            this.m_SoftPhonePanel.Controls.Add(this.label7);
            this.m_SoftPhonePanel.Controls.Add(this.m_lyncAnnounceCallId);
            this.m_SoftPhonePanel.Controls.Add(this.label6);
            this.m_SoftPhonePanel.Controls.Add(this.m_skypeAnnounceCallId);
            this.m_SoftPhonePanel.Controls.Add(this.label4);
            this.m_SoftPhonePanel.Controls.Add(this.m_lyncIncompatibleCB);
            this.m_SoftPhonePanel.Controls.Add(this.m_SoftPhone_Lync_VisualAlertCbo);
            this.m_SoftPhonePanel.Controls.Add(this.m_LyncLbl);
            this.m_SoftPhonePanel.Controls.Add(this.m_SoftPhone_Lync_CallIDLbl);
            this.m_SoftPhonePanel.Controls.Add(this.m_SoftPhone_Lync_VisualAlertLbl);
            this.m_SoftPhonePanel.Controls.Add(this.m_skypeIncompatibleCB);
            this.m_SoftPhonePanel.Controls.Add(this.m_SoftPhone_Skype_VisualAlertCbo);
            this.m_SoftPhonePanel.Controls.Add(this.m_SkypeLbl);
            this.m_SoftPhonePanel.Controls.Add(this.m_SoftPhone_Skype_CallIDLbl);
            this.m_SoftPhonePanel.Controls.Add(this.m_SoftPhone_Skype_VisualAlertLbl);
            this.m_SoftPhonePanel.Name = "m_SoftPhonePanel";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = Color.FromArgb(240, 240, 240);
            this.label8.Cursor = Cursors.Default;
            this.label8.ForeColor = Color.Black;
            this.label8.Name = "label8";
            this.label8.Tag = "";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = Color.FromArgb(240, 240, 240);
            this.label7.Cursor = Cursors.Default;
            this.label7.ForeColor = Color.Black;
            this.label7.Name = "label7";
            this.label7.Tag = "";
            // 
            // m_lyncAnnounceCallId
            // 
            resources.ApplyResources(this.m_lyncAnnounceCallId, "m_lyncAnnounceCallId");
            this.m_lyncAnnounceCallId.BackColor = Color.White;
            this.m_lyncAnnounceCallId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_lyncAnnounceCallId.FormattingEnabled = true;
            this.m_lyncAnnounceCallId.Items.AddRange(new object[] {
            resources.GetString("m_lyncAnnounceCallId.Items"),
            resources.GetString("m_lyncAnnounceCallId.Items1")});
            this.m_lyncAnnounceCallId.Name = "m_lyncAnnounceCallId";
            this.m_lyncAnnounceCallId.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = Color.White;
            this.label6.Cursor = Cursors.Default;
            this.label6.ForeColor = Color.Black;
            this.label6.Name = "label6";
            this.label6.Tag = "";
            // 
            // m_skypeAnnounceCallId
            // 
            resources.ApplyResources(this.m_skypeAnnounceCallId, "m_skypeAnnounceCallId");
            this.m_skypeAnnounceCallId.BackColor = Color.White;
            this.m_skypeAnnounceCallId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_skypeAnnounceCallId.FormattingEnabled = true;
            this.m_skypeAnnounceCallId.Items.AddRange(new object[] {
            resources.GetString("m_skypeAnnounceCallId.Items"),
            resources.GetString("m_skypeAnnounceCallId.Items1")});
            this.m_skypeAnnounceCallId.Name = "m_skypeAnnounceCallId";
            this.m_skypeAnnounceCallId.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = Color.White;
            this.label4.Cursor = Cursors.Default;
            this.label4.ForeColor = Color.Black;
            this.label4.Name = "label4";
            this.label4.Tag = "";
            // 
            // m_lyncIncompatibleCB
            // 
            resources.ApplyResources(this.m_lyncIncompatibleCB, "m_lyncIncompatibleCB");
            this.m_lyncIncompatibleCB.BackColor = Color.White;
            this.m_lyncIncompatibleCB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_lyncIncompatibleCB.FormattingEnabled = true;
            this.m_lyncIncompatibleCB.Items.AddRange(new object[] {
            resources.GetString("m_lyncIncompatibleCB.Items"),
            resources.GetString("m_lyncIncompatibleCB.Items1")});
            this.m_lyncIncompatibleCB.Name = "m_lyncIncompatibleCB";
            this.m_lyncIncompatibleCB.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_SoftPhone_Lync_VisualAlertCbo
            // 
            resources.ApplyResources(this.m_SoftPhone_Lync_VisualAlertCbo, "m_SoftPhone_Lync_VisualAlertCbo");
            this.m_SoftPhone_Lync_VisualAlertCbo.BackColor = Color.White;
            this.m_SoftPhone_Lync_VisualAlertCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_SoftPhone_Lync_VisualAlertCbo.FormattingEnabled = true;
            this.m_SoftPhone_Lync_VisualAlertCbo.Items.AddRange(new object[] {
            resources.GetString("m_SoftPhone_Lync_VisualAlertCbo.Items"),
            resources.GetString("m_SoftPhone_Lync_VisualAlertCbo.Items1")});
            this.m_SoftPhone_Lync_VisualAlertCbo.Name = "m_SoftPhone_Lync_VisualAlertCbo";
            this.m_SoftPhone_Lync_VisualAlertCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_LyncLbl
            // 
            resources.ApplyResources(this.m_LyncLbl, "m_LyncLbl");
            this.m_LyncLbl.BackColor = Color.White;
            this.m_LyncLbl.Cursor = Cursors.Default;
            this.m_LyncLbl.ForeColor = Color.Black;
            this.m_LyncLbl.Name = "m_LyncLbl";
            this.m_LyncLbl.Tag = "";
            // 
            // m_SoftPhone_Lync_CallIDLbl
            // 
            resources.ApplyResources(this.m_SoftPhone_Lync_CallIDLbl, "m_SoftPhone_Lync_CallIDLbl");
            this.m_SoftPhone_Lync_CallIDLbl.BackColor = Color.White;
            this.m_SoftPhone_Lync_CallIDLbl.Cursor = Cursors.Default;
            this.m_SoftPhone_Lync_CallIDLbl.ForeColor = Color.Black;
            this.m_SoftPhone_Lync_CallIDLbl.Name = "m_SoftPhone_Lync_CallIDLbl";
            this.m_SoftPhone_Lync_CallIDLbl.Tag = "";
            // 
            // m_SoftPhone_Lync_VisualAlertLbl
            // 
            resources.ApplyResources(this.m_SoftPhone_Lync_VisualAlertLbl, "m_SoftPhone_Lync_VisualAlertLbl");
            this.m_SoftPhone_Lync_VisualAlertLbl.BackColor = Color.White;
            this.m_SoftPhone_Lync_VisualAlertLbl.Cursor = Cursors.Default;
            this.m_SoftPhone_Lync_VisualAlertLbl.ForeColor = Color.Black;
            this.m_SoftPhone_Lync_VisualAlertLbl.Name = "m_SoftPhone_Lync_VisualAlertLbl";
            this.m_SoftPhone_Lync_VisualAlertLbl.Tag = "";
            // 
            // m_skypeIncompatibleCB
            // 
            resources.ApplyResources(this.m_skypeIncompatibleCB, "m_skypeIncompatibleCB");
            this.m_skypeIncompatibleCB.BackColor = Color.White;
            this.m_skypeIncompatibleCB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_skypeIncompatibleCB.FormattingEnabled = true;
            this.m_skypeIncompatibleCB.Items.AddRange(new object[] {
            resources.GetString("m_skypeIncompatibleCB.Items"),
            resources.GetString("m_skypeIncompatibleCB.Items1")});
            this.m_skypeIncompatibleCB.Name = "m_skypeIncompatibleCB";
            this.m_skypeIncompatibleCB.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_SoftPhone_Skype_VisualAlertCbo
            // 
            resources.ApplyResources(this.m_SoftPhone_Skype_VisualAlertCbo, "m_SoftPhone_Skype_VisualAlertCbo");
            this.m_SoftPhone_Skype_VisualAlertCbo.BackColor = Color.White;
            this.m_SoftPhone_Skype_VisualAlertCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_SoftPhone_Skype_VisualAlertCbo.FormattingEnabled = true;
            this.m_SoftPhone_Skype_VisualAlertCbo.Items.AddRange(new object[] {
            resources.GetString("m_SoftPhone_Skype_VisualAlertCbo.Items"),
            resources.GetString("m_SoftPhone_Skype_VisualAlertCbo.Items1")});
            this.m_SoftPhone_Skype_VisualAlertCbo.Name = "m_SoftPhone_Skype_VisualAlertCbo";
            this.m_SoftPhone_Skype_VisualAlertCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_SkypeLbl
            // 
            resources.ApplyResources(this.m_SkypeLbl, "m_SkypeLbl");
            this.m_SkypeLbl.BackColor = Color.White;
            this.m_SkypeLbl.Cursor = Cursors.Default;
            this.m_SkypeLbl.ForeColor = Color.Black;
            this.m_SkypeLbl.Name = "m_SkypeLbl";
            this.m_SkypeLbl.Tag = "";
            // 
            // m_SoftPhone_Skype_CallIDLbl
            // 
            resources.ApplyResources(this.m_SoftPhone_Skype_CallIDLbl, "m_SoftPhone_Skype_CallIDLbl");
            this.m_SoftPhone_Skype_CallIDLbl.BackColor = Color.White;
            this.m_SoftPhone_Skype_CallIDLbl.Cursor = Cursors.Default;
            this.m_SoftPhone_Skype_CallIDLbl.ForeColor = Color.Black;
            this.m_SoftPhone_Skype_CallIDLbl.Name = "m_SoftPhone_Skype_CallIDLbl";
            this.m_SoftPhone_Skype_CallIDLbl.Tag = "";
            // 
            // m_SoftPhone_Skype_VisualAlertLbl
            // 
            resources.ApplyResources(this.m_SoftPhone_Skype_VisualAlertLbl, "m_SoftPhone_Skype_VisualAlertLbl");
            this.m_SoftPhone_Skype_VisualAlertLbl.BackColor = Color.White;
            this.m_SoftPhone_Skype_VisualAlertLbl.Cursor = Cursors.Default;
            this.m_SoftPhone_Skype_VisualAlertLbl.ForeColor = Color.Black;
            this.m_SoftPhone_Skype_VisualAlertLbl.Name = "m_SoftPhone_Skype_VisualAlertLbl";
            this.m_SoftPhone_Skype_VisualAlertLbl.Tag = "";
            // 
            // m_MediaPlayerPanel
            // 
            resources.ApplyResources(this.m_MediaPlayerPanel, "m_MediaPlayerPanel");
            this.m_MediaPlayerPanel.BackgroundImage = Resources.Setting_MediaPlayer;
            this.m_MediaPlayerPanel.Controls.Add(this.label5);
            this.m_MediaPlayerPanel.Controls.Add(this.m_Landline_LandlineDialerLbl);
            this.m_MediaPlayerPanel.Controls.Add(this.label2);
            this.m_MediaPlayerPanel.Controls.Add(this.m_iTunes_CallsEndCbo);
            this.m_MediaPlayerPanel.Controls.Add(this.m_iTunes_CallsBeginCbo);
            this.m_MediaPlayerPanel.Controls.Add(this.label9);
            this.m_MediaPlayerPanel.Controls.Add(this.m_iTunes_CallsBeginLbl);
            this.m_MediaPlayerPanel.Controls.Add(this.label11);
            this.m_MediaPlayerPanel.Controls.Add(this.m_iTunes_CallsEndLbl);
            this.m_MediaPlayerPanel.Controls.Add(this.m_MediaPlayer_CallsEndCbo);
            this.m_MediaPlayerPanel.Controls.Add(this.m_MediaPlayer);
            this.m_MediaPlayerPanel.Controls.Add(this.m_MediaPlayer_CallsEndLbl);
            this.m_MediaPlayerPanel.Controls.Add(this.m_CancelBtn);
            this.m_MediaPlayerPanel.Controls.Add(this.m_DisplayLanguageCbo);
            this.m_MediaPlayerPanel.Controls.Add(this.m_MediaPlayerBtn);
            this.m_MediaPlayerPanel.Name = "m_MediaPlayerPanel";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = Color.FromArgb(246, 142, 86);
            this.label5.Name = "label5";
            // 
            // m_Landline_LandlineDialerLbl
            // 
            resources.ApplyResources(this.m_Landline_LandlineDialerLbl, "m_Landline_LandlineDialerLbl");
            this.m_Landline_LandlineDialerLbl.BackColor = Color.White;
            this.m_Landline_LandlineDialerLbl.Cursor = Cursors.Default;
            this.m_Landline_LandlineDialerLbl.ForeColor = Color.Black;
            this.m_Landline_LandlineDialerLbl.Name = "m_Landline_LandlineDialerLbl";
            this.m_Landline_LandlineDialerLbl.Tag = "";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.FromArgb(246, 142, 86);
            this.label2.Name = "label2";
            // 
            // m_iTunes_CallsEndCbo
            // 
            resources.ApplyResources(this.m_iTunes_CallsEndCbo, "m_iTunes_CallsEndCbo");
            this.m_iTunes_CallsEndCbo.BackColor = Color.White;
            this.m_iTunes_CallsEndCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_iTunes_CallsEndCbo.FormattingEnabled = true;
            this.m_iTunes_CallsEndCbo.Items.AddRange(new object[] {
            resources.GetString("m_iTunes_CallsEndCbo.Items"),
            resources.GetString("m_iTunes_CallsEndCbo.Items1"),
            resources.GetString("m_iTunes_CallsEndCbo.Items2")});
            this.m_iTunes_CallsEndCbo.Name = "m_iTunes_CallsEndCbo";
            // 
            // m_iTunes_CallsBeginCbo
            // 
            resources.ApplyResources(this.m_iTunes_CallsBeginCbo, "m_iTunes_CallsBeginCbo");
            this.m_iTunes_CallsBeginCbo.BackColor = Color.White;
            this.m_iTunes_CallsBeginCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_iTunes_CallsBeginCbo.FormattingEnabled = true;
            this.m_iTunes_CallsBeginCbo.Items.AddRange(new object[] {
            resources.GetString("m_iTunes_CallsBeginCbo.Items"),
            resources.GetString("m_iTunes_CallsBeginCbo.Items1")});
            this.m_iTunes_CallsBeginCbo.Name = "m_iTunes_CallsBeginCbo";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = Color.White;
            this.label9.Cursor = Cursors.Default;
            this.label9.ForeColor = Color.Black;
            this.label9.Name = "label9";
            this.label9.Tag = "";
            // 
            // m_iTunes_CallsBeginLbl
            // 
            resources.ApplyResources(this.m_iTunes_CallsBeginLbl, "m_iTunes_CallsBeginLbl");
            this.m_iTunes_CallsBeginLbl.BackColor = Color.White;
            this.m_iTunes_CallsBeginLbl.Cursor = Cursors.Default;
            this.m_iTunes_CallsBeginLbl.ForeColor = Color.Black;
            this.m_iTunes_CallsBeginLbl.Name = "m_iTunes_CallsBeginLbl";
            this.m_iTunes_CallsBeginLbl.Tag = "";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = Color.FromArgb(246, 142, 86);
            this.label11.Name = "label11";
            // 
            // m_iTunes_CallsEndLbl
            // 
            resources.ApplyResources(this.m_iTunes_CallsEndLbl, "m_iTunes_CallsEndLbl");
            this.m_iTunes_CallsEndLbl.BackColor = Color.White;
            this.m_iTunes_CallsEndLbl.Cursor = Cursors.Default;
            this.m_iTunes_CallsEndLbl.ForeColor = Color.Black;
            this.m_iTunes_CallsEndLbl.Name = "m_iTunes_CallsEndLbl";
            this.m_iTunes_CallsEndLbl.Tag = "";
            // 
            // m_MediaPlayer_CallsEndCbo
            // 
            resources.ApplyResources(this.m_MediaPlayer_CallsEndCbo, "m_MediaPlayer_CallsEndCbo");
            this.m_MediaPlayer_CallsEndCbo.BackColor = Color.White;
            this.m_MediaPlayer_CallsEndCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_MediaPlayer_CallsEndCbo.FormattingEnabled = true;
            this.m_MediaPlayer_CallsEndCbo.Items.AddRange(new object[] {
            resources.GetString("m_MediaPlayer_CallsEndCbo.Items"),
            resources.GetString("m_MediaPlayer_CallsEndCbo.Items1"),
            resources.GetString("m_MediaPlayer_CallsEndCbo.Items2")});
            this.m_MediaPlayer_CallsEndCbo.Name = "m_MediaPlayer_CallsEndCbo";
            // 
            // m_MediaPlayer
            // 
            resources.ApplyResources(this.m_MediaPlayer, "m_MediaPlayer");
            this.m_MediaPlayer.BackColor = Color.White;
            this.m_MediaPlayer.Cursor = Cursors.Default;
            this.m_MediaPlayer.ForeColor = Color.Black;
            this.m_MediaPlayer.Name = "m_MediaPlayer";
            this.m_MediaPlayer.Tag = "";
            // 
            // m_MediaPlayer_CallsEndLbl
            // 
            resources.ApplyResources(this.m_MediaPlayer_CallsEndLbl, "m_MediaPlayer_CallsEndLbl");
            this.m_MediaPlayer_CallsEndLbl.BackColor = Color.White;
            this.m_MediaPlayer_CallsEndLbl.Cursor = Cursors.Default;
            this.m_MediaPlayer_CallsEndLbl.ForeColor = Color.Black;
            this.m_MediaPlayer_CallsEndLbl.Name = "m_MediaPlayer_CallsEndLbl";
            this.m_MediaPlayer_CallsEndLbl.Tag = "";
            // 
            // m_CancelBtn
            // 
            resources.ApplyResources(this.m_CancelBtn, "m_CancelBtn");
            this.m_CancelBtn.BackColor = Color.Gray;
            this.m_CancelBtn.FlatAppearance.BorderColor = Color.Black;
            this.m_CancelBtn.FlatAppearance.MouseDownBackColor = Color.Orange;
            this.m_CancelBtn.FlatAppearance.MouseOverBackColor = Color.Orange;
            this.m_CancelBtn.ForeColor = Color.White;
            this.m_CancelBtn.Name = "m_CancelBtn";
            this.m_CancelBtn.UseVisualStyleBackColor = false;
            // 
            // m_DisplayLanguageCbo
            // 
            resources.ApplyResources(this.m_DisplayLanguageCbo, "m_DisplayLanguageCbo");
            this.m_DisplayLanguageCbo.BackColor = Color.White;
            this.m_DisplayLanguageCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_DisplayLanguageCbo.FormattingEnabled = true;
            this.m_DisplayLanguageCbo.Items.AddRange(new object[] {
            resources.GetString("m_DisplayLanguageCbo.Items"),
            resources.GetString("m_DisplayLanguageCbo.Items1")});
            this.m_DisplayLanguageCbo.Name = "m_DisplayLanguageCbo";
            this.m_DisplayLanguageCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_SupportPanel
            // 
            resources.ApplyResources(this.m_SupportPanel, "m_SupportPanel");
            this.m_SupportPanel.BackColor = Color.White;
            this.m_SupportPanel.BackgroundImage = Resources.New_Setting_About;
            this.m_SupportPanel.Controls.Add(this.panel2);
            this.m_SupportPanel.Name = "m_SupportPanel";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = Color.Transparent;
            this.panel2.Controls.Add(this.btnCheckNewVersionFM);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.m_OperatingRangeCbo);
            this.panel2.Controls.Add(this.m_OperatingRangeLbl);
            this.panel2.Controls.Add(this.linkLabel2);
            this.panel2.Controls.Add(this.btnUpdateNowFM);
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.m_UpdateVersionLblFM);
            this.panel2.Controls.Add(this.m_upgradeNow);
            this.panel2.Controls.Add(this.m_UpdateVersionLbl);
            this.panel2.Controls.Add(this.m_progressBar);
            this.panel2.Controls.Add(this.m_frmVersion);
            this.panel2.Controls.Add(this.btnDownloadFM);
            this.panel2.Controls.Add(this.m_softVersionLabel);
            this.panel2.Controls.Add(this.m_UpdateBtn);
            this.panel2.Controls.Add(this.m_CheckNowBtn);
            this.panel2.Controls.Add(this.m_FirmwareLbl);
            this.panel2.Controls.Add(this.m_LinkLbl);
            this.panel2.Controls.Add(this.m_SoftWareLbl);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Name = "panel2";
            // 
            // btnCheckNewVersionFM
            // 
            resources.ApplyResources(this.btnCheckNewVersionFM, "btnCheckNewVersionFM");
            this.btnCheckNewVersionFM.BackgroundImage = Resources.New_Setting_Btn_BG_Off;
            this.btnCheckNewVersionFM.Cursor = Cursors.Hand;
            this.btnCheckNewVersionFM.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.btnCheckNewVersionFM.FlatAppearance.BorderSize = 0;
            this.btnCheckNewVersionFM.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCheckNewVersionFM.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCheckNewVersionFM.ForeColor = Color.White;
            this.btnCheckNewVersionFM.MouseHoverImage = Resources.New_Setting_Btn_BG_On;
            this.btnCheckNewVersionFM.Name = "btnCheckNewVersionFM";
            this.btnCheckNewVersionFM.UseVisualStyleBackColor = true;
            this.btnCheckNewVersionFM.Click += new EventHandler(this.btnCheckNewVersionFM_Click);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.BackColor = Color.FromArgb(240, 240, 240);
            this.label20.Cursor = Cursors.Default;
            this.label20.ForeColor = Color.Black;
            this.label20.Name = "label20";
            this.label20.Tag = "";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = Color.FromArgb(240, 240, 240);
            this.label16.Cursor = Cursors.Default;
            this.label16.ForeColor = Color.Black;
            this.label16.Name = "label16";
            this.label16.Tag = "";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = Color.FromArgb(240, 240, 240);
            this.label15.Cursor = Cursors.Default;
            this.label15.ForeColor = Color.Black;
            this.label15.Name = "label15";
            this.label15.Tag = "";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = Color.FromArgb(240, 240, 240);
            this.label10.Cursor = Cursors.Default;
            this.label10.ForeColor = Color.Black;
            this.label10.Name = "label10";
            this.label10.Tag = "";
            // 
            // m_OperatingRangeCbo
            // 
            resources.ApplyResources(this.m_OperatingRangeCbo, "m_OperatingRangeCbo");
            this.m_OperatingRangeCbo.BackColor = Color.White;
            this.m_OperatingRangeCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_OperatingRangeCbo.FormattingEnabled = true;
            this.m_OperatingRangeCbo.Items.AddRange(new object[] {
            resources.GetString("m_OperatingRangeCbo.Items"),
            resources.GetString("m_OperatingRangeCbo.Items1"),
            resources.GetString("m_OperatingRangeCbo.Items2")});
            this.m_OperatingRangeCbo.Name = "m_OperatingRangeCbo";
            this.m_OperatingRangeCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_OperatingRangeLbl
            // 
            resources.ApplyResources(this.m_OperatingRangeLbl, "m_OperatingRangeLbl");
            this.m_OperatingRangeLbl.BackColor = Color.White;
            this.m_OperatingRangeLbl.Cursor = Cursors.Default;
            this.m_OperatingRangeLbl.ForeColor = Color.Black;
            this.m_OperatingRangeLbl.Name = "m_OperatingRangeLbl";
            this.m_OperatingRangeLbl.Tag = "";
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.ActiveLinkColor = Color.FromArgb(246, 142, 86);
            this.linkLabel2.Cursor = Cursors.Default;
            this.linkLabel2.ForeColor = Color.Blue;
            this.linkLabel2.LinkColor = Color.Blue;
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Tag = "http://downloads.example/smb/index.cfm/downloads/";
            this.linkLabel2.Click += new EventHandler(this.ManualLink_Click);
            // 
            // btnUpdateNowFM
            // 
            resources.ApplyResources(this.btnUpdateNowFM, "btnUpdateNowFM");
            this.btnUpdateNowFM.BackgroundImage = Resources.New_Setting_Btn_BG_Off;
            this.btnUpdateNowFM.Cursor = Cursors.Hand;
            this.btnUpdateNowFM.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.btnUpdateNowFM.FlatAppearance.BorderSize = 0;
            this.btnUpdateNowFM.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnUpdateNowFM.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnUpdateNowFM.ForeColor = Color.White;
            this.btnUpdateNowFM.MouseHoverImage = Resources.New_Setting_Btn_BG_On;
            this.btnUpdateNowFM.Name = "btnUpdateNowFM";
            this.btnUpdateNowFM.UseVisualStyleBackColor = true;
            this.btnUpdateNowFM.Click += new EventHandler(this.btnUpdateNowFM_Click);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.ActiveLinkColor = Color.FromArgb(246, 142, 86);
            this.linkLabel1.Cursor = Cursors.Default;
            this.linkLabel1.ForeColor = Color.FromArgb(6, 122, 180);
            this.linkLabel1.LinkColor = Color.FromArgb(6, 122, 180);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Tag = "https://support.example/support/downloads";
            this.linkLabel1.Click += new EventHandler(this.ManualLink_Click);
            // 
            // m_UpdateVersionLblFM
            // 
            resources.ApplyResources(this.m_UpdateVersionLblFM, "m_UpdateVersionLblFM");
            this.m_UpdateVersionLblFM.BackColor = Color.White;
            this.m_UpdateVersionLblFM.BorderStyle = BorderStyle.FixedSingle;
            this.m_UpdateVersionLblFM.Name = "m_UpdateVersionLblFM";
            this.m_UpdateVersionLblFM.ReadOnly = true;
            // 
            // m_upgradeNow
            // 
            resources.ApplyResources(this.m_upgradeNow, "m_upgradeNow");
            this.m_upgradeNow.BackgroundImage = Resources.New_Setting_Btn_BG_Off;
            this.m_upgradeNow.Cursor = Cursors.Hand;
            this.m_upgradeNow.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.m_upgradeNow.FlatAppearance.BorderSize = 0;
            this.m_upgradeNow.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.m_upgradeNow.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.m_upgradeNow.ForeColor = Color.White;
            this.m_upgradeNow.MouseHoverImage = Resources.New_Setting_Btn_BG_On;
            this.m_upgradeNow.Name = "m_upgradeNow";
            this.m_upgradeNow.UseVisualStyleBackColor = true;
            this.m_upgradeNow.Click += new EventHandler(this.m_YesBtn_Click);
            // 
            // m_UpdateVersionLbl
            // 
            resources.ApplyResources(this.m_UpdateVersionLbl, "m_UpdateVersionLbl");
            this.m_UpdateVersionLbl.BackColor = Color.White;
            this.m_UpdateVersionLbl.BorderStyle = BorderStyle.FixedSingle;
            this.m_UpdateVersionLbl.Name = "m_UpdateVersionLbl";
            this.m_UpdateVersionLbl.ReadOnly = true;
            // 
            // m_progressBar
            // 
            resources.ApplyResources(this.m_progressBar, "m_progressBar");
            this.m_progressBar.Name = "m_progressBar";
            // 
            // m_frmVersion
            // 
            resources.ApplyResources(this.m_frmVersion, "m_frmVersion");
            this.m_frmVersion.Name = "m_frmVersion";
            // 
            // btnDownloadFM
            // 
            resources.ApplyResources(this.btnDownloadFM, "btnDownloadFM");
            this.btnDownloadFM.BackgroundImage = Resources.New_Setting_Btn_BG_Off;
            this.btnDownloadFM.Cursor = Cursors.Hand;
            this.btnDownloadFM.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.btnDownloadFM.FlatAppearance.BorderSize = 0;
            this.btnDownloadFM.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnDownloadFM.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnDownloadFM.ForeColor = Color.White;
            this.btnDownloadFM.MouseHoverImage = Resources.New_Setting_Btn_BG_On;
            this.btnDownloadFM.Name = "btnDownloadFM";
            this.btnDownloadFM.UseVisualStyleBackColor = true;
            this.btnDownloadFM.Click += new EventHandler(this.btnDownloadFM_Click);
            // 
            // m_softVersionLabel
            // 
            resources.ApplyResources(this.m_softVersionLabel, "m_softVersionLabel");
            this.m_softVersionLabel.Name = "m_softVersionLabel";
            // 
            // m_UpdateBtn
            // 
            resources.ApplyResources(this.m_UpdateBtn, "m_UpdateBtn");
            this.m_UpdateBtn.BackgroundImage = Resources.New_Setting_Btn_BG_Off;
            this.m_UpdateBtn.Cursor = Cursors.Hand;
            this.m_UpdateBtn.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.m_UpdateBtn.FlatAppearance.BorderSize = 0;
            this.m_UpdateBtn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.m_UpdateBtn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.m_UpdateBtn.ForeColor = Color.White;
            this.m_UpdateBtn.MouseHoverImage = Resources.New_Setting_Btn_BG_On;
            this.m_UpdateBtn.Name = "m_UpdateBtn";
            this.m_UpdateBtn.UseVisualStyleBackColor = true;
            this.m_UpdateBtn.Click += new EventHandler(this.m_UpdateBtn_Click);
            // 
            // m_CheckNowBtn
            // 
            resources.ApplyResources(this.m_CheckNowBtn, "m_CheckNowBtn");
            this.m_CheckNowBtn.BackgroundImage = Resources.New_Setting_Btn_BG_Off;
            this.m_CheckNowBtn.Cursor = Cursors.Hand;
            this.m_CheckNowBtn.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.m_CheckNowBtn.FlatAppearance.BorderSize = 0;
            this.m_CheckNowBtn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.m_CheckNowBtn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.m_CheckNowBtn.ForeColor = Color.White;
            this.m_CheckNowBtn.MouseHoverImage = Resources.New_Setting_Btn_BG_On;
            this.m_CheckNowBtn.Name = "m_CheckNowBtn";
            this.m_CheckNowBtn.UseVisualStyleBackColor = true;
            this.m_CheckNowBtn.Click += new EventHandler(this.m_CheckNowBtn_Click);
            // 
            // m_FirmwareLbl
            // 
            resources.ApplyResources(this.m_FirmwareLbl, "m_FirmwareLbl");
            this.m_FirmwareLbl.BackColor = Color.White;
            this.m_FirmwareLbl.Cursor = Cursors.Default;
            this.m_FirmwareLbl.ForeColor = Color.Black;
            this.m_FirmwareLbl.Name = "m_FirmwareLbl";
            this.m_FirmwareLbl.Tag = "";
            // 
            // m_LinkLbl
            // 
            resources.ApplyResources(this.m_LinkLbl, "m_LinkLbl");
            this.m_LinkLbl.ActiveLinkColor = Color.FromArgb(246, 142, 86);
            this.m_LinkLbl.Cursor = Cursors.Default;
            this.m_LinkLbl.ForeColor = Color.Blue;
            this.m_LinkLbl.LinkColor = Color.FromArgb(6, 122, 180);
            this.m_LinkLbl.Name = "m_LinkLbl";
            this.m_LinkLbl.TabStop = true;
            this.m_LinkLbl.Tag = "https://support.example/support/contact-us";
            this.m_LinkLbl.Click += new EventHandler(this.ManualLink_Click);
            // 
            // m_SoftWareLbl
            // 
            resources.ApplyResources(this.m_SoftWareLbl, "m_SoftWareLbl");
            this.m_SoftWareLbl.BackColor = Color.White;
            this.m_SoftWareLbl.Cursor = Cursors.Default;
            this.m_SoftWareLbl.ForeColor = Color.Black;
            this.m_SoftWareLbl.Name = "m_SoftWareLbl";
            this.m_SoftWareLbl.Tag = "";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = Color.FromArgb(240, 240, 240);
            this.label12.Cursor = Cursors.Default;
            this.label12.ForeColor = Color.Black;
            this.label12.Name = "label12";
            this.label12.Tag = "";
            // 
            // m_DefaultModeLbl
            // 
            resources.ApplyResources(this.m_DefaultModeLbl, "m_DefaultModeLbl");
            this.m_DefaultModeLbl.BackColor = Color.White;
            this.m_DefaultModeLbl.Cursor = Cursors.Default;
            this.m_DefaultModeLbl.ForeColor = Color.Black;
            this.m_DefaultModeLbl.Name = "m_DefaultModeLbl";
            this.m_DefaultModeLbl.Tag = "";
            // 
            // m_BatteryAlertLbl
            // 
            resources.ApplyResources(this.m_BatteryAlertLbl, "m_BatteryAlertLbl");
            this.m_BatteryAlertLbl.BackColor = Color.White;
            this.m_BatteryAlertLbl.Cursor = Cursors.Default;
            this.m_BatteryAlertLbl.ForeColor = Color.Black;
            this.m_BatteryAlertLbl.Name = "m_BatteryAlertLbl";
            this.m_BatteryAlertLbl.Tag = "";
            // 
            // m_MutedAlertLbl
            // 
            resources.ApplyResources(this.m_MutedAlertLbl, "m_MutedAlertLbl");
            this.m_MutedAlertLbl.BackColor = Color.White;
            this.m_MutedAlertLbl.Cursor = Cursors.Default;
            this.m_MutedAlertLbl.ForeColor = Color.Black;
            this.m_MutedAlertLbl.Name = "m_MutedAlertLbl";
            this.m_MutedAlertLbl.Tag = "";
            // 
            // m_DisplaylanguageLbl
            // 
            resources.ApplyResources(this.m_DisplaylanguageLbl, "m_DisplaylanguageLbl");
            this.m_DisplaylanguageLbl.BackColor = Color.White;
            this.m_DisplaylanguageLbl.Cursor = Cursors.Default;
            this.m_DisplaylanguageLbl.ForeColor = Color.Black;
            this.m_DisplaylanguageLbl.Name = "m_DisplaylanguageLbl";
            this.m_DisplaylanguageLbl.Tag = "SoftPhone";
            // 
            // m_DefaultModeCbo
            // 
            resources.ApplyResources(this.m_DefaultModeCbo, "m_DefaultModeCbo");
            this.m_DefaultModeCbo.BackColor = Color.White;
            this.m_DefaultModeCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_DefaultModeCbo.FormattingEnabled = true;
            this.m_DefaultModeCbo.Items.AddRange(new object[] {
            resources.GetString("m_DefaultModeCbo.Items"),
            resources.GetString("m_DefaultModeCbo.Items1")});
            this.m_DefaultModeCbo.Name = "m_DefaultModeCbo";
            this.m_DefaultModeCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_BatteryAlertCbo
            // 
            resources.ApplyResources(this.m_BatteryAlertCbo, "m_BatteryAlertCbo");
            this.m_BatteryAlertCbo.BackColor = Color.White;
            this.m_BatteryAlertCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_BatteryAlertCbo.FormattingEnabled = true;
            this.m_BatteryAlertCbo.Items.AddRange(new object[] {
            resources.GetString("m_BatteryAlertCbo.Items"),
            resources.GetString("m_BatteryAlertCbo.Items1")});
            this.m_BatteryAlertCbo.Name = "m_BatteryAlertCbo";
            this.m_BatteryAlertCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_MutedAlertCbo
            // 
            resources.ApplyResources(this.m_MutedAlertCbo, "m_MutedAlertCbo");
            this.m_MutedAlertCbo.BackColor = Color.White;
            this.m_MutedAlertCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_MutedAlertCbo.FormattingEnabled = true;
            this.m_MutedAlertCbo.Items.AddRange(new object[] {
            resources.GetString("m_MutedAlertCbo.Items"),
            resources.GetString("m_MutedAlertCbo.Items1")});
            this.m_MutedAlertCbo.Name = "m_MutedAlertCbo";
            this.m_MutedAlertCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_GeneralPanel
            // 
            resources.ApplyResources(this.m_GeneralPanel, "m_GeneralPanel");
            this.m_GeneralPanel.BackColor = Color.White;
            this.m_GeneralPanel.BackgroundImage = Resources.New_Setting_General;
            this.m_GeneralPanel.Controls.Add(this.label13);
            this.m_GeneralPanel.Controls.Add(this.m_MediaPlayer_CallsBeginCbo);
            this.m_GeneralPanel.Controls.Add(this.m_MediaPlayer_CallsBeginLbl);
            this.m_GeneralPanel.Controls.Add(this.m_launchAudioPanel);
            this.m_GeneralPanel.Controls.Add(this.m_secondInBoundCallAlert);
            this.m_GeneralPanel.Controls.Add(this.m_SoftPhone_Skype_CallAlertLbl);
            this.m_GeneralPanel.Controls.Add(this.m_RingerVolumeCbo);
            this.m_GeneralPanel.Controls.Add(this.m_RingerToneCbo);
            this.m_GeneralPanel.Controls.Add(this.m_Landline_RingerToneLbl);
            this.m_GeneralPanel.Controls.Add(this.m_Landline_RingerVolumem_LandlineDialerLbl);
            this.m_GeneralPanel.Controls.Add(this.m_MutedAlertCbo);
            this.m_GeneralPanel.Controls.Add(this.m_BatteryAlertCbo);
            this.m_GeneralPanel.Controls.Add(this.m_DefaultModeCbo);
            this.m_GeneralPanel.Controls.Add(this.m_DisplaylanguageLbl);
            this.m_GeneralPanel.Controls.Add(this.m_MutedAlertLbl);
            this.m_GeneralPanel.Controls.Add(this.m_BatteryAlertLbl);
            this.m_GeneralPanel.Controls.Add(this.m_DefaultModeLbl);
            this.m_GeneralPanel.Name = "m_GeneralPanel";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = Color.FromArgb(240, 240, 240);
            this.label13.Cursor = Cursors.Default;
            this.label13.ForeColor = Color.Black;
            this.label13.Name = "label13";
            this.label13.Tag = "";
            // 
            // m_MediaPlayer_CallsBeginCbo
            // 
            resources.ApplyResources(this.m_MediaPlayer_CallsBeginCbo, "m_MediaPlayer_CallsBeginCbo");
            this.m_MediaPlayer_CallsBeginCbo.BackColor = Color.White;
            this.m_MediaPlayer_CallsBeginCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_MediaPlayer_CallsBeginCbo.FormattingEnabled = true;
            this.m_MediaPlayer_CallsBeginCbo.Items.AddRange(new object[] {
            resources.GetString("m_MediaPlayer_CallsBeginCbo.Items"),
            resources.GetString("m_MediaPlayer_CallsBeginCbo.Items1")});
            this.m_MediaPlayer_CallsBeginCbo.Name = "m_MediaPlayer_CallsBeginCbo";
            this.m_MediaPlayer_CallsBeginCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_MediaPlayer_CallsBeginLbl
            // 
            resources.ApplyResources(this.m_MediaPlayer_CallsBeginLbl, "m_MediaPlayer_CallsBeginLbl");
            this.m_MediaPlayer_CallsBeginLbl.BackColor = Color.White;
            this.m_MediaPlayer_CallsBeginLbl.Cursor = Cursors.Default;
            this.m_MediaPlayer_CallsBeginLbl.ForeColor = Color.Black;
            this.m_MediaPlayer_CallsBeginLbl.Name = "m_MediaPlayer_CallsBeginLbl";
            this.m_MediaPlayer_CallsBeginLbl.Tag = "";
            // 
            // m_launchAudioPanel
            // 
            resources.ApplyResources(this.m_launchAudioPanel, "m_launchAudioPanel");
            this.m_launchAudioPanel.Cursor = Cursors.Hand;
            this.m_launchAudioPanel.ForeColor = Color.Blue;
            this.m_launchAudioPanel.Name = "m_launchAudioPanel";
            this.m_launchAudioPanel.Click += new EventHandler(this.m_launchAudioPanel_Click);
            // 
            // m_secondInBoundCallAlert
            // 
            resources.ApplyResources(this.m_secondInBoundCallAlert, "m_secondInBoundCallAlert");
            this.m_secondInBoundCallAlert.BackColor = Color.White;
            this.m_secondInBoundCallAlert.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_secondInBoundCallAlert.FormattingEnabled = true;
            this.m_secondInBoundCallAlert.Items.AddRange(new object[] {
            resources.GetString("m_secondInBoundCallAlert.Items"),
            resources.GetString("m_secondInBoundCallAlert.Items1"),
            resources.GetString("m_secondInBoundCallAlert.Items2")});
            this.m_secondInBoundCallAlert.Name = "m_secondInBoundCallAlert";
            this.m_secondInBoundCallAlert.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_SoftPhone_Skype_CallAlertLbl
            // 
            resources.ApplyResources(this.m_SoftPhone_Skype_CallAlertLbl, "m_SoftPhone_Skype_CallAlertLbl");
            this.m_SoftPhone_Skype_CallAlertLbl.BackColor = Color.White;
            this.m_SoftPhone_Skype_CallAlertLbl.Cursor = Cursors.Default;
            this.m_SoftPhone_Skype_CallAlertLbl.ForeColor = Color.Black;
            this.m_SoftPhone_Skype_CallAlertLbl.Name = "m_SoftPhone_Skype_CallAlertLbl";
            this.m_SoftPhone_Skype_CallAlertLbl.Tag = "";
            // 
            // m_RingerVolumeCbo
            // 
            resources.ApplyResources(this.m_RingerVolumeCbo, "m_RingerVolumeCbo");
            this.m_RingerVolumeCbo.BackColor = Color.White;
            this.m_RingerVolumeCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_RingerVolumeCbo.FormattingEnabled = true;
            this.m_RingerVolumeCbo.Items.AddRange(new object[] {
            resources.GetString("m_RingerVolumeCbo.Items"),
            resources.GetString("m_RingerVolumeCbo.Items1"),
            resources.GetString("m_RingerVolumeCbo.Items2"),
            resources.GetString("m_RingerVolumeCbo.Items3"),
            resources.GetString("m_RingerVolumeCbo.Items4"),
            resources.GetString("m_RingerVolumeCbo.Items5"),
            resources.GetString("m_RingerVolumeCbo.Items6")});
            this.m_RingerVolumeCbo.Name = "m_RingerVolumeCbo";
            this.m_RingerVolumeCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_RingerToneCbo
            // 
            resources.ApplyResources(this.m_RingerToneCbo, "m_RingerToneCbo");
            this.m_RingerToneCbo.BackColor = Color.White;
            this.m_RingerToneCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_RingerToneCbo.FormattingEnabled = true;
            this.m_RingerToneCbo.Items.AddRange(new object[] {
            resources.GetString("m_RingerToneCbo.Items"),
            resources.GetString("m_RingerToneCbo.Items1"),
            resources.GetString("m_RingerToneCbo.Items2"),
            resources.GetString("m_RingerToneCbo.Items3"),
            resources.GetString("m_RingerToneCbo.Items4"),
            resources.GetString("m_RingerToneCbo.Items5"),
            resources.GetString("m_RingerToneCbo.Items6"),
            resources.GetString("m_RingerToneCbo.Items7"),
            resources.GetString("m_RingerToneCbo.Items8"),
            resources.GetString("m_RingerToneCbo.Items9")});
            this.m_RingerToneCbo.Name = "m_RingerToneCbo";
            this.m_RingerToneCbo.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // 
            // m_Landline_RingerToneLbl
            // 
            resources.ApplyResources(this.m_Landline_RingerToneLbl, "m_Landline_RingerToneLbl");
            this.m_Landline_RingerToneLbl.BackColor = Color.White;
            this.m_Landline_RingerToneLbl.Cursor = Cursors.Default;
            this.m_Landline_RingerToneLbl.ForeColor = Color.Black;
            this.m_Landline_RingerToneLbl.Name = "m_Landline_RingerToneLbl";
            this.m_Landline_RingerToneLbl.Tag = "";
            // 
            // m_Landline_RingerVolumem_LandlineDialerLbl
            // 
            resources.ApplyResources(this.m_Landline_RingerVolumem_LandlineDialerLbl, "m_Landline_RingerVolumem_LandlineDialerLbl");
            this.m_Landline_RingerVolumem_LandlineDialerLbl.BackColor = Color.White;
            this.m_Landline_RingerVolumem_LandlineDialerLbl.Cursor = Cursors.Default;
            this.m_Landline_RingerVolumem_LandlineDialerLbl.ForeColor = Color.Black;
            this.m_Landline_RingerVolumem_LandlineDialerLbl.Name = "m_Landline_RingerVolumem_LandlineDialerLbl";
            this.m_Landline_RingerVolumem_LandlineDialerLbl.Tag = Resources.TextAdjustInformation;
            // 
            // m_InfomationPnl
            // 
            resources.ApplyResources(this.m_InfomationPnl, "m_InfomationPnl");
            this.m_InfomationPnl.BorderStyle = BorderStyle.FixedSingle;
            this.m_InfomationPnl.Controls.Add(this.m_InformationRichTextBox);
            this.m_InfomationPnl.Name = "m_InfomationPnl";
            // 
            // m_InformationRichTextBox
            // 
            resources.ApplyResources(this.m_InformationRichTextBox, "m_InformationRichTextBox");
            this.m_InformationRichTextBox.AllowWebBrowserDrop = false;
            this.m_InformationRichTextBox.IsWebBrowserContextMenuEnabled = false;
            this.m_InformationRichTextBox.Name = "m_InformationRichTextBox";
            // 
            // m_descriptionTimer
            // 
            this.m_descriptionTimer.Interval = 250;
            this.m_descriptionTimer.Tick += new EventHandler(this.m_descriptionTimer_Tick);
            // 
            // m_ApplyBtn
            // 
            resources.ApplyResources(this.m_ApplyBtn, "m_ApplyBtn");
            this.m_ApplyBtn.BackColor = Color.Transparent;
            this.m_ApplyBtn.BackgroundImage = Resources.New_PhoneBookImpt_Off;
            this.m_ApplyBtn.Cursor = Cursors.Hand;
            this.m_ApplyBtn.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.m_ApplyBtn.FlatAppearance.BorderSize = 0;
            this.m_ApplyBtn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.m_ApplyBtn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.m_ApplyBtn.ForeColor = Color.White;
            this.m_ApplyBtn.MouseHoverImage = Resources.New_PhoneBookImpt_On;
            this.m_ApplyBtn.Name = "m_ApplyBtn";
            this.m_ApplyBtn.UseVisualStyleBackColor = false;
            this.m_ApplyBtn.Click += new EventHandler(this.m_ApplyBtn_Click);
            // 
            // m_RestoreBtn
            // 
            resources.ApplyResources(this.m_RestoreBtn, "m_RestoreBtn");
            this.m_RestoreBtn.BackColor = Color.Transparent;
            this.m_RestoreBtn.BackgroundImage = Resources.New_CallLogBtnOff;
            this.m_RestoreBtn.Cursor = Cursors.Hand;
            this.m_RestoreBtn.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.m_RestoreBtn.FlatAppearance.BorderSize = 0;
            this.m_RestoreBtn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.m_RestoreBtn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.m_RestoreBtn.ForeColor = Color.White;
            this.m_RestoreBtn.MouseHoverImage = Resources.New_CallLogBtnOn;
            this.m_RestoreBtn.Name = "m_RestoreBtn";
            this.m_RestoreBtn.UseVisualStyleBackColor = false;
            this.m_RestoreBtn.Click += new EventHandler(this.m_RestoreBtn_Click);
            // 
            // SettingTab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.m_InfomationPnl);
            this.Controls.Add(this.m_ApplyBtn);
            this.Controls.Add(this.m_RestoreBtn);
            this.Controls.Add(this.m_LandlineBtn);
            this.Controls.Add(this.m_SoftPhoneBtn);
            this.Controls.Add(this.m_SupportBtn);
            this.Controls.Add(this.m_GeneralBtn);
            this.Controls.Add(this.m_GeneralPanel);
            this.Controls.Add(this.m_MediaPlayerPanel);
            this.Controls.Add(this.m_LandlinePanel);
            this.Controls.Add(this.m_SoftPhonePanel);
            this.Controls.Add(this.m_SupportPanel);
            this.DoubleBuffered = true;
            this.Name = "SettingTab";
            this.Load += new EventHandler(this.SettingTab_Load);
            this.m_LandlinePanel.ResumeLayout(false);
            this.m_LandlinePanel.PerformLayout();
            this.m_SoftPhonePanel.ResumeLayout(false);
            this.m_SoftPhonePanel.PerformLayout();
            this.m_MediaPlayerPanel.ResumeLayout(false);
            this.m_MediaPlayerPanel.PerformLayout();
            this.m_SupportPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.m_GeneralPanel.ResumeLayout(false);
            this.m_GeneralPanel.PerformLayout();
            this.m_InfomationPnl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
