using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BranoRo;
using log4net;
using VelvoNix.Common;
using VelvoNix.Properties;

namespace VelvoNix.VRControl
{
    /// <summary>
    /// Runs the voice-recognition sessions on the voice-control tab. A session starts the recognizer
    /// with the dictionary of its type, reads the best entries it heard with their scores, checks
    /// them against the thresholds and tells the host what was said. Events are raised on the
    /// thread that started the session.
    /// </summary>
    public class VR_Form : UserControl
    {
        public delegate void ImcomingcallMethod();
        public delegate void IdleMethod();
        public delegate void PhoneCallMethod(string name, string phoneType);
        public delegate void PlaySoundFromString(string text);
        public delegate List<string> GetContactTypes(string contactName);
        public delegate void NoPhoneRecordInContact(string contactName);
        public delegate void VR_ReturnNames(string[] names);

        public event ImcomingcallMethod OnAnswer;
        public event ImcomingcallMethod OnMute;
        public event ImcomingcallMethod OnReject;
        public event IdleMethod OnSayCallerName;
        public event IdleMethod OnPcMode;
        public event IdleMethod OnPhoneMode;
        public event IdleMethod OnRedial;
        public event IdleMethod OnCancelOutgoing;
        public event IdleMethod OnCancelIncoming;
        public event IdleMethod OnCancelNotRecognized;
        public event PlaySoundFromString OnPlaySound;
        public event GetContactTypes GetTypesFromContactName;
        public event NoPhoneRecordInContact NoPhoneRecord;
        public event VR_ReturnNames OnNamesReturnFromVREngine;

        /// <summary>
        /// A field, not an event: the host sets the one handler that places the call.
        /// </summary>
        public PhoneCallMethod OnPhoneCall;

        private ILog logger;
        private Label m_heardLabel;
        private ScoreXML m_score;
        private Process m_recognizer;

        /// <summary>
        /// Counts sessions; a session's answer is used only while it is still the latest.
        /// </summary>
        private int m_session;

        /// <summary>
        /// The names offered when several contacts fit, and the one whose phone type is asked for.
        /// </summary>
        private string[] m_choiceNames = new string[0];
        private string m_chosenName;

        /// <summary>
        /// Milliseconds to wait before a session starts listening, so that a prompt can play first.
        /// </summary>
        public int DelayStartTime { get; set; }

        public VR_Form()
        {
            logger = Utility.GetLogger();
            m_score = new ScoreXML
            {
                score_abs_threshold_ring = 0.6,
                score_abs_threshold_type = 0.6,
                score_abs_threshold_name = 0.6,
                score_abs_threshold_idle = 0.6,
                score_rel_threshold_idle = 0.1
            };
            m_heardLabel = new Label();
            m_heardLabel.Dock = DockStyle.Fill;
            m_heardLabel.Text = Resources.VR_Message_Form_Initial_Message;
            Controls.Add(m_heardLabel);
        }

        public void StartVoiceRecord(VR_TYPE type)
        {
            Stop();
            int session = ++m_session;
            int delay = DelayStartTime;
            SynchronizationContext host = SynchronizationContext.Current ?? new SynchronizationContext();
            Thread listener = new Thread(() =>
            {
                Thread.Sleep(delay);
                List<KeyValuePair<double, string>> heard = Listen(type, session);
                host.Post(state =>
                {
                    if (heard != null && session == m_session)
                    {
                        Understand(type, heard);
                    }
                }, null);
            });
            listener.IsBackground = true;
            listener.Start();
        }

