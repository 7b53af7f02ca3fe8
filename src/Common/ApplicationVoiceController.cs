/*
 * Mutes or unmutes an application's audio sessions on the default playback device, with shortcuts
 * for lync.exe and skype.exe.
 */
using AudioSwitcher.AudioApi.CoreAudio;
using System.Linq;

namespace VelvoNix.Common
{
    public class ApplicationVoiceController
    {
        CoreAudioController audioController;
        CoreAudioDevice device;
       
        public ApplicationVoiceController()
        {
             audioController = new CoreAudioController();
             // The device is chosen once, here; a later change of default playback device is not
             // followed.
             device = audioController.GetDefaultDevice(AudioSwitcher.AudioApi.DeviceType.Playback, AudioSwitcher.AudioApi.Role.Console);

        }
        public void MuteLync()
        {
            MuteApplication("lync.exe");
            
        }
        public void UnMuteLync()
        {
            UnMuteApplication("lync.exe");
            
        }
        public void MuteSkype()
        {
            MuteApplication("skype.exe");

        }
        public void UnMuteSkype()
        {
            UnMuteApplication("skype.exe");

        }
        public void MuteApplication(string applicationName)
        {
            foreach (var session in device.SessionController)
            {
                // The session id is lowercased but the name is not, so the name must be given in
                // lower case to match; every matching session is changed, not just the first.
                if (session.Id.ToLower().Contains(applicationName))
                {
                    session.IsMuted = true;
                }
            }

        }
        public void UnMuteApplication(string applicationName)
        {
            foreach (var session in device.SessionController)
            {
                if (session.Id.ToLower().Contains(applicationName))
                {
                    session.IsMuted = false;
                }
            }

        }
    }
}
