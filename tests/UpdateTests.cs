/*
 * Checks the software and firmware update checks against an UpdateServer whose served files the
 * tests edit. Software checks go through a SettingTab hosted on Ui.Host. Check clicks Check Now
 * and returns the text the version box settles on. Firmware checks call FirmwareUpdater directly
 * through DownloadFirmware, which waits on its callbacks and returns null when no version was
 * found. A server disposed before the check drives both checks down their failure path.
 */
using System.IO;
using System.Windows.Forms;
using BranoRo;
using VelvoNix.Common;
using VelvoNix.FirmwareUpdate;
using VelvoNix.SettingControl;
using Xunit;

namespace GarsaTo.Tests
{
    public class UpdateTests : System.IDisposable
    {
        private readonly WorkFolder m_work = new WorkFolder();
        private readonly SettingTab m_settings;

        public UpdateTests()
        {
            // On a form, as on the main window: the update check reports to its parent.
            m_settings = Ui.Run(() =>
            {
                SettingTab settings = new SettingTab();
                Ui.Host.Controls.Add(settings);
                Screen.Click(settings, "m_SupportBtn");
                return settings;
            });
        }

        public void Dispose()
        {
            Ui.Run(() => m_settings.Dispose());
            m_work.Dispose();
        }

        private string Check()
        {
            // The box is blanked first, so the wait cannot pass on the previous check's text. The
            // check counts as done when the text is neither blank nor the checking message and the
            // button is enabled again.
            string before = Ui.Run(() => Screen.Find<RichTextBox>(m_settings, "m_UpdateVersionLbl").Text = "");
            Ui.Run(() => Screen.Click(m_settings, "m_CheckNowBtn"));
            string shown = null;
            Wait.For(() => (shown = Ui.Run(() => Screen.Find<RichTextBox>(m_settings, "m_UpdateVersionLbl").Text)) != VelvoNix.Properties.Resources.SoftwareChecking
                && shown != "" && Ui.Run(() => Screen.Find<Button>(m_settings, "m_CheckNowBtn").Enabled), "the check", 15000);
            return shown;
        }

        private static FirmwareDownloadResult? DownloadFirmware(FirmwareUpdater updater)
        {
            FirmwareVersionXml found = null;
            bool checkedVersion = false;
            // CheckNewVersion reports through its callback, where null means no version was found.
            // The flag tells a null result apart from a callback that has not arrived yet.
            updater.CheckNewVersion(version => { found = version; checkedVersion = true; });
            Wait.For(() => checkedVersion, "the firmware check");
            if (found == null)
            {
                return null;
            }
            // A found version must be 1.0.1, the one the server lists.
            Assert.Equal("1.0.1", found.Version);
            FirmwareDownloadResult? result = null;
            // Progress is ignored, and the download's result arrives through the second callback.
            updater.DownloadFile(progress => { }, downloaded => result = downloaded);
            Wait.For(() => result != null, "the firmware download");
            return result;
        }

        [Fact]
        public void NewerSoftwareIsFoundAndDownloadedWithItsChecksum()
        {
            using (UpdateServer server = new UpdateServer())
            {
                Assert.Contains("1.0.1.0", Check());
                Assert.True(Ui.Run(() => Screen.Find<Button>(m_settings, "m_UpdateBtn").Visible));

                Ui.Run(() => Screen.Click(m_settings, "m_UpdateBtn"));

                Wait.For(() => Ui.Run(() => Screen.Find<Button>(m_settings, "m_upgradeNow").Visible), "the download");
                Assert.Equal(File.ReadAllBytes(Path.Combine(server.Files, "GarsaToSetup.exe")), File.ReadAllBytes(ConstVariable.SoftwareUpdateFilePath));
                Assert.Equal(ConstVariable.UpdateFileCheckSum, Utility.MD5FromFile(ConstVariable.SoftwareUpdateFilePath));
            }
        }

        [Fact]
        public void FirmwareOtherThanTheListedFileFailsItsChecksum()
        {
            using (UpdateServer server = new UpdateServer())
            {
                // Appending to the served firmware leaves its listed checksum as it was, so the
                // download reports CheckSumFail.
                File.AppendAllText(Path.Combine(server.Files, "firmware.bin"), "changed");
                Assert.Equal(FirmwareDownloadResult.CheckSumFail, DownloadFirmware(new FirmwareUpdater()));

                // A version file that is not one fails the check.
                File.WriteAllText(Path.Combine(server.Files, "firmware.xml"), "<html>Not found</html>");
                Assert.Null(DownloadFirmware(new FirmwareUpdater()));
            }
        }

        [Fact]
        public void WithoutTheServerBothChecksFail()
        {
            // Starting a server and disposing it at once leaves nothing answering.
            new UpdateServer().Dispose();

            Assert.Equal(VelvoNix.Properties.Resources.SoftwareCheckFailure, Check());
            Assert.Null(DownloadFirmware(new FirmwareUpdater()));
        }

        [Fact]
        public void VersionPartsAreComparedAsNumbers()
        {
            using (UpdateServer server = new UpdateServer())
            {
                string version = Path.Combine(server.Files, "version.xml");
                File.WriteAllText(version, File.ReadAllText(version).Replace("1.0.1.0", "1.0.10.0"));
                Assert.Contains("1.0.10.0", Check());

                File.WriteAllText(version, File.ReadAllText(version).Replace("1.0.10.0", "0.9.99.9"));
                Assert.Equal(VelvoNix.Properties.Resources.SoftwareUpToDate, Check());

                // A later check that gets no version file fails, whatever the earlier one found.
                File.WriteAllText(version, "Not found");
                Assert.Equal(VelvoNix.Properties.Resources.SoftwareCheckFailure, Check());
            }
        }
    }
}
