/*
 * Drives Form1 through Harness against the DeviceStandIn process, whose state each test seeds with
 * name=value settings, and checks what the form shows. The tests cover connecting and loading the
 * configuration page, following the device as it is unplugged and replugged, red labels for
 * out-of-range bytes, the calibrated reading, the firmware version, and the result codes of the
 * private handleReturnMessage called through a delegate.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GenericHIDSimpleDemo.Tests
{
    public class DeviceLinkTests
    {
        /// <summary>
        /// Matches the private handleReturnMessage signature so Harness.Method can bind it; the
        /// reply is passed as a raw pointer, hence unsafe.
        /// </summary>
        unsafe delegate int ReplyCheck(byte* reply, byte commandID);

        [Fact]
        public void ConnectsLoadsThePageAndFollowsTheDevice()
        {
            using (Harness harness = new Harness())
            {
                // starthour=0x07 and endminute=0x45 are BCD, so with the default endhour 0x18 the
                // page shows 07:00-18:45.
                harness.StartDevice("starthour=0x07", "endminute=0x45", "motion=0x9E", "door=0x84");
                harness.Open();

                Assert.Equal("Device Connected", harness.Text("lblConnectionStatus"));
                Assert.True(harness.Get<Control>("rdbMotionOn").Enabled);
                // As the expected strings show, a set high bit loads a switch as On: motion 0x9E
                // gives index 2 and door 0x84 gives index 4, where the defaults 0x8F and 0x83 give
                // 1 and 3 after the restart below.
                Assert.Equal("07:00-18:45 motion On 2 temp On 7 night On 5 door On 4", harness.Page());
                Assert.True(harness.Pump(() => harness.Text("lblLightSensorVal") == "Light"));
                Assert.Empty(harness.Messages);

                harness.StopDevice();
                // The disconnect reaches the form through its message loop, so the test pumps
                // until the label changes instead of checking at once.
                Assert.True(harness.Pump(() => harness.Text("lblConnectionStatus") == "Device Not Connected"));
                Assert.False(harness.Get<Control>("rdbMotionOn").Enabled);

                harness.StartDevice();
                Assert.True(harness.Pump(() => harness.Text("lblConnectionStatus") == "Device Connected"));
                Assert.True(harness.Get<Control>("rdbMotionOn").Enabled);
                // With no settings the DeviceStandIn defaults load, which shows the page is read
                // again on reconnect rather than kept from before.
                Assert.Equal("08:00-18:00 motion On 1 temp On 7 night On 5 door On 3", harness.Page());
            }
        }

        [Fact]
        public void TheOffBranchesFillThePage()
        {
            using (Harness harness = new Harness())
            {
                harness.StartDevice("motion=0x3C", "temp=0x14", "light=0x03", "door=0x02");
                harness.Open();

                Assert.Equal("08:00-18:00 motion Off 3 temp Off 5 night Off 3 door Off 2", harness.Page());
                Assert.Empty(harness.Messages);
            }
        }

        /// <summary>
        /// Each case seeds one byte outside the DeviceStandIn ValidTime or ValidSettings ranges.
        /// For example, temp=0x20 lies between 0x1E and 0x26, and tempcheck=0x09 is below 0x0A;
        /// both belong to label5.
        /// </summary>
        [Theory]
        [InlineData("label4", "motion=0x55")]
        [InlineData("label1", "starthour=0x24")]
        [InlineData("label5", "temp=0x20")]
        [InlineData("label5", "tempcheck=0x09")]
        [InlineData("label5", "temp=0x14", "tempcheck=0x09")]
        [InlineData("label3", "light=0x8A")]
        [InlineData("label6", "door=0x86")]
        public void AnInvalidByteTurnsItsLabelRed(string label, params string[] settings)
        {
            using (Harness harness = new Harness())
            {
                harness.StartDevice(settings);
                harness.Open();

                // Every other label must stay black, so a case fails if its byte also trips
                // another check.
                foreach (string each in new[] { "label1", "label3", "label4", "label5", "label6" })
                    Assert.Equal(each == label ? Color.Red : Color.Black, harness.Get<Control>(each).ForeColor);
                // Exactly one invalid-settings message box is expected.
                Assert.StartsWith("Invalid parameter settings", Assert.Single(harness.Messages));
            }
        }

        [Fact]
        public void TheReadingShowsTheCalibratedTemperatureAndDark()
        {
            // TempCalibration -2 in System.ini takes the raw reading 22 to the shown 20 C;
            // lightreading 0 shows Dark, where the default 1 shows Light.
            using (Harness harness = new Harness(calibration: -2))
            {
                harness.StartDevice("temperature=22", "lightreading=0");
                harness.Open();

                Assert.True(harness.Pump(() => harness.Text("lblCurrTempVal") == "20 C"));
                Assert.Equal("Dark", harness.Text("lblLightSensorVal"));
            }
        }

        [Fact]
        public void FirmwareVersionShowsTheDevicesVersion()
        {
            using (Harness harness = new Harness())
            {
                harness.StartDevice("major=3", "minor=2");
                harness.Open();
                harness.Click("firmwareVersionToolStripMenuItem");

                Assert.Equal("Version 3.2.", Assert.Single(harness.Messages));
            }
        }

        /// <summary>
        /// Expects 0 when byte 6 equals the given id 0x43, the error code from byte 7 when byte 6
        /// is 0xFF, and 4 for the mismatched id 0x3F.
        /// </summary>
        [Theory]
        [InlineData(0x43, 0, 0)]
        [InlineData(0xFF, 1, 1)]
        [InlineData(0xFF, 2, 2)]
        [InlineData(0xFF, 3, 3)]
        [InlineData(0xFF, 4, 4)]
        [InlineData(0x3F, 0, 4)]
        public unsafe void ReplyCodes(byte replyId, byte errorCode, int expected)
        {
            using (Harness harness = new Harness())
            {
                // Form is set without Open, so no window is shown and only the method is
                // exercised.
                harness.Form = new Form1();
                ReplyCheck handleReturnMessage = harness.Method<ReplyCheck>("handleReturnMessage");
                byte[] reply = new byte[65];
                reply[6] = replyId;
                reply[7] = errorCode;
                // fixed pins the array, so the pointer stays valid for the call.
                fixed (byte* buffer = reply)
                    Assert.Equal(expected, handleReturnMessage(buffer, 0x43));
            }
        }
    }
}
