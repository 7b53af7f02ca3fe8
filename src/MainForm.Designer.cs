using AudioSwitcher.AudioApi;
using AudioSwitcher.AudioApi.CoreAudio;
using log4net;
using Microsoft.Lync.Model;
using Microsoft.Win32;
using SKYPE4COMLib;
using System.Resources;
using System.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using VelvoNix.ButtonCtrl;
using VelvoNix.Skype;
using VelvoNix.SettingControl;
using VelvoNix.VRControl;

namespace VelvoNix
{
    #region MainForm
    public partial class MainForm : Form
    {
        /// <summary>
        /// Designer-style setup: all keypad buttons share button31_Click and differ only by Tag
        /// (0-11). TransparencyKey equals BackColor, so uncovered form areas render see-through.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_dialerPanel = new System.Windows.Forms.Panel();
            this.m_softwareLogo = new System.Windows.Forms.PictureBox();
            this.m_softPhoneBtn = new System.Windows.Forms.Label();
            this.m_micVolume = new System.Windows.Forms.Label();
            this.m_speakerVolume = new System.Windows.Forms.Label();
            this.m_closeBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_softphoneTabNameLabel = new System.Windows.Forms.Label();
            this.m_minimizeBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_phoneBookTab = new System.Windows.Forms.Label();
            this.m_micBtn = new System.Windows.Forms.Label();
            this.m_flashBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_dialBtn = new System.Windows.Forms.Button();
            this.m_speakerBtn = new System.Windows.Forms.Label();
            this.m_landlineLcdBoard = new System.Windows.Forms.Label();
            this.m_personName = new System.Windows.Forms.Label();
            this.m_activeHeadsetId = new System.Windows.Forms.Label();
            this.m_batteryImg = new System.Windows.Forms.PictureBox();
            this.m_hsImg = new System.Windows.Forms.PictureBox();
            this.m_titleLabel = new System.Windows.Forms.Label();
            this.m_dialerAddContactBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_clearPredialLabel = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.m_holdBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_keyPadPanel = new System.Windows.Forms.Panel();
            this.button31 = new VelvoNix.ButtonCtrl.VButton();
            this.button33 = new VelvoNix.ButtonCtrl.VButton();
            this.button34 = new VelvoNix.ButtonCtrl.VButton();
            this.button35 = new VelvoNix.ButtonCtrl.VButton();
            this.button36 = new VelvoNix.ButtonCtrl.VButton();
            this.button37 = new VelvoNix.ButtonCtrl.VButton();
            this.button38 = new VelvoNix.ButtonCtrl.VButton();
            this.button39 = new VelvoNix.ButtonCtrl.VButton();
            this.button40 = new VelvoNix.ButtonCtrl.VButton();
            this.button41 = new VelvoNix.ButtonCtrl.VButton();
            this.button42 = new VelvoNix.ButtonCtrl.VButton();
            this.button43 = new VelvoNix.ButtonCtrl.VButton();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.m_badgePic = new System.Windows.Forms.Label();
            this.m_MainVolumePanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_progressSpeaker = new System.Windows.Forms.PictureBox();
            this.m_progressMic = new System.Windows.Forms.PictureBox();
            this.m_increaseSpeaker = new System.Windows.Forms.Label();
            this.m_increaseMic = new System.Windows.Forms.Label();
            this.m_decrease = new System.Windows.Forms.Label();
            this.m_decreaseSpeaker = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_volumeLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.m_headsetStatus = new System.Windows.Forms.Label();
            this.m_clearBtn = new VelvoNix.ButtonCtrl.VButton();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.m_formatNumberBtn = new VelvoNix.ButtonCtrl.VButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.m_voiceControlTab = new System.Windows.Forms.Label();
            this.m_callLogTab = new System.Windows.Forms.Label();
            this.m_settingsBtn = new System.Windows.Forms.Label();
            this.m_landLineBtn = new System.Windows.Forms.Label();
            this.m_recentCB = new System.Windows.Forms.ComboBox();
            this.m_currentModeLabel = new System.Windows.Forms.Label();
            this.m_phoneNumber = new System.Windows.Forms.Label();
            this.m_headSetStatusLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.m_modeName = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_voiceControlPanel = new System.Windows.Forms.Panel();
            this.m_voiceCtrl_VR_Form = new VelvoNix.VRControl.VR_Form();
            this.m_softPhonePanel = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_landlineShortCut = new System.Windows.Forms.PictureBox();
            this.m_lyncShortCut = new System.Windows.Forms.PictureBox();
            this.m_skypeShortCut = new System.Windows.Forms.PictureBox();
            this.m_PSTN_IMControl = new VelvoNix.ImControl.PSTN_IMControl();
            this.m_skypeIMControl = new SkypeIMControl();
            this.m_lyncIMControl = new VelvoNix.ImControl.LyncIMControl();
            this.m_landlineLabel = new System.Windows.Forms.Label();
            this.m_lyncLabel = new System.Windows.Forms.Label();
            this.m_skypeLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button44 = new VelvoNix.ButtonCtrl.VButton();
            this.m_settingTabPanel = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.m_settingTab = new VelvoNix.SettingControl.SettingTab();
            this.m_callLogPanel = new System.Windows.Forms.Panel();
            this.m_callLogTabPanel = new System.Windows.Forms.Panel();
            this.m_callLogMissedLabel = new System.Windows.Forms.Label();
            this.m_callLogOutLabel = new System.Windows.Forms.Label();
            this.m_callLogInLabel = new System.Windows.Forms.Label();
            this.m_callLogAllLabel = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.m_clearSearchlogLabel = new System.Windows.Forms.Label();
            this.m_searchLogTextBox = new System.Windows.Forms.TextBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.m_clearLogBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_emptyLogPanel = new System.Windows.Forms.Panel();
            this.m_emptyLogLabel = new System.Windows.Forms.Label();
            this.m_historyLogView = new PhoneLogView(this.components);
            this.m_phoneBookPanel = new System.Windows.Forms.Panel();
            this.m_addContactBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_outlookImportBtn = new VelvoNix.ButtonCtrl.VButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_clearSearchTBLabel = new System.Windows.Forms.Label();
            this.m_SearchTB = new System.Windows.Forms.TextBox();
            this.m_phonebookSearchBtn = new System.Windows.Forms.PictureBox();
            this.m_phoneBookTreeView = new VelvoNix.PhoneBookTreeView();
            this.m_callLogTabBG = new System.Windows.Forms.PictureBox();
            this.m_ringerMuted = new System.Windows.Forms.PictureBox();
            this.m_firmwarePanel = new System.Windows.Forms.Panel();
            this.m_firmwareUpdateOk = new VelvoNix.ButtonCtrl.VButton();
            this.m_frmUpgradeProcessBar = new System.Windows.Forms.ProgressBar();
            this.m_firmwareUpgradeLabel = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.m_searchTimer = new System.Windows.Forms.Timer(this.components);
            this.m_durationCounter = new System.Windows.Forms.Timer(this.components);
            this.m_cleanerTimer = new System.Windows.Forms.Timer(this.components);
            this.m_searchLogTimer = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.m_endCalltimer = new System.Windows.Forms.Timer(this.components);
            this.m_ringTimer = new System.Windows.Forms.Timer(this.components);
            this.m_notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_disappearTimer = new System.Windows.Forms.Timer(this.components);
            this.m_volumeTimer = new System.Windows.Forms.Timer(this.components);
            this.m_lyncProgramCheckingTimer = new System.Windows.Forms.Timer(this.components);
            this.m_vrClose = new System.Windows.Forms.Timer(this.components);
            this.m_incomingVRVATimer = new System.Windows.Forms.Timer(this.components);
            this.m_vrAction = new System.Windows.Forms.Timer(this.components);
            this.m_SayCallFromTimer = new System.Windows.Forms.Timer(this.components);
            this.m_incomingVR_Action = new System.Windows.Forms.Timer(this.components);
            this.m_autoUnMuteHeadset = new System.Windows.Forms.Timer(this.components);
            this.m_imControl_Incoming_Reject_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_PlayPcLineRingerTimer = new System.Windows.Forms.Timer(this.components);
            this.m_recentCBTimer = new System.Windows.Forms.Timer(this.components);
            this.m_usbHidHandle = new UsbLibrary.UsbHidPort(this.components);
            this.button46 = new VelvoNix.ButtonCtrl.VButton();
            this.button32 = new VelvoNix.ButtonCtrl.VButton();
            this.button48 = new VelvoNix.ButtonCtrl.VButton();
            this.button45 = new VelvoNix.ButtonCtrl.VButton();
            this.m_dialerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_softwareLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_batteryImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_hsImg)).BeginInit();
            this.m_keyPadPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.m_MainVolumePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_progressSpeaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_progressMic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.m_voiceControlPanel.SuspendLayout();
            this.m_softPhonePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_landlineShortCut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lyncShortCut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_skypeShortCut)).BeginInit();
            this.m_settingTabPanel.SuspendLayout();
            this.m_callLogPanel.SuspendLayout();
            this.m_callLogTabPanel.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.m_emptyLogPanel.SuspendLayout();
            this.m_phoneBookPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_phonebookSearchBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_callLogTabBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ringerMuted)).BeginInit();
            this.m_firmwarePanel.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_dialerPanel
            // 
            resources.ApplyResources(this.m_dialerPanel, "m_dialerPanel");
            this.m_dialerPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_dialerPanel.BackgroundImage = global::VelvoNix.Properties.Resources.New_LandlineBG;
            this.m_dialerPanel.Controls.Add(this.m_softwareLogo);
            this.m_dialerPanel.Controls.Add(this.m_softPhoneBtn);
            this.m_dialerPanel.Controls.Add(this.m_micVolume);
            this.m_dialerPanel.Controls.Add(this.m_speakerVolume);
            this.m_dialerPanel.Controls.Add(this.m_closeBtn);
            this.m_dialerPanel.Controls.Add(this.m_softphoneTabNameLabel);
            this.m_dialerPanel.Controls.Add(this.m_minimizeBtn);
            this.m_dialerPanel.Controls.Add(this.m_phoneBookTab);
            this.m_dialerPanel.Controls.Add(this.m_micBtn);
            this.m_dialerPanel.Controls.Add(this.m_flashBtn);
            this.m_dialerPanel.Controls.Add(this.m_dialBtn);
            this.m_dialerPanel.Controls.Add(this.m_speakerBtn);
            this.m_dialerPanel.Controls.Add(this.m_landlineLcdBoard);
            this.m_dialerPanel.Controls.Add(this.m_personName);
            this.m_dialerPanel.Controls.Add(this.m_activeHeadsetId);
            this.m_dialerPanel.Controls.Add(this.m_batteryImg);
            this.m_dialerPanel.Controls.Add(this.m_hsImg);
            this.m_dialerPanel.Controls.Add(this.m_titleLabel);
            this.m_dialerPanel.Controls.Add(this.m_dialerAddContactBtn);
            this.m_dialerPanel.Controls.Add(this.m_clearPredialLabel);
            this.m_dialerPanel.Controls.Add(this.panel6);
            this.m_dialerPanel.Controls.Add(this.m_holdBtn);
            this.m_dialerPanel.Controls.Add(this.m_keyPadPanel);
            this.m_dialerPanel.Controls.Add(this.pictureBox4);
            this.m_dialerPanel.Controls.Add(this.m_badgePic);
            this.m_dialerPanel.Controls.Add(this.m_MainVolumePanel);
            this.m_dialerPanel.Controls.Add(this.m_headsetStatus);
            this.m_dialerPanel.Controls.Add(this.m_clearBtn);
            this.m_dialerPanel.Controls.Add(this.pictureBox5);
            this.m_dialerPanel.Controls.Add(this.m_formatNumberBtn);
            this.m_dialerPanel.Controls.Add(this.pictureBox3);
            this.m_dialerPanel.Controls.Add(this.m_voiceControlTab);
            this.m_dialerPanel.Controls.Add(this.m_callLogTab);
            this.m_dialerPanel.Controls.Add(this.m_settingsBtn);
            this.m_dialerPanel.Controls.Add(this.m_landLineBtn);
            this.m_dialerPanel.Controls.Add(this.m_recentCB);
            this.m_dialerPanel.Controls.Add(this.m_currentModeLabel);
            this.m_dialerPanel.Controls.Add(this.m_phoneNumber);
            this.m_dialerPanel.Controls.Add(this.m_headSetStatusLabel);
            this.m_dialerPanel.Controls.Add(this.panel2);
            this.m_dialerPanel.Controls.Add(this.panel4);
            this.m_dialerPanel.Controls.Add(this.m_modeName);
            this.m_dialerPanel.Controls.Add(this.panel3);
            this.m_dialerPanel.Controls.Add(this.m_voiceControlPanel);
            this.m_dialerPanel.Controls.Add(this.m_softPhonePanel);
            this.m_dialerPanel.Controls.Add(this.m_settingTabPanel);
            this.m_dialerPanel.Controls.Add(this.m_callLogPanel);
            this.m_dialerPanel.Controls.Add(this.m_phoneBookPanel);
            this.m_dialerPanel.Controls.Add(this.m_callLogTabBG);
            this.m_dialerPanel.Name = "m_dialerPanel";
            this.m_dialerPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dialerPanel_MouseDown);
            // 
            // m_softwareLogo
            // 
            resources.ApplyResources(this.m_softwareLogo, "m_softwareLogo");
            this.m_softwareLogo.Image = global::VelvoNix.Properties.Resources.Logo;
            this.m_softwareLogo.Name = "m_softwareLogo";
            this.m_softwareLogo.TabStop = false;
            // 
            // m_softPhoneBtn
            // 
            resources.ApplyResources(this.m_softPhoneBtn, "m_softPhoneBtn");
            this.m_softPhoneBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_softPhoneBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_softPhoneBtn.ForeColor = System.Drawing.Color.Transparent;
            this.m_softPhoneBtn.Image = global::VelvoNix.Properties.Resources.New_SoftphoneTab_On;
            this.m_softPhoneBtn.Name = "m_softPhoneBtn";
            this.m_softPhoneBtn.Click += new System.EventHandler(this.m_softPhoneBtn_Click);
            // 
            // m_micVolume
            // 
            resources.ApplyResources(this.m_micVolume, "m_micVolume");
            this.m_micVolume.BackColor = System.Drawing.Color.Transparent;
            this.m_micVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.m_micVolume.Name = "m_micVolume";
            // 
            // m_speakerVolume
            // 
            resources.ApplyResources(this.m_speakerVolume, "m_speakerVolume");
            this.m_speakerVolume.BackColor = System.Drawing.Color.Transparent;
            this.m_speakerVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.m_speakerVolume.Name = "m_speakerVolume";
            // 
            // m_closeBtn
            // 
            resources.ApplyResources(this.m_closeBtn, "m_closeBtn");
            this.m_closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_closeBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_Close_On;
            this.m_closeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_closeBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_closeBtn.FlatAppearance.BorderSize = 0;
            this.m_closeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_closeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_closeBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_Close_On;
            this.m_closeBtn.Name = "m_closeBtn";
            this.m_closeBtn.UseVisualStyleBackColor = false;
            this.m_closeBtn.Click += new System.EventHandler(this.m_closeBtn_Click);
            // 
            // m_softphoneTabNameLabel
            // 
            resources.ApplyResources(this.m_softphoneTabNameLabel, "m_softphoneTabNameLabel");
            this.m_softphoneTabNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_softphoneTabNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.m_softphoneTabNameLabel.Name = "m_softphoneTabNameLabel";
            // 
            // m_minimizeBtn
            // 
            resources.ApplyResources(this.m_minimizeBtn, "m_minimizeBtn");
            this.m_minimizeBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_minimizeBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_MinimizeOn;
            this.m_minimizeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_minimizeBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_minimizeBtn.FlatAppearance.BorderSize = 0;
            this.m_minimizeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_minimizeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_minimizeBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_MinimizeOn;
            this.m_minimizeBtn.Name = "m_minimizeBtn";
            this.m_minimizeBtn.UseVisualStyleBackColor = false;
            this.m_minimizeBtn.Click += new System.EventHandler(this.m_minimizeBtn_Click);
            // 
            // m_phoneBookTab
            // 
            resources.ApplyResources(this.m_phoneBookTab, "m_phoneBookTab");
            this.m_phoneBookTab.BackColor = System.Drawing.Color.White;
            this.m_phoneBookTab.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_phoneBookTab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.m_phoneBookTab.Name = "m_phoneBookTab";
            this.m_phoneBookTab.UseCompatibleTextRendering = true;
            this.m_phoneBookTab.Click += new System.EventHandler(this.m_phoneBookTab_Click);
            // 
            // m_micBtn
            // 
            resources.ApplyResources(this.m_micBtn, "m_micBtn");
            this.m_micBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_micBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_micBtn.Image = global::VelvoNix.Properties.Resources.New_HS_Mic;
            this.m_micBtn.Name = "m_micBtn";
            this.m_micBtn.Tag = "0";
            this.m_micBtn.Click += new System.EventHandler(this.m_micBtn_Click);
            // 
            // m_flashBtn
            // 
            resources.ApplyResources(this.m_flashBtn, "m_flashBtn");
            this.m_flashBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_ControlBtnOff;
            this.m_flashBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_flashBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_flashBtn.FlatAppearance.BorderSize = 0;
            this.m_flashBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.ForeColor = System.Drawing.Color.White;
            this.m_flashBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_ControlBtnOn;
            this.m_flashBtn.Name = "m_flashBtn";
            this.m_flashBtn.Tag = "14";
            this.m_flashBtn.UseVisualStyleBackColor = false;
            this.m_flashBtn.Click += new System.EventHandler(this.m_flashBtn_Click);
            // 
            // m_dialBtn
            // 
            resources.ApplyResources(this.m_dialBtn, "m_dialBtn");
            this.m_dialBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_dialBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_AnswerCall;
            this.m_dialBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_dialBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_dialBtn.FlatAppearance.BorderSize = 0;
            this.m_dialBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_dialBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_dialBtn.ForeColor = System.Drawing.Color.White;
            this.m_dialBtn.Name = "m_dialBtn";
            this.m_dialBtn.Tag = "12";
            this.m_dialBtn.UseVisualStyleBackColor = false;
            this.m_dialBtn.Click += new System.EventHandler(this.m_dialBtn_Click);
            // 
            // m_speakerBtn
            // 
            resources.ApplyResources(this.m_speakerBtn, "m_speakerBtn");
            this.m_speakerBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_speakerBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_speakerBtn.Image = global::VelvoNix.Properties.Resources.New_HS_Off;
            this.m_speakerBtn.Name = "m_speakerBtn";
            this.m_speakerBtn.Tag = "0";
            this.m_speakerBtn.Click += new System.EventHandler(this.m_speakerBtn_Click);
            // 
            // m_landlineLcdBoard
            // 
            resources.ApplyResources(this.m_landlineLcdBoard, "m_landlineLcdBoard");
            this.m_landlineLcdBoard.BackColor = System.Drawing.Color.White;
            this.m_landlineLcdBoard.Name = "m_landlineLcdBoard";
            this.m_landlineLcdBoard.UseCompatibleTextRendering = true;
            // 
            // m_personName
            // 
            resources.ApplyResources(this.m_personName, "m_personName");
            this.m_personName.BackColor = System.Drawing.Color.White;
            this.m_personName.Name = "m_personName";
            this.m_personName.UseCompatibleTextRendering = true;
            // 
            // m_activeHeadsetId
            // 
            resources.ApplyResources(this.m_activeHeadsetId, "m_activeHeadsetId");
            this.m_activeHeadsetId.BackColor = System.Drawing.Color.Transparent;
            this.m_activeHeadsetId.ForeColor = System.Drawing.Color.Gray;
            this.m_activeHeadsetId.Name = "m_activeHeadsetId";
            // 
            // m_batteryImg
            // 
            resources.ApplyResources(this.m_batteryImg, "m_batteryImg");
            this.m_batteryImg.BackColor = System.Drawing.Color.Transparent;
            this.m_batteryImg.Name = "m_batteryImg";
            this.m_batteryImg.TabStop = false;
            // 
            // m_hsImg
            // 
            resources.ApplyResources(this.m_hsImg, "m_hsImg");
            this.m_hsImg.BackColor = System.Drawing.Color.Transparent;
            this.m_hsImg.Image = global::VelvoNix.Properties.Resources.New_Headset_Off;
            this.m_hsImg.Name = "m_hsImg";
            this.m_hsImg.TabStop = false;
            // 
            // m_titleLabel
            // 
            resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
            this.m_titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_titleLabel.ForeColor = System.Drawing.Color.Transparent;
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dialerPanel_MouseDown);
            // 
            // m_dialerAddContactBtn
            // 
            resources.ApplyResources(this.m_dialerAddContactBtn, "m_dialerAddContactBtn");
            this.m_dialerAddContactBtn.BackColor = System.Drawing.Color.Gray;
            this.m_dialerAddContactBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_dialerAddContactBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Orange;
            this.m_dialerAddContactBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orange;
            this.m_dialerAddContactBtn.ForeColor = System.Drawing.Color.White;
            this.m_dialerAddContactBtn.MouseHoverImage = null;
            this.m_dialerAddContactBtn.Name = "m_dialerAddContactBtn";
            this.m_dialerAddContactBtn.Tag = "14";
            this.m_dialerAddContactBtn.UseVisualStyleBackColor = false;
            this.m_dialerAddContactBtn.Click += new System.EventHandler(this.m_dialerAddContactBtn_Click);
            // 
            // m_clearPredialLabel
            // 
            resources.ApplyResources(this.m_clearPredialLabel, "m_clearPredialLabel");
            this.m_clearPredialLabel.BackColor = System.Drawing.Color.Gray;
            this.m_clearPredialLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_clearPredialLabel.ForeColor = System.Drawing.Color.White;
            this.m_clearPredialLabel.Name = "m_clearPredialLabel";
            this.m_clearPredialLabel.Click += new System.EventHandler(this.m_clearPredialLabel_Click);
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Name = "panel6";
            // 
            // m_holdBtn
            // 
            resources.ApplyResources(this.m_holdBtn, "m_holdBtn");
            this.m_holdBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_holdBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_ControlBtnOff;
            this.m_holdBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_holdBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_holdBtn.FlatAppearance.BorderSize = 0;
            this.m_holdBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_holdBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_holdBtn.ForeColor = System.Drawing.Color.White;
            this.m_holdBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_ControlBtnOn;
            this.m_holdBtn.Name = "m_holdBtn";
            this.m_holdBtn.Tag = "0";
            this.m_holdBtn.UseVisualStyleBackColor = false;
            this.m_holdBtn.Click += new System.EventHandler(this.m_holdBtn_Click);
            // 
            // m_keyPadPanel
            // 
            resources.ApplyResources(this.m_keyPadPanel, "m_keyPadPanel");
            this.m_keyPadPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_keyPadPanel.Controls.Add(this.button31);
            this.m_keyPadPanel.Controls.Add(this.button33);
            this.m_keyPadPanel.Controls.Add(this.button34);
            this.m_keyPadPanel.Controls.Add(this.button35);
            this.m_keyPadPanel.Controls.Add(this.button36);
            this.m_keyPadPanel.Controls.Add(this.button37);
            this.m_keyPadPanel.Controls.Add(this.button38);
            this.m_keyPadPanel.Controls.Add(this.button39);
            this.m_keyPadPanel.Controls.Add(this.button40);
            this.m_keyPadPanel.Controls.Add(this.button41);
            this.m_keyPadPanel.Controls.Add(this.button42);
            this.m_keyPadPanel.Controls.Add(this.button43);
            this.m_keyPadPanel.Name = "m_keyPadPanel";
            // 
            // button31
            // 
            resources.ApplyResources(this.button31, "button31");
            this.button31.BackColor = System.Drawing.Color.Transparent;
            this.button31.BackgroundImage = global::VelvoNix.Properties.Resources._1_Off;
            this.button31.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button31.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button31.FlatAppearance.BorderSize = 0;
            this.button31.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button31.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button31.MouseHoverImage = global::VelvoNix.Properties.Resources._1_On;
            this.button31.Name = "button31";
            this.button31.Tag = "1";
            this.button31.UseVisualStyleBackColor = false;
            this.button31.Click += new System.EventHandler(this.button31_Click);
            // 
            // button33
            // 
            resources.ApplyResources(this.button33, "button33");
            this.button33.BackColor = System.Drawing.Color.Transparent;
            this.button33.BackgroundImage = global::VelvoNix.Properties.Resources._2_Off;
            this.button33.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button33.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button33.FlatAppearance.BorderSize = 0;
            this.button33.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button33.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button33.MouseHoverImage = global::VelvoNix.Properties.Resources._2_On;
            this.button33.Name = "button33";
            this.button33.Tag = "2";
            this.button33.UseVisualStyleBackColor = false;
            this.button33.Click += new System.EventHandler(this.button31_Click);
            // 
            // button34
            // 
            resources.ApplyResources(this.button34, "button34");
            this.button34.BackColor = System.Drawing.Color.Transparent;
            this.button34.BackgroundImage = global::VelvoNix.Properties.Resources._3_Off;
            this.button34.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button34.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button34.FlatAppearance.BorderSize = 0;
            this.button34.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button34.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button34.MouseHoverImage = global::VelvoNix.Properties.Resources._3_On;
            this.button34.Name = "button34";
            this.button34.Tag = "3";
            this.button34.UseVisualStyleBackColor = false;
            this.button34.Click += new System.EventHandler(this.button31_Click);
            // 
            // button35
            // 
            resources.ApplyResources(this.button35, "button35");
            this.button35.BackColor = System.Drawing.Color.Transparent;
            this.button35.BackgroundImage = global::VelvoNix.Properties.Resources._4_Off;
            this.button35.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button35.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button35.FlatAppearance.BorderSize = 0;
            this.button35.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button35.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button35.MouseHoverImage = global::VelvoNix.Properties.Resources._4_On;
            this.button35.Name = "button35";
            this.button35.Tag = "4";
            this.button35.UseVisualStyleBackColor = false;
            this.button35.Click += new System.EventHandler(this.button31_Click);
            // 
            // button36
            // 
            resources.ApplyResources(this.button36, "button36");
            this.button36.BackColor = System.Drawing.Color.Transparent;
            this.button36.BackgroundImage = global::VelvoNix.Properties.Resources._5_Off;
            this.button36.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button36.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button36.FlatAppearance.BorderSize = 0;
            this.button36.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button36.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button36.MouseHoverImage = global::VelvoNix.Properties.Resources._5_On;
            this.button36.Name = "button36";
            this.button36.Tag = "5";
            this.button36.UseVisualStyleBackColor = false;
            this.button36.Click += new System.EventHandler(this.button31_Click);
            // 
            // button37
            // 
            resources.ApplyResources(this.button37, "button37");
            this.button37.BackColor = System.Drawing.Color.Transparent;
            this.button37.BackgroundImage = global::VelvoNix.Properties.Resources._6_Off;
            this.button37.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button37.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button37.FlatAppearance.BorderSize = 0;
            this.button37.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button37.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button37.MouseHoverImage = global::VelvoNix.Properties.Resources._6_On;
            this.button37.Name = "button37";
            this.button37.Tag = "6";
            this.button37.UseVisualStyleBackColor = false;
            this.button37.Click += new System.EventHandler(this.button31_Click);
            // 
            // button38
            // 
            resources.ApplyResources(this.button38, "button38");
            this.button38.BackColor = System.Drawing.Color.Transparent;
            this.button38.BackgroundImage = global::VelvoNix.Properties.Resources._7_Off;
            this.button38.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button38.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button38.FlatAppearance.BorderSize = 0;
            this.button38.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button38.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button38.MouseHoverImage = global::VelvoNix.Properties.Resources._7_On;
            this.button38.Name = "button38";
            this.button38.Tag = "7";
            this.button38.UseVisualStyleBackColor = false;
            this.button38.Click += new System.EventHandler(this.button31_Click);
            // 
            // button39
            // 
            resources.ApplyResources(this.button39, "button39");
            this.button39.BackColor = System.Drawing.Color.Transparent;
            this.button39.BackgroundImage = global::VelvoNix.Properties.Resources._8_Off;
            this.button39.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button39.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button39.FlatAppearance.BorderSize = 0;
            this.button39.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button39.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button39.MouseHoverImage = global::VelvoNix.Properties.Resources._8_On;
            this.button39.Name = "button39";
            this.button39.Tag = "8";
            this.button39.UseVisualStyleBackColor = false;
            this.button39.Click += new System.EventHandler(this.button31_Click);
            // 
            // button40
            // 
            resources.ApplyResources(this.button40, "button40");
            this.button40.BackColor = System.Drawing.Color.Transparent;
            this.button40.BackgroundImage = global::VelvoNix.Properties.Resources._9_Off;
            this.button40.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button40.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button40.FlatAppearance.BorderSize = 0;
            this.button40.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button40.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button40.MouseHoverImage = global::VelvoNix.Properties.Resources._9_On;
            this.button40.Name = "button40";
            this.button40.Tag = "9";
            this.button40.UseVisualStyleBackColor = false;
            this.button40.Click += new System.EventHandler(this.button31_Click);
            // 
            // button41
            // 
            resources.ApplyResources(this.button41, "button41");
            this.button41.BackColor = System.Drawing.Color.Transparent;
            this.button41.BackgroundImage = global::VelvoNix.Properties.Resources.start_Off;
            this.button41.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button41.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button41.FlatAppearance.BorderSize = 0;
            this.button41.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button41.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button41.MouseHoverImage = global::VelvoNix.Properties.Resources.start_On;
            this.button41.Name = "button41";
            this.button41.Tag = "10";
            this.button41.UseVisualStyleBackColor = false;
            this.button41.Click += new System.EventHandler(this.button31_Click);
            // 
            // button42
            // 
            resources.ApplyResources(this.button42, "button42");
            this.button42.BackColor = System.Drawing.Color.Transparent;
            this.button42.BackgroundImage = global::VelvoNix.Properties.Resources._0_Off;
            this.button42.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button42.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button42.FlatAppearance.BorderSize = 0;
            this.button42.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button42.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button42.MouseHoverImage = global::VelvoNix.Properties.Resources._0_On;
            this.button42.Name = "button42";
            this.button42.Tag = "0";
            this.button42.UseVisualStyleBackColor = false;
            this.button42.Click += new System.EventHandler(this.button31_Click);
            // 
            // button43
            // 
            resources.ApplyResources(this.button43, "button43");
            this.button43.BackColor = System.Drawing.Color.Transparent;
            this.button43.BackgroundImage = global::VelvoNix.Properties.Resources.__Off;
            this.button43.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button43.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button43.FlatAppearance.BorderSize = 0;
            this.button43.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button43.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button43.MouseHoverImage = global::VelvoNix.Properties.Resources.__On;
            this.button43.Name = "button43";
            this.button43.Tag = "11";
            this.button43.UseVisualStyleBackColor = false;
            this.button43.Click += new System.EventHandler(this.button31_Click);
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.BackColor = System.Drawing.Color.White;
            this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox4.Image = global::VelvoNix.Properties.Resources.CallLog;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new System.EventHandler(this.m_callLogTab_Click);
            // 
            // m_badgePic
            // 
            resources.ApplyResources(this.m_badgePic, "m_badgePic");
            this.m_badgePic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(191)))), ((int)(((byte)(193)))));
            this.m_badgePic.ForeColor = System.Drawing.Color.White;
            this.m_badgePic.Image = global::VelvoNix.Properties.Resources.circle;
            this.m_badgePic.Name = "m_badgePic";
            // 
            // m_MainVolumePanel
            // 
            resources.ApplyResources(this.m_MainVolumePanel, "m_MainVolumePanel");
            this.m_MainVolumePanel.BackgroundImage = global::VelvoNix.Properties.Resources.VolumePanelBG;
            this.m_MainVolumePanel.Controls.Add(this.label1);
            this.m_MainVolumePanel.Controls.Add(this.m_progressSpeaker);
            this.m_MainVolumePanel.Controls.Add(this.m_progressMic);
            this.m_MainVolumePanel.Controls.Add(this.m_increaseSpeaker);
            this.m_MainVolumePanel.Controls.Add(this.m_increaseMic);
            this.m_MainVolumePanel.Controls.Add(this.m_decrease);
            this.m_MainVolumePanel.Controls.Add(this.m_decreaseSpeaker);
            this.m_MainVolumePanel.Controls.Add(this.label2);
            this.m_MainVolumePanel.Controls.Add(this.m_volumeLabel);
            this.m_MainVolumePanel.Controls.Add(this.pictureBox1);
            this.m_MainVolumePanel.Controls.Add(this.pictureBox2);
            this.m_MainVolumePanel.Name = "m_MainVolumePanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // m_progressSpeaker
            // 
            resources.ApplyResources(this.m_progressSpeaker, "m_progressSpeaker");
            this.m_progressSpeaker.BackgroundImage = global::VelvoNix.Properties.Resources.SpeakerOnItem;
            this.m_progressSpeaker.Name = "m_progressSpeaker";
            this.m_progressSpeaker.TabStop = false;
            // 
            // m_progressMic
            // 
            resources.ApplyResources(this.m_progressMic, "m_progressMic");
            this.m_progressMic.BackgroundImage = global::VelvoNix.Properties.Resources.MicOnItem;
            this.m_progressMic.Name = "m_progressMic";
            this.m_progressMic.TabStop = false;
            // 
            // m_increaseSpeaker
            // 
            resources.ApplyResources(this.m_increaseSpeaker, "m_increaseSpeaker");
            this.m_increaseSpeaker.BackColor = System.Drawing.Color.Transparent;
            this.m_increaseSpeaker.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_increaseSpeaker.Name = "m_increaseSpeaker";
            this.m_increaseSpeaker.Click += new System.EventHandler(this.m_increaseSpeaker_Click);
            this.m_increaseSpeaker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_increaseSpeaker_MouseDown);
            this.m_increaseSpeaker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_decrease_MouseUp);
            // 
            // m_increaseMic
            // 
            resources.ApplyResources(this.m_increaseMic, "m_increaseMic");
            this.m_increaseMic.BackColor = System.Drawing.Color.Transparent;
            this.m_increaseMic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_increaseMic.Name = "m_increaseMic";
            this.m_increaseMic.Click += new System.EventHandler(this.m_increaseMic_Click);
            this.m_increaseMic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_increaseSpeaker_MouseDown);
            this.m_increaseMic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_decrease_MouseUp);
            // 
            // m_decrease
            // 
            resources.ApplyResources(this.m_decrease, "m_decrease");
            this.m_decrease.BackColor = System.Drawing.Color.Transparent;
            this.m_decrease.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_decrease.Name = "m_decrease";
            this.m_decrease.Click += new System.EventHandler(this.m_decrease_Click);
            this.m_decrease.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_decrease_MouseDown);
            this.m_decrease.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_decrease_MouseUp);
            // 
            // m_decreaseSpeaker
            // 
            resources.ApplyResources(this.m_decreaseSpeaker, "m_decreaseSpeaker");
            this.m_decreaseSpeaker.BackColor = System.Drawing.Color.Transparent;
            this.m_decreaseSpeaker.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_decreaseSpeaker.Name = "m_decreaseSpeaker";
            this.m_decreaseSpeaker.Click += new System.EventHandler(this.m_decreaseSpeaker_Click);
            this.m_decreaseSpeaker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_decrease_MouseDown);
            this.m_decreaseSpeaker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_decrease_MouseUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Name = "label2";
            // 
            // m_volumeLabel
            // 
            resources.ApplyResources(this.m_volumeLabel, "m_volumeLabel");
            this.m_volumeLabel.BackColor = System.Drawing.Color.White;
            this.m_volumeLabel.Name = "m_volumeLabel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = global::VelvoNix.Properties.Resources.SpeakerBG;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackgroundImage = global::VelvoNix.Properties.Resources.MicBG;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // m_headsetStatus
            // 
            resources.ApplyResources(this.m_headsetStatus, "m_headsetStatus");
            this.m_headsetStatus.BackColor = System.Drawing.Color.White;
            this.m_headsetStatus.ForeColor = System.Drawing.Color.Black;
            this.m_headsetStatus.Name = "m_headsetStatus";
            // 
            // m_clearBtn
            // 
            resources.ApplyResources(this.m_clearBtn, "m_clearBtn");
            this.m_clearBtn.BackColor = System.Drawing.Color.Gray;
            this.m_clearBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_clearBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Orange;
            this.m_clearBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orange;
            this.m_clearBtn.ForeColor = System.Drawing.Color.White;
            this.m_clearBtn.MouseHoverImage = null;
            this.m_clearBtn.Name = "m_clearBtn";
            this.m_clearBtn.Tag = "14";
            this.m_clearBtn.UseVisualStyleBackColor = false;
            this.m_clearBtn.Click += new System.EventHandler(this.m_clearBtn_Click);
            // 
            // pictureBox5
            // 
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.BackColor = System.Drawing.Color.White;
            this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox5.Image = global::VelvoNix.Properties.Resources.Voice;
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.m_voiceControlTab_Click);
            // 
            // m_formatNumberBtn
            // 
            resources.ApplyResources(this.m_formatNumberBtn, "m_formatNumberBtn");
            this.m_formatNumberBtn.BackColor = System.Drawing.Color.Gray;
            this.m_formatNumberBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_formatNumberBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Orange;
            this.m_formatNumberBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orange;
            this.m_formatNumberBtn.ForeColor = System.Drawing.Color.White;
            this.m_formatNumberBtn.MouseHoverImage = null;
            this.m_formatNumberBtn.Name = "m_formatNumberBtn";
            this.m_formatNumberBtn.Tag = "14";
            this.m_formatNumberBtn.UseVisualStyleBackColor = false;
            this.m_formatNumberBtn.Click += new System.EventHandler(this.m_formatNumberBtn_Click);
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.BackColor = System.Drawing.Color.White;
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Image = global::VelvoNix.Properties.Resources.Phonebook1;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.m_phoneBookTab_Click);
            // 
            // m_voiceControlTab
            // 
            resources.ApplyResources(this.m_voiceControlTab, "m_voiceControlTab");
            this.m_voiceControlTab.BackColor = System.Drawing.Color.White;
            this.m_voiceControlTab.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_voiceControlTab.ForeColor = System.Drawing.Color.Gray;
            this.m_voiceControlTab.Name = "m_voiceControlTab";
            this.m_voiceControlTab.Click += new System.EventHandler(this.m_voiceControlTab_Click);
            // 
            // m_callLogTab
            // 
            resources.ApplyResources(this.m_callLogTab, "m_callLogTab");
            this.m_callLogTab.BackColor = System.Drawing.Color.Transparent;
            this.m_callLogTab.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_callLogTab.ForeColor = System.Drawing.Color.Gray;
            this.m_callLogTab.Image = global::VelvoNix.Properties.Resources.New_Softphone_Tab_BG_Color;
            this.m_callLogTab.Name = "m_callLogTab";
            this.m_callLogTab.UseCompatibleTextRendering = true;
            this.m_callLogTab.Click += new System.EventHandler(this.m_callLogTab_Click);
            // 
            // m_settingsBtn
            // 
            resources.ApplyResources(this.m_settingsBtn, "m_settingsBtn");
            this.m_settingsBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_settingsBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_settingsBtn.ForeColor = System.Drawing.Color.Transparent;
            this.m_settingsBtn.Image = global::VelvoNix.Properties.Resources.New_SettingTab_Off;
            this.m_settingsBtn.Name = "m_settingsBtn";
            this.m_settingsBtn.Click += new System.EventHandler(this.m_settingsBtn_Click);
            // 
            // m_landLineBtn
            // 
            resources.ApplyResources(this.m_landLineBtn, "m_landLineBtn");
            this.m_landLineBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_landLineBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_landLineBtn.ForeColor = System.Drawing.Color.Transparent;
            this.m_landLineBtn.Image = global::VelvoNix.Properties.Resources.New_LandlineTab_Off;
            this.m_landLineBtn.Name = "m_landLineBtn";
            this.m_landLineBtn.Click += new System.EventHandler(this.m_landLineBtn_Click);
            // 
            // m_recentCB
            // 
            resources.ApplyResources(this.m_recentCB, "m_recentCB");
            this.m_recentCB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(198)))), ((int)(((byte)(255)))));
            this.m_recentCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_recentCB.DropDownWidth = 170;
            this.m_recentCB.FormattingEnabled = true;
            this.m_recentCB.Name = "m_recentCB";
            this.m_recentCB.Tag = "1";
            this.m_recentCB.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.m_recentCB_DrawItem);
            this.m_recentCB.DropDown += new System.EventHandler(this.m_recentCB_DropDown);
            this.m_recentCB.TextChanged += new System.EventHandler(this.m_recentCB_TextChanged);
            this.m_recentCB.Enter += new System.EventHandler(this.m_SearchTB_Enter);
            this.m_recentCB.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_recentCB_KeyUp);
            // 
            // m_currentModeLabel
            // 
            resources.ApplyResources(this.m_currentModeLabel, "m_currentModeLabel");
            this.m_currentModeLabel.BackColor = System.Drawing.Color.White;
            this.m_currentModeLabel.Name = "m_currentModeLabel";
            // 
            // m_phoneNumber
            // 
            resources.ApplyResources(this.m_phoneNumber, "m_phoneNumber");
            this.m_phoneNumber.BackColor = System.Drawing.Color.White;
            this.m_phoneNumber.Name = "m_phoneNumber";
            this.m_phoneNumber.UseCompatibleTextRendering = true;
            // 
            // m_headSetStatusLabel
            // 
            resources.ApplyResources(this.m_headSetStatusLabel, "m_headSetStatusLabel");
            this.m_headSetStatusLabel.BackColor = System.Drawing.Color.White;
            this.m_headSetStatusLabel.Name = "m_headSetStatusLabel";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel2.Name = "panel2";
            this.panel2.Click += new System.EventHandler(this.m_phoneBookTab_Click);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel4.Name = "panel4";
            this.panel4.Click += new System.EventHandler(this.m_voiceControlTab_Click);
            // 
            // m_modeName
            // 
            resources.ApplyResources(this.m_modeName, "m_modeName");
            this.m_modeName.BackColor = System.Drawing.Color.Transparent;
            this.m_modeName.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_modeName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.m_modeName.Name = "m_modeName";
            this.m_modeName.Tag = "0";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel3.Name = "panel3";
            this.panel3.Click += new System.EventHandler(this.m_callLogTab_Click);
            // 
            // m_voiceControlPanel
            // 
            resources.ApplyResources(this.m_voiceControlPanel, "m_voiceControlPanel");
            this.m_voiceControlPanel.BackColor = System.Drawing.Color.White;
            this.m_voiceControlPanel.Controls.Add(this.m_voiceCtrl_VR_Form);
            this.m_voiceControlPanel.Name = "m_voiceControlPanel";
            // 
            // m_voiceCtrl_VR_Form
            // 
            resources.ApplyResources(this.m_voiceCtrl_VR_Form, "m_voiceCtrl_VR_Form");
            this.m_voiceCtrl_VR_Form.BackColor = System.Drawing.SystemColors.Control;
            this.m_voiceCtrl_VR_Form.Name = "m_voiceCtrl_VR_Form";
            // 
            // m_softPhonePanel
            // 
            resources.ApplyResources(this.m_softPhonePanel, "m_softPhonePanel");
            this.m_softPhonePanel.BackColor = System.Drawing.Color.Transparent;
            this.m_softPhonePanel.BackgroundImage = global::VelvoNix.Properties.Resources.New_SoftphoneBG;
            this.m_softPhonePanel.Controls.Add(this.label8);
            this.m_softPhonePanel.Controls.Add(this.pictureBox7);
            this.m_softPhonePanel.Controls.Add(this.label6);
            this.m_softPhonePanel.Controls.Add(this.label5);
            this.m_softPhonePanel.Controls.Add(this.label4);
            this.m_softPhonePanel.Controls.Add(this.m_landlineShortCut);
            this.m_softPhonePanel.Controls.Add(this.m_lyncShortCut);
            this.m_softPhonePanel.Controls.Add(this.m_skypeShortCut);
            this.m_softPhonePanel.Controls.Add(this.m_PSTN_IMControl);
            this.m_softPhonePanel.Controls.Add(this.m_skypeIMControl);
            this.m_softPhonePanel.Controls.Add(this.m_lyncIMControl);
            this.m_softPhonePanel.Controls.Add(this.m_landlineLabel);
            this.m_softPhonePanel.Controls.Add(this.m_lyncLabel);
            this.m_softPhonePanel.Controls.Add(this.m_skypeLabel);
            this.m_softPhonePanel.Controls.Add(this.label3);
            this.m_softPhonePanel.Controls.Add(this.button44);
            this.m_softPhonePanel.Name = "m_softPhonePanel";
            this.m_softPhonePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dialerPanel_MouseDown);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Name = "label8";
            // 
            // pictureBox7
            // 
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox7.Image = global::VelvoNix.Properties.Resources.IconPhoneInOut;
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            this.pictureBox7.Click += new System.EventHandler(this.m_lyncShortCut_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.label4.Name = "label4";
            // 
            // m_landlineShortCut
            // 
            resources.ApplyResources(this.m_landlineShortCut, "m_landlineShortCut");
            this.m_landlineShortCut.BackColor = System.Drawing.Color.Transparent;
            this.m_landlineShortCut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_landlineShortCut.Image = global::VelvoNix.Properties.Resources.New_People_Off;
            this.m_landlineShortCut.Name = "m_landlineShortCut";
            this.m_landlineShortCut.TabStop = false;
            this.m_landlineShortCut.Click += new System.EventHandler(this.m_landlineShortCut_Click);
            // 
            // m_lyncShortCut
            // 
            resources.ApplyResources(this.m_lyncShortCut, "m_lyncShortCut");
            this.m_lyncShortCut.BackColor = System.Drawing.Color.Transparent;
            this.m_lyncShortCut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_lyncShortCut.Image = global::VelvoNix.Properties.Resources.New_People_Off;
            this.m_lyncShortCut.Name = "m_lyncShortCut";
            this.m_lyncShortCut.TabStop = false;
            this.m_lyncShortCut.Click += new System.EventHandler(this.m_lyncShortCut_Click);
            // 
            // m_skypeShortCut
            // 
            resources.ApplyResources(this.m_skypeShortCut, "m_skypeShortCut");
            this.m_skypeShortCut.BackColor = System.Drawing.Color.Transparent;
            this.m_skypeShortCut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_skypeShortCut.Image = global::VelvoNix.Properties.Resources.New_People_Off;
            this.m_skypeShortCut.Name = "m_skypeShortCut";
            this.m_skypeShortCut.TabStop = false;
            this.m_skypeShortCut.Click += new System.EventHandler(this.m_skypeShortCut_Click);
            // 
            // m_PSTN_IMControl
            // 
            resources.ApplyResources(this.m_PSTN_IMControl, "m_PSTN_IMControl");
            this.m_PSTN_IMControl.AllowAnnounceCallerId = false;
            this.m_PSTN_IMControl.BackColor = System.Drawing.Color.White;
            this.m_PSTN_IMControl.CallerName = " ";
            this.m_PSTN_IMControl.CallNumber = " ";
            this.m_PSTN_IMControl.CanVisualAlert = false;
            this.m_PSTN_IMControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_PSTN_IMControl.Name = "m_PSTN_IMControl";
            // 
            // m_skypeIMControl
            // 
            resources.ApplyResources(this.m_skypeIMControl, "m_skypeIMControl");
            this.m_skypeIMControl.AllowAnnounceCallerId = false;
            this.m_skypeIMControl.BackColor = System.Drawing.Color.White;
            this.m_skypeIMControl.CanVisualAlert = false;
            this.m_skypeIMControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_skypeIMControl.Name = "m_skypeIMControl";
            // 
            // m_lyncIMControl
            // 
            resources.ApplyResources(this.m_lyncIMControl, "m_lyncIMControl");
            this.m_lyncIMControl.AllowAnnounceCallerId = false;
            this.m_lyncIMControl.BackColor = System.Drawing.Color.White;
            this.m_lyncIMControl.CanVisualAlert = false;
            this.m_lyncIMControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_lyncIMControl.Name = "m_lyncIMControl";
            this.m_lyncIMControl.Tag = "";
            // 
            // m_landlineLabel
            // 
            resources.ApplyResources(this.m_landlineLabel, "m_landlineLabel");
            this.m_landlineLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_landlineLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_landlineLabel.ForeColor = System.Drawing.Color.Black;
            this.m_landlineLabel.Image = global::VelvoNix.Properties.Resources.New_HS_Off;
            this.m_landlineLabel.Name = "m_landlineLabel";
            this.m_landlineLabel.Click += new System.EventHandler(this.m_landlineShortCut_Click);
            // 
            // m_lyncLabel
            // 
            resources.ApplyResources(this.m_lyncLabel, "m_lyncLabel");
            this.m_lyncLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_lyncLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_lyncLabel.ForeColor = System.Drawing.Color.Black;
            this.m_lyncLabel.Image = global::VelvoNix.Properties.Resources.New_HS_Off;
            this.m_lyncLabel.Name = "m_lyncLabel";
            this.m_lyncLabel.Click += new System.EventHandler(this.m_lyncShortCut_Click);
            // 
            // m_skypeLabel
            // 
            resources.ApplyResources(this.m_skypeLabel, "m_skypeLabel");
            this.m_skypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_skypeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_skypeLabel.ForeColor = System.Drawing.Color.Black;
            this.m_skypeLabel.Image = global::VelvoNix.Properties.Resources.New_HS_Off;
            this.m_skypeLabel.Name = "m_skypeLabel";
            this.m_skypeLabel.Click += new System.EventHandler(this.m_skypeShortCut_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.label3.Name = "label3";
            // 
            // button44
            // 
            resources.ApplyResources(this.button44, "button44");
            this.button44.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button44.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.button44.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.button44.MouseHoverImage = null;
            this.button44.Name = "button44";
            this.button44.UseVisualStyleBackColor = true;
            this.button44.Click += new System.EventHandler(this.button44_Click);
            // 
            // m_settingTabPanel
            // 
            resources.ApplyResources(this.m_settingTabPanel, "m_settingTabPanel");
            this.m_settingTabPanel.BackgroundImage = global::VelvoNix.Properties.Resources.New_SettingBG;
            this.m_settingTabPanel.Controls.Add(this.label7);
            this.m_settingTabPanel.Controls.Add(this.m_settingTab);
            this.m_settingTabPanel.Name = "m_settingTabPanel";
            this.m_settingTabPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dialerPanel_MouseDown);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.label7.Name = "label7";
            // 
            // m_settingTab
            // 
            resources.ApplyResources(this.m_settingTab, "m_settingTab");
            this.m_settingTab.BackColor = System.Drawing.Color.White;
            this.m_settingTab.Name = "m_settingTab";
            this.m_settingTab.OnSettingsChanged += new System.EventHandler(this.m_settingTab_OnSettingsChanged);
            this.m_settingTab.OnCloseToUgrade += new System.EventHandler(this.m_settingTab_OnCloseToUgrade);
            this.m_settingTab.OnUpgradeFirmware += new System.Func<string, bool>(this.m_settingTab_OnUpgradeFirmware);
            // 
            // m_callLogPanel
            // 
            resources.ApplyResources(this.m_callLogPanel, "m_callLogPanel");
            this.m_callLogPanel.BackColor = System.Drawing.Color.White;
            this.m_callLogPanel.Controls.Add(this.m_callLogTabPanel);
            this.m_callLogPanel.Controls.Add(this.panel5);
            this.m_callLogPanel.Controls.Add(this.m_clearLogBtn);
            this.m_callLogPanel.Controls.Add(this.m_emptyLogPanel);
            this.m_callLogPanel.Controls.Add(this.m_historyLogView);
            this.m_callLogPanel.Name = "m_callLogPanel";
            // 
            // m_callLogTabPanel
            // 
            resources.ApplyResources(this.m_callLogTabPanel, "m_callLogTabPanel");
            this.m_callLogTabPanel.BackgroundImage = global::VelvoNix.Properties.Resources.New_CallLog_Tab1;
            this.m_callLogTabPanel.Controls.Add(this.m_callLogMissedLabel);
            this.m_callLogTabPanel.Controls.Add(this.m_callLogOutLabel);
            this.m_callLogTabPanel.Controls.Add(this.m_callLogInLabel);
            this.m_callLogTabPanel.Controls.Add(this.m_callLogAllLabel);
            this.m_callLogTabPanel.Name = "m_callLogTabPanel";
            // 
            // m_callLogMissedLabel
            // 
            resources.ApplyResources(this.m_callLogMissedLabel, "m_callLogMissedLabel");
            this.m_callLogMissedLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_callLogMissedLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_callLogMissedLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.m_callLogMissedLabel.Name = "m_callLogMissedLabel";
            this.m_callLogMissedLabel.Tag = "0";
            this.m_callLogMissedLabel.Click += new System.EventHandler(this.m_callLogMissed_Click);
            // 
            // m_callLogOutLabel
            // 
            resources.ApplyResources(this.m_callLogOutLabel, "m_callLogOutLabel");
            this.m_callLogOutLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_callLogOutLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_callLogOutLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.m_callLogOutLabel.Name = "m_callLogOutLabel";
            this.m_callLogOutLabel.Tag = "0";
            this.m_callLogOutLabel.Click += new System.EventHandler(this.m_callLogOut_Click);
            // 
            // m_callLogInLabel
            // 
            resources.ApplyResources(this.m_callLogInLabel, "m_callLogInLabel");
            this.m_callLogInLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_callLogInLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_callLogInLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.m_callLogInLabel.Name = "m_callLogInLabel";
            this.m_callLogInLabel.Tag = "0";
            this.m_callLogInLabel.Click += new System.EventHandler(this.m_callLogIn_Click);
            // 
            // m_callLogAllLabel
            // 
            resources.ApplyResources(this.m_callLogAllLabel, "m_callLogAllLabel");
            this.m_callLogAllLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_callLogAllLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_callLogAllLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(122)))), ((int)(((byte)(180)))));
            this.m_callLogAllLabel.Name = "m_callLogAllLabel";
            this.m_callLogAllLabel.Tag = "0";
            this.m_callLogAllLabel.Click += new System.EventHandler(this.m_callLogAll_Click);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.BackgroundImage = global::VelvoNix.Properties.Resources.New_SearchBox;
            this.panel5.Controls.Add(this.m_clearSearchlogLabel);
            this.panel5.Controls.Add(this.m_searchLogTextBox);
            this.panel5.Controls.Add(this.pictureBox6);
            this.panel5.Name = "panel5";
            // 
            // m_clearSearchlogLabel
            // 
            resources.ApplyResources(this.m_clearSearchlogLabel, "m_clearSearchlogLabel");
            this.m_clearSearchlogLabel.BackColor = System.Drawing.Color.Gray;
            this.m_clearSearchlogLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_clearSearchlogLabel.ForeColor = System.Drawing.Color.White;
            this.m_clearSearchlogLabel.Name = "m_clearSearchlogLabel";
            this.m_clearSearchlogLabel.Click += new System.EventHandler(this.m_clearSearchlogLabel_Click);
            // 
            // m_searchLogTextBox
            // 
            resources.ApplyResources(this.m_searchLogTextBox, "m_searchLogTextBox");
            this.m_searchLogTextBox.BackColor = System.Drawing.Color.White;
            this.m_searchLogTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_searchLogTextBox.Name = "m_searchLogTextBox";
            this.m_searchLogTextBox.TextChanged += new System.EventHandler(this.m_searchLogTextBox_TextChanged);
            this.m_searchLogTextBox.Enter += new System.EventHandler(this.m_SearchTB_Enter);
            // 
            // pictureBox6
            // 
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // m_clearLogBtn
            // 
            resources.ApplyResources(this.m_clearLogBtn, "m_clearLogBtn");
            this.m_clearLogBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_clearLogBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_CallLogClear_Off;
            this.m_clearLogBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_clearLogBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_clearLogBtn.FlatAppearance.BorderSize = 0;
            this.m_clearLogBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_clearLogBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_clearLogBtn.ForeColor = System.Drawing.Color.White;
            this.m_clearLogBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_CallLogClear_On;
            this.m_clearLogBtn.Name = "m_clearLogBtn";
            this.m_clearLogBtn.Tag = "12";
            this.m_clearLogBtn.UseVisualStyleBackColor = false;
            this.m_clearLogBtn.Click += new System.EventHandler(this.m_clearLogBtn_Click);
            // 
            // m_emptyLogPanel
            // 
            resources.ApplyResources(this.m_emptyLogPanel, "m_emptyLogPanel");
            this.m_emptyLogPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_emptyLogPanel.Controls.Add(this.m_emptyLogLabel);
            this.m_emptyLogPanel.Name = "m_emptyLogPanel";
            // 
            // m_emptyLogLabel
            // 
            resources.ApplyResources(this.m_emptyLogLabel, "m_emptyLogLabel");
            this.m_emptyLogLabel.Name = "m_emptyLogLabel";
            // 
            // m_historyLogView
            // 
            resources.ApplyResources(this.m_historyLogView, "m_historyLogView");
            this.m_historyLogView.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_historyLogView.FormattingEnabled = true;
            this.m_historyLogView.Name = "m_historyLogView";
            this.m_historyLogView.RowHeight = 45;
            this.m_historyLogView.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_historyLogView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_historyLogView_MouseDoubleClick);
            // 
            // m_phoneBookPanel
            // 
            resources.ApplyResources(this.m_phoneBookPanel, "m_phoneBookPanel");
            this.m_phoneBookPanel.BackColor = System.Drawing.Color.White;
            this.m_phoneBookPanel.Controls.Add(this.m_addContactBtn);
            this.m_phoneBookPanel.Controls.Add(this.m_outlookImportBtn);
            this.m_phoneBookPanel.Controls.Add(this.panel1);
            this.m_phoneBookPanel.Controls.Add(this.m_phoneBookTreeView);
            this.m_phoneBookPanel.Name = "m_phoneBookPanel";
            // 
            // m_addContactBtn
            // 
            resources.ApplyResources(this.m_addContactBtn, "m_addContactBtn");
            this.m_addContactBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_addContactBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_PhoneBookAdd_Off;
            this.m_addContactBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_addContactBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_addContactBtn.FlatAppearance.BorderSize = 0;
            this.m_addContactBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_addContactBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_addContactBtn.ForeColor = System.Drawing.Color.White;
            this.m_addContactBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_PhoneBookAdd_On;
            this.m_addContactBtn.Name = "m_addContactBtn";
            this.m_addContactBtn.Tag = "12";
            this.m_addContactBtn.UseVisualStyleBackColor = false;
            this.m_addContactBtn.Click += new System.EventHandler(this.m_addContactBtn_Click);
            // 
            // m_outlookImportBtn
            // 
            resources.ApplyResources(this.m_outlookImportBtn, "m_outlookImportBtn");
            this.m_outlookImportBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_outlookImportBtn.BackgroundImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_Off;
            this.m_outlookImportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_outlookImportBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_outlookImportBtn.FlatAppearance.BorderSize = 0;
            this.m_outlookImportBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_outlookImportBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_outlookImportBtn.ForeColor = System.Drawing.Color.White;
            this.m_outlookImportBtn.MouseHoverImage = global::VelvoNix.Properties.Resources.New_PhoneBookImpt_On;
            this.m_outlookImportBtn.Name = "m_outlookImportBtn";
            this.m_outlookImportBtn.Tag = "12";
            this.m_outlookImportBtn.UseVisualStyleBackColor = false;
            this.m_outlookImportBtn.Click += new System.EventHandler(this.m_outlookImportBtn_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = global::VelvoNix.Properties.Resources.New_SearchBox;
            this.panel1.Controls.Add(this.m_clearSearchTBLabel);
            this.panel1.Controls.Add(this.m_SearchTB);
            this.panel1.Controls.Add(this.m_phonebookSearchBtn);
            this.panel1.Name = "panel1";
            // 
            // m_clearSearchTBLabel
            // 
            resources.ApplyResources(this.m_clearSearchTBLabel, "m_clearSearchTBLabel");
            this.m_clearSearchTBLabel.BackColor = System.Drawing.Color.Gray;
            this.m_clearSearchTBLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_clearSearchTBLabel.ForeColor = System.Drawing.Color.White;
            this.m_clearSearchTBLabel.Name = "m_clearSearchTBLabel";
            this.m_clearSearchTBLabel.Click += new System.EventHandler(this.m_clearSearchTBLabel_Click);
            // 
            // m_SearchTB
            // 
            resources.ApplyResources(this.m_SearchTB, "m_SearchTB");
            this.m_SearchTB.BackColor = System.Drawing.Color.White;
            this.m_SearchTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_SearchTB.Name = "m_SearchTB";
            this.m_SearchTB.Tag = "1";
            this.m_SearchTB.TextChanged += new System.EventHandler(this.m_SearchTB_TextChanged);
            this.m_SearchTB.Enter += new System.EventHandler(this.m_SearchTB_Enter);
            // 
            // m_phonebookSearchBtn
            // 
            resources.ApplyResources(this.m_phonebookSearchBtn, "m_phonebookSearchBtn");
            this.m_phonebookSearchBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_phonebookSearchBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_phonebookSearchBtn.Name = "m_phonebookSearchBtn";
            this.m_phonebookSearchBtn.TabStop = false;
            // 
            // m_phoneBookTreeView
            // 
            resources.ApplyResources(this.m_phoneBookTreeView, "m_phoneBookTreeView");
            this.m_phoneBookTreeView.Name = "m_phoneBookTreeView";
            // 
            // m_callLogTabBG
            // 
            resources.ApplyResources(this.m_callLogTabBG, "m_callLogTabBG");
            this.m_callLogTabBG.BackColor = System.Drawing.Color.Transparent;
            this.m_callLogTabBG.Name = "m_callLogTabBG";
            this.m_callLogTabBG.TabStop = false;
            // 
            // m_ringerMuted
            // 
            resources.ApplyResources(this.m_ringerMuted, "m_ringerMuted");
            this.m_ringerMuted.Image = global::VelvoNix.Properties.Resources.RingerMuted;
            this.m_ringerMuted.Name = "m_ringerMuted";
            this.m_ringerMuted.TabStop = false;
            // 
            // m_firmwarePanel
            // 
            resources.ApplyResources(this.m_firmwarePanel, "m_firmwarePanel");
            this.m_firmwarePanel.BackColor = System.Drawing.Color.White;
            this.m_firmwarePanel.Controls.Add(this.m_firmwareUpdateOk);
            this.m_firmwarePanel.Controls.Add(this.m_frmUpgradeProcessBar);
            this.m_firmwarePanel.Controls.Add(this.m_firmwareUpgradeLabel);
            this.m_firmwarePanel.Name = "m_firmwarePanel";
            // 
            // m_firmwareUpdateOk
            // 
            resources.ApplyResources(this.m_firmwareUpdateOk, "m_firmwareUpdateOk");
            this.m_firmwareUpdateOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_firmwareUpdateOk.MouseHoverImage = null;
            this.m_firmwareUpdateOk.Name = "m_firmwareUpdateOk";
            this.m_firmwareUpdateOk.UseVisualStyleBackColor = true;
            this.m_firmwareUpdateOk.Click += new System.EventHandler(this.m_firmwareUpdateOk_Click);
            // 
            // m_frmUpgradeProcessBar
            // 
            resources.ApplyResources(this.m_frmUpgradeProcessBar, "m_frmUpgradeProcessBar");
            this.m_frmUpgradeProcessBar.Name = "m_frmUpgradeProcessBar";
            this.m_frmUpgradeProcessBar.Step = 1;
            // 
            // m_firmwareUpgradeLabel
            // 
            resources.ApplyResources(this.m_firmwareUpgradeLabel, "m_firmwareUpgradeLabel");
            this.m_firmwareUpgradeLabel.Name = "m_firmwareUpgradeLabel";
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            // 
            // m_searchTimer
            // 
            this.m_searchTimer.Interval = 800;
            this.m_searchTimer.Tick += new System.EventHandler(this.m_searchTimer_Tick);
            // 
            // m_durationCounter
            // 
            this.m_durationCounter.Interval = 1000;
            this.m_durationCounter.Tag = "";
            this.m_durationCounter.Tick += new System.EventHandler(this.m_durationCounter_Tick);
            // 
            // m_cleanerTimer
            // 
            this.m_cleanerTimer.Interval = 5000;
            this.m_cleanerTimer.Tick += new System.EventHandler(this.m_cleanerTimer_Tick);
            // 
            // m_searchLogTimer
            // 
            this.m_searchLogTimer.Interval = 500;
            this.m_searchLogTimer.Tick += new System.EventHandler(this.m_searchLogTimer_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // m_endCalltimer
            // 
            this.m_endCalltimer.Interval = 900000;
            this.m_endCalltimer.Tick += new System.EventHandler(this.m_endCalltimer_Tick);
            // 
            // m_ringTimer
            // 
            this.m_ringTimer.Interval = 2000;
            this.m_ringTimer.Tick += new System.EventHandler(this.m_ringTimer_Tick);
            // 
            // m_notifyIcon
            // 
            this.m_notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            resources.ApplyResources(this.m_notifyIcon, "m_notifyIcon");
            this.m_notifyIcon.ContextMenuStrip = this.contextMenuStrip1;
            this.m_notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_notifyIcon_MouseClick);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_showToolStripMenuItem,
            this.m_quitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // m_showToolStripMenuItem
            // 
            resources.ApplyResources(this.m_showToolStripMenuItem, "m_showToolStripMenuItem");
            this.m_showToolStripMenuItem.Name = "m_showToolStripMenuItem";
            this.m_showToolStripMenuItem.Click += new System.EventHandler(this.m_showToolStripMenuItem_Click);
            // 
            // m_quitToolStripMenuItem
            // 
            resources.ApplyResources(this.m_quitToolStripMenuItem, "m_quitToolStripMenuItem");
            this.m_quitToolStripMenuItem.Name = "m_quitToolStripMenuItem";
            this.m_quitToolStripMenuItem.Click += new System.EventHandler(this.m_quitToolStripMenuItem_Click);
            // 
            // m_disappearTimer
            // 
            this.m_disappearTimer.Interval = 2000;
            this.m_disappearTimer.Tick += new System.EventHandler(this.m_disappearTimer_Tick);
            // 
            // m_volumeTimer
            // 
            this.m_volumeTimer.Interval = 500;
            this.m_volumeTimer.Tick += new System.EventHandler(this.m_volumeTimer_Tick);
            // 
            // m_lyncProgramCheckingTimer
            // 
            this.m_lyncProgramCheckingTimer.Interval = 3000;
            this.m_lyncProgramCheckingTimer.Tag = "";
            this.m_lyncProgramCheckingTimer.Tick += new System.EventHandler(this.m_lyncProgramCheckingTimer_Tick);
            // 
            // m_vrClose
            // 
            this.m_vrClose.Interval = 1000;
            this.m_vrClose.Tick += new System.EventHandler(this.m_vrClose_Tick);
            // 
            // m_incomingVRVATimer
            // 
            this.m_incomingVRVATimer.Interval = 2000;
            this.m_incomingVRVATimer.Tick += new System.EventHandler(this.m_incomingVRVATimer_Tick);
            // 
            // m_vrAction
            // 
            this.m_vrAction.Interval = 500;
            this.m_vrAction.Tick += new System.EventHandler(this.m_vrAction_Tick);
            // 
            // m_SayCallFromTimer
            // 
            this.m_SayCallFromTimer.Interval = 3000;
            this.m_SayCallFromTimer.Tick += new System.EventHandler(this.m_SayCallFromTimer_Tick);
            // 
            // m_incomingVR_Action
            // 
            this.m_incomingVR_Action.Interval = 500;
            this.m_incomingVR_Action.Tick += new System.EventHandler(this.m_incomingVR_Action_Tick);
            // 
            // m_autoUnMuteHeadset
            // 
            this.m_autoUnMuteHeadset.Tick += new System.EventHandler(this.m_autoUnMuteHeadset_Tick);
            // 
            // m_imControl_Incoming_Reject_Timer
            // 
            this.m_imControl_Incoming_Reject_Timer.Interval = 1381;
            this.m_imControl_Incoming_Reject_Timer.Tick += new System.EventHandler(this.m_imControl_Incoming_Reject_Timer_Tick);
            // 
            // m_PlayPcLineRingerTimer
            // 
            this.m_PlayPcLineRingerTimer.Interval = 1500;
            this.m_PlayPcLineRingerTimer.Tick += new System.EventHandler(this.m_PlayPcLineRingerTimer_Tick);
            // 
            // m_recentCBTimer
            // 
            this.m_recentCBTimer.Interval = 1000;
            this.m_recentCBTimer.Tick += new System.EventHandler(this.m_recentCBTimer_Tick);
            // 
            // m_usbHidHandle
            // 
            this.m_usbHidHandle.ProductId = 0;
            this.m_usbHidHandle.VendorId = 0;
            this.m_usbHidHandle.OnSpecifiedDeviceArrived += new System.EventHandler(this.m_usbHidHandle_OnSpecifiedDeviceArrived);
            this.m_usbHidHandle.OnSpecifiedDeviceRemoved += new System.EventHandler(this.m_usbHidHandle_OnSpecifiedDeviceRemoved);
            this.m_usbHidHandle.OnDeviceArrived += new System.EventHandler(this.m_usbHidHandle_OnDeviceArrived);
            this.m_usbHidHandle.OnDeviceRemoved += new System.EventHandler(this.m_usbHidHandle_OnDeviceRemoved);
            this.m_usbHidHandle.OnDataRecieved += new UsbLibrary.DataRecievedEventHandler(this.m_usbHidHandle_OnDataRecieved);
            this.m_usbHidHandle.OnDataSend += new System.EventHandler(this.m_usbHidHandle_OnDataSend);
            // 
            // button46
            // 
            resources.ApplyResources(this.button46, "button46");
            this.button46.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button46.MouseHoverImage = null;
            this.button46.Name = "button46";
            this.button46.UseVisualStyleBackColor = true;
            this.button46.Click += new System.EventHandler(this.button46_Click);
            // 
            // button32
            // 
            resources.ApplyResources(this.button32, "button32");
            this.button32.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button32.MouseHoverImage = null;
            this.button32.Name = "button32";
            this.button32.UseVisualStyleBackColor = true;
            this.button32.Click += new System.EventHandler(this.button32_Click);
            // 
            // button48
            // 
            resources.ApplyResources(this.button48, "button48");
            this.button48.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button48.MouseHoverImage = null;
            this.button48.Name = "button48";
            this.button48.UseVisualStyleBackColor = true;
            this.button48.Click += new System.EventHandler(this.button48_Click);
            // 
            // button45
            // 
            resources.ApplyResources(this.button45, "button45");
            this.button45.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button45.MouseHoverImage = null;
            this.button45.Name = "button45";
            this.button45.UseVisualStyleBackColor = true;
            this.button45.Click += new System.EventHandler(this.button45_Click_1);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_dialerPanel);
            this.Controls.Add(this.m_ringerMuted);
            this.Controls.Add(this.button46);
            this.Controls.Add(this.button32);
            this.Controls.Add(this.m_firmwarePanel);
            this.Controls.Add(this.button48);
            this.Controls.Add(this.button45);
            this.Controls.Add(this.listBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.m_dialerPanel.ResumeLayout(false);
            this.m_dialerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_softwareLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_batteryImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_hsImg)).EndInit();
            this.m_keyPadPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.m_MainVolumePanel.ResumeLayout(false);
            this.m_MainVolumePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_progressSpeaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_progressMic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.m_voiceControlPanel.ResumeLayout(false);
            this.m_softPhonePanel.ResumeLayout(false);
            this.m_softPhonePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_landlineShortCut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lyncShortCut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_skypeShortCut)).EndInit();
            this.m_settingTabPanel.ResumeLayout(false);
            this.m_settingTabPanel.PerformLayout();
            this.m_callLogPanel.ResumeLayout(false);
            this.m_callLogTabPanel.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.m_emptyLogPanel.ResumeLayout(false);
            this.m_phoneBookPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_phonebookSearchBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_callLogTabBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ringerMuted)).EndInit();
            this.m_firmwarePanel.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
    #endregion MainForm
}
