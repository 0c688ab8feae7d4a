/*
 * Checks Form1's configuration page against DeviceStandIn. It covers which controls each on/off
 * switch enables, that Upload stores the page on the device and hides the save prompt, and how
 * each setting is encoded into the nine configuration bytes. It also covers failure with the
 * device gone, the website link, and the battery and clock menu items. Encoded bytes are read back
 * by calling the private sendPacket with command 0x3E.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GenericHIDSimpleDemo.Tests
{
    public class PageTests
    {
        /// <summary>
        /// Matches the private sendPacket signature: report id, command and seven data bytes,
        /// returning a pointer to the reply buffer.
        /// </summary>
        unsafe delegate byte* Send(byte reportId, byte command, byte d1, byte d2, byte d3, byte d4, byte d5, byte d6, byte d7);

        /// <summary>
        /// Sets every page control; the times 07:05 and 19:59 appear in BCD as 07 05 19 59 in the
        /// expected byte strings.
        /// </summary>
        static void SetPage(Harness harness, bool on, int motionDelay, int tempMin, int light, int doorDelay)
        {
            harness.Get<DateTimePicker>("dtpTimeStart1").Value = new DateTime(2001, 10, 10, 7, 5, 0);
            harness.Get<DateTimePicker>("dtpTimeEnd1").Value = new DateTime(2001, 10, 10, 19, 59, 0);
            harness.Get<RadioButton>(on ? "rdbMotionOn" : "rdbMotionOff").Checked = true;
            harness.Get<ComboBox>("cboMotionDelay").SelectedIndex = motionDelay;
            harness.Get<RadioButton>(on ? "rdbTempOn" : "rdbTempOff").Checked = true;
            harness.Get<ComboBox>("cboTempMin").SelectedIndex = tempMin;
            harness.Get<CheckBox>("cboDarkness").Checked = on;
            harness.Get<TrackBar>("trkLightSensitivity").Value = light;
            harness.Get<RadioButton>(on ? "rdbDoorOn" : "rdbDoorOff").Checked = true;
            harness.Get<ComboBox>("cboDoorDelay").SelectedIndex = doorDelay;
        }

        static unsafe string DeviceConfiguration(Harness harness)
        {
            // DeviceStandIn answers 0x3E with its nine stored bytes from reply index 7, in the
            // order start hour, start minute, end hour, end minute, motion, temp, tempcheck, light
            // and door.
            byte* reply = harness.Method<Send>("sendPacket")(0x00, 0x3E, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00);
            // Range(7, 9) yields indexes 7 to 15, each formatted as two hex digits.
            return string.Join(" ", Enumerable.Range(7, 9).Select(i => reply[i].ToString("X2")));
        }

        [Fact]
        public void EachSwitchEnablesItsOwnControls()
        {
            using (Harness harness = new Harness())
            {
                // Every option byte is seeded without its high bit, so all switches load as Off
                // and each dependent control starts disabled.
                harness.StartDevice("motion=0x00", "temp=0x14", "light=0x03", "door=0x00");
                harness.Open();
                string[] dependents = { "cboMotionDelay", "cboTempMin", "lblCurrTemp", "lblCurrTempVal", "trkLightSensitivity", "cboDoorDelay" };
                Assert.All(dependents, name => Assert.False(harness.Get<Control>(name).Enabled));

                harness.Get<RadioButton>("rdbTempOn").PerformClick();
                Assert.True(harness.Get<Control>("cboTempMin").Enabled);
                Assert.True(harness.Get<Control>("lblCurrTemp").Enabled);
                Assert.True(harness.Get<Control>("lblCurrTempVal").Enabled);
                // The temp switch must leave the motion controls alone.
                Assert.False(harness.Get<Control>("cboMotionDelay").Enabled);
                harness.Get<RadioButton>("rdbMotionOn").PerformClick();
                harness.Get<CheckBox>("cboDarkness").Checked = true;
                harness.Get<RadioButton>("rdbDoorOn").PerformClick();
                Assert.All(dependents, name => Assert.True(harness.Get<Control>(name).Enabled));
                // Changing settings shows the save prompt; the test pumps because the prompt may
                // appear only after the clicks are processed.
                Assert.True(harness.Pump(() => harness.Get<Control>("lblToSaveMessage").Visible));

                harness.Get<RadioButton>("rdbTempOff").PerformClick();
                harness.Get<RadioButton>("rdbMotionOff").PerformClick();
                harness.Get<CheckBox>("cboDarkness").Checked = false;
                harness.Get<RadioButton>("rdbDoorOff").PerformClick();
                Assert.All(dependents, name => Assert.False(harness.Get<Control>(name).Enabled));
            }
        }

        [Fact]
        public void UploadSavesThePageOnTheDevice()
        {
            using (Harness harness = new Harness(calibration: -2))
            {
                harness.StartDevice("motion=0x00", "temp=0x14", "light=0x03", "door=0x00");
                harness.Open();
                // Switches everything on with indexes 2, 9, 7 and 4 under calibration -2; after
                // reopening, the page shows the same values, so the calibration applied on upload
                // is undone on load.
                SetPage(harness, true, 2, 9, 7, 4);
                Assert.True(harness.Pump(() => harness.Get<Control>("lblToSaveMessage").Visible));

                harness.Get<Button>("cmdUpload").PerformClick();
                Assert.Empty(harness.Messages);
                Assert.False(harness.Get<Control>("lblToSaveMessage").Visible);

                harness.Close();
                harness.Open();
                Assert.Equal("07:05-19:59 motion On 2 temp On 9 night On 7 door On 4", harness.Page());
            }
        }

        /// <summary>
        /// On sets each high bit, so motion index 3 becomes 0xBC, temp index 9 becomes 0x80 + 24 =
        /// 0x98, light 5 becomes 0x85 and door 4 becomes 0x84. With calibration -2, temp becomes
        /// 26, giving 0x9A. The Off row keeps the high bits clear, such as temp 5 + 15 = 0x14, and
        /// tempcheck stays at its default 0x1E.
        /// </summary>
        [Theory]
        [InlineData(false, 1, 5, 3, 2, 0, "07 05 19 59 0F 14 1E 03 02")]
        [InlineData(true, 3, 9, 5, 4, 0, "07 05 19 59 BC 98 1E 85 84")]
        [InlineData(true, 3, 9, 5, 4, -2, "07 05 19 59 BC 9A 1E 85 84")]
        public void UploadEncodesEachByte(bool on, int motionDelay, int tempMin, int light, int doorDelay, int calibration, string expected)
        {
            using (Harness harness = new Harness(calibration: calibration))
            {
                // With no settings DeviceStandIn starts from its defaults, which the upload
                // overwrites.
                harness.StartDevice();
                harness.Open();
                SetPage(harness, on, motionDelay, tempMin, light, doorDelay);
                harness.Get<Button>("cmdUpload").PerformClick();

                Assert.Equal(expected, DeviceConfiguration(harness));
            }
        }

        [Fact]
        public void UploadWithTheDeviceUnpluggedFailsAndKeepsThePrompt()
        {
            using (Harness harness = new Harness())
            {
                harness.StartDevice();
                harness.Open();
                // Switching door off marks the page as changed, so the prompt shows before the
                // device is removed.
                harness.Get<RadioButton>("rdbDoorOff").PerformClick();
                Assert.True(harness.Pump(() => harness.Get<Control>("lblToSaveMessage").Visible));
                harness.StopDevice();
                Assert.True(harness.Pump(() => harness.Text("lblConnectionStatus") == "Device Not Connected"));

                // With the device gone, the upload must report failure in a single message box and
                // keep the prompt visible.
                harness.Get<Button>("cmdUpload").PerformClick();
                Assert.Contains("upload failed", Assert.Single(harness.Messages));
                Assert.True(harness.Get<Control>("lblToSaveMessage").Visible);
            }
        }

        [Fact]
        public void TheWebsiteLinkOpensItsAddress()
        {
            using (Harness harness = new Harness())
            {
                string opened = Path.Combine(harness.Folder, "opened");
                string opener = Path.Combine(harness.Folder, "xdg-open");
                // A script named xdg-open, put first on PATH, writes the argument it receives into
                // the file opened, so the address is captured without starting a browser.
                File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
                Process.Start("chmod", "+x " + opener).WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", harness.Folder + ":" + path);
                try
                {
                    harness.Open();
                    LinkLabel link = harness.Get<LinkLabel>("linkLabel1");
                    // OnLinkClicked is protected, so reflection raises the link's click as a user
                    // would.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

                    // The script runs as a separate process, so the test waits until the file has
                    // content.
                    Assert.True(harness.Pump(() => File.Exists(opened) && File.ReadAllText(opened) != ""));
                    Assert.Equal("http://www.northwind-controls.example\n", File.ReadAllText(opened));
                }
                finally
                {
                    // PATH is process-wide, so it is restored even on failure to keep the script
                    // from later tests.
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [Fact]
        public void DeviceStatusCheckShowsTheBatteryLevel()
        {
            using (Harness harness = new Harness())
            {
                // battery=37 seeds the first data byte that DeviceStandIn returns for command
                // 0x42.
                harness.StartDevice("battery=37");
                harness.Open();
                harness.Click("batteryCheckToolStripMenuItem");

                Assert.Equal("Battery Level: 37%", Assert.Single(harness.Messages));
            }
        }

        [Fact]
        public void ReadClockShowsTheDevicesTime()
        {
            using (Harness harness = new Harness())
            {
                harness.StartDevice();
                harness.Open();
                harness.Click("readClockToolStripMenuItem");

                string message = Assert.Single(harness.Messages);
                Assert.StartsWith("Device Time: ", message);
                // Substring(13) skips the 13 characters of "Device Time: "; DeviceStandIn answers
                // 0x44 with its current hour, minute and second in BCD.
                DateTime shown = DateTime.ParseExact(message.Substring(13), "HH:mm:ss", null);
                // Allows up to 10 seconds between the device reading its clock and this check.
                Assert.InRange((DateTime.Now - shown).TotalSeconds, 0, 10);
            }
        }
    }
}
