/*
 * Drives the main window's landline features, with the base's messages injected through
 * m_window.Base.Message and the window's requests read back by message id through m_window.Sent.
 * The tests cover headset and battery status, the volume and mute buttons, typing, formatting and
 * dialling a number, and incoming and waiting calls through the popup. They also cover missed
 * calls and the firmware upgrade, both from a picked file and from a download served by
 * UpdateServer. Both upgrade paths end in TakeUpgrade, which answers the block transfer as the
 * base would and returns the outcome text.
 */
using System.Linq;
using System.Windows.Forms;
using BranoRo;
using VelvoNix;
using VelvoNix.Properties;
using Xunit;

namespace GarsaTo.Tests
{
    /// <summary>
    /// The main window with the base plugged in: the test plays the base through the stand-in's
    /// files.
    /// </summary>
    public class LandlineTests : System.IDisposable
    {
        /// <summary>
        /// Each test gets a new window, disposed in Dispose, so no state carries over between
        /// tests.
        /// </summary>
        private readonly MainWindow m_window = new MainWindow();

        public void Dispose()
        {
            m_window.Dispose();
        }

        [Fact]
        public void BaseAndHeadsetStatusShowAndTheButtonsSendTheirRequests()
        {
            // Speaker 4 and mic 3 are what the window shows before the base has reported anything.
            Assert.Equal(new[] { "4", "3" }, new[] { m_window.Text("m_speakerVolume"), m_window.Text("m_micVolume") });
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_HEADSET_STATUS_REQ).Length > 0, "the headset status request");
            // The confirmation answers the status request; the headset state and battery level
            // follow the leading 1.
            m_window.Base.Message(MESSAGE_ID.PC_HEADSET_STATUS_CFM, 1, (byte)HEADSET_STATUS.CHARGING, (byte)BATT_STATUS.FULL_BATT);
            Wait.For(() => Ui.Run(() => Screen.Find<PictureBox>(m_window.Form, "m_batteryImg").Image) != null, "the battery");
            // Off the base, a low battery stays shown.
            m_window.Base.Message(MESSAGE_ID.PC_HEADSET_STATUS_IND, 1, (byte)HEADSET_STATUS.IDLE, (byte)BATT_STATUS.LOW_BATT);
            Wait.For(() => m_window.Text("m_headsetStatus") == Resources.IDLE, "the headset status");
            Assert.NotNull(Ui.Run(() => Screen.Find<PictureBox>(m_window.Form, "m_batteryImg").Image));

            // Each button press must send exactly one request whose first byte is 1.
            m_window.Click("m_speakerBtn");
            m_window.Click("m_micBtn");
            m_window.Click("m_increaseSpeaker");
            Assert.Equal(new byte[] { 1 }, m_window.Sent(MESSAGE_ID.PC_HS_SPK_MUTE_REQ).Single().Take(1));
            Assert.Equal(new byte[] { 1 }, m_window.Sent(MESSAGE_ID.PC_HS_MUTE_REQ).Single().Take(1));
            Assert.Equal(new byte[] { 1 }, m_window.Sent(MESSAGE_ID.PC_HS_INC_VOLUME_REQ).Single().Take(1));

