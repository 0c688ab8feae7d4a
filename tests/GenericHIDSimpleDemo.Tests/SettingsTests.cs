/*
 * Tests for the demo's main form and its dialogs, run through a Harness that opens the form,
 * answers each modal dialog with the OnDialog callback and collects message-box texts in Messages.
 * They cover the System.ini settings file, the licence dialog, revoking the licence from About,
 * and the temperature calibration. Each test checks the form's state afterwards and the file text
 * that Ini returns.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GenericHIDSimpleDemo.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Finds the dialog's button field by name through Harness.Field and clicks it, which runs
        /// that button's Click handlers.
        /// </summary>
        static void Press(Form dialog, string button)
        {
            Harness.Field<Button>(dialog, button).PerformClick();
        }

        // The licence dialog: the check box set as given, then OK (button1) or Cancel (button2).
        static void AnswerLicence(Form dialog, bool accept, string button)
        {
            // The box is set before the click, because an OK with the box unticked closes the
            // program like Cancel does.
            Harness.Field<CheckBox>(dialog, "chkAccept").Checked = accept;
            Press(dialog, button);
        }

        [Fact]
        public void FirstStartWritesTheDefaultsAndCloses()
        {
            using (Harness harness = new Harness())
            {
                File.Delete("System.ini");
                harness.Open();

                Assert.Contains("System.ini", Assert.Single(harness.Messages));
                // The form counts as closed whether it was disposed or only hidden.
                Assert.True(harness.Form.IsDisposed || !harness.Form.Visible);
                // Newlines become '|', so the whole file is compared as one string, keys in this
                // order.
                Assert.Equal("LicenseAgreement=0|TempCalibration=0|DevicePath=/dev/hidraw0|", harness.Ini().Replace("\n", "|"));
            }
        }

        [Theory]
        [InlineData("TempCalibration=two")]
        [InlineData("LicenseAgreement")]
        public void AnUnreadableValueKeepsTheDefaults(string badLine)
        {
            using (Harness harness = new Harness())
            {
                // The bad line sits between two valid ones: a value that is not a number, or a key
                // with no '='. Either way the whole file returns to the defaults, including the
                // LicenseAgreement=1 written here.
                harness.WriteIni("LicenseAgreement=1", badLine, "DevicePath=" + harness.DevicePath);
                harness.Open();

                Assert.Single(harness.Messages);
                Assert.Equal("LicenseAgreement=0|TempCalibration=0|DevicePath=/dev/hidraw0|", harness.Ini().Replace("\n", "|"));
            }
        }

        [Fact]
        public void AcceptingTheLicenceKeepsTheProgramOpenAndSignsTheFile()
        {
            // With signed: false, opening the form brings up the licence dialog, and this test
            // ticks the box and presses OK there.
            using (Harness harness = new Harness(signed: false))
            {
                harness.OnDialog = dialog => AnswerLicence(dialog, true, "button1");
                harness.Open();

                Assert.Contains("license agreement", Assert.Single(harness.Messages));
                Assert.True(harness.Form.Visible);
                // The file is read only after Close, since that is when the signed value is
                // expected to be saved.
                harness.Close();
                Assert.Contains("LicenseAgreement=1", harness.Ini());
            }
        }

        /// <summary>
        /// One case ticks the box but presses Cancel, the other presses OK with the box unticked.
        /// </summary>
        [Theory]
        [InlineData(true, "button2")]
        [InlineData(false, "button1")]
        public void CancelOrAnUncheckedOkClosesTheProgramUnsigned(bool accept, string button)
        {
            using (Harness harness = new Harness(signed: false))
            {
                harness.OnDialog = dialog => AnswerLicence(dialog, accept, button);
                harness.Open();

                Assert.True(harness.Form.IsDisposed || !harness.Form.Visible);
                Assert.Contains("LicenseAgreement=0", harness.Ini());
            }
        }

        [Fact]
        public void RevokingTheLicenceInAboutClosesTheProgramAndSavesIt()
        {
            using (Harness harness = new Harness())
            {
                string status = null;
                harness.OnDialog = dialog =>
                {
                    // The status text is read before any click. Then button2 and button1 are
                    // pressed. The licence dialog that opens next is answered with an unticked OK.
                    if (dialog is About)
                    {
                        status = Harness.Field<Label>(dialog, "lblLicenseStatus").Text;
                        Press(dialog, "button2");
                        Press(dialog, "button1");
                    }
                    else
                        AnswerLicence(dialog, false, "button1");
                };
                harness.Open();
                harness.Click("aboutToolStripMenuItem");

                Assert.Equal("License agreement: signed", status);
                Assert.Contains("must be signed", Assert.Single(harness.Messages));
                Assert.True(harness.Form.IsDisposed || !harness.Form.Visible);
                Assert.Contains("LicenseAgreement=0", harness.Ini());
            }
        }

        [Fact]
        public void TheCalibrationIsClampedUsedAndSaved()
        {
            using (Harness harness = new Harness())
            {
                // The simulated device reports a temperature of 22.
                harness.StartDevice("temp=0x96", "temperature=22");
                int setting = 0;
                harness.OnDialog = dialog =>
                {
                    // The requested offset is 10.
                    Harness.Field<NumericUpDown>(dialog, "updwnCalValue").Value = 10;
                    Press(dialog, "button1");
                    setting = ((SetCalibration)dialog).CurrentSetting;
                };
                harness.Open();
                harness.Click("setTempCalibrationToolStripMenuItem");

                // 22 + 10 passes the 30 degree limit, so the offset is cut to 8.
                Assert.True(harness.Pump(() => harness.Text("lblCurrTempVal") == "30 C"));
                // CurrentSetting holds the calibrated reading of 30, not the offset.
                Assert.Equal(30, setting);
                harness.Close();
                // The stored offset is 8, which is 30 - 22.
                Assert.Contains("TempCalibration=8", harness.Ini());
            }
        }
    }
}
