/*
 * Checks VAController's playing of wave lists and its text-to-speech guard, with
 * SecondaryBuffer.Played as the record of which files played and in what order. The constructor
 * deploys the engines and clears that record. It writes three copies of the Ringer resource as
 * 0.wav, 1.wav and 2.wav, and requires Prepare to succeed. Dispose stops playback before deleting
 * the folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.DirectX.DirectSound;
using VelvoNix;
using Xunit;

namespace GarsaTo.Tests
{
    public class SoundTests : System.IDisposable
    {
        private readonly WorkFolder m_work = new WorkFolder(false);
        /// <summary>
        /// Created on the UI thread, with Ui.Host as its host.
        /// </summary>
        private readonly VAController m_va = Ui.Run(() => new VAController(Ui.Host));
        private readonly List<string> m_files = new List<string>();

        public SoundTests()
        {
            Engines.Deploy();
            SecondaryBuffer.Played.Clear();
            for (int i = 0; i < 3; i++)
            {
                m_files.Add(Path.Combine(m_work.Home, i + ".wav"));
                File.WriteAllBytes(m_files[i], VelvoNix.Properties.Resources.Ringer);
            }
            Assert.True(m_va.Prepare());
        }

        public void Dispose()
        {
            m_va.StopPlaySound();
            m_work.Dispose();
        }

        [Fact]
        public void WaveFilesPlayOneAfterAnother()
        {
            m_va.PlaySoundFromFileList(m_files.Take(2).ToList());

            // Exactly one entry while IsPlaying is still true shows that the second file waits for
            // the first.
            Wait.For(() => SecondaryBuffer.Played.Count == 1, "the first file");
            Assert.True(m_va.IsPlaying());
            Wait.For(() => !m_va.IsPlaying(), "the end of the list");
            Assert.Equal(m_files.Take(2), SecondaryBuffer.Played);
        }

        [Fact]
        public void ListStartedWhileAnotherPlaysLeavesThatOneToFinish()
        {
            m_va.PlaySoundFromFileList(m_files.Take(2).ToList());
            Wait.For(() => SecondaryBuffer.Played.Count == 1, "the first file");

            m_va.PlaySoundFromFileList(m_files.Skip(2).ToList());

            // The first list is not cut off, so all three files play. Sorting drops the play
            // order, which this test does not fix.
            Wait.For(() => SecondaryBuffer.Played.Count == 3, "both lists");
            Assert.Equal(m_files, SecondaryBuffer.Played.OrderBy(file => file));
        }

        [Fact]
        public void StopPlaySoundEndsTheListEarly()
        {
            m_va.PlaySoundFromFileList(m_files);
            Wait.For(() => SecondaryBuffer.Played.Count == 1, "the first file");

            m_va.StopPlaySound();

            Assert.False(m_va.IsPlaying());
            // IsPlaying is false at once, and after the 1500 ms pause no further file has started.
            System.Threading.Thread.Sleep(1500);
            Assert.Single(SecondaryBuffer.Played);
        }

        [Fact]
        public void EmptyTextIsNotSpoken()
        {
            // An empty string gives false and writes no TTS wave file.
            Assert.False(m_va.TranslateToWaveFileFromString(""));
            Assert.False(File.Exists(BranoRo.ConstVariable.GetTTS_WaveFilePath()));
        }
    }
}
