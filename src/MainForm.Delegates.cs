/*
 * Declares three nested MainForm delegate types for void methods taking nothing, one object, or a
 * byte array, as Control.Invoke and BeginInvoke accept.
 */
using System.Windows.Forms;
using System.Media;
using AudioSwitcher.AudioApi.CoreAudio;
using Microsoft.Lync.Model.Conversation;
using System.IO.Ports;
using System.Data.SqlClient;
using System.Security.Cryptography;
using VelvoNix;
using BranoRo;
using UsbLibrary;
using log4net;

namespace VelvoNix
{
    public partial class MainForm : Form
    {
		delegate void NoParameterMethod();
		delegate void ParameterMethod(object data);
		delegate void UpdateValuesMethod(byte[] data); 
    }
}
