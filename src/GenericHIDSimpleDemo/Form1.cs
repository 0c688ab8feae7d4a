/*
 * Main window of a desktop configurator for a HID device reached through a raw device node. It
 * reads the device's settings into the form, lets the user edit them, writes them back, and polls
 * live readings. A timer tick calls connectToDevice, which opens or closes two FileStreams and
 * enables or disables the page; on the first connection fillConfigurationPage decodes the device
 * settings into the controls and UpdateGlobalVariables snapshots them. Every exchange goes through
 * sendPacket, which writes a 65-byte report and reads a 65-byte reply into the shared
 * ReceiveBuffer, and through handleReturnMessage, which checks byte 6 of the reply against the
 * expected reply id. CheckForChanges compares the controls with the snapshot to show the
 * unsaved-changes label, and cmdUpload_Click encodes the controls back into two packets, while
 * license state, temperature calibration and device path come from System.ini at load and are
 * written back on close when SystemFileRequiresUpdate is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GenericHIDSimpleDemo
{
    public partial class Form1 : Form
    {
        // System Configuration Variables
        private Boolean SystemFileRequiresUpdate = false;
        /// <summary>
        /// Mirrors the LicenseAgreement line of System.ini; Form1_Load closes the form when it is
        /// still false after the license dialog.
        /// </summary>
        private Boolean LicenseAgreement = false;
        /// <summary>
        /// False until settings have been read from the device; connectToDevice sets it on
        /// connection and clears it on disconnection, so each new connection reads the settings
        /// again.
        /// </summary>
        private Boolean loadedFlag = false;
        /// <summary>
        /// Live readings written only by GetDeviceStatus when its reply is valid; otherwise they
        /// keep the last values.
        /// </summary>
        private uint BattLevel = 0;
        private uint CurrentTemp = 0;
        private uint LightReading = 0;
        /// <summary>
        /// Raw temperature set point last decoded from the device, without the calibration offset;
        /// passed to the SetCalibration dialog.
        /// </summary>
        private int CurrentSet = 0;
        /// <summary>
        /// Offset in degrees added to device temperatures before display and subtracted from the
        /// chosen set point before upload.
        /// </summary>
        private int TempCalibration = 0;
        /// <summary>
        /// Counts timer ticks down to the next status poll; see checkConnection_Tick.
        /// </summary>
        private int SecondCounter = 0;
        /// <summary>
        /// From here to CurrentDoorSelected the fields hold a snapshot of the page as last loaded
        /// or uploaded, which CheckForChanges compares against the live controls.
        /// </summary>
        private DateTime CurrentTimeStart = new DateTime();
        private DateTime CurrentTimeEnd = new DateTime();
        private bool CurrentMotionOff = false;
        private bool CurrentMotionOn = false;
        private int CurrentMotionDelay = 0;
        private bool CurrentTempOff = false;
        private bool CurrentTempOn = false;
        private int CurrentTempSelected = 0;
        private bool CurrentNightTimeReg = false;
        private int CurrentLightValue = 0;
        private bool CurrentDoorOn = false;
        private bool CurrentDoorOff = false;
        private int CurrentDoorSelected = 0;
        /// <summary>
        /// HID raw device node of the monitor, read from System.ini. One stream writes output
        /// reports and the other reads input reports into ReceiveBuffer.
        /// </summary>
        private string DevicePath = "/dev/hidraw0";
        /// <summary>
        /// Null while disconnected. connectToDevice sets and clears both streams together, and
        /// sendPacket tests this one before using either.
        /// </summary>
        private FileStream DeviceWriteStream = null;
        private FileStream DeviceReadStream = null;
        /// <summary>
        /// One unmanaged 65-byte buffer reused by every sendPacket call; the pointer sendPacket
        /// returns points here.
        /// </summary>
        private IntPtr ReceiveBuffer = Marshal.AllocHGlobal(65);

        /// <summary>
        /// If building the controls throws, the partly built form is disposed before the exception
        /// is passed on.
        /// </summary>
        public Form1()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }



        //SEND AND RECEIVE MESSAGES TO/FROM THE DEVICE
        #region Convert and back converter

        private int bcdCalculator(sbyte convertee1, sbyte convertee2)
        {
            return (convertee1 - 51) * 16 + convertee2;
        }

        /// <summary>
        /// Packs a value from 0 to 99 as two BCD digits by adding 6 for every ten: 23 gives 2*6+23
        /// = 35 = 0x23, and 59 gives 5*6+59 = 89 = 0x59. cmdUpload_Click uses it for hours and
        /// minutes.
        /// </summary>
        private int bcdCalculatorTwoDigits(int wholeNumber)
        {
            return ((wholeNumber / 10) * 6) + wholeNumber;
        }

        /// <summary>
        /// Inverse of bcdCalculatorTwoDigits: the high nibble is the tens and the low nibble the
        /// units, so 0x23 gives 2*10+3 = 23. Nibbles above 9 are not rejected here, so
        /// fillConfigurationPage checks them before calling it.
        /// </summary>
        private int bcdReverse(byte bcdFormatChar)
        {
            int tens = bcdFormatChar >> 4;
            int units = bcdFormatChar % 0x10;

            return ((tens * 10) + units);
        }

        #endregion


        #region Handle Incoming USB

        /// <summary>
        /// Classifies a reply. It returns 0 when byte 6 equals the expected reply id, 1 to 3 when
        /// byte 6 is 0xFF and byte 7 holds that code, and 4 for anything else. The cleared buffer
        /// from sendPacket has 0 in byte 6, so it yields 4 for every reply id used in this form.
        /// </summary>
        unsafe private int handleReturnMessage(byte* returnBufferPointer, byte commandID)
        {
            byte replyId = *(returnBufferPointer + 6);
            if (commandID == replyId)
                return 0;
            else if (replyId == 0xff)
            {
                // An 0xFF reply carries its error code in byte 7; codes outside 1 to 3 fold into
                // 4.
                if (*(returnBufferPointer + 7) == 1)
                    return 1;
                else if (*(returnBufferPointer + 7) == 2)
                    return 2;
                else if (*(returnBufferPointer + 7) == 3)
                    return 3;
                else
                    return 4;
            }
            else
                return 4;
        }

        #endregion

        #region DEVICE INTER-PROCESS COMMUNICATION FUNCTIONS

        /// <summary>
        /// Sends the 65-byte report [reportId, command, d1 .. d7, 0 ...] and returns the 65-byte
        /// reply. With no device open, or when the device goes away, nothing is received and the
        /// buffer is returned cleared.
        /// </summary>
        unsafe private byte* sendPacket(byte reportId, byte command, byte d1, byte d2, byte d3, byte d4, byte d5, byte d6, byte d7)
        {
            // Reports are 65 bytes long; bytes 9 to 64 stay zero.
            byte[] outputReport = new byte[65];
            // The reportId lands in byte 0 and the command in byte 1, followed by d1 to d7 in
            // bytes 2 to 8.
            new byte[] { reportId, command, d1, d2, d3, d4, d5, d6, d7 }.CopyTo(outputReport, 0);
            byte[] inputReport = new byte[65];
            // With no open stream the zeroed inputReport is copied out unchanged, and
            // handleReturnMessage reads that as status 4.
            if (DeviceWriteStream != null)
            {
                try
                {
                    DeviceWriteStream.Write(outputReport, 0, 65);
                    DeviceWriteStream.Flush();
                    // Read may return fewer bytes than asked for, so the loop gathers up to 65
                    // bytes. A Read that returns 0 ends the loop, and the unfilled tail stays
                    // zero.
                    int received = 0;
                    int count = 1;
                    while (received < 65 && count > 0)
                    {
                        count = DeviceReadStream.Read(inputReport, received, 65 - received);
                        received += count;
                    }
                }
                catch (IOException)
                {
                    // A failed write or read discards any partial reply, so callers see only
                    // zeros.
                    inputReport = new byte[65];
                }
            }
            // Because the reply goes into the shared ReceiveBuffer, the next sendPacket call
            // replaces what the returned pointer shows; callers read the bytes they need before
            // sending again.
            Marshal.Copy(inputReport, 0, ReceiveBuffer, 65);
            return (byte*)ReceiveBuffer;
        }

        /// <summary>
        /// Opens the device while its path exists and closes it when the path is gone. The
        /// configuration page is loaded on the first connection only.
        /// </summary>
        private void connectToDevice(object sender, EventArgs e)
        {
            // Called on every timer tick, so it must do nothing when the connection state has not
            // changed.
            if (File.Exists(DevicePath))
            {
                // A non-null write stream marks the connected state; the read stream is opened and
                // closed alongside it.
                if (DeviceWriteStream == null)
                {
                    DeviceWriteStream = new FileStream(DevicePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
                    DeviceReadStream = new FileStream(DevicePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    lblConnectionStatus.Text = "Device Connected";
                    enableConfigurationPage();
                    // The disconnect branch clears loadedFlag, so after the device is unplugged
                    // and plugged back in, its settings are read again.
                    if (loadedFlag == false)
                    {
                        loadedFlag = true;
                        fillConfigurationPage();
                        // Taking the snapshot right after filling means CheckForChanges starts
                        // with no pending changes.
                        UpdateGlobalVariables();
                    }
                }
            }
            // The page is enabled only while connected, and at start; so a missing device is
            // handled once, not on every tick.
            else if (dtpTimeStart1.Enabled)
            {
                if (DeviceWriteStream != null)
                {
                    // Both streams are released and nulled so the node can be opened again when it
                    // reappears.
                    DeviceWriteStream.Dispose();
                    DeviceReadStream.Dispose();
                    DeviceWriteStream = null;
                    DeviceReadStream = null;
                }
                lblConnectionStatus.Text = "Device Not Connected";
                disableConfigurationPage();
                loadedFlag = false;
            }
        }


        private void Form1_Load(object sender, EventArgs e)
        {
            // Selects most important values
            dtpTimeStart1.CustomFormat = "HH:mm"; //Defines dtpTimeStart as time format HH:mm
            dtpTimeEnd1.CustomFormat = "HH:mm";

            cboDarkness.Checked = false;
            rdbMotionOff.Checked = true;

            rdbTempOff.Checked = true;
            rdbDoorOff.Checked = true;
            // Index 0 is 15°C in cboTempMin and "Please select..." in both delay lists;
            // fillConfigurationPage overwrites these once a device answers.
            cboTempMin.SelectedIndex = 0;
            cboDoorDelay.SelectedIndex = 0;
            cboMotionDelay.SelectedIndex = 0;
            SystemFileRequiresUpdate = false;
            loadedFlag = false;
            lblToSaveMessage.Visible = false;

            // A true result means System.ini could not be used. Setting the flag makes
            // Form1_FormClosing write the fields' initial values as a new file: license unsigned,
            // calibration 0 and device path /dev/hidraw0.
            if (ReadSystemIniFile() == true)
            {
                SystemFileRequiresUpdate = true;
                Close();
            }
            else
            {
              // The ViewLicense dialog reports whether the user changed the status; only then is
              // the status copied back and marked for saving.
              if (!(LicenseAgreement))
              {
                  MessageBox.Show("Please read and sign the license agreement before using this software");
                  ViewLicense licence = new ViewLicense(LicenseAgreement);
                  licence.ShowDialog();
                  if (licence.LicenseConfigUpdate == true)
                  {
                      SystemFileRequiresUpdate = true;
                      LicenseAgreement = licence.LicenseAgreementSignedStatus; //Match the license status in Form1 with licence from ViewLicense
                  }

                  if (LicenseAgreement == false)
                      Close();
              }

              // A counter of 0 lets the first connected tick poll status at once, and the direct
              // call connects without waiting for the first tick.
              SecondCounter = 0;
              connectToDevice(sender, e);


             }

            
            return;
        }

        /// <summary>
        /// Records the page as last loaded from or uploaded to the device. It is called after
        /// fillConfigurationPage and after a successful upload, and CheckForChanges compares
        /// against it.
        /// </summary>
        private void UpdateGlobalVariables() 
        {
            CurrentTimeStart = dtpTimeStart1.Value;
            CurrentTimeEnd = dtpTimeEnd1.Value;

            CurrentMotionOff = rdbMotionOff.Checked;
            CurrentMotionOn = rdbMotionOn.Checked;
            CurrentMotionDelay = cboMotionDelay.SelectedIndex;

            CurrentTempOff = rdbTempOff.Checked;
            CurrentTempOn = rdbTempOn.Checked;
            CurrentTempSelected = cboTempMin.SelectedIndex;
            CurrentNightTimeReg = cboDarkness.Checked;
            CurrentLightValue = trkLightSensitivity.Value;

            CurrentDoorOn = rdbDoorOn.Checked;
            CurrentDoorOff = rdbDoorOff.Checked;
            CurrentDoorSelected = cboDoorDelay.SelectedIndex;
        
        }

        /// <summary>
        /// Shows lblToSaveMessage when any control differs from the snapshot and hides it
        /// otherwise. It runs on status polls and after uploads, so the label can lag an edit until
        /// the next poll.
        /// </summary>
        private void CheckForChanges()
        {
            bool savedChangeFlag = false;
            
            //CHECK WHETHER THE DATES HAVE CHANGED
            if ((CurrentTimeStart != dtpTimeStart1.Value) || (CurrentTimeEnd != dtpTimeEnd1.Value))
            {
                savedChangeFlag = true;
            }

            //CHECK WHETHER THE MOTION SENSOR CONFIG HAS CHANGED
            if ((CurrentMotionOff != rdbMotionOff.Checked) || (CurrentMotionOn != rdbMotionOn.Checked) || (CurrentMotionDelay != cboMotionDelay.SelectedIndex))
            {
                savedChangeFlag = true;
            }

            //CHECK WHETHER THE TEMPERATURE CONFIG HAS CHANGED
            if ((CurrentTempOff != rdbTempOff.Checked) || (CurrentTempOn != rdbTempOn.Checked) || 
                (CurrentTempSelected != cboTempMin.SelectedIndex) || (CurrentNightTimeReg != cboDarkness.Checked))
            {
                savedChangeFlag = true;
            }

            //CHECK WHETHER THE LIGHT SENSITIVITY HAS CHANGED
            if (CurrentLightValue != trkLightSensitivity.Value)
            {
                savedChangeFlag = true;
            }

            //CHECK WHETHER THE DOOR SENSOR CONFIG HAS CHANGED
            if ((CurrentDoorOn != rdbDoorOn.Checked) || (CurrentDoorOff != rdbDoorOff.Checked) || (CurrentDoorSelected != cboDoorDelay.SelectedIndex) || (savedChangeFlag == true))
            {
                // Reached when the door settings differ or any earlier group set savedChangeFlag.
                lblToSaveMessage.Visible = true;
            }
            else
            {
                lblToSaveMessage.Visible = false;
            }
        }


        #region FORM FUNCTIONS

        /// <summary>
        /// System.ini is written only when something marked it for saving: a failed read at load, a
        /// license change, or a calibration change the dialog asked to save.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SystemFileRequiresUpdate == true)
            {
                UpdateSystemIniFile();
            }
              
        }

        /// <summary>
        /// Reads System.ini from the working folder. Returns false when every value was read;
        /// otherwise tells the user, keeps the defaults and returns true.
        /// </summary>
        private bool ReadSystemIniFile()
        {
            // Values go into locals first, so the fields keep their initial values unless all
            // three are read.
            bool licenseValue = false;
            int calibrationValue = 0;
            string devicePathValue = null;
            int valuesRead = 0;
            try
            {
                foreach (string line in File.ReadAllLines("System.ini"))
                {
                    // Splitting at the first '=' only lets a value contain '='. Keys must match
                    // exactly, with no spaces and no change of case.
                    string[] setting = line.Split(new char[] { '=' }, 2);
                    if (setting[0] == "LicenseAgreement")
                    {
                        // Any integer other than 1 reads as unsigned.
                        licenseValue = (int.Parse(setting[1]) == 1);
                        valuesRead++;
                    }
                    else if (setting[0] == "TempCalibration")
                    {
                        calibrationValue = int.Parse(setting[1]);
                        valuesRead++;
                    }
                    else if (setting[0] == "DevicePath")
                    {
                        // Only the path is trimmed; int.Parse already accepts spaces around a
                        // number.
                        devicePathValue = setting[1].Trim();
                        valuesRead++;
                    }
                }
            }
            catch (SystemException)
            {
                // A missing file, a known key with no '=' after it, or a number that does not
                // parse all end up here as SystemException subclasses, and each counts as a failed
                // read.
                valuesRead = 0;
            }

            // Unknown lines are ignored, but three recognised lines are needed.
            if (valuesRead != 3)
            {
                MessageBox.Show("The system file System.ini is missing or cannot be read. The default settings will be saved and the application will now close.", "System File", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return true;
            }

            LicenseAgreement = licenseValue;
            TempCalibration = calibrationValue;
            DevicePath = devicePathValue;
            return false;
        }

        /// <summary>
        /// Overwrites System.ini with the three keys in the form ReadSystemIniFile parses, so the
        /// next start reads the values held at close. Any other lines in the old file are dropped.
        /// </summary>
        private void UpdateSystemIniFile()
        {
            File.WriteAllLines("System.ini", new string[] {
                "LicenseAgreement=" + (LicenseAgreement ? 1 : 0),
                "TempCalibration=" + TempCalibration,
                "DevicePath=" + DevicePath });
        }
        #endregion

        #region Get Device Status

        /// <summary>
        /// Request 0x42 expects reply 0x43, with the battery level in byte 7, the temperature in
        /// the low seven bits of byte 8 and the light reading in byte 9. On any other reply the
        /// fields and labels keep their previous values.
        /// </summary>
        unsafe private void GetDeviceStatus()
        {
            byte* returnBufferPointer = sendPacket(0x00, 0x42, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00);
            int replyStatus = handleReturnMessage(returnBufferPointer, 0x43);
            if (replyStatus == 0)
            {
                BattLevel = *(returnBufferPointer + 7);
                // The top bit of byte 8 is masked off, so 0x96 and 0x16 both read as 22.
                CurrentTemp = (uint)(*(returnBufferPointer + 8) & 0x7F);
                LightReading = *(returnBufferPointer + 9);
                if (rdbTempOn.Checked == true)
                {
                    // The shown temperature adds the calibration offset: raw 22 with calibration
                    // -2 shows "20 C".
                    int currentTempCalibrated = TempCalibration + (int)CurrentTemp;

                    lblCurrTempVal.Text = Convert.ToString(currentTempCalibrated);
                    lblCurrTempVal.Text += " C";

                }
                else
                {
                    lblCurrTempVal.Text = "-- C";
                }

                // The light reading is shown only while night-time regulation is ticked; a reading
                // of 0 shows Dark and any other value Light.
                if (cboDarkness.Checked == false)
                {
                    lblLightSensor.Enabled = false;
                    lblLightSensorVal.Enabled = false;
                    lblLightSensorVal.Text = "----";
                }
                else
                {
                    if (LightReading == 0)
                    {
                        lblLightSensorVal.Text = "Dark";
                    }
                    else
                    {
                        lblLightSensorVal.Text = "Light";
                    }


                }              

            }
        }
        #endregion

        #region Configuration Page Functions
        /// <summary>
        /// Reads the device settings with request 0x3E and decodes reply bytes 7 to 15 into the
        /// controls: start and end times in BCD (bytes 7 to 10), then motion, temperature,
        /// temperature check, light and door (bytes 11 to 15). Each group is checked on its own. An
        /// invalid group keeps its previous control values and turns its caption red, and a single
        /// message at the end reports all invalid groups.
        /// </summary>
        unsafe private void fillConfigurationPage()
        {
            bool noInvalidConfigValues = true;       // A false result indicates that there were INVALID parameters in the device configuration
           
            byte* returnBufferPointer = sendPacket(0x00, 0x3E, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00);
            byte startHourBcd = *(returnBufferPointer + 7);
            byte startMinuteBcd = *(returnBufferPointer + 8);
            byte motionValue = *(returnBufferPointer + 11);
            byte tempValue = *(returnBufferPointer + 12);
            byte tempCheckValue = *(returnBufferPointer + 13);
            byte lightValue = *(returnBufferPointer + 14);
            byte doorValue = *(returnBufferPointer + 15);

            // Once configuration data has been loaded from system, re-set labels to black, this negates the previous invalid parameter problems
            // that may have been flagged up if a config file with illegal parameters had been loaded
            
            label1.ForeColor = System.Drawing.Color.Black; 
            label3.ForeColor = System.Drawing.Color.Black;
            label4.ForeColor = System.Drawing.Color.Black;
            label6.ForeColor = System.Drawing.Color.Black;
            label5.ForeColor = System.Drawing.Color.Black;


            //  CHECK THE RAW DATA TO SEE IF IT'S IN A VALID FORMAT
            // RAW DATA IS BCD - THE TIME IS NOT REPRESENTED IN Hex, so 0x14 in raw data is not 14hrs - you must use bcdReverse to convert from BCD to INT 

            byte endHourBcd = *(returnBufferPointer + 9);
            byte endMinuteBcd = *(returnBufferPointer + 10);

           // The bounds are compared in raw BCD, so 0x23 (23 h) is the largest hour and 0x59 (59
           // min) the largest minute that passes, and each low digit must be 0 to 9.
           if ((startHourBcd < 0x24) && (startMinuteBcd < 0x5A) && (endHourBcd < 0x24) && (endMinuteBcd < 0x5A)
               && ((startHourBcd & 0x0F) < 0x0A) && ((startMinuteBcd & 0x0F) < 0x0A) && ((endHourBcd & 0x0F) < 0x0A) && ((endMinuteBcd & 0x0F) < 0x0A))
            {
            //Time 1 Start
            DateTime startTime = new DateTime(2001, 10, 10, this.bcdReverse(startHourBcd), this.bcdReverse(startMinuteBcd), 0, 0);
                // Only hour and minute come from the device, so bytes 0x07 and 0x30 become 07:30;
                // the date part is fixed.
                dtpTimeStart1.Value = startTime;

            //Time 2 End
                DateTime endTime = new DateTime(2001, 10, 10, this.bcdReverse(endHourBcd), this.bcdReverse(endMinuteBcd), 0, 0);
                dtpTimeEnd1.Value = endTime;
            
            }
            else 
            {
                // flag the problematic RAW data and continue with other integers
                noInvalidConfigValues = false;
                label1.ForeColor = System.Drawing.Color.Red;  
            }


           // Motion Sensor Config Data

            if (motionValue == 0x80)// This means MOTION is ON checked and no delay selected
            {
                // Bit 0x80 is the on switch and the low bits are the delay in minutes (0, 15, 30
                // or 60), matching the motionDelays table in cmdUpload_Click; 0x9E, for example,
                // is on with 30 minutes.
                rdbMotionOn.Checked = true;
                cboMotionDelay.SelectedIndex = 0;
            }

            else if (motionValue == 0x8F)// This means MOTION is ON checked and 15mins selected
            {
                rdbMotionOn.Checked = true;
                cboMotionDelay.SelectedIndex = 1;
            }

            else if (motionValue == 0x9E)// This means MOTION is ON checked and 30mins selected
            {
                rdbMotionOn.Checked = true;
                cboMotionDelay.SelectedIndex = 2;
            }

            else if (motionValue == 0xBC)// This means MOTION is ON checked and 60mins selected
            {
                rdbMotionOn.Checked = true;
                cboMotionDelay.SelectedIndex = 3;
            }

            else if (motionValue == 0x00)// This means MOTION is OFF checked and no delay selected
            {
                rdbMotionOff.Checked = true;
                cboMotionDelay.SelectedIndex = 0;
            }

            else if (motionValue == 0x0F)// This means MOTION is OFF checked and 15mins selected
            {
                rdbMotionOff.Checked = true;
                cboMotionDelay.SelectedIndex = 1;
            }

            else if (motionValue == 0x1E)// This means MOTION is OFF checked and 30mins selected
            {
                rdbMotionOff.Checked = true;
                cboMotionDelay.SelectedIndex = 2;
            }

            else if (motionValue == 0x3C)// This means MOTION is OFF checked and 60mins selected
            {
                rdbMotionOff.Checked = true;
                cboMotionDelay.SelectedIndex = 3;
            }

            else
            {
                // Any other pattern is rejected rather than rounded to the nearest delay.
                noInvalidConfigValues = false;
                label4.ForeColor = System.Drawing.Color.Red; //illegal configuration values are highlighted in red
            }
           
           // Temperature configuration check on raw values 

            if (tempValue >= 0x26 && tempValue <= 0x10C)
            {
                // A value of 0x26 or more counts as temperature control on, and only its low seven
                // bits are the set point. The check byte must lie in 0x0A to 0x1E in both the on
                // and off cases.
                if (tempCheckValue >= 0x0A && tempCheckValue <= 0x1E)
                {
                    rdbTempOn.Checked = true;
                    rdbTempOff.Checked = false;   

                    //Gets the number in decimal from the HEX Data
                    CurrentSet = tempValue & 0x7F;

                    // For example, 0x94 gives CurrentSet 20, and with calibration 2 the shown 22
                    // selects index 7 (22°C). Sums above 30 or below 15 are clamped to the ends of
                    // the 15 to 30 list.
                    if (CurrentSet + TempCalibration > 30)
                    {
                        cboTempMin.SelectedIndex = 15;
                    }
                    else if (CurrentSet + TempCalibration < 15)
                    {
                        cboTempMin.SelectedIndex = 0;
                    }
                    else
                    {
                        cboTempMin.SelectedIndex = CurrentSet + TempCalibration - 15;
                    }

                }
                else
                {
                    noInvalidConfigValues = false;
                    label5.ForeColor = System.Drawing.Color.Red; //illegal configuration values are highlighted in red
                }
            }
            else if (tempValue >= 0x0A && tempValue <= 0x1E) // Temperature Values range is 0x0A - 0x1E ie 10deg - 30 deg
            {
                if (tempCheckValue >= 0x0A && tempCheckValue <= 0x1E)
                {
                    rdbTempOff.Checked = true;
                    rdbTempOn.Checked = false;
                    // When control is off, the byte is the set point itself with no calibration,
                    // so 0x14 selects index 5 (20°C); values 10 to 14 clamp to 15°C.
                    CurrentSet = tempValue;

                    if (CurrentSet > 30)
                    {
                        cboTempMin.SelectedIndex = 15;
                    }
                    else if (CurrentSet < 15)
                    {
                        cboTempMin.SelectedIndex = 0;
                    }
                    else
                    {
                        cboTempMin.SelectedIndex = CurrentSet - 15;
                    }
                }
                else
                {
                    noInvalidConfigValues = false;
                    label5.ForeColor = System.Drawing.Color.Red; //illegal configuration values are highlighted in red
                }
                
            }
            else
            {
                noInvalidConfigValues = false;
                label5.ForeColor = System.Drawing.Color.Red; //illegal configuration values are highlighted in red
            }
           
            //Light configuration check on raw values 
            
            if (lightValue >= 0x80 && lightValue < 0x8A) // Light value 128 and above represents ON (reg at night). Light sensitivity HEX range 0x80 (128) - 0x89 (137)
            {
                cboDarkness.Checked = true;
                trkLightSensitivity.Enabled = true;
                lblDark.Enabled = true;
                lblLight.Enabled = true;
                // 0x85 sets the slider to 5; the slider's range of 0 to 9 matches the low digit
                // accepted here.
                trkLightSensitivity.Value = lightValue - 0x80;
            }
                else if (lightValue < 0x0A) // Light threshold 0x00 - 0x09 with night-time regulation OFF
            {
                // The threshold stays on the slider while regulation is off, so it is uploaded
                // unchanged.
                trkLightSensitivity.Value = lightValue;
                cboDarkness.Checked = false;
                trkLightSensitivity.Enabled = false;
                lblDark.Enabled = false;
                lblLight.Enabled = false;
            }
            else
            {
                noInvalidConfigValues = false;
                label3.ForeColor = System.Drawing.Color.Red; //illegal configuration values are highlighted in red
            }

            

            // Door Sensor Config Data

            if (doorValue >= 0x80 && doorValue < 0x86) // This means DOOR switch is ON and delay is 0-5
            {
                // 0x83 is on with index 3 (3 Minutes); the off range below keeps the delay index
                // as well.
                rdbDoorOn.Checked = true;
                cboDoorDelay.SelectedIndex = doorValue - 0x80;
            }

            else if (doorValue < 0x06) // This means DOOR switch is OFF and delay is 0-5
            {
                rdbDoorOff.Checked = true;
                cboDoorDelay.SelectedIndex = doorValue;
            }
            else
            {
                noInvalidConfigValues = false;
                label6.ForeColor = System.Drawing.Color.Red; //illegal configuration values are highlighted in red
             }

            if (noInvalidConfigValues == false)
            {
                // Shown once, however many groups failed.
                MessageBox.Show("Invalid parameter settings have been found. \r\n Use the configurator to set valid settings to the parameters highlighted in RED");
            }

        }




        /// <summary>
        /// Enables every switch, and enables each dependent delay, set point or light control only
        /// when its group is switched on.
        /// </summary>
        private void enableConfigurationPage()
        {
            dtpTimeStart1.Enabled = true;
            dtpTimeEnd1.Enabled = true;
            rdbMotionOn.Enabled = true;
            rdbMotionOff.Enabled = true;

            if (rdbMotionOn.Checked == true)
            {
                cboMotionDelay.Enabled = true;
            }
 
            rdbTempOn.Enabled = true;
            rdbTempOff.Enabled = true;

            if (rdbTempOn.Checked == true)
            {
                cboTempMin.Enabled = true;
                lblCurrTemp.Enabled = true;
                lblCurrTempVal.Enabled = true;
            }

            cboDarkness.Enabled = true;
            lblDarkness_2.Enabled = true;

            if (cboDarkness.Checked == true)
            {
                trkLightSensitivity.Enabled = true;
                lblDark.Enabled = true;
                lblLight.Enabled = true;
                lblLightSensor.Enabled = true;
                lblLightSensorVal.Enabled = true;
            }

            rdbDoorOn.Enabled = true;
            rdbDoorOff.Enabled = true;

            if (rdbDoorOn.Checked == true)
            {
                cboDoorDelay.Enabled = true;
            }

            label2.Enabled = true; //label 1 is never disabled because there is no delay option
            label8.Enabled = true;
            label9.Enabled = true;
            label10.Enabled = true;
            label15.Enabled = true;
        }

        /// <summary>
        /// Greys out the editable controls and blanks the live readings. The disabled dtpTimeStart1
        /// is what connectToDevice tests, so its disconnect branch runs once per disconnection.
        /// </summary>
        private void disableConfigurationPage()
        {
            
            dtpTimeStart1.Enabled = false;
            dtpTimeEnd1.Enabled = false;
            rdbMotionOn.Enabled = false;
            rdbMotionOff.Enabled = false;

            cboMotionDelay.Enabled = false;

            rdbTempOn.Enabled = false;
            rdbTempOff.Enabled = false;

            cboTempMin.Enabled = false;
            lblCurrTemp.Enabled = false;
            lblCurrTempVal.Enabled = false;
            lblCurrTempVal.Text = "-- C";

            cboDarkness.Enabled = false;
            lblDarkness_2.Enabled = false;
            lblLightSensor.Enabled = false;
            lblLightSensorVal.Enabled = false;
            lblLightSensorVal.Text = "----";

            trkLightSensitivity.Enabled = false;

            rdbDoorOn.Enabled = false;
            rdbDoorOff.Enabled = false;

            cboDoorDelay.Enabled = false;
            label2.Enabled = false;
            lblDark.Enabled = false;
            lblLight.Enabled = false;
            label8.Enabled = false;
            label9.Enabled = false;
            label10.Enabled = false;
            label15.Enabled = false;
        }

        /// <summary>
        /// Writes the page to the device as the inverse of fillConfigurationPage: the times with
        /// 0x3A, then motion, temperature, temperature check, light and door with 0x3C.
        /// </summary>
        unsafe private void cmdUpload_Click(object sender, EventArgs e)
        {
            // Index i of cboMotionDelay maps to the delay in minutes that fillConfigurationPage
            // expects, so on with 30 minutes gives 0x80 + 0x1E = 0x9E.
            int[] motionDelays = { 0x00, 0x0F, 0x1E, 0x3C };
            byte motion = (byte)((rdbMotionOn.Checked ? 0x80 : 0x00) + motionDelays[cboMotionDelay.SelectedIndex]);
            // With control off, the set point goes out in degrees as it is: index 5 gives 20
            // (0x14).
            byte temp = (byte)(15 + cboTempMin.SelectedIndex);
            if (rdbTempOn.Checked)
            {
                // With control on, the calibration is subtracted and bit 0x80 set, the inverse of
                // the decode: index 7 (22°C) with calibration 2 gives 0x80 | 20 = 0x94.
                temp = (byte)(0x80 | (15 + cboTempMin.SelectedIndex - TempCalibration));
            }
            // Light and door use the same high-bit-plus-value layout the decode accepts:
            // regulation on with slider 5 gives 0x85, and door on with 3 Minutes gives 0x83.
            byte light = (byte)((cboDarkness.Checked ? 0x80 : 0x00) + trkLightSensitivity.Value);
            byte door = (byte)((rdbDoorOn.Checked ? 0x80 : 0x00) + cboDoorDelay.SelectedIndex);

            // The times go as BCD in d1 to d4, so 07:30 is sent as 0x07 and 0x30. The settings
            // packet follows only if this one is acknowledged with 0x3B.
            byte* returnBufferPointer = sendPacket(0x00, 0x3A,
                (byte)bcdCalculatorTwoDigits(dtpTimeStart1.Value.Hour), (byte)bcdCalculatorTwoDigits(dtpTimeStart1.Value.Minute),
                (byte)bcdCalculatorTwoDigits(dtpTimeEnd1.Value.Hour), (byte)bcdCalculatorTwoDigits(dtpTimeEnd1.Value.Minute), 0x00, 0x00, 0x00);
            int replyStatus = handleReturnMessage(returnBufferPointer, 0x3B);
            if (replyStatus == 0)
            {
                // The fixed 0x1E is the temperature check byte and lies inside the 0x0A to 0x1E
                // range that fillConfigurationPage requires.
                returnBufferPointer = sendPacket(0x00, 0x3C, motion, temp, 0x1E, light, door, 0x00, 0x00);
                replyStatus = handleReturnMessage(returnBufferPointer, 0x3D);
            }

            if (replyStatus == 0)
            {
                // Refreshing the snapshot after success hides the unsaved-changes label at once.
                UpdateGlobalVariables();
                CheckForChanges();
            }
            else if (replyStatus < 4)
            {
                // Codes 1 to 3 come from an 0xFF reply; 4 covers a wrong reply id and the cleared
                // buffer returned when no device is open.
                MessageBox.Show("The upload failed. Device error code " + replyStatus + ".", "Upload Configuration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("The upload failed. Check that the device is connected.", "Upload Configuration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion
       #endregion

        /// <summary>
        /// InitializeComponent does not set the Timer's Interval, so it runs at the WinForms
        /// default of 100 ms. The connection is checked on every tick. While connected, status is
        /// polled when the counter reaches 0, and the counter is then reloaded with 10, giving one
        /// poll every 11 ticks.
        /// </summary>
        private void checkConnection_Tick(object sender, EventArgs e)
        {
            connectToDevice(sender, e);
            if (SecondCounter == 0)
            {
                // The label text serves as the connection flag, and only connectToDevice and the
                // designer set it. While disconnected the counter runs down to 0 and stays there,
                // so a poll follows on the first connected tick.
                if (lblConnectionStatus.Text == "Device Connected")
                {
                    SecondCounter = 10;
                    GetDeviceStatus();
                    CheckForChanges();
                }
            }
            else
            {
                SecondCounter--;
            }
        }

        private void rdbMotionOff_CheckedChanged(object sender, EventArgs e)
        {
            cboMotionDelay.Enabled = false; //don't need the delay
        }

        private void rdbMotionOn_CheckedChanged(object sender, EventArgs e)
        {
            cboMotionDelay.Enabled = true; //need the delay
        }

        private void rdbDoorOff_CheckedChanged(object sender, EventArgs e)
        {
            cboDoorDelay.Enabled = false; //don't need the delay
        }

        private void rdbDoorOn_CheckedChanged(object sender, EventArgs e)
        {
            cboDoorDelay.Enabled = true; //need the delay
        }

        /// <summary>
        /// Raised on both checking and unchecking; the night-time note is hidden only when Off
        /// becomes checked.
        /// </summary>
        private void rdbTempOff_CheckedChanged(object sender, EventArgs e)
        {
            cboTempMin.Enabled = false;
            lblCurrTemp.Enabled = false;
            lblCurrTempVal.Enabled = false;

            if (rdbTempOff.Checked == true)
            {
                lblDarkness_2.Visible = false;
            }
        }

        private void rdbTempOn_CheckedChanged(object sender, EventArgs e)
        {
            // The set point and reading are enabled only when On becomes checked;
            // rdbTempOff_CheckedChanged disables them.
            if (rdbTempOn.Checked == true)
            {
                cboTempMin.Enabled = true;
                lblCurrTemp.Enabled = true;
                lblCurrTempVal.Enabled = true;
            }

            
            if (rdbTempOn.Checked == true)
            {
                lblDarkness_2.Visible = true;
            }

           
        }
        
        private void cboDarkness_CheckedChanged(object sender, EventArgs e)
        {
            // The slider, its end labels and the light reading follow the tick box.
            if (cboDarkness.Checked == false)
            {
                trkLightSensitivity.Enabled = false;
                lblDark.Enabled = false;
                lblLight.Enabled = false;
                lblLightSensor.Enabled = false;
                lblLightSensorVal.Enabled = false;
                
            }
            else
            {
                trkLightSensitivity.Enabled = true;
                lblDark.Enabled = true;
                lblLight.Enabled = true;
                lblLightSensor.Enabled = true;
                lblLightSensorVal.Enabled = true;
                
            } 
        }



        //About and Firmware Version checked here
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The About dialog may change the license status. Unsigning it closes the application
            // and marks System.ini for saving, so the unsigned state is kept for the next start.
            bool originalLicenseAgreementValue = LicenseAgreement;
            bool flag = originalLicenseAgreementValue;
            About aboutWindow = new About(originalLicenseAgreementValue);
            aboutWindow.ShowDialog();

            bool newLicenseAgreementStatus = aboutWindow.AbtLicenseStatus;

            LicenseAgreement = newLicenseAgreementStatus;

            if (newLicenseAgreementStatus != flag)
            {
                if (newLicenseAgreementStatus == false)
                {
                    MessageBox.Show("The License agreement must be signed to continue using this software. The application will now close", "License Agreement", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    SystemFileRequiresUpdate = true;
                    Close();
                }

            }

        }    
        unsafe private void firmwareVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Request 0x40 expects reply 0x41. Bytes 7 and 8 are shown in decimal, so 3 and 12
            // read "Version 3.12.", and nothing is shown when the reply is not valid.
            byte* returnBufferPointer = sendPacket(0x00, 0x40, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00);
            int replyStatus = handleReturnMessage(returnBufferPointer, 0x41);
            if (replyStatus == 0)
            {
                uint receivedMessMajor = *(returnBufferPointer + 7);
                byte receivedMessMinor = *(returnBufferPointer + 8);

                string major = Convert.ToString(receivedMessMajor);
                string minor = Convert.ToString(receivedMessMinor);
                MessageBox.Show("Version " + major + "." + minor + ".", "Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return;
        }

        private void batteryCheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lblConnectionStatus.Text == "Device Connected")
            {
                // BattLevel keeps its last value when the status request gets no valid reply, so
                // the message can show an earlier reading.
                GetDeviceStatus();
                MessageBox.Show("Battery Level: " + BattLevel + "%", "Device Status Check", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        unsafe private void readClockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Request 0x44 expects reply 0x45, with the hour, minute and second in BCD from byte 7.
            byte* returnBufferPointer = sendPacket(0x00, 0x44, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00);
            int replyStatus = handleReturnMessage(returnBufferPointer, 0x45);
            if (replyStatus == 0)
            {
                // ToString("00") pads single digits, so 0x07 becomes 7 and then "07".
                string hour = bcdReverse(*(returnBufferPointer + 7)).ToString("00");
                string minute = bcdReverse(*(returnBufferPointer + 8)).ToString("00");
                string second = bcdReverse(*(returnBufferPointer + 9)).ToString("00");

                MessageBox.Show("Device Time: " + hour + ":" + minute + ":" + second, "Read Clock", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string site = "http://www.northwind-controls.example";
            // Mono's shell execute does not hand a web address on to the desktop, so on Linux the
            // desktop's opener is called directly.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", site);
            else
                System.Diagnostics.Process.Start(site);
        }


        private void button1_Click(object sender, EventArgs e)
        {
            // Handler of button1, which the designer hides. It reads the device again and resets
            // the snapshot, as connectToDevice does on a new connection.
            fillConfigurationPage();
            UpdateGlobalVariables();
        }

        private void setTempCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives the current calibration and CurrentSet, the raw set point last
            // read from the device.
            SetCalibration setCalibration = new SetCalibration(TempCalibration, CurrentSet);
            setCalibration.ShowDialog();
            // A new value applies only while cboTempMin is enabled, and it is saved to System.ini
            // only when the dialog reports CalibrationConfigUpdate. The list index is left alone,
            // so the next upload subtracts the new offset: 22°C with calibration 3 sends 0x80 | 19
            // = 0x93.
            if (cboTempMin.Enabled == true)
            {
                int tempCalibratedValue = setCalibration.CalibrationValue;
                if (TempCalibration != tempCalibratedValue)
                {
                    TempCalibration = tempCalibratedValue;
                    if (setCalibration.CalibrationConfigUpdate == true)
                    {
                        SystemFileRequiresUpdate = true;
                    }
                }
            }
        }






    }
}