        /// <summary>
        /// Ends the session under way; what it heard is dropped.
        /// </summary>
        public void Stop()
        {
            m_session++;
            lock (this)
            {
                try
                {
                    if (m_recognizer != null && !m_recognizer.HasExited)
                    {
                        m_recognizer.Kill();
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                }
                m_recognizer = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // A closed window listens no more, and a session asked for after a prompt never starts.
            Stop();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the recognizer on the session's dictionary and reads its "score|phrase" lines, best
        /// first. The phone book's dictionary holds the names; the idle commands go with it. Null
        /// when the session was stopped or the recognizer could not run.
        /// </summary>
        private List<KeyValuePair<double, string>> Listen(VR_TYPE type, int session)
        {
            string dictionary;
            string[] phrases = new string[0];
            switch (type)
            {
                case VR_TYPE.IncomingCommand:
                    dictionary = ConstVariable.GetIncomingCmdDictionary();
                    break;
                case VR_TYPE.PhoneBookTypeCommand:
                    dictionary = ConstVariable.GetPhoneBookTypeChoiceDictionary();
                    break;
                case VR_TYPE.ItemChoiceCommand:
                    dictionary = ConstVariable.GetItemChoiceDictionary();
                    break;
                default:
                    dictionary = ConstVariable.GetPhoneBookDictionary();
                    phrases = new[] { Resources.VRStrRedial, Resources.VRStrRedialLastNumber, Resources.VRStrPCMode, Resources.VRStrComputerMode,
                        Resources.VRStrPhoneMode, Resources.VRStrLandlineMode, Resources.VRStrCancel, Resources.VRStrWhatCanISay };
                    break;
            }

            ProcessStartInfo startInfo = new ProcessStartInfo(ConstVariable.GetVRExeFilePath());
            startInfo.Arguments = string.Join(" ", new[] { dictionary }.Concat(phrases).Select(arg => "\"" + arg + "\"").ToArray());
            startInfo.WorkingDirectory = ConstVariable.GetWorkFolder();
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;
            List<KeyValuePair<double, string>> heard = new List<KeyValuePair<double, string>>();
            try
            {
                Process recognizer;
                lock (this)
                {
                    if (session != m_session)
                    {
                        return null;
                    }
                    recognizer = m_recognizer = Process.Start(startInfo);
                }
                string line;
                while ((line = recognizer.StandardOutput.ReadLine()) != null)
                {
                    string[] answer = line.Split(new[] { '|' }, 2);
                    heard.Add(new KeyValuePair<double, string>(double.Parse(answer[0], CultureInfo.InvariantCulture), answer[1]));
                }
                recognizer.WaitForExit();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                return null;
            }
            return heard;
        }

        private void Understand(VR_TYPE type, List<KeyValuePair<double, string>> heard)
        {
            KeyValuePair<double, string> best = heard.FirstOrDefault();
            m_heardLabel.Text = best.Value ?? string.Empty;
            logger.Debug(string.Format("VR {0} heard: {1}", type, string.Join(", ", heard.Select(h => h.Value + " " + h.Key).ToArray())));
            switch (type)
            {
                case VR_TYPE.IncomingCommand:
                    if (best.Key < m_score.score_abs_threshold_ring)
                    {
                        OnCancelIncoming?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrAnswer))
                    {
                        OnAnswer?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrMute, Resources.VRStrIgnore))
                    {
                        OnMute?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrReject, Resources.VRStrDecline))
                    {
                        OnReject?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrWhoIsCalling, Resources.VRStrWhosCalling))
                    {
                        OnSayCallerName?.Invoke();
                    }
                    else
                    {
                        OnCancelIncoming?.Invoke();
                    }
                    break;
                case VR_TYPE.PhoneBookTypeCommand:
                case VR_TYPE.ItemChoiceCommand:
                    if (best.Key < m_score.score_abs_threshold_type)
                    {
                        OnCancelNotRecognized?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrCancel))
                    {
                        OnCancelOutgoing?.Invoke();
                    }
                    else if (type == VR_TYPE.PhoneBookTypeCommand)
                    {
                        CallContact(m_chosenName, PhoneTypeOf(best.Value));
                    }
                    else
                    {
                        int item = Array.FindIndex(new[] { Resources.VRStrOne, Resources.VRStrTwo, Resources.VRStrThree }, one => Is(best.Value, one));
                        if (item >= 0 && item < m_choiceNames.Length)
                        {
                            CallContact(m_choiceNames[item], null);
                        }
                        else
                        {
                            OnCancelNotRecognized?.Invoke();
                        }
                    }
                    break;
                default:
                    if (best.Key < m_score.score_abs_threshold_idle)
                    {
                        OnCancelNotRecognized?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrRedial, Resources.VRStrRedialLastNumber))
                    {
                        OnRedial?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrPCMode, Resources.VRStrComputerMode))
                    {
                        OnPcMode?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrPhoneMode, Resources.VRStrLandlineMode))
                    {
                        OnPhoneMode?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrCancel))
                    {
                        OnCancelOutgoing?.Invoke();
                    }
                    else if (Is(best.Value, Resources.VRStrWhatCanISay))
                    {
                        Ask(Voice.YouCanSay, VR_TYPE.PhoneBook);
                    }
                    else
                    {
                        UnderstandNames(heard, best.Key);
                    }
                    break;
            }
        }

        /// <summary>
        /// "[call] name [type]": every name that scores as well as the best, within the relative
        /// threshold, fits. One contact is called; between several, the host shows them and the
        /// caller says which.
        /// </summary>
        private void UnderstandNames(List<KeyValuePair<double, string>> heard, double bestScore)
        {
            List<string> names = new List<string>();
            string phoneType = null;
            foreach (KeyValuePair<double, string> entry in heard)
            {
                if (entry.Key < m_score.score_abs_threshold_name || bestScore - entry.Key > m_score.score_rel_threshold_idle)
                {
                    continue;
                }
                List<string> words = ConstVariable.ToVRName(entry.Value).Split(' ').ToList();
                if (words.Count > 1 && words[0] == "call")
                {
                    words.RemoveAt(0);
                }
                string type = PhoneTypeOf(words.Last());
                if (type != null && words.Count > 1)
                {
                    words.RemoveAt(words.Count - 1);
                    phoneType = phoneType ?? type;
                }
                string vrName = string.Join(" ", words.ToArray());
                for (int i = 0; i < ConstVariable.VRNameList.Count; i++)
                {
                    if (ConstVariable.VRNameList[i] == vrName && !names.Contains(ConstVariable.PhoneBookList[i]))
                    {
                        names.Add(ConstVariable.PhoneBookList[i]);
                    }
                }
            }

            // Counted a contact each, so that a name of two contacts is asked about; each name is
            // offered once.
            string[] contacts = names.Count == 0 ? new string[0]
                : MDBController.GetPhoneContactByNames(names.ToArray()).Rows.Cast<System.Data.DataRow>().Select(row => row[1].ToString()).ToArray();
            if (contacts.Length == 0)
            {
                OnCancelNotRecognized?.Invoke();
            }
            else if (contacts.Length == 1)
            {
                CallContact(contacts[0], phoneType);
            }
            else
            {
                m_choiceNames = contacts.Distinct().ToArray();
                OnNamesReturnFromVREngine?.Invoke(m_choiceNames);
                Ask(Voice.MultipleNames, VR_TYPE.ItemChoiceCommand);
            }
        }

        /// <summary>
        /// Calls the contact on the type said, on its only number, or asks which type.
        /// </summary>
        private void CallContact(string name, string phoneType)
        {
            List<string> types = GetTypesFromContactName?.Invoke(name) ?? new List<string>();
            string type = phoneType == null && types.Count == 1 ? types[0]
                : types.FirstOrDefault(t => t.Equals(phoneType, StringComparison.InvariantCultureIgnoreCase));
            if (type != null)
            {
                OnPhoneCall?.Invoke(name, type);
            }
            else if (phoneType == null && types.Count > 1)
            {
                m_chosenName = name;
                Ask(Voice.ChooseItem, VR_TYPE.PhoneBookTypeCommand);
            }
            else
            {
                NoPhoneRecord?.Invoke(name);
            }
        }

        /// <summary>
        /// Plays a prompt, then listens for the answer once it has played.
        /// </summary>
        private void Ask(string prompt, VR_TYPE type)
        {
            OnPlaySound?.Invoke(prompt);
            DelayStartTime = Voice.GetPlayDuration(prompt);
            StartVoiceRecord(type);
        }

        /// <summary>
        /// The phone book's type for a spoken type, "home" or "home number": work and office are
        /// both the work number. Null for any other words.
        /// </summary>
        private static string PhoneTypeOf(string said)
        {
            string[][] types =
            {
                new[] { Resources.VRStrHome, Resources.PhoneNodeHome },
                new[] { Resources.VRStrWork, Resources.PhoneNodeWork },
                new[] { Resources.VRStrOffice, Resources.PhoneNodeWork },
                new[] { Resources.VRStrMobile, Resources.PhoneNodeMobile },
                new[] { Resources.VRStrOther, Resources.PhoneNodeOther }
            };
            string[] type = types.FirstOrDefault(t => Is(said, t[0], t[0].Split(' ')[0]));
            return type == null ? null : type[1];
        }

        private static bool Is(string said, params string[] words)
        {
            return words.Any(word => ConstVariable.ToVRName(said) == ConstVariable.ToVRName(word));
        }
    }
}
