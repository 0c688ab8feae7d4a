using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GenericHIDSimpleDemo.Tests
{
    public class DeviceLinkTests
    {
        [Fact]
        public void ConnectsLoadsThePageAndFollowsTheDevice()
        {
            using (Harness harness = new Harness())
            {
                harness.StartDevice("starthour=0x07", "endminute=0x45", "motion=0x9E", "door=0x84");
                harness.Open();

                Assert.Equal("Device Connected", harness.Text("lblConnectionStatus"));
                Assert.True(harness.Get<Control>("rdbMotionOn").Enabled);
                Assert.Equal("07:00", harness.Get<DateTimePicker>("dtpTimeStart1").Value.ToString("HH:mm"));
                Assert.Equal("18:45", harness.Get<DateTimePicker>("dtpTimeEnd1").Value.ToString("HH:mm"));
                Assert.True(harness.Get<RadioButton>("rdbMotionOn").Checked);
                Assert.Equal(2, harness.Get<ComboBox>("cboMotionDelay").SelectedIndex);
                Assert.Equal(4, harness.Get<ComboBox>("cboDoorDelay").SelectedIndex);
                Assert.Empty(harness.Messages);

                harness.StopDevice();
                Assert.True(harness.Pump(() => harness.Text("lblConnectionStatus") == "Device Not Connected"));
                Assert.False(harness.Get<Control>("rdbMotionOn").Enabled);

                harness.StartDevice();
                Assert.True(harness.Pump(() => harness.Text("lblConnectionStatus") == "Device Connected"));
                Assert.True(harness.Get<Control>("rdbMotionOn").Enabled);
                Assert.Equal(1, harness.Get<ComboBox>("cboMotionDelay").SelectedIndex);
            }
        }
    }
}
