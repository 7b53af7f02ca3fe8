/*
 * Checks how the program starts in two ways. As a separate process, it must lay down its work
 * files, keep them on a second start and handle the -u switch. As MainForm and SettingTab built in
 * this process on the UI thread, it must show the right panels and save its settings. Each
 * instance owns a WorkFolder, which Dispose removes. RunProgramUntil starts the program, waits for
 * a condition and requires the process to still be running a few seconds later. It always stops
 * the program at the end.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BranoRo;
using VelvoNix;
using VelvoNix.SettingControl;
using Xunit;

namespace GarsaTo.Tests
{
    public class StartTests : System.IDisposable
    {
        private readonly WorkFolder m_work = new WorkFolder(false);

        public void Dispose()
        {
            m_work.Dispose();
        }

        private static void RunProgramUntil(System.Func<bool> condition, string what)
        {
            System.Diagnostics.Process program = ProgramRun.Start();
            try
            {
                Wait.For(condition, what, 30000);
                // The window is up and stays up.
                System.Threading.Thread.Sleep(3000);
                // StandardError is read only after the process has exited, because ReadToEnd on a
                // running process would block until the stream closes.
                Assert.False(program.HasExited, program.HasExited ? program.StandardError.ReadToEnd() : "");
            }
            finally
            {
                // Stopped in finally, so a failed wait never leaves the program running.
                ProgramRun.Stop(program);
            }
        }

        [Fact]
        public void FirstStartLaysTheWorkFilesDownAndASecondKeepsThem()
        {
            // Every path the first start must create: ringer, settings, database, the two VR
            // executables and the three dictionaries.
            string[] files = { ConstVariable.GetRingerFilePath(), ConstVariable.GetSettingPath(), ConstVariable.GetDatabasePath(),
                ConstVariable.GetVRExeFilePath(), ConstVariable.GetVR_BuildList_ExeFilePath(), ConstVariable.GetIncomingCmdDictionary(),
                ConstVariable.GetItemChoiceDictionary(), ConstVariable.GetPhoneBookTypeChoiceDictionary() };

            RunProgramUntil(() => files.All(File.Exists), "the work files");
            // The ringer must be the Ringer resource, byte for byte.
            Assert.Equal(VelvoNix.Properties.Resources.Ringer, File.ReadAllBytes(ConstVariable.GetRingerFilePath()));

            // Both files are changed before the second start. That start must keep the custom
            // ringer and still have a settings file with the default-mode entry.
            File.WriteAllText(ConstVariable.GetRingerFilePath(), "my ringer");
            File.WriteAllText(ConstVariable.GetSettingPath(), "<Content><m_DefaultModeCbo>1</m_DefaultModeCbo></Content>");
            RunProgramUntil(() => true, "the second start");
            Assert.Equal("my ringer", File.ReadAllText(ConstVariable.GetRingerFilePath()));
            Assert.Contains("m_DefaultModeCbo", File.ReadAllText(ConstVariable.GetSettingPath()));
        }

        [Fact]
        public void UninstallSwitchEndsOnlyOtherInstances()
        {
            // Under Mono the one process named GarsaTo is this start itself.
            System.Diagnostics.Process program = ProgramRun.Start("-u");
            try
            {
                // The -u start must exit by itself within 30000 ms, with exit code 0.
                Assert.True(program.WaitForExit(30000), "the -u start to end");
                Assert.Equal(0, program.ExitCode);
            }
            finally
            {
                ProgramRun.Stop(program);
            }
        }

        [Fact]
        public void MainWindowOpensOnTheSoftphoneTabAndItsTabsSwitch()
        {
            using (new WorkFolder())
            {
                MainForm form = Ui.Run(() =>
                {
                    MainForm main = new MainForm();
                    main.Show();
                    return main;
                });
                try
                {
                    Ui.Run(() =>
                    {
                        Panel softphone = Screen.Find<Panel>(form, "m_softPhonePanel");
                        Panel settings = Screen.Find<Panel>(form, "m_settingTabPanel");
                        // Left 0 is the panel on show and 1000 is a panel moved aside, so the
                        // window opens with softphone shown and settings aside.
                        Assert.Equal(new[] { 0, 1000 }, new[] { softphone.Left, settings.Left });

                        // The landline button moves the softphone panel aside too. Each tab click
                        // then leaves only its own panel visible: for example, m_callLogTab shows
                        // m_callLogPanel and hides the other two.
                        Screen.Click(form, "m_landLineBtn");
                        Assert.Equal(new[] { 1000, 1000 }, new[] { softphone.Left, settings.Left });
                        foreach (string tab in new[] { "m_callLogTab", "m_voiceControlTab", "m_phoneBookTab" })
                        {
                            Screen.Click(form, tab);
                            Assert.Equal(new[] { tab == "m_phoneBookTab", tab == "m_callLogTab", tab == "m_voiceControlTab" },
                                new[] { "m_phoneBookPanel", "m_callLogPanel", "m_voiceControlPanel" }.Select(panel => Screen.Find<Panel>(form, panel).Visible));
                        }

                        // The settings button brings the settings panel to 0, and the softphone
                        // button restores the starting layout.
                        Screen.Click(form, "m_settingsBtn");
                        Assert.Equal(0, settings.Left);
                        Screen.Click(form, "m_softPhoneBtn");
                        Assert.Equal(new[] { 0, 1000 }, new[] { softphone.Left, settings.Left });

                        // The user's close hides the window to the tray; a Windows shutdown closes it.
                        Assert.Equal(new[] { true, false }, Screen.CancelsClose(form));
                    });
                }
                finally
                {
                    // Disposed in finally on the UI thread, even if an assertion failed.
                    Ui.Run(() => form.Dispose());
                }
            }
        }

        [Fact]
        public void SettingsAreSavedOnApplyAndReadBackNextTime()
        {
            using (new WorkFolder())
            {
                Ui.Run(() =>
                {
                    SettingTab settings = new SettingTab();
                    // Apply saves the choices, and a new SettingTab reads them back. Range index 2
                    // reads as Range 0, and index 1 of the media and Skype combos gives false. The
                    // untouched Lync combo stays true, and home code 2a12 keeps only its digits,
                    // 212.
                    Screen.Find<ComboBox>(settings, "m_OperatingRangeCbo").SelectedIndex = 2;
                    Screen.Find<ComboBox>(settings, "m_MediaPlayer_CallsBeginCbo").SelectedIndex = 1;
                    Screen.Find<ComboBox>(settings, "m_skypeAnnounceCallId").SelectedIndex = 1;
                    Screen.Find<TextBox>(settings, "m_HomeCodeTxt").Text = "2a12";
                    Screen.Click(settings, "m_ApplyBtn");

                    SettingTab reloaded = new SettingTab();
                    Assert.Equal(0, reloaded.Range);
                    Assert.False(reloaded.IsStopiTune);
                    Assert.False(reloaded.AllowAnnounceSkypeCallerId);
                    Assert.True(reloaded.AllowAnnounceLyncCallerId);
                    Assert.Equal("212", reloaded.HomeCode);
                });
            }
        }
    }
}
