// Stand-in for AudioSwitcher.AudioApi's Windows audio mixer (CoreAudio). The default playback
// device has one audio session per running process, whose id holds the process's executable
// name; muting a session is kept for as long as the device is held. No sound is touched.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace AudioSwitcher.AudioApi
{
    public enum DeviceType
    {
        Playback
    }

    public enum Role
    {
        Console
    }
}

namespace AudioSwitcher.AudioApi.CoreAudio
{
    public class CoreAudioController
    {
        public CoreAudioDevice GetDefaultDevice(DeviceType deviceType, Role role)
        {
            return new CoreAudioDevice();
        }
    }

    public class CoreAudioDevice
    {
        private readonly CoreAudioSessionController m_sessions = new CoreAudioSessionController();

        public CoreAudioSessionController SessionController
        {
            get { return m_sessions; }
        }
    }

    public class CoreAudioSession
    {
        public string Id { get; internal set; }

        public bool IsMuted { get; set; }
    }

    public class CoreAudioSessionController : IEnumerable<CoreAudioSession>
    {
        private readonly Dictionary<int, CoreAudioSession> m_sessions = new Dictionary<int, CoreAudioSession>();

        /// <summary>
        /// The sessions of the processes running now.
        /// </summary>
        public IEnumerator<CoreAudioSession> GetEnumerator()
        {
            List<CoreAudioSession> sessions = new List<CoreAudioSession>();
            foreach (Process process in Process.GetProcesses())
            {
                CoreAudioSession session;
                if (!m_sessions.TryGetValue(process.Id, out session))
                {
                    try
                    {
                        session = new CoreAudioSession { Id = process.Id + "|" + process.ProcessName + ".exe" };
                    }
                    catch (System.InvalidOperationException)
                    {
                        // The process has ended since it was listed: it has no session.
                        continue;
                    }
                    m_sessions[process.Id] = session;
                }
                sessions.Add(session);
            }
            return sessions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
