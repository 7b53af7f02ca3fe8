// Stand-in for Managed DirectX's DirectSound (Microsoft.DirectX.DirectSound). It is a sound
// renderer and is not rebuilt: this machine has one playback device, listed after the primary
// sound driver that stands for the default one, as DirectSound lists them; a buffer opens and
// checks the wave file it is given. No sound is made; what would have been heard is listed in
// SecondaryBuffer.Played, oldest first.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectSound
{
    public enum CooperativeLevel
    {
        Normal = 1
    }

    [Flags]
    public enum BufferPlayFlags
    {
        Default = 0,
        Looping = 1
    }

    public class DeviceInformation
    {
        public string Description { get; internal set; }

        public Guid DriverGuid { get; internal set; }
    }

    /// <summary>
    /// The playback devices: the default one.
    /// </summary>
    public class DevicesCollection : IEnumerable
    {
        private readonly List<DeviceInformation> m_devices = new List<DeviceInformation>
        {
            new DeviceInformation { Description = "Primary Sound Driver", DriverGuid = Guid.Empty },
            new DeviceInformation { Description = "Speakers", DriverGuid = new Guid("6f1c4a52-0c3e-4f7d-9a1e-2b5d8c3e7a10") }
        };

        public int Count
        {
            get { return m_devices.Count; }
        }

        public DeviceInformation this[int index]
        {
            get { return m_devices[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_devices.GetEnumerator();
        }
    }

    public class Device : IDisposable
    {
        public Device(Guid driverGuid)
        {
        }

        public void SetCooperativeLevel(Control owner, CooperativeLevel level)
        {
        }

        public void Dispose()
        {
        }
    }

    public class BufferDescription : IDisposable
    {
        public bool GlobalFocus { get; set; }

        public bool ControlVolume { get; set; }

        public bool ControlPan { get; set; }

        public void Dispose()
        {
        }
    }

    public class SecondaryBuffer : IDisposable
    {
        /// <summary>
        /// The wave files played, oldest first.
        /// </summary>
        public static readonly List<string> Played = new List<string>();

        private readonly string m_file;

        /// <summary>
        /// Fails, as DirectSound does, when the file is missing or is not a RIFF wave file.
        /// </summary>
        public SecondaryBuffer(string fileName, BufferDescription description, Device device)
        {
            byte[] header = new byte[12];
            using (FileStream file = File.OpenRead(fileName))
            {
                if (file.Read(header, 0, 12) < 12 || Encoding.ASCII.GetString(header, 0, 4) != "RIFF" || Encoding.ASCII.GetString(header, 8, 4) != "WAVE")
                {
                    throw new InvalidDataException(fileName + " is not a wave file.");
                }
            }
            m_file = fileName;
        }

        public void Play(int priority, BufferPlayFlags flags)
        {
            lock (Played)
            {
                Played.Add(m_file);
            }
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
