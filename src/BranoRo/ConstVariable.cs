/*
 * Collects the fixed values the rest of the program shares: message ids as ushort constants, the
 * per-user work folder and every file path inside it, readable headset and line names for the log,
 * and phone number and contact name formatting for display and for the recognizer. It also holds
 * the version and update settings. Every path getter builds on GetWorkFolder, which creates the
 * folder, so asking for a path makes the folder exist. VRNameList and PhoneBookList are shared
 * static state filled only by ConstructStringForVR, which keeps them the same length so an index
 * in one names the matching entry in the other.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace BranoRo
{
    /// <summary>
    /// Callback shape for handing on a raw byte buffer with no further context.
    /// </summary>
    public delegate void HandleData(byte[] data);

    /// <summary>
    /// The message ids the controller switches on, the work folder and the files in it, and the
    /// program's versions and update links.
    /// </summary>
    public static class ConstVariable
    {
        #region Message ids
        /// <summary>
        /// Each id is the MESSAGE_ID value cast to ushort, so code holding a ushort id can compare
        /// against it without casting at every use.
        /// </summary>
        public const ushort PC_PING_REQ = (ushort)MESSAGE_ID.PC_PING_REQ;
        public const ushort PC_VERSION_CFM = (ushort)MESSAGE_ID.PC_VERSION_CFM;
        public const ushort PC_RESET_CFM = (ushort)MESSAGE_ID.PC_RESET_CFM;
        public const ushort PC_BASE_STATUS_CFM = (ushort)MESSAGE_ID.PC_BASE_STATUS_CFM;
        public const ushort PC_BASE_STATUS_IND = (ushort)MESSAGE_ID.PC_BASE_STATUS_IND;
        public const ushort PC_PAIR_CFM = (ushort)MESSAGE_ID.PC_PAIR_CFM;
        public const ushort PC_CANCEL_PAIR_CFM = (ushort)MESSAGE_ID.PC_CANCEL_PAIR_CFM;
        public const ushort PC_MODE_CFM = (ushort)MESSAGE_ID.PC_MODE_CFM;
        public const ushort PC_LIFTER_MODE_CFM = (ushort)MESSAGE_ID.PC_LIFTER_MODE_CFM;
        public const ushort PC_BS_MIC_VOLUME_CFM = (ushort)MESSAGE_ID.PC_BS_MIC_VOLUME_CFM;
        public const ushort PC_RING_IND = (ushort)MESSAGE_ID.PC_RING_IND;
        public const ushort PC_CALLER_ID_IND = (ushort)MESSAGE_ID.PC_CALLER_ID_IND;
        public const ushort PC_CALL_WAITING_IND = (ushort)MESSAGE_ID.PC_CALL_WAITING_IND;
        public const ushort PC_CALL_STATUS_CFM = (ushort)MESSAGE_ID.PC_CALL_STATUS_CFM;
        public const ushort PC_CALL_STATUS_IND = (ushort)MESSAGE_ID.PC_CALL_STATUS_IND;
        public const ushort PC_HS_OFFHOOK_REQ = (ushort)MESSAGE_ID.PC_HS_OFFHOOK_REQ;
        public const ushort PC_HS_OFFHOOK_CFM = (ushort)MESSAGE_ID.PC_HS_OFFHOOK_CFM;
        public const ushort PC_HS_ONHOOK_CFM = (ushort)MESSAGE_ID.PC_HS_ONHOOK_CFM;
        public const ushort PC_DTMF_CFM = (ushort)MESSAGE_ID.PC_DTMF_CFM;
        public const ushort PC_FLASH_CFM = (ushort)MESSAGE_ID.PC_FLASH_CFM;
        public const ushort PC_HS_MUTE_CFM = (ushort)MESSAGE_ID.PC_HS_MUTE_CFM;
        public const ushort PC_HS_UNMUTE_CFM = (ushort)MESSAGE_ID.PC_HS_UNMUTE_CFM;
        public const ushort PC_HS_INC_VOLUME_CFM = (ushort)MESSAGE_ID.PC_HS_INC_VOLUME_CFM;
        public const ushort PC_HS_DEC_VOLUME_CFM = (ushort)MESSAGE_ID.PC_HS_DEC_VOLUME_CFM;
        public const ushort PC_TOGGLE_LINE_CFM = (ushort)MESSAGE_ID.PC_TOGGLE_LINE_CFM;
        public const ushort PC_DROP_LINE_CFM = (ushort)MESSAGE_ID.PC_DROP_LINE_CFM;
        public const ushort PC_JOIN_CONFERENCE_CFM = (ushort)MESSAGE_ID.PC_JOIN_CONFERENCE_CFM;
        public const ushort PC_PATCH_CFM = (ushort)MESSAGE_ID.PC_PATCH_CFM;
        public const ushort PC_HS_CONNECT_CFM = (ushort)MESSAGE_ID.PC_HS_CONNECT_CFM;
        public const ushort PC_HEADSET_STATUS_CFM = (ushort)MESSAGE_ID.PC_HEADSET_STATUS_CFM;
        public const ushort PC_HOLD_LINE_CFM = (ushort)MESSAGE_ID.PC_HOLD_LINE_CFM;
        public const ushort PC_HS_SPK_VOLUME_CFM = (ushort)MESSAGE_ID.PC_HS_SPK_VOLUME_CFM;
        public const ushort PC_HOLD_LINE_RELEASE_CFM = (ushort)MESSAGE_ID.PC_HOLD_LINE_RELEASE_CFM;
        public const ushort PC_HS_SPK_MUTE_CFM = (ushort)MESSAGE_ID.PC_HS_SPK_MUTE_CFM;
        public const ushort PC_HS_SPK_UNMUTE_CFM = (ushort)MESSAGE_ID.PC_HS_SPK_UNMUTE_CFM;
        public const ushort PC_RINGER_MUTE_CFM = (ushort)MESSAGE_ID.PC_RINGER_MUTE_CFM;
        public const ushort PC_VOICE_ANNOUNCE_SESSION_STOP_REQ = (ushort)MESSAGE_ID.PC_VOICE_ANNOUNCE_SESSION_STOP_REQ;
        public const ushort PC_VOICE_RECOG_REQ = (ushort)MESSAGE_ID.PC_VOICE_RECOG_REQ;
        public const ushort PC_VOICE_RECOG_SESSION_START_REQ = (ushort)MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_REQ;
        public const ushort PC_VOICE_RECOG_SESSION_STOP_REQ = (ushort)MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_REQ;
        public const ushort PC_HEADSET_STATUS_IND = (ushort)MESSAGE_ID.PC_HEADSET_STATUS_IND;
        public const ushort PC_SETTINGS_CFM = (ushort)MESSAGE_ID.PC_SETTINGS_CFM;
        public const ushort PC_PATCH_RES = (ushort)MESSAGE_ID.PC_PATCH_RES;
        public const ushort PC_PATCH_FINISH_IND = (ushort)MESSAGE_ID.PC_PATCH_FINISH_IND;
        public const ushort PC_FLASH_IND = (ushort)MESSAGE_ID.PC_FLASH_IND;
        /// <summary>
        /// The base's own voice announce message carries the id the PC uses to start an
        /// announcement (SEND_PC_VOICE_ANNOUNCE_START_IND, 0x42); MESSAGE_ID names no request of
        /// its own for it.
        /// </summary>
        public const ushort PC_VOICE_ANNOUNCE_REQ = (ushort)MESSAGE_ID.PC_VOICE_ANNOUNCE_START_IND;
        #endregion

        #region Work folder and its files
        /// <summary>
        /// Folder name used under both application data roots, so the old and new work folders
        /// differ only in their root.
        /// </summary>
        private const string ProgramName = "GarsaTo";

        /// <summary>
        /// The per-user work folder, created when missing.
        /// </summary>
        public static string GetWorkFolder()
        {
            // Directory.CreateDirectory does nothing when the folder already exists, so calling it
            // on every path request makes sure the folder is there before a file is opened in it.
            return CreateFolder(GetWorkFolderWithoutCreate());
        }

        /// <summary>
        /// Builds the same path as GetWorkFolder, under the local (non-roaming) application data
        /// folder, without creating anything on disk.
        /// </summary>
        public static string GetWorkFolderWithoutCreate()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ProgramName);
        }

        /// <summary>
        /// Where earlier releases kept their files; Program moves it to the work folder once.
        /// </summary>
        public static string GetOldWorkFolderWithoutCreate()
        {
            // Sits under the roaming application data folder instead of the local one, and nothing
            // is created here.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProgramName);
        }

        /// <summary>
        /// Like every file getter below, this returns a path without checking that the file exists;
        /// only the folder is created.
        /// </summary>
        public static string GetDatabasePath()
        {
            return Path.Combine(GetWorkFolder(), "PhoneBook.mdb");
        }

        public static string GetSettingPath()
        {
            return Path.Combine(GetWorkFolder(), "Setting.xml");
        }

        public static string GetRingerFilePath()
        {
            return Path.Combine(GetWorkFolder(), "Ringer.wav");
        }

        /// <summary>
        /// The dictionary folder is created on request inside the work folder, which GetWorkFolder
        /// creates first.
        /// </summary>
        public static string GetDictionaryFolder()
        {
            return CreateFolder(Path.Combine(GetWorkFolder(), "Dictionary"));
        }

        public static string GetPhoneBookDictionary()
        {
            return Path.Combine(GetDictionaryFolder(), "PhoneBook.dic");
        }

        /// <summary>
        /// The names file the dictionary builder reads.
        /// </summary>
        public static string GetPhoneBookTxt()
        {
            return Path.Combine(GetDictionaryFolder(), "PhoneBook.txt");
        }

        public static string GetIncomingCmdDictionary()
        {
            return Path.Combine(GetDictionaryFolder(), "Incoming.dic");
        }

        public static string GetItemChoiceDictionary()
        {
            return Path.Combine(GetDictionaryFolder(), "ItemChoice.dic");
        }

        public static string GetPhoneBookTypeChoiceDictionary()
        {
            return Path.Combine(GetDictionaryFolder(), "PhoneChoice.dic");
        }

        public static string GetVRExeFilePath()
        {
            return Path.Combine(GetWorkFolder(), "RecogPipe_vc9.exe");
        }

        /// <summary>
        /// The dictionary builder's process name.
        /// </summary>
        public static string GetVR_BuildListName()
        {
            return "BuildList_vc9";
        }

        /// <summary>
        /// Joins the process name with .exe, so the executable's file name and the process name
        /// from GetVR_BuildListName always agree.
        /// </summary>
        public static string GetVR_BuildList_ExeFilePath()
        {
            return Path.Combine(GetWorkFolder(), GetVR_BuildListName() + ".exe");
        }

        /// <summary>
        /// The speech synthesizer, next to the program.
        /// </summary>
        public static string GetTTSExeFilePath()
        {
            // Unlike the other files, this resolves against the program's own base directory
            // rather than the work folder, so it does not move with the user's work folder.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TTS.exe");
        }

        /// <summary>
        /// The synthesizer's working folder; it writes its wave file there.
        /// </summary>
        public static string GetTTSFolder()
        {
            // Created on request; tts.wav and the voice data file both live in it.
            return CreateFolder(Path.Combine(GetWorkFolder(), "TTS"));
        }

        public static string GetTTS_WaveFilePath()
        {
            return Path.Combine(GetTTSFolder(), "tts.wav");
        }

        public static string Get_tts_en_us_cid_adela()
        {
            return Path.Combine(GetTTSFolder(), "tts_en_us_cid_adela_v1_0.dat");
        }

        public static string Get_sfsVerify_FilePath()
        {
            return Path.Combine(GetWorkFolder(), "sfsVerify.dat");
        }

        public static string Get_sfsAll_FilePath()
        {
            return Path.Combine(GetWorkFolder(), "sfsAll.dat");
        }

        public static string Get_sfsAllNoFS_FilePath()
        {
            return Path.Combine(GetWorkFolder(), "sfsAllNoFS.dat");
        }

        public static string Get_sfsRecog_FilePath()
        {
            return Path.Combine(GetWorkFolder(), "sfsRecog.dat");
        }

        public static string Get_sfsRecogNoFS_FilePath()
        {
            return Path.Combine(GetWorkFolder(), "sfsRecogNoFS.dat");
        }

        public static string Get_lts_en_us_9_3_FilePath()
        {
            return Path.Combine(GetWorkFolder(), "lts_en_us_9_3.dat");
        }

        public static string Get_nn_en_us_mfcc_8k_15_big_250_v4_7_FilePath()
        {
            return Path.Combine(GetWorkFolder(), "nn_en_us_mfcc_8k_15_big_250_v4_7.dat");
        }

        /// <summary>
        /// Returns its argument so a folder can be created and passed on in one expression;
        /// CreateDirectory also creates any missing parent folders and throws if the path cannot be
        /// created.
        /// </summary>
        private static string CreateFolder(string folder)
        {
            Directory.CreateDirectory(folder);
            return folder;
        }
        #endregion

        #region Names for the log
        /// <summary>
        /// Headsets are bits: 1 is headset 1, 2 headset 2, 3 both.
        /// </summary>
        public static string GetHeadSetName(byte headsets)
        {
            // Zero gets its own word because the loop below would otherwise join nothing into an
            // empty string.
            if (headsets == 0)
            {
                return "None";
            }
            List<string> names = new List<string>();
            // Each set bit maps to a headset numbered from one: 5 (bits 0 and 2) gives
            // Headset1,Headset3. All eight bits are read, so values above 3 still produce names.
            for (int bit = 0; bit < 8; bit++)
            {
                if ((headsets & (1 << bit)) != 0)
                {
                    names.Add("Headset" + (bit + 1));
                }
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// Line 0 is the landline, 1 the PC line, 2 the voice announcement and 3 the voice
        /// recognition line.
        /// </summary>
        public static string GetLineName(byte lineId)
        {
            switch (lineId)
            {
                case 0: return "PSTN";
                case 1: return "PC";
                case 2: return "VA";
                case 3: return "VR";
                // Any other id still gets a readable name, so 7 becomes Line7 rather than failing.
                default: return "Line" + lineId;
            }
        }
        #endregion

        #region Numbers and names
        /// <summary>
        /// Writes a number of digits in the North American way: 555-1234, 212-555-1234 or
        /// 1-212-555-1234. Anything else, such as a number with other characters, stays as it is.
        /// </summary>
        public static string FormatNumber(string number)
        {
            // Null, empty and anything with a non-digit, such as 555-1234 or +12125551234, come
            // back unchanged, so an already formatted number is not formatted twice.
            if (string.IsNullOrEmpty(number) || !number.All(char.IsDigit))
            {
                return number;
            }
            switch (number.Length)
            {
                case 7:
                    // Seven digits: 5551234 becomes 555-1234.
                    return number.Substring(0, 3) + "-" + number.Substring(3);
                case 10:
                    // Ten digits: 2125551234 becomes 212-555-1234.
                    return number.Substring(0, 3) + "-" + number.Substring(3, 3) + "-" + number.Substring(6);
                case 11:
                    // An eleven-digit number starting with 1 loses the 1, is formatted as ten
                    // digits by the recursive call and gets 1- in front; eleven digits starting
                    // with anything else stay as they are.
                    return number[0] == '1' ? "1-" + FormatNumber(number.Substring(1)) : number;
                default:
                    return number;
            }
        }

        /// <summary>
        /// Names as the recognizer knows them, and the phone book's names they stand for, at the
        /// same index.
        /// </summary>
        public static List<string> VRNameList = new List<string>();
        /// <summary>
        /// Holds the phone book spelling for the recognizer name at the same index in VRNameList;
        /// both lists only grow, through ConstructStringForVR, and nothing in this class clears
        /// them.
        /// </summary>
        public static List<string> PhoneBookList = new List<string>();

        /// <summary>
        /// A contact's name as it is spoken and recognized: words of letters and digits, in lower
        /// case, one space apart.
        /// </summary>
        public static string ToVRName(string name)
        {
            StringBuilder builder = new StringBuilder();
            // A null name is treated as empty and yields an empty string.
            foreach (char ch in name ?? string.Empty)
            {
                // Every character that is not a letter or digit becomes a space, so punctuation
                // splits words: O'Brien-Smith becomes o brien smith.
                builder.Append(char.IsLetterOrDigit(ch) ? char.ToLowerInvariant(ch) : ' ');
            }
            // Splitting with RemoveEmptyEntries and joining with one space collapses runs of
            // spaces and drops leading and trailing ones: "  Ann  Lee " becomes ann lee.
            return string.Join(" ", builder.ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// The names-file line for a contact. The recognizer's name is kept with the phone book's
        /// in VRNameList and PhoneBookList.
        /// </summary>
        public static string ConstructStringForVR(string name)
        {
            string vrName = ToVRName(name);
            // A pair is added only when this exact recognizer name and phone book name are not
            // already stored together; Ann-Lee and Ann Lee both reduce to ann lee and are both
            // kept, so one recognizer name can appear at more than one index.
            if (!VRNameList.Where((vr, i) => vr == vrName && PhoneBookList[i] == name).Any())
            {
                VRNameList.Add(vrName);
                PhoneBookList.Add(name);
            }
            // The returned line is the recognizer name alone, not the original name.
            return vrName;
        }
        #endregion

        #region Versions and updates
        /// <summary>
        /// The program's own version.
        /// </summary>
        public static string SoftwareVersion
        {
            // Reads the version number stamped on this assembly, not a value from configuration.
            get { return typeof(ConstVariable).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// The firmware version the base last reported in PC_VERSION_CFM; empty until one has.
        /// </summary>
        public static string FirmwareVersion { get; set; } = string.Empty;

        /// <summary>
        /// The program's version file on the update server.
        /// </summary>
        public static string UpdateLink
        {
            // Read from the appSettings section of the application's configuration file on every
            // access; a missing key gives null.
            get { return ConfigurationManager.AppSettings["UpdateLink"]; }
        }

        /// <summary>
        /// The firmware's version file on the update server.
        /// </summary>
        public static string UpdateFirmwareLink
        {
            // FirmwareUpdater.CheckNewVersion turns this value into a Uri, so a missing or
            // relative value makes that check log an error and report null.
            get { return ConfigurationManager.AppSettings["UpdateFirmwareLink"]; }
        }

        /// <summary>
        /// The setup file and its MD5, as the version file names them.
        /// </summary>
        public static string SetupLink;
        /// <summary>
        /// Like SetupLink, this stays null until something assigns it.
        /// </summary>
        public static string UpdateFileCheckSum;

        /// <summary>
        /// Both update file paths sit in the work folder, so reading either property creates that
        /// folder.
        /// </summary>
        public static string SoftwareUpdateFilePath
        {
            get { return Path.Combine(GetWorkFolder(), "GarsaToSetup.exe"); }
        }

        public static string UpdateTempFilePath
        {
            get { return Path.Combine(GetWorkFolder(), "GarsaToSetup.tmp"); }
        }
        #endregion
    }
}
