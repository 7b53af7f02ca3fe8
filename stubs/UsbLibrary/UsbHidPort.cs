// Stand-in for the UsbLibrary USB HID component and the headset base behind it. The base is a
// device and is not rebuilt: this only carries its reports, through two files in the folder that
// the environment variable GARSATO_BASE names. Without the variable, or without the folder, there
// is no base, as when it is unplugged.
//   to-base.txt    each output report the program sends, one line of hex bytes
//   from-base.txt  each line of hex bytes appended to it reaches the program as an input report
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace UsbLibrary
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    public class DataRecievedEventArgs : EventArgs
    {
        public byte[] data;

        public DataRecievedEventArgs(byte[] data)
        {
            this.data = data;
        }
    }

    /// <summary>
    /// The base while it is attached.
    /// </summary>
    public class SpecifiedDevice
    {
        private readonly string m_toBase;

        internal SpecifiedDevice(string folder)
        {
            m_toBase = Path.Combine(folder, "to-base.txt");
        }

        public int OutputReportLength
        {
            get { return 64; }
        }

        public void SendData(byte[] data)
        {
            byte[] line = Encoding.ASCII.GetBytes(UsbHidPort.ToHex(data) + "\n");
            // The file is shared with whoever plays the base; a report is not lost while it reads.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    using (FileStream stream = new FileStream(m_toBase, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                    {
                        stream.Write(line, 0, line.Length);
                    }
                    return;
                }
                catch (IOException) when (tries < 50 && Directory.Exists(Path.GetDirectoryName(m_toBase)))
                {
                    Thread.Sleep(10);
                }
            }
        }
    }

    public class UsbHidPort : Component
    {
        private string m_folder;
        private IntPtr m_handle;
        private Thread m_watcher;
        private volatile bool m_disposed;
        private bool m_present;
        private long m_readPosition;

        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        public event EventHandler OnDeviceArrived;
        public event EventHandler OnDeviceRemoved;
        public event EventHandler OnDataSend;
        public event DataRecievedEventHandler OnDataRecieved;

        public UsbHidPort(IContainer container)
        {
            container.Add(this);
        }

        public int ProductId { get; set; }

        public int VendorId { get; set; }

        public SpecifiedDevice SpecifiedDevice { get; private set; }

        /// <summary>
        /// Arrival and removal reach the window through its message loop, as with a real device.
        /// </summary>
        public void RegisterHandle(IntPtr handle)
        {
            m_handle = handle;
        }

        /// <summary>
        /// The folder is watched by a thread of its own, so the window's messages carry nothing
        /// for this port.
        /// </summary>
        public void ParseMessages(ref Message m)
        {
        }

        public void CheckDevicePresent()
        {
            m_folder = Environment.GetEnvironmentVariable("GARSATO_BASE");
            if (string.IsNullOrEmpty(m_folder))
            {
                return;
            }
            if (!m_present && Directory.Exists(m_folder))
            {
                Attach();
            }
            if (m_watcher == null)
            {
                m_watcher = new Thread(Watch);
                m_watcher.IsBackground = true;
                m_watcher.Start();
            }
        }

        internal static string ToHex(byte[] data)
        {
            return string.Join(" ", data.Select(b => b.ToString("x2")).ToArray());
        }

        private void Attach()
        {
            m_present = true;
            string fromBase = Path.Combine(m_folder, "from-base.txt");
            m_readPosition = File.Exists(fromBase) ? new FileInfo(fromBase).Length : 0;
            SpecifiedDevice device = new SpecifiedDevice(m_folder);
            SpecifiedDevice = device;
            Raise(OnDeviceArrived);
            Raise(OnSpecifiedDeviceArrived);
        }

        private void Detach()
        {
            m_present = false;
            SpecifiedDevice = null;
            Raise(OnDeviceRemoved);
            Raise(OnSpecifiedDeviceRemoved);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void OnWindowThread(Action action)
        {
            Control window = Control.FromHandle(m_handle);
            if (window != null && window.IsHandleCreated)
            {
                window.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void Watch()
        {
            while (!m_disposed)
            {
                bool present = Directory.Exists(m_folder);
                if (present != m_present)
                {
                    m_present = present;
                    OnWindowThread(present ? (Action)Attach : Detach);
                }
                else if (present)
                {
                    foreach (byte[] report in ReadReports())
                    {
                        DataRecievedEventHandler handler = OnDataRecieved;
                        if (handler != null)
                        {
                            handler(this, new DataRecievedEventArgs(report));
                        }
                    }
                }
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The whole lines appended to from-base.txt since the last read.
        /// </summary>
        private List<byte[]> ReadReports()
        {
            List<byte[]> reports = new List<byte[]>();
            string fromBase = Path.Combine(m_folder, "from-base.txt");
            try
            {
                using (FileStream stream = new FileStream(fromBase, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    stream.Seek(m_readPosition, SeekOrigin.Begin);
                    byte[] buffer = new byte[stream.Length - m_readPosition];
                    int read = stream.Read(buffer, 0, buffer.Length);
                    int end = read > 0 ? Array.LastIndexOf(buffer, (byte)'\n', read - 1) : -1;
                    if (end < 0)
                    {
                        return reports;
                    }
                    m_readPosition += end + 1;
                    foreach (string line in Encoding.ASCII.GetString(buffer, 0, end).Split('\n'))
                    {
                        string[] hex = line.Split(new[] { ' ', '\t', '\r', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (hex.Length > 0)
                        {
                            reports.Add(hex.Select(h => Convert.ToByte(h, 16)).ToArray());
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException)
            {
            }
            return reports;
        }

        protected override void Dispose(bool disposing)
        {
            m_disposed = true;
            base.Dispose(disposing);
        }
    }
}
