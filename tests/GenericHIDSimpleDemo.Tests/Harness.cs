/*
 * Gives each test its own working folder and System.ini, starts and stops DeviceStandIn under
 * mono, and reaches Form1's private fields and methods through reflection. Tests call StartDevice
 * before Open so the form finds the device. They then drive the form with Pump, which runs
 * Application.DoEvents so the watcher timer and the form's events are processed on the test
 * thread. Dispose undoes the setup and fails the test if any exception reached
 * Application.ThreadException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GenericHIDSimpleDemo;
using Xunit;

namespace GenericHIDSimpleDemo.Tests
{
    // Runs Form1 as the program does, in a folder of its own with the device stand-in at the path
    // that its System.ini names. Modal dialogs are answered from a timer: message boxes are
    // recorded and closed, other dialogs go to OnDialog outside the timer's tick, so that a dialog
    // opened from there is answered too.
    public sealed class Harness : IDisposable
    {
        /// <summary>
        /// CodeBase is a file URI; LocalPath turns it into the build folder that holds
        /// DeviceStandIn.exe and to which the current directory is restored.
        /// </summary>
        static readonly string OutputFolder = Path.GetDirectoryName(new Uri(typeof(Harness).Assembly.CodeBase).LocalPath);
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A fresh GUID per harness keeps separate harnesses from sharing files or the device link.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "aircon-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// The default closes any modal form that is not a message box; a test can replace it
        /// before the dialog opens.
        /// </summary>
        public Action<Form> OnDialog = dialog => dialog.Close();
        public Form1 Form;
        readonly List<Exception> errors = new List<Exception>();
        /// <summary>
        /// Remembers handled dialogs, so a dialog still open at the next 50 ms tick is not recorded
        /// or answered twice.
        /// </summary>
        readonly HashSet<Form> answered = new HashSet<Form>();
        readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 50 };
        Process device;

        public Harness(bool signed = true, int calibration = 0)
        {
            Directory.CreateDirectory(Folder);
            // The folder holding System.ini becomes the current directory before Open; Dispose
            // moves back out before deleting it.
            Environment.CurrentDirectory = Folder;
            // With the defaults this writes LicenseAgreement=1, TempCalibration=0 and DevicePath
            // set to hidraw0 inside Folder.
            WriteIni("LicenseAgreement=" + (signed ? 1 : 0), "TempCalibration=" + calibration, "DevicePath=" + DevicePath);
            Application.ThreadException += Record;
            watcher.Tick += Answer;
            watcher.Start();
        }

        public string DevicePath { get { return Path.Combine(Folder, "hidraw0"); } }

        public void WriteIni(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Folder, "System.ini"), lines);
        }

        public string Ini()
        {
            return File.ReadAllText(Path.Combine(Folder, "System.ini"));
        }

        public void StartDevice(params string[] settings)
        {
            // The two paths are quoted so spaces survive; settings follow as bare name=value
            // words, which DeviceStandIn splits on '='.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(OutputFolder, "DeviceStandIn.exe") + "\" \"" + DevicePath + "\" " + string.Join(" ", settings));
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            device = Process.Start(start);
            // DeviceStandIn prints its line only after the link exists, so the check below does
            // not race it; if linking fails, the line is null and the assertion fails.
            device.StandardOutput.ReadLine();
            Assert.True(File.Exists(DevicePath));
        }

        public void StopDevice()
        {
            // Closing standard input ends the DeviceStandIn ReadToEnd, after which it deletes the
            // link and exits; WaitForExit makes sure the link is gone before the test goes on.
            device.StandardInput.Close();
            device.WaitForExit();
            device = null;
        }

        public Form1 Open()
        {
            Form = new Form1();
            Form.Show();
            // The condition is never true, so this always pumps the full 300 ms, giving the form
            // time to connect and load the page.
            Pump(() => false, 300);
            return Form;
        }

        public void Close()
        {
            Form.Close();
            Pump(() => false, 100);
        }

        public T Get<T>(string name)
        {
            // GetField returns null for a misspelt name, which makes GetValue throw.
            return (T)typeof(Form1).GetField(name, Private).GetValue(Form);
        }

        public T Method<T>(string method)
        {
            // T must be a delegate type whose signature matches the private method, as ReplyCheck
            // and Send do.
            return (T)(object)Delegate.CreateDelegate(typeof(T), Form, typeof(Form1).GetMethod(method, Private));
        }

        public void Click(string item)
        {
            Get<ToolStripItem>(item).PerformClick();
            Pump(() => false, 100);
        }

        public string Text(string label)
        {
            return Get<Control>(label).Text;
        }

        // The configuration page in short: "start-end", then each switch with its list index or
        // slider value, e.g. "07:00-18:45 motion On 2 temp On 7 night On 5 door On 4".
        public string Page()
        {
            string[] parts = { "motion", "rdbMotionOn", "cboMotionDelay", "temp", "rdbTempOn", "cboTempMin", "door", "rdbDoorOn", "cboDoorDelay" };
            string page = Get<DateTimePicker>("dtpTimeStart1").Value.ToString("HH:mm") + "-" + Get<DateTimePicker>("dtpTimeEnd1").Value.ToString("HH:mm");
            // Walks parts three at a time (name, radio button, combo box) and inserts the night
            // entry after temp, matching the order of the expected strings.
            for (int i = 0; i < parts.Length; i += 3)
            {
                page += " " + parts[i] + (Get<RadioButton>(parts[i + 1]).Checked ? " On " : " Off ") + Get<ComboBox>(parts[i + 2]).SelectedIndex;
                if (parts[i] == "temp")
                    page += " night" + (Get<CheckBox>("cboDarkness").Checked ? " On " : " Off ") + Get<TrackBar>("trkLightSensitivity").Value;
            }
            return page;
        }

        public static T Field<T>(Form dialog, string name)
        {
            return (T)dialog.GetType().GetField(name, Private).GetValue(dialog);
        }

        // Pumps the message loop until the condition holds or the time is up.
        public bool Pump(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                Thread.Sleep(10);
            }
            // Checks once more after the deadline, so a condition that became true during the last
            // sleep still counts.
            return condition();
        }

        void Answer(object sender, EventArgs e)
        {
            // ToList takes a snapshot, because closing a dialog changes OpenForms while it is
            // being enumerated.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!dialog.Modal || !answered.Add(dialog))
                    continue;
                FieldInfo text = dialog.GetType().GetField("msgbox_text", Private);
                // Message boxes carry a private msgbox_text field and are recorded and closed at
                // once. Any other modal form goes to OnDialog through BeginInvoke, which runs
                // after this tick returns, so a dialog that OnDialog opens is still caught by a
                // later tick.
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(dialog));
                    dialog.Close();
                }
                else
                    dialog.BeginInvoke(OnDialog, dialog);
            }
        }

        void Record(object sender, ThreadExceptionEventArgs e)
        {
            // Exceptions from the form's event handlers are collected here rather than ending the
            // pump; Dispose fails the test on them.
            errors.Add(e.Exception);
        }

        public void Dispose()
        {
            // Closes the form first, while the timer still answers any dialog that closing raises.
            if (Form != null && !Form.IsDisposed)
                Close();
            watcher.Dispose();
            Application.ThreadException -= Record;
            if (device != null)
                StopDevice();
            Environment.CurrentDirectory = OutputFolder;
            Directory.Delete(Folder, true);
            // Asserted last, so cleanup completes before a recorded exception fails the test.
            Assert.Empty(errors);
        }
    }
}
