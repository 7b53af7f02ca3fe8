using System.Collections.Generic;
using System.IO;
using System.Linq;
using BranoRo;
using Microsoft.DirectX.DirectSound;
using VelvoNix;
using VelvoNix.Properties;
using VelvoNix.VRControl;
using Xunit;

namespace GarsaTo.Tests
{
    public class VoiceControlTests : System.IDisposable
    {
        private readonly WorkFolder m_work = new WorkFolder();
        private readonly string m_heardFile;
        private readonly Heard m_heard = new Heard();
        private readonly VR_Form m_vr;

        public VoiceControlTests()
        {
            Engines.Deploy();
            m_heardFile = Path.Combine(m_work.Home, "heard.txt");
            System.Environment.SetEnvironmentVariable("GARSATO_HEARD", m_heardFile);
            MDBController.AddBookData("Adam Green", "5551234", "", "5559876", "", "1");
            MDBController.AddBookData("Adam Greene", "5550000", "", "", "", "1");

            // The phone book's dictionary, built as the phone book tab does after a change.
            Ui.Run(() => new PhoneBookPanel().UpdatePhoneBookDictionary());
            Wait.For(() => File.Exists(ConstVariable.GetPhoneBookDictionary()), "the dictionary builder");

            m_vr = Ui.Run(() =>
            {
                VR_Form vr = new VR_Form();
                vr.OnAnswer += () => m_heard.Add("answer");
                vr.OnReject += () => m_heard.Add("reject");
                vr.OnCancelIncoming += () => m_heard.Add("cancel incoming");
                vr.OnCancelNotRecognized += () => m_heard.Add("not recognized");
                vr.OnPhoneCall = (name, type) => m_heard.Add("call " + name + " " + type);
                vr.OnNamesReturnFromVREngine += names => m_heard.Add("names " + string.Join(", ", names));
                // As MainForm does, from the phone book.
                vr.GetTypesFromContactName += name =>
                {
                    System.Data.DataRow contact = MDBController.GetPhoneContactByNames(new[] { name }).Rows[0];
                    string[] types = { Resources.PhoneNodeHome, Resources.PhoneNodeWork, Resources.PhoneNodeMobile, Resources.PhoneNodeOther };
                    return Enumerable.Range(0, 4).Where(i => contact[2 + i].ToString() != "").Select(i => types[i]).ToList();
                };
                return vr;
            });
        }

        public void Dispose()
        {
            m_vr.Stop();
            System.Environment.SetEnvironmentVariable("GARSATO_HEARD", null);
            m_work.Dispose();
        }

        private void Say(VR_TYPE session, string words)
        {
            File.WriteAllText(m_heardFile, words + "\n");
            Ui.Run(() =>
            {
                m_vr.DelayStartTime = 0;
                m_vr.StartVoiceRecord(session);
            });
        }

        [Fact]
        public void IncomingCallCommandsAreUnderstood()
        {
            Say(VR_TYPE.IncomingCommand, "answer");
            Wait.For(() => m_heard.Has("answer"), "answer", 10000);

            Say(VR_TYPE.IncomingCommand, "reject");
            Wait.For(() => m_heard.Has("reject"), "reject", 10000);
        }

        [Fact]
        public void CallingAContactOnATypeIsUnderstood()
        {
            Say(VR_TYPE.PhoneBook, "call Adam Green home");

            Wait.For(() => m_heard.Has("call Adam Green HOME"), "the call", 10000);
        }

        [Fact]
        public void NameThatFitsTwoContactsOffersBoth()
        {
            Say(VR_TYPE.PhoneBook, "call Adam");

            Wait.For(() => m_heard.Has("names Adam Green, Adam Greene"), "the names", 10000);
        }

        [Fact]
        public void WordsBelowTheThresholdAreNotRecognized()
        {
            Say(VR_TYPE.PhoneBook, "banana bread please");

            Wait.For(() => m_heard.Has("not recognized"), "the cancel", 10000);
        }

        [Fact]
        public void TextIsSpokenThroughTheSynthesizer()
        {
            VAController va = Ui.Run(() => new VAController(Ui.Host));
            va.Prepare2();
            SecondaryBuffer.Played.Clear();

            va.PlayVoice("Adam Green is calling");

            Wait.For(() => SecondaryBuffer.Played.Contains(ConstVariable.GetTTS_WaveFilePath()), "the spoken text", 10000);
            Assert.True(new FileInfo(ConstVariable.GetTTS_WaveFilePath()).Length > 1000);
        }
    }
}
