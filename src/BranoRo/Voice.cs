/*
 * Resolves the paths of the prompt .wav files and estimates how long a sequence of them takes to
 * play. VoicePath must be set before any prompt property is read. Its setter stores a Voice
 * folder, and every prompt getter joins that folder with a fixed file name. GetPlayDuration takes
 * such paths joined by newlines and sums GetSoundLength for each one plus fixed padding;
 * GetSoundLength asks the winmm MCI string interface for a file's length.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace BranoRo
{
    public class Voice
    {
        #region Voice开关
        #region Voice播放标示
        /// <summary>
        /// Static and public, so a single flag is shared by every caller in the process.
        /// </summary>
        static public bool IsSoundPlayBackRunning;
        #endregion
        #endregion

        #region WMI
        #region WMI音频播放声音长度
        /// <summary>
        /// MCI string interface from winmm: it sends a text command and copies any reply into
        /// returnValue, up to returnLength characters; IntPtr.Zero means no window receives
        /// notifications. Callers here ignore the numeric return code, so a failed command shows up
        /// only as an empty reply.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern UInt32 mciSendString(
            string command,
            StringBuilder returnValue,
            int returnLength, IntPtr winHandle);

        /// <summary>
        /// Returns a wave file's length as MCI reports it, which GetPlayDuration treats as
        /// milliseconds. The open, status and close commands share the fixed alias wave, so they
        /// must run in this order, and the device is closed before the method returns.
        /// </summary>
        public static int GetSoundLength(string fileName)
        {
            int result = 0;
            try
            {
                // Receives the status reply; its capacity of 32 is passed as the reply length
                // limit.
                StringBuilder lengthBuf = new StringBuilder(32);
                // The path is wrapped in double quotes because MCI splits commands on spaces, and
                // many prompt file names contain them.
                mciSendString(string.Format("open \"{0}\" type waveaudio alias wave", fileName), null, 0, IntPtr.Zero);
                mciSendString("status wave length", lengthBuf, lengthBuf.Capacity, IntPtr.Zero);
                mciSendString("close wave", null, 0, IntPtr.Zero);
                // If the open failed, the reply stays empty, TryParse fails and leaves result at
                // 0, and the fallback below turns that into 1000.
                int.TryParse(lengthBuf.ToString(), out result);
            }
            catch
            {
                // Any exception from the native calls gives the same 1000 ms default as an
                // unreadable length.
                result = 1000;
            }
            // Zero or negative lengths become 1000, so the method never returns less than 1. For
            // example, a reply of 850 gives 850 and an empty reply gives 1000.
            result = result > 0 ? result : 1000;
            return result;
        }

        /// <summary>
        /// Sums playback time over newline-separated file paths: each existing file counts its MCI
        /// length plus a 200 ms gap, and each missing one counts a flat 1300 ms. Example: two 800
        /// ms files and one missing path give (800+200)*2+1300 = 3300. An empty string yields 0,
        /// and a null argument throws on Split.
        /// </summary>
        public static int GetPlayDuration(string values)
        {
            int totalMilliSeconds = 0;
            // Only a bare \n separates entries. With \r\n line endings each path keeps a trailing
            // \r, File.Exists returns false, and the file is counted at the 1300 ms default.
            string[] valuesArr = values.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string filePath in valuesArr)
            {
                if (File.Exists(filePath))
                {
                    totalMilliSeconds += (Voice.GetSoundLength(filePath) + 200);
                }
                else
                {
                    totalMilliSeconds += 1300;//如果找不到文件，则默认延时1300ms，目前使用的所有音频文件都小于1.3秒，从而保证能跳过这个文件
                }
            }
            return totalMilliSeconds;
        }
        #endregion
        #endregion

        #region 提示语音路径拼凑
        /// <summary>
        /// Holds the prompt folder and stays null until VoicePath is assigned.
        /// </summary>
        private static string m_voicePath;
        static public string VoicePath
        {
            set
            {
                // Takes the directory part of value, so value should be a file path.
                // C:\App\app.exe gives C:\App\Voice, while a bare folder such as C:\App gives
                // C:\Voice.
                m_voicePath = Path.Combine(Path.GetDirectoryName(value), "Voice");
            }
        }
        /// <summary>
        /// Every prompt property reads this. If VoicePath was never set it returns null, and
        /// Path.Combine in those getters throws ArgumentNullException.
        /// </summary>
        private static string VoiceLocation
        {
            get
            {
                return m_voicePath;
            }
        }
        #endregion

        #region 声音提示
        /// <summary>
        /// Each prompt property rebuilds its path on every read and does not check that the file
        /// exists; a missing file is tolerated only in GetPlayDuration.
        /// </summary>
        static public string CallFromVoice
        {
            get
            {
                return Path.Combine(VoiceLocation, "m12_call from.wav");
            }
        }
        static public string NotRecognize
        {
            get
            {
                return Path.Combine(VoiceLocation, "3_02_i didnt catch that, please try again.wav");
            }
        }
        static public string YouCanSay
        {
            get
            {
                return Path.Combine(VoiceLocation, "6_04_UcanSAY.wav");
            }
        }
        static public string YouCanSay1
        {
            get
            {
                return Path.Combine(VoiceLocation, "6_04_UcanSAY_1.wav");
            }
        }
        static public string ChooseItem
        {
            get
            {
                return Path.Combine(VoiceLocation, "a30_choose name num type.wav");
            }
        }
        /// <summary>
        /// Call_Home, Call_Other, Call_Mobile and Call_Office point at different files from the
        /// plain Home, Other, Mobile and Office prompts further down.
        /// </summary>
        static public string Call_Home
        {
            get
            {
                return Path.Combine(VoiceLocation, "a1_home.wav");
            }
        }
        static public string Call_Other
        {
            get
            {
                return Path.Combine(VoiceLocation, "a5_other.wav");
            }
        }
        static public string Call_Mobile
        {
            get
            {
                return Path.Combine(VoiceLocation, "a4_mobile.wav");
            }
        }
        static public string Or
        {
            get
            {
                return Path.Combine(VoiceLocation, "a6_or.wav");
            }
        }
        static public string Cancel
        {
            get
            {
                return Path.Combine(VoiceLocation, "31_05_CANCEL.wav");
            }
        }
        static public string Redial
        {
            get
            {
                return Path.Combine(VoiceLocation, "a49_redial last number.wav");
            }
        }
        static public string RedialEmpty
        {
            get
            {
                return Path.Combine(VoiceLocation, "a51_no redial history.wav");
            }
        }
        static public string PcMode
        {
            get
            {
                return Path.Combine(VoiceLocation, "a20_pc mode.wav");
            }
        }
        static public string ChangeToPcMode
        {
            get
            {
                return Path.Combine(VoiceLocation, "a24_change to pc mode.wav");
            }
        }
        static public string PhoneMode
        {
            get
            {
                return Path.Combine(VoiceLocation, "a22_phone mode.wav");
            }
        }
        static public string ChangeToPhoneMode
        {
            get
            {
                return Path.Combine(VoiceLocation, "a26_change to phone mode.wav");
            }
        }
        /// <summary>
        /// Say_Call_One_For, Say_Call_Tow_For and Say_Call_Three use files separate from
        /// Say_Call_Tow, which points at a27_say call 2.wav.
        /// </summary>
        static public string Say_Call_One_For
        {
            get
            {
                return Path.Combine(VoiceLocation, "a26_say 1 to call.wav");
            }
        }
        static public string Say_Call_Tow_For
        {
            get
            {
                return Path.Combine(VoiceLocation, "a27_say 2 to call.wav");
            }
        }
        static public string Say_Call_Three
        {
            get
            {
                return Path.Combine(VoiceLocation, "a28_say 3 to call.wav");
            }
        }
        static public string PhoneCall
        {
            get
            {
                return Path.Combine(VoiceLocation, "a7_phone_call.wav");
            }
        }
        static public string PhoneCalling
        {
            get
            {
                return Path.Combine(VoiceLocation, "a11_phone_calling.wav");
            }
        }
        static public string MultipleNames
        {
            get
            {
                return Path.Combine(VoiceLocation, "a15_multiple_names.wav");
            }
        }
        static public string VRNotify
        {
            get
            {
                return Path.Combine(VoiceLocation, "VRNotify.wav");
            }
        }
        static public string SayCommand
        {
            get
            {
                return Path.Combine(VoiceLocation, "1_01_say_a_command.wav");
            }
        }
        static public string CancelVoiceCommand
        {
            get
            {
                return Path.Combine(VoiceLocation, "a63_cancelled voice command.wav");
            }
        }
        static public string Say_Call_Tow
        {
            get
            {
                return Path.Combine(VoiceLocation, "a27_say call 2.wav");
            }
        }
        static public string Two
        {
            get
            {
                return Path.Combine(VoiceLocation, "Two.wav");
            }
        }
        static public string TwoMultipleNames
        {
            get
            {
                return Path.Combine(VoiceLocation, "two multiple names.wav");
            }
        }
        static public string ThreeMultipleNames
        {
            get
            {
                return Path.Combine(VoiceLocation, "three multiple names.wav");
            }
        }
        static public string Three
        {
            get
            {
                return Path.Combine(VoiceLocation, "Three.wav");
            }
        }
        static public string One
        {
            get
            {
                return Path.Combine(VoiceLocation, "One.wav");
            }
        }
        /// <summary>
        /// VR_Cancel_NotRecognize1 to 3 are three separate files, and any of them can be chosen
        /// independently.
        /// </summary>
        static public string VR_Cancel_NotRecognize1
        {
            get
            {
                return Path.Combine(VoiceLocation, "a65_i guess cant understand, maybe try again later.wav");
            }
        }
        static public string VR_Cancel_NotRecognize2
        {
            get
            {
                return Path.Combine(VoiceLocation, "a66_i guess cant understand, why dont we try later.wav");
            }
        }
        static public string VR_Cancel_NotRecognize3
        {
            get
            {
                return Path.Combine(VoiceLocation, "a67_i guess cant understand, lets try later.wav");
            }
        }
        static public string Call_Office
        {
            get
            {
                return Path.Combine(VoiceLocation, "a2_work.wav");
            }
        }
        static public string CallConnected
        {
            get
            {
                return Path.Combine(VoiceLocation, "a45_call connected.wav");
            }
        }
        static public string CallRejected
        {
            get
            {
                return Path.Combine(VoiceLocation, "a49_call rejected.wav");
            }
        }
        static public string Office
        {
            get
            {
                return Path.Combine(VoiceLocation, "office.wav");
            }
        }
        static public string Home
        {
            get
            {
                return Path.Combine(VoiceLocation, "home.wav");
            }
        }
        static public string Other
        {
            get
            {
                return Path.Combine(VoiceLocation, "other.wav");
            }
        }
        static public string Mobile
        {
            get
            {
                return Path.Combine(VoiceLocation, "mobile.wav");
            }
        }
        #endregion
    }
}
