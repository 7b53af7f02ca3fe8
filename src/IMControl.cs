/*
 * Base user control for call handling. Public delegate fields carry call notifications, and
 * virtual members return neutral defaults that a derived control overrides for a real client. The
 * defaults describe a state with no calls: zero counts, IsHaveCall false, and isAllHeld and
 * IsAllCallOff true. Static helpers pause or resume media players by messaging their windows or
 * through the iTunes COM object. The instance checks probe HKEY_LOCAL_MACHINE, native view first
 * and then Wow6432Node, to find installed clients.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using iTunesLib;
using log4net;
using Microsoft.Win32;
using VelvoNix.Common;

namespace VelvoNix
{
    public partial class IMControl : UserControl
    {
        /// <summary>
        /// 窗体置顶
        /// </summary>
        private const int WM_ACTIVEWINDOW = 0xFA0;

        /// <summary>
        /// SendMessage is synchronous and returns only after the target window procedure has
        /// handled the message.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Win32 lookup of a top-level window by class name and title; either may be null to ignore
        /// it.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        #region 通知方法定义
        /// <summary>
        /// Notification hooks are public fields rather than events, so any caller can replace or
        /// clear them. They start null, and code that fires them has to check for null first.
        /// </summary>
        public delegate void NotificationMethod(object sender);
        public NotificationMethod OnOutgoingCallRouting;
        public NotificationMethod OnIncomingCallRinging;
        public NotificationMethod OnIncomingCallRefused;
        public NotificationMethod OnCallStarted;
        public NotificationMethod OnIncomingCallExpired;
        public NotificationMethod OnCallEnded;
        public NotificationMethod OnMute;
        public NotificationMethod HoldAllSkype;
        public NotificationMethod HoldAllLync;
        public NotificationMethod OnReady;
        public NotificationMethod OnLogout;
        public NotificationMethod OnAllCallHeld;
        public NotificationMethod OnControlClick;
        public NotificationMethod OnImControlAvailable;
        #endregion

        /// <summary>
        /// Base version returns String.Empty, never null.
        /// </summary>
        public virtual string CurrentContactName
        {
            get
            {
                return String.Empty;
            }
        }

        public virtual void DeclineIncomingCall()
        {

        }

        /// <summary>
        /// Plain stored flag; setting it triggers nothing in this class.
        /// </summary>
        private bool m_AllowAnnounceCallerId;
        public bool AllowAnnounceCallerId
        {
            get
            {
                return this.m_AllowAnnounceCallerId;
            }
            set
            {
                this.m_AllowAnnounceCallerId = value;
            }
        }

        private bool m_isVisualAlert;
        public bool CanVisualAlert
        {
            get
            {
                return m_isVisualAlert;
            }
            set
            {
                m_isVisualAlert = value;
            }
        }

        public virtual void ResumeCurrentCall()
        {

        }

        public virtual void RefreshVisualAlert()
        {

        }

        public virtual void StartIM()
        {
            //Nothing here.
        }

        public virtual bool IsCallEndedByReject
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Call counters default to 0 and the held and off checks default to true, so a control
        /// without overrides looks idle to callers.
        /// </summary>
        public virtual int GetCallIncomingSum()
        {
            return 0;
        }

        public virtual int GetCallOuttingSum()
        {
            return 0;
        }

        /// <summary>
        /// EndAllCall and HoldAllCall do nothing in the base class.
        /// </summary>
        public virtual void EndAllCall()
        {

        }

        public virtual void HoldAllCall()
        {

        }

        /// <summary>
        /// Returns true with no calls at all, consistent with the zero counts.
        /// </summary>
        public virtual bool isAllHeld()
        {
            return true;
        }

        public virtual bool IsAllCallOff()
        {
            return true;
        }

        public virtual int GetAllCallSum()
        {
            return 0;
        }

        public IMControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Base version answers nothing and reports false.
        /// </summary>
        public virtual bool Answer_Call_IF_Existance()
        {
            return false;
        }

        /// <summary>
        /// Base version ignores both arguments.
        /// </summary>
        internal virtual void RefreshByCallListStatus(StatusCollection statusCollection, bool isIncomingCall)
        {
            
        }

        /// <summary>
        /// 用于外部停止WindwosMediaPlayer
        /// </summary>
        public static void StopWindowMediaPlayer()
        {
            // Matches every running process named wmplayer and sends its main window message 0x319
            // with lParam 0x2F0000. With no such process the loop does nothing.
            Process[] processes = Process.GetProcessesByName("wmplayer");
            for (int i = 0; i < processes.Length; i++)
            {
                // Each send waits until that window has processed the message, so a busy player
                // window delays the loop.
                SendMessage(processes[i].MainWindowHandle, 0x319, 0, 0x2F0000);
            }
            return;
        }

        /// <summary>
        /// 用于继续播放WindwosMediaPlayer
        /// </summary>
        public static void PlayWindowMediaPlay()
        {
            Process[] processes = Process.GetProcessesByName("wmplayer");
            for (int i = 0; i < processes.Length; i++)
            {
                // Same call as StopWindowMediaPlayer, except that lParam is 0x2E0000 instead of
                // 0x2F0000.
                SendMessage(processes[i].MainWindowHandle, 0x319, 0, 0x2E0000);
            }
        }

        //置顶程序
        public static void ShowWelrelix()
        {
            // Looks for a top-level window whose title is exactly "GarsaTo", and sends nothing
            // when none exists. The target window must handle the custom message WM_ACTIVEWINDOW
            // itself.
            IntPtr WinHandle = FindWindow(null, "GarsaTo");
            if (WinHandle != IntPtr.Zero)
            {
                SendMessage(WinHandle, WM_ACTIVEWINDOW, 0, 0);
            }
        }

        //iTunes程序
        private static iTunesApp iTuneControl = null;
        /// <summary>
        /// 如果iTunes正在播放则停止
        /// </summary>
        public static void StopiTune()
        {
            // The COM object is used only while a process named iTunes is running, so nothing is
            // created when no such process exists.
            if (Process.GetProcessesByName("iTunes").Length != 0)
            {
                // Created once and cached in a static field shared by every IMControl instance.
                if (iTuneControl == null)
                    iTuneControl = new iTunesAppClass();
                // PlayPause toggles, so the state check keeps a paused or stopped player from
                // being started.
                if (iTuneControl.PlayerState == ITPlayerState.ITPlayerStatePlaying)
                    iTuneControl.PlayPause();
            }

        }

        /// <summary>
        /// Convenience overload that discards the found path.
        /// </summary>
        public bool IsSkypeInstalled()
        {
            string skypePath = String.Empty;
            return this.IsSkypeInstalled(ref skypePath);
        }

        /// <summary>
        /// Looks for a non-empty SkypePath string value under the native key, then under the
        /// Wow6432Node key that 32-bit software uses on 64-bit Windows. skypePath is written only
        /// on success and otherwise keeps the caller's value.
        /// </summary>
        public bool IsSkypeInstalled(ref string skypePath)
        {
            bool result = false;
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Skype\Phone");
            if (rk != null)
            {
                // A missing or non-string value becomes null through as, which counts as not
                // found.
                string skypePathTmp = rk.GetValue("SkypePath") as string;
                if (!String.IsNullOrEmpty(skypePathTmp))
                {
                    skypePath = skypePathTmp;
                    result = true;
                }
            }
            if (!result)
            {
                rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Skype\Phone");
                if (rk != null)
                {
                    string skypePathTmp = rk.GetValue("SkypePath") as string;
                    if (!String.IsNullOrEmpty(skypePathTmp))
                    {
                        skypePath = skypePathTmp;
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Probe in three stages that stops at the first hit. It checks for a non-empty ProcessName
        /// under IM Providers\Communicator (native view, then Wow6432Node), then a non-empty Path
        /// under App Paths\Lync.exe (native view, then Wow6432Node).
        /// </summary>
        public bool IsLyncInstalled()
        {
            bool result = false;
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\IM Providers\Communicator");
            if (rk != null)
            {
                string processName = rk.GetValue("ProcessName") as string;
                rk.Close();
                if (!String.IsNullOrEmpty(processName))
                {
                    result = true;
                }
            }
            if (!result)
            {
                rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\IM Providers\Communicator");
                if (rk != null)
                {
                    string processName = rk.GetValue("ProcessName") as string;
                    rk.Close();
                    if (!String.IsNullOrEmpty(processName))
                    {
                        result = true;
                    }
                }
            }
            if (!result)
            {
                RegistryKey rKey = Registry.LocalMachine;

                try
                {
                    using (RegistryKey currentMachineKey = Registry.LocalMachine)
                    {
                        if (rKey == Registry.LocalMachine)
                        {
                            String localPath = string.Empty;
                            string lookLyncPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
                            rKey = currentMachineKey.OpenSubKey(lookLyncPath, false);
                            if (rKey != null)
                            {
                                // If this key exists but has no Path value, GetValue returns null
                                // and ToString throws; the catch below logs that and rethrows it
                                // to the caller.
                                localPath = rKey.GetValue("Path").ToString();
                            }
                            if (!String.IsNullOrEmpty(localPath))
                            {
                                result = true;
                            }
                            if (!result)
                            {
                                lookLyncPath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
                                if (rKey != null)
                                {
                                    // The first App Paths key is closed before rKey is reused,
                                    // because the finally block closes only the last key held.
                                    rKey.Close();
                                }
                                rKey = currentMachineKey.OpenSubKey(lookLyncPath, false);
                                if (rKey != null)
                                {
                                    localPath = rKey.GetValue("Path").ToString();
                                }
                                if (!String.IsNullOrEmpty(localPath))
                                {
                                    result = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    Utility.GetLogger().Error(err.Message, err);
                    // A bare throw rethrows the same exception with its original stack trace after
                    // logging.
                    throw;
                }
                finally
                {
                    // Closes whichever key rKey holds last and clears it, on both success and
                    // failure.
                    if (rKey != null)
                    {
                        rKey.Close();
                        rKey = null;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True only when both probes succeed: the ProcessName check under IM
        /// Providers\Communicator and the Path check under App Paths\Lync.exe. The second runs only
        /// after the first passes. Example: a provider entry with no App Paths entry gives false,
        /// and without the provider entry the App Paths keys are never read.
        /// </summary>
        public bool IsBothTwoVersionInstalled()
        {
            bool result = false;
            bool isCommunicatorInstalled = false;
            bool isLyncInstalled = false;
            //////////////////////////////////////////////////////////////////////////判断Communicator是否安装
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\IM Providers\Communicator");
            if (rk != null)
            {
                string processName = rk.GetValue("ProcessName") as string;
                rk.Close();
                if (!String.IsNullOrEmpty(processName))
                {
                    isCommunicatorInstalled = true;
                }
            }
            if (!isCommunicatorInstalled)
            {
                rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\IM Providers\Communicator");
                if (rk != null)
                {
                    string processName = rk.GetValue("ProcessName") as string;
                    rk.Close();
                    if (!String.IsNullOrEmpty(processName))
                    {
                        isCommunicatorInstalled = true;
                    }
                }
            }
            //////////////////////////////////////////////////////////////////////////判断Lync是否安装
            if (isCommunicatorInstalled)
            {
                RegistryKey rKey = Registry.LocalMachine;

                try
                {
                    using (RegistryKey currentMachineKey = Registry.LocalMachine)
                    {
                        if (rKey == Registry.LocalMachine)
                        {
                            String localPath = string.Empty;
                            string lookLyncPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
                            rKey = currentMachineKey.OpenSubKey(lookLyncPath, false);
                            if (rKey != null)
                            {
                                // As in IsLyncInstalled, an App Paths key without a Path value
                                // throws here, and the exception is logged and rethrown.
                                localPath = rKey.GetValue("Path").ToString();
                            }
                            if (!String.IsNullOrEmpty(localPath))
                            {
                                isLyncInstalled = true;
                            }
                            if (!isLyncInstalled)
                            {
                                lookLyncPath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
                                if (rKey != null)
                                {
                                    rKey.Close();
                                }
                                rKey = currentMachineKey.OpenSubKey(lookLyncPath, false);
                                if (rKey != null)
                                {
                                    localPath = rKey.GetValue("Path").ToString();
                                }
                                if (!String.IsNullOrEmpty(localPath))
                                {
                                    isLyncInstalled = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    Utility.GetLogger().Error(err.Message, err);
                    throw;
                }
                finally
                {
                    if (rKey != null)
                    {
                        rKey.Close();
                        rKey = null;
                    }
                }
            }
            if (isCommunicatorInstalled && isLyncInstalled)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Base version reports no call in progress.
        /// </summary>
        public virtual bool IsHaveCall()
        {
            return false;
        }
    }
}