            // Deleting the base's folder unplugs it, and the window then clears the mode name,
            // status, volumes and battery image.
            System.IO.Directory.Delete(m_window.Base.Folder, true);
            Wait.For(() => m_window.Text("m_modeName") == "", "the base's removal");
            Assert.Equal(new[] { "", "", "" }, new[] { m_window.Text("m_headsetStatus"), m_window.Text("m_speakerVolume"), m_window.Text("m_micVolume") });
            Assert.Null(Ui.Run(() => Screen.Find<PictureBox>(m_window.Form, "m_batteryImg").Image));
        }

        private void Type5551234()
        {
            // 5 5 5 1 2 3 4 on the keypad.
            foreach (string key in new[] { "button36", "button36", "button36", "button31", "button33", "button34", "button35" })
            {
                m_window.Click(key);
            }
        }

        [Fact]
        public void TypedNumberIsFormattedWithTheHomeAreaCode()
        {
            // With home code 212, formatting the seven digits adds the area code and dashes:
            // 5551234 becomes 212-555-1234.
            Ui.Run(() => Screen.Find<TextBox>(m_window.Form, "m_HomeCodeTxt").Text = "212");
            m_window.Click("m_landLineBtn");
            Type5551234();
            m_window.Click("m_formatNumberBtn");
            Assert.Equal("212-555-1234", m_window.Text("m_recentCB"));
        }

        [Fact]
        public void TypedNumberIsDialledOnceTheLineIsUpAndTheCallIsLoggedWhenDropped()
        {
            m_window.Click("m_landLineBtn");
            // With nothing typed, Dial sends no off-hook request.
            m_window.Click("m_dialBtn");
            Assert.Empty(m_window.Sent(MESSAGE_ID.PC_HS_OFFHOOK_REQ));

            Type5551234();
            Assert.Equal("5551234", m_window.Text("m_recentCB"));
            m_window.Click("m_dialBtn");
            // Dial with a number first takes the line off hook; the digits go out only after the
            // line reports connected.
            Assert.Equal(new byte[] { 1 }, m_window.Sent(MESSAGE_ID.PC_HS_OFFHOOK_REQ).Single().Take(1));

            m_window.LineStatus(CALL_STATUS.LINE_CONNECTED);
            Assert.Equal("5551234", m_window.Digits());

            m_window.Click("m_flashBtn");
            m_window.Click("m_holdBtn");
            // Dial pressed during the call drops the line; the drop request's first byte is 0.
            m_window.Click("m_dialBtn");
            Assert.Single(m_window.Sent(MESSAGE_ID.PC_FLASH_REQ));
            Assert.Equal(new byte[] { 1, 0 }, m_window.Sent(MESSAGE_ID.PC_HOLD_LINE_REQ).Single().Take(2));
            Assert.Equal(new byte[] { 0 }, m_window.Sent(MESSAGE_ID.PC_DROP_LINE_REQ).Single().Take(1));

            // The call is written to the outgoing log only when the line goes free, and its number
            // becomes the first recent entry.
            m_window.LineStatus(CALL_STATUS.LINE_FREE);
            Wait.For(() => m_window.Log(PhoneLogMode.OUT).Length == 1, "the call in the log");
            Assert.Equal("5551234", m_window.Log(PhoneLogMode.OUT)[0].PhoneNumber);
            Assert.Equal("5551234", Ui.Run(() => Screen.Find<ComboBox>(m_window.Form, "m_recentCB").Items[0]));
        }

        /// <summary>
        /// A caller's name and number as the base sends them, 32 bytes each.
        /// </summary>
        private static byte[] Caller(string name, string number)
        {
            // PadRight pads but never shortens, so the 64-byte layout holds only for a name and
            // number of at most 32 characters each.
            return System.Text.Encoding.ASCII.GetBytes(name.PadRight(32, '\0') + number.PadRight(32, '\0'));
        }

        private void Ring(RING_STATUS status)
        {
            m_window.Base.Message(MESSAGE_ID.PC_RING_IND, 0, (byte)status);
        }

        private LandlinePopupForm Popup()
        {
            LandlinePopupForm popup = null;
            // Polls until one visible popup is open; SingleOrDefault throws if more than one is
            // visible.
            Wait.For(() => (popup = Ui.Run(() => Application.OpenForms.OfType<LandlinePopupForm>().SingleOrDefault(form => form.Visible))) != null, "the popup");
            return popup;
        }

        private string[] Shown(LandlinePopupForm popup)
        {
            return Ui.Run(() => new[] { Screen.Find<Label>(popup, "m_userNameLabel").Text, Screen.Find<Label>(popup, "m_phoneNumberLabel").Text });
        }

        [Fact]
        public void IncomingCallShowsTheCallerFromThePhoneBookIsAnsweredFromThePopupAndASecondCallerShows()
        {
            Ring(RING_STATUS.RING_ON);
            // The empty name leaves the window to look up 5551234 in the phone book, so the popup
            // shows Adam Green and the Home label.
            m_window.Base.Message(MESSAGE_ID.PC_CALLER_ID_IND, Caller("", "5551234"));
            LandlinePopupForm popup = Popup();
            Wait.For(() => Shown(popup)[0] == "Adam Green", "the caller's name");
            Assert.Equal(Resources.PhoneNodeHome, Shown(popup)[1]);
            // The landline panel's call timer line, as each second of the call shows it.
            Assert.EndsWith("Adam Green\n" + Resources.PhoneNodeHome, Ui.Run(() => Screen.Find<VelvoNix.ImControl.PSTN_IMControl>(m_window.Form, "m_PSTN_IMControl").ShowCallerTimerOnFirstLine("00:00:01")));

            // The call is answered, and the main window comes forward (User32, stubs/User32).
            Ui.Run(() => m_window.Form.WindowState = FormWindowState.Minimized);
            // Answering from the popup takes the line off hook and brings the minimized main
            // window back to normal.
            Ui.Run(() => Screen.Click(popup, "m_AnswerBtn"));
            Assert.True(Ui.Run(() => m_window.Form.Visible && m_window.Form.WindowState == FormWindowState.Normal));
            Assert.Equal(new byte[] { 1 }, m_window.Sent(MESSAGE_ID.PC_HS_OFFHOOK_REQ).Single().Take(1));
            m_window.LineStatus(CALL_STATUS.LINE_CONNECTED);
            // The call is logged as incoming and not missed once the line is connected.
            Wait.For(() => m_window.Log(PhoneLogMode.IN).Length == 1, "the answered call in the log");
            Assert.Equal(new object[] { "Adam Green", false }, new object[] { m_window.Log(PhoneLogMode.IN)[0].Name, m_window.Log(PhoneLogMode.IN)[0].IsMissedCall });

            // 5559876 is the contact's mobile number, so the popup's label changes to Mobile while
            // the LCD board keeps the first caller's name.
            m_window.Base.Message(MESSAGE_ID.PC_CALL_WAITING_IND, Caller("", "5559876"));
            Wait.For(() => Shown(Popup())[1] == Resources.PhoneNodeMobile, "the second caller");
            Assert.Contains("Adam Green", m_window.Text("m_landlineLcdBoard"));

            // The user's close only hides the popup; a Windows shutdown closes it.
            Assert.Equal(new[] { true, false }, Ui.Run(() => Screen.CancelsClose(popup)));
        }

        [Fact]
        public void CallThatStopsRingingIsMissedAndTheNextIsAnsweredFromTheLandlinePanel()
        {
            Ring(RING_STATUS.RING_ON);
            m_window.Base.Message(MESSAGE_ID.PC_CALLER_ID_IND, Caller("Bob", "5550000"));
            Wait.For(() => Shown(Popup())[0] == "Bob", "the caller");
            // RING_EXPIRE ends the ringing without an answer, so the call goes to the missed log
            // and the badge counts 1.
            Ring(RING_STATUS.RING_EXPIRE);
            Wait.For(() => m_window.Log(PhoneLogMode.MISSED).Length == 1, "the missed call");
            Assert.Equal("5550000", m_window.Log(PhoneLogMode.MISSED)[0].PhoneNumber);
            Assert.Equal("1", m_window.Text("m_badgePic"));

            // The headset is off the base, ready to take the call.
            m_window.Base.Message(MESSAGE_ID.PC_HEADSET_STATUS_IND, 1, (byte)HEADSET_STATUS.IDLE, (byte)BATT_STATUS.FULL_BATT);
            Ring(RING_STATUS.RING_ON);
            Popup();
            // This time the call is answered from the landline panel's own button rather than from
            // the popup, and it still sends one off-hook request.
            Ui.Run(() => Screen.Click(Screen.Find<Control>(m_window.Form, "m_PSTN_IMControl"), "m_AnswerBtn"));
            Assert.Equal(new byte[] { 1 }, m_window.Sent(MESSAGE_ID.PC_HS_OFFHOOK_REQ).Single().Take(1));
        }

        /// <summary>
        /// Test mode's firmware upgrade: the file is picked in the open dialog, and the base takes
        /// the upgrade and answers each block, refusing the one given.
        /// </summary>
        private string UpgradeFirmware(int refusedBlock)
        {
            // The file holds 120 bytes valued 0 to 119, which split into blocks of 54, 54 and 12
            // bytes.
            byte[] firmware = Enumerable.Range(0, 120).Select(b => (byte)b).ToArray();
            string file = System.IO.Path.Combine(m_window.Work.Home, "firmware.bin");
            System.IO.File.WriteAllBytes(file, firmware);
            // BeginInvoke lets the test go on while the click's open dialog is up, so it can find
            // the dialog among the open forms and fill it in.
            Ui.Host.BeginInvoke((System.Action)(() => Screen.Click(m_window.Form, "button32")));
            Form dialog = null;
            Wait.For(() => (dialog = Ui.Run(() => Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && form.Text == "Open" && form != m_window.Form))) != null, "the open dialog");
            Ui.Run(() =>
            {
                // The file name box is picked as the one plain ComboBox in drop-down style; the
                // exact type check leaves out derived combo types.
                dialog.Controls.OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                dialog.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
            });
            return TakeUpgrade(firmware, refusedBlock);
        }

        /// <summary>
        /// The base takes the upgrade that was started: it checks the request's size and MD5,
        /// answers each block, refusing the one given, and then the upgrade's outcome shows.
        /// </summary>
        private string TakeUpgrade(byte[] firmware, int refusedBlock)
        {
            Wait.For(() => m_window.Sent(MESSAGE_ID.PC_PATCH_REQ).Length == 1, "the upgrade request");
            // The request starts with the firmware length as a two-byte ushort, followed by its
            // 16-byte MD5, 18 bytes in all.
            Assert.Equal(System.BitConverter.GetBytes((ushort)firmware.Length).Concat(System.Security.Cryptography.MD5.Create().ComputeHash(firmware)),
                m_window.Sent(MESSAGE_ID.PC_PATCH_REQ)[0].Take(18));
            m_window.Base.Message(MESSAGE_ID.PC_PATCH_CFM, (byte)BOOL.CMW_TRUE);
            // Ceiling division by the block size: (120 + 53) / 54 = 3 blocks.
            int blocks = (firmware.Length + 53) / 54;
            // The loop stops after the refused block, because the window sends no further block
            // once one is refused. A refusedBlock at or past the block count means every block is
            // accepted.
            for (int block = 0; block < blocks && block <= refusedBlock; block++)
            {
                Wait.For(() => m_window.Sent(MESSAGE_ID.PC_PATCH_IND).Length == block + 1, "block " + block);
                // Each block starts with its index and a 0. The last block is compared only over
                // its real length, for example 12 bytes for block 2 of 120.
                Assert.Equal(new byte[] { (byte)block, 0 }.Concat(firmware.Skip(block * 54).Take(54)),
                    m_window.Sent(MESSAGE_ID.PC_PATCH_IND)[block].Take(2 + System.Math.Min(54, firmware.Length - block * 54)));
                // By the time a block is sent, the progress bar has already moved past that
                // block's index.
                Assert.True(Ui.Run(() => Screen.Find<ProgressBar>(m_window.Form, "m_frmUpgradeProcessBar").Value) > block);
                // The response echoes the block index and accepts with CMW_TRUE, or refuses with
                // CMW_FALSE when this is the chosen block.
                m_window.Base.Message(MESSAGE_ID.PC_PATCH_RES, (byte)block, 0, (byte)(block == refusedBlock ? BOOL.CMW_FALSE : BOOL.CMW_TRUE));
            }
            // Only a fully accepted transfer waits for the base to apply the patch; a refused
            // block goes straight to the result.
            if (refusedBlock >= blocks)
            {
                // The base takes a while to apply the patch; meanwhile the bar steps on.
                Wait.For(() => Ui.Run(() => Screen.Find<ProgressBar>(m_window.Form, "m_frmUpgradeProcessBar").Value) > blocks, "the wait for the base");
                m_window.Base.Message(MESSAGE_ID.PC_PATCH_FINISH_IND, (byte)BOOL.CMW_TRUE);
            }
            Wait.For(() => Ui.Run(() => Screen.Find<Button>(m_window.Form, "m_firmwareUpdateOk").Visible), "the result");
            // The bar ends full whether the upgrade succeeded or failed.
            Assert.Equal(Ui.Run(() => Screen.Find<ProgressBar>(m_window.Form, "m_frmUpgradeProcessBar").Maximum), Ui.Run(() => Screen.Find<ProgressBar>(m_window.Form, "m_frmUpgradeProcessBar").Value));
            return m_window.Text("m_firmwareUpgradeLabel");
        }

        [Fact]
        public void FirmwareGoesToTheBaseInBlocksAndTheBaseIsResetAfter()
        {
            // Refused block 3 is past the three blocks 0 to 2, so every block is accepted and the
            // base is reset once.
            Assert.Equal("Firmware upgrade successful.", UpgradeFirmware(3));
            Assert.Single(m_window.Sent(MESSAGE_ID.PC_RESET_REQ));
        }

        /// <summary>
        /// The base reports its firmware version, and the settings' firmware "Check now" tells.
        /// </summary>
        private string CheckFirmware(string baseVersion)
        {
            // The version reply has 16 leading zero bytes before the version text, padded with
            // zeros to 32 bytes.
            m_window.Base.Message(MESSAGE_ID.PC_VERSION_CFM, new byte[16].Concat(System.Text.Encoding.ASCII.GetBytes(baseVersion.PadRight(32, '\0'))).ToArray());
            Wait.For(() => ConstVariable.FirmwareVersion == baseVersion, "the base's version");
            m_window.Click("btnCheckNewVersionFM");
            // The check button is disabled while checking, so seeing it enabled again means the
            // check has finished.
            Wait.For(() => Ui.Run(() => Screen.Find<Button>(m_window.Form, "btnCheckNewVersionFM").Enabled), "the firmware check");
            return m_window.Text("m_UpdateVersionLblFM");
        }

        [Fact]
        public void SettingsUpgradeTheBaseWithTheServedFirmwareOnlyWhenItIsNewer()
        {
            using (UpdateServer server = new UpdateServer())
            {
                m_window.Click("m_settingsBtn");
                m_window.Click("m_SupportBtn");
                // The base's 01.00.00 is older than the served firmware, so the label offers the
                // version containing 1.0.1.
                Assert.Contains("1.0.1", CheckFirmware("01.00.00"));
                m_window.Click("btnDownloadFM");
                Wait.For(() => Ui.Run(() => Screen.Find<Button>(m_window.Form, "btnUpdateNowFM").Visible), "the download");

                m_window.Click("btnUpdateNowFM");
                // The expected success means the served file has at most nine 54-byte blocks, so
                // block 9 is never reached.
                Assert.Equal("Firmware upgrade successful.", TakeUpgrade(System.IO.File.ReadAllBytes(System.IO.Path.Combine(server.Files, "firmware.bin")), 9));
                Assert.Single(m_window.Sent(MESSAGE_ID.PC_RESET_REQ));
                Wait.For(() => m_window.Text("m_UpdateVersionLblFM") == Resources.SoftwareUpToDate, "the outcome in the settings");

                // Once the base reports 01.00.02, the same check finds nothing newer.
                Assert.Equal(Resources.SoftwareUpToDate, CheckFirmware("01.00.02"));
            }
        }

        [Fact]
        public void BlockTheBaseRefusesEndsTheUpgrade()
        {
            // Block 1 of 3 is refused: blocks 0 and 1 went out, block 2 never does, and no reset
            // request follows.
            Assert.Equal("Firmware upgrade unsucessful", UpgradeFirmware(1));
            Assert.Equal(2, m_window.Sent(MESSAGE_ID.PC_PATCH_IND).Length);
            Assert.Empty(m_window.Sent(MESSAGE_ID.PC_RESET_REQ));
        }
    }
}
