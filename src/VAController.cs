/*
 * Plays sequences of prompts through DirectSound on a worker thread. Each entry is either an
 * existing sound file or text that an external text-to-speech program first turns into a wave
 * file. Prepare or Prepare2 create the device and buffer description that PlaySound uses, and
 * ReleaseDevice disposes them. The Play* methods build a list and hand it to
 * PlaySoundFromFileList, which starts Play on a new thread; Play calls back onto the form's thread
 * through Invoke to start each sound, then sleeps for its length. StopPlaySound sets a shared stop
 * flag that Play checks between steps, and Voice.IsSoundPlayBackRunning is raised while a sequence
 * is active.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Microsoft.DirectX.DirectSound;
using VelvoNix.Common;
using BranoRo;
using System.Threading;
using System.Windows.Forms;
using VelvoNix.Properties;
using log4net;
namespace VelvoNix
{

    public class VAController
    {
        /// <summary>
        /// Output device opened by Prepare or Prepare2 and disposed by ReleaseDevice; null before
        /// preparing and after release.
        /// </summary>
        Device m_device;
        /// <summary>
        /// Buffer settings shared by every sound PlaySound loads.
        /// </summary>
        BufferDescription m_buffer;
        /// <summary>
        /// Buffer now playing; PlaySound and StopPlay dispose the previous one, so at most one is
        /// held here.
        /// </summary>
        SecondaryBuffer m_player;

        /// <summary>
        /// Text for the next TranslateToWaveFile call, set by TranslateToWaveFileFromString, which
        /// is reached both from Play's worker and from the thread Prepare starts.
        /// </summary>
        string m_stringData;

        /// <summary>
        /// Entries of the most recently started sequence, read by Play on the worker thread.
        /// </summary>
        List<string> m_FileList;
        /// <summary>
        /// File PlaySound loads on the form's thread; Play sets it just before Invoke, and it is
        /// empty when an entry yields no file.
        /// </summary>
        string m_currentFile;
        /// <summary>
        /// Form whose window gets the DirectSound cooperative level and whose thread runs
        /// PlaySound.
        /// </summary>
        Control m_mainFrm;
        /// <summary>
        /// Worker running Play for the latest sequence; IsPlaying and StopPlaySound look only at
        /// this thread.
        /// </summary>
        private Thread m_working;

        /// <summary>
        /// Set by StopPlaySound and cleared when a new sequence starts; Play checks it before each
        /// slow step so a stop ends the worker early.
        /// </summary>
        private bool m_stopPlayThread;

        private ILog logger;

        /// <summary>
        /// Lets Control.Invoke call PlaySound with no arguments.
        /// </summary>
        private delegate void PlayMusicFile();

        public VAController(Control c)
        {
            logger = Utility.GetLogger();
            m_mainFrm = c;
            m_FileList = new List<string>();
        }

        /// <summary>
        /// Returns false without running the converter for null or empty text, and also when the
        /// converter fails or throws; exceptions are logged, not passed on.
        /// </summary>
        public bool TranslateToWaveFileFromString(string aString)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(aString))
            {
                try
                {
                    m_stringData = aString;
                    ret= TranslateToWaveFile();
                }
                catch (Exception ex)
                {
                    logger.Error("TranslateToWaveFileFromString throw exception");
                    logger.Error(ex.Message, ex);
                }
            }
            return ret;
        }
    
        /// <summary>
        /// Starts a thread that converts a fixed word, then sets up the device as Prepare2 does;
        /// that conversion runs in parallel and its result is not awaited.
        /// </summary>
        public bool Prepare()
        {
            bool ret = false;

            Thread t = new Thread(new ThreadStart(this.InitTTS));
            t.Start();
            ReleaseDevice();
            try
            {
                System.Guid devGuid = Guid.Empty;
                // Takes the first playback device whose description contains the headset name,
                // compared without case; if none matches, devGuid stays Guid.Empty.
                foreach (DeviceInformation device in new DevicesCollection())
                {
                    if (device.Description.IndexOf("CynoRel DECT Headset", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        devGuid = new Guid(device.DriverGuid.ToByteArray());
                        break;
                    }
                }
                m_device = new Device(devGuid);
                // DirectSound needs a cooperative level set on a window before buffers are
                // created; Normal is set on the main form.
                m_device.SetCooperativeLevel(m_mainFrm, CooperativeLevel.Normal);
                m_buffer = new BufferDescription();
                // GlobalFocus keeps buffers audible when another application has focus;
                // ControlVolume and ControlPan allow volume and pan to be changed.
                m_buffer.GlobalFocus = true;
                m_buffer.ControlVolume = true;
                m_buffer.ControlPan = true;
                ret = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
            return ret;
        }

        /// <summary>
        /// Same device setup as Prepare without the conversion thread; any earlier device is
        /// disposed first, so calling it again reopens the device.
        /// </summary>
        public bool Prepare2()
        {
            bool ret = false;
            ReleaseDevice();
            try
            {
                System.Guid devGuid = Guid.Empty;
                foreach (DeviceInformation device in new DevicesCollection())
                {
                    if (device.Description.IndexOf("CynoRel DECT Headset", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        devGuid = new Guid(device.DriverGuid.ToByteArray());
                        break;
                    }
                }
                m_device = new Device(devGuid);
                m_device.SetCooperativeLevel(m_mainFrm, CooperativeLevel.Normal);
                m_buffer = new BufferDescription();
                m_buffer.GlobalFocus = true;
                m_buffer.ControlVolume = true;
                m_buffer.ControlPan = true;
                ret = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
            }
            return ret;
        }


        /// <summary>
        /// Each field is disposed only when set and then cleared, so a second call does nothing;
        /// the playing buffer is not touched here.
        /// </summary>
        public void ReleaseDevice()
        {
            if (m_device != null)
            {
                m_device.Dispose();
                m_device = null;
            }
            if (m_buffer != null)
            {
                m_buffer.Dispose();
                m_buffer = null;
            }
        }

        /// <summary>
        /// True only while the latest sequence's worker runs; an earlier worker replaced by a new
        /// sequence is not seen.
        /// </summary>
        public bool IsPlaying()
        {
            return (m_working != null && m_working.IsAlive);
        }
        /// <summary>
        /// Raises the playback flag before the worker starts, so callers see it at once.
        /// </summary>
        public void PlaySoundFromFileList(List<string> list)
        {
            Voice.IsSoundPlayBackRunning = true;
            // The entries are copied into a list of this sequence's own, so the caller may change
            // its list after this returns, and an earlier worker goes on through its own list.
            // Play's finally block clears the playback flag when the worker ends.
            m_FileList = new List<string>(list);
            ThreadStart work = new ThreadStart(Play);
            m_working = new Thread(work);
            // Clearing the stop flag here lets playback run again after an earlier StopPlaySound.
            m_stopPlayThread = false;
            m_working.Start();
        }
        /// <summary>
        /// Sets the flag so the worker stops at its next check, disposes the current buffer to
        /// silence it, then waits up to 3000 ms for the worker and aborts it if still running;
        /// errors from Join or Abort are logged.
        /// </summary>
        public void StopPlaySound()
        {
            m_stopPlayThread = true;
            StopPlay();
            if (m_working != null && m_working.IsAlive)
            {
                try
                {
                    if ((!m_working.Join(3000)))
                    {
                        m_working.Abort();
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Runs on the thread Prepare starts; the result is ignored.
        /// </summary>
        private void InitTTS()
        {
            TranslateToWaveFileFromString("Hello");
        }
        /// <summary>
        /// Disposing the buffer ends its sound; the field is cleared even when it was already null.
        /// </summary>
        private void StopPlay()
        {
            if (m_player != null)
            {
                m_player.Dispose();
            }
            
            m_player = null;
        }
        /// <summary>
        /// For each entry, an existing file path is played with a 200 ms gap before it; any other
        /// entry is converted to speech and its gap is 300 ms less the conversion time, never below
        /// zero, so 120 ms of conversion leaves a 180 ms gap and 350 ms leaves none.
        /// </summary>
        private void Play()
        {
            // preSoundTimeSpan stays -1 until a sound has been started, so no gap comes before the
            // first sound.
            int preSoundTimeSpan = -1;
            int timeSpan = -1;
            try
            {
                foreach (string currentString in m_FileList)
                {
                    if (m_stopPlayThread)
                    {
                        return;
                    }
                    // Cleared each pass so a failed conversion leaves no file and the entry is
                    // skipped rather than replaying the previous one.
                    m_currentFile = string.Empty;
                    if (File.Exists(currentString))
                    {
                        m_currentFile = currentString;
                        timeSpan = 200;
                    }
                    else
                    {
                        DateTime conversionStart = DateTime.Now;
                        // On success the converted audio is taken from the path
                        // ConstVariable.GetTTS_WaveFilePath returns.
                        if (TranslateToWaveFileFromString(currentString))
                        {
                            m_currentFile = ConstVariable.GetTTS_WaveFilePath();
                        }
                        DateTime conversionEnd = DateTime.Now;
                        int ms = (int)(conversionEnd - conversionStart).TotalMilliseconds;
                        timeSpan = 300 - ms;
                        timeSpan = timeSpan > 0 ? timeSpan : 0;
                    }
                    if (m_stopPlayThread)
                    {
                        return;
                    }
                    // The gap is slept only after an earlier sound, and only while the form has a
                    // window handle.
                    if (preSoundTimeSpan > 0 && timeSpan > 0)
                    {
                        try
                        {
                            if (m_mainFrm.IsHandleCreated)
                            {
                                if (m_stopPlayThread)
                                {
                                    return;
                                }
                                Thread.Sleep(timeSpan);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex.Message, ex);
                            return;
                        }
                    }
                    if (m_stopPlayThread)
                    {
                        return;
                    }
                    if (!string.IsNullOrEmpty(m_currentFile))
                    {
                        // Sound length plus 10 ms; the worker sleeps this long after starting the
                        // sound, so the next entry begins after this one ends.
                        preSoundTimeSpan = Voice.GetSoundLength(m_currentFile) + 10;
                        if (m_stopPlayThread)
                        {
                            return;
                        }
                        try
                        {
                            // PlaySound runs on the form's thread through Invoke, which blocks
                            // this worker until the sound has started.
                            m_mainFrm.Invoke(new PlayMusicFile(PlaySound));
                            // When the notify sound starts, the playback flag drops at once,
                            // before that sound ends and before the worker finishes.
                            if (m_currentFile.Equals(Voice.VRNotify, StringComparison.InvariantCultureIgnoreCase))
                            {
                                Voice.IsSoundPlayBackRunning = false;
                            }
                            if (m_stopPlayThread)
                            {
                                return;
                            }
                            Thread.Sleep(preSoundTimeSpan);
                        }
                        catch(Exception ex)
                        {
                            logger.Error("Play wav failed");
                            logger.Error(ex.Message, ex);
                            // this means the form already closed
                            return;
                        }

                    }
                }
            }
            finally
            {
                // Runs on each return path, including stops and caught errors, so the flag is
                // lowered when the worker ends.
                Voice.IsSoundPlayBackRunning = false;
            }
            
        }
        /// <summary>
        /// Runs on the form's thread: disposes the previous buffer, loads m_currentFile into a new
        /// buffer with the prepared description and device, and plays it once from position 0.
        /// </summary>
        private void PlaySound()
        {
            StopPlay();
            m_player = new SecondaryBuffer(m_currentFile, m_buffer, m_device);
            m_player.Play(0, BufferPlayFlags.Default);
        }
        /// <summary>
        /// Runs the external converter with m_stringData as its one argument; success means exit
        /// code 0 within 3000 ms, a timeout kills the process and gives false, and exceptions are
        /// logged and give false.
        /// </summary>
        private bool TranslateToWaveFile()
        {
            bool ret = false;
            ProcessStartInfo startInfo = new ProcessStartInfo(ConstVariable.GetTTSExeFilePath());
            // Quotes are removed so the text cannot close the surrounding quotes, and trailing
            // backslashes are trimmed because one just before the closing quote would escape it;
            // the text say "hi"\ is passed as "say hi".
            startInfo.Arguments = string.Format("\"{0}\"", m_stringData.Replace("\"", string.Empty).TrimEnd('\\'));
            startInfo.WorkingDirectory = ConstVariable.GetTTSFolder();
            // Redirecting the output streams requires UseShellExecute to be false; CreateNoWindow
            // keeps a console window from appearing.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardOutput = true;
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    if(process.WaitForExit(3000))
                    {
                        // Standard output is read only to log it.
                        string output = process.StandardOutput.ReadToEnd();
                        logger.Debug(string.Format("TranslateToWaveFile, output={0}", output));
                        ret = (process.ExitCode == 0);
                    }
                    else
                    {
                        process.Kill();
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                logger.Error("TranslateToWaveFile throw exception");
                logger.Error(ex.Message, ex);
            }
            catch(Exception ex)
            {
                logger.Error(ex.Message, ex);
            }

            return ret;
        }

        /// <summary>
        /// Does nothing while a sequence plays; queues the say-command prompt then the notify
        /// sound, and lowers the playback flag right after starting the worker, so the flag is down
        /// while these sounds play.
        /// </summary>
        public void PlaySayCommand()
        {
            if (IsPlaying())
            {
                return;
            }
            List<string> aList = new List<string>();
            aList.Add(Voice.SayCommand);
            aList.Add(Voice.VRNotify);
            PlaySoundFromFileList(aList);
            Voice.IsSoundPlayBackRunning = false;
        }
        /// <summary>
        /// Announces a caller: the call-from prompt, the name Utility.TranslateCallFromID gives for
        /// value, then a prompt for the number type when type matches one of four phone type names
        /// without case; other types add nothing. Unlike PlaySayCommand and PlayVoice it does not
        /// check IsPlaying, so it starts even while another sequence plays.
        /// </summary>
        public void PlayCallFrom(string value,string type)
        {
            string name = Utility.TranslateCallFromID(value);
            List<string> aList = new List<string>();
            aList.Add(Voice.CallFromVoice);
            aList.Add(name);
            if (!string.IsNullOrEmpty(type))
            {
                if (type.Equals(Resources.PhoneNodeOffice, StringComparison.InvariantCultureIgnoreCase))
                {
                    // add information
                    aList.Add(Voice.Office);
                }
                else if (type.Equals(Resources.PhoneNodeOther, StringComparison.InvariantCultureIgnoreCase))
                {
                    // add information
                    aList.Add(Voice.Other);
                }
                else if (type.Equals(Resources.PhoneNodeMobile, StringComparison.InvariantCultureIgnoreCase))
                {
                    // add information
                    aList.Add(Voice.Mobile);
                }
                else if (type.Equals(Resources.PhoneNodeHome, StringComparison.InvariantCultureIgnoreCase))
                {
                    // add information
                    aList.Add(Voice.Home);
                }
            }



            PlaySoundFromFileList(aList);
        }
        /// <summary>
        /// Plays only the notify sound, also without checking IsPlaying.
        /// </summary>
        public void PlayVRNotify()
        {
            List<string> aList = new List<string>();
            aList.Add(Voice.VRNotify);
            PlaySoundFromFileList(aList);
        }
        /// <summary>
        /// Does nothing while a sequence plays; each non-empty line of value becomes one entry, so
        /// "a\n\nb" gives two, each played as a file if it exists and otherwise spoken.
        /// </summary>
        public void PlayVoice(string value)
        {
            
            if (IsPlaying())
            {
                return;
            }

            string[] strArray = value.Split(new string[] { "\n"}, StringSplitOptions.RemoveEmptyEntries);
            List<string> aList = new List<string>();
            foreach (string aString in strArray)
            {
                aList.Add(aString);
            }
            PlaySoundFromFileList(aList);
        }
    }
}
