using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GenericHIDSimpleDemo
{
    partial class Form1
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.cmdUpload = new System.Windows.Forms.Button();
            this.checkConnection = new System.Windows.Forms.Timer(components);
            this.lblConnectionStatus = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpTimeEnd1 = new System.Windows.Forms.DateTimePicker();
            this.dtpTimeStart1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboMotionDelay = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.rdbMotionOn = new System.Windows.Forms.RadioButton();
            this.rdbMotionOff = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDark = new System.Windows.Forms.Label();
            this.trkLightSensitivity = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblLightSensorVal = new System.Windows.Forms.Label();
            this.lblLightSensor = new System.Windows.Forms.Label();
            this.lblDarkness_2 = new System.Windows.Forms.Label();
            this.lblLight = new System.Windows.Forms.Label();
            this.cboDarkness = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cboDoorDelay = new System.Windows.Forms.ComboBox();
            this.rdbDoorOn = new System.Windows.Forms.RadioButton();
            this.rdbDoorOff = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.picConnectionStatus = new System.Windows.Forms.PictureBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblCurrTempVal = new System.Windows.Forms.Label();
            this.lblCurrTemp = new System.Windows.Forms.Label();
            this.cboTempMin = new System.Windows.Forms.ComboBox();
            this.rdbTempOn = new System.Windows.Forms.RadioButton();
            this.rdbTempOff = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.maintenanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batteryCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readClockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setTempCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblToSaveMessage = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.trkLightSensitivity).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.picConnectionStatus).BeginInit();
            this.groupBox4.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.cmdUpload.Location = new System.Drawing.Point(189, 486);
            this.cmdUpload.Name = "cmdUpload";
            this.cmdUpload.Size = new System.Drawing.Size(125, 23);
            this.cmdUpload.TabIndex = 16;
            this.cmdUpload.Text = "&Upload Configuration";
            this.cmdUpload.UseVisualStyleBackColor = true;
            this.cmdUpload.Click += new System.EventHandler(this.cmdUpload_Click);
            this.checkConnection.Enabled = true;
            this.checkConnection.Tick += new System.EventHandler(this.checkConnection_Tick);
            this.lblConnectionStatus.AutoSize = true;
            this.lblConnectionStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblConnectionStatus.Location = new System.Drawing.Point(16, 36);
            this.lblConnectionStatus.Name = "lblConnectionStatus";
            this.lblConnectionStatus.Size = new System.Drawing.Size(200, 24);
            this.lblConnectionStatus.TabIndex = 4;
            this.lblConnectionStatus.Text = "Device Not Connected";
            this.groupBox1.Controls.Add(this.dtpTimeEnd1);
            this.groupBox1.Controls.Add(this.dtpTimeStart1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(-8, 71);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(357, 67);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.dtpTimeEnd1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimeEnd1.Location = new System.Drawing.Point(268, 27);
            this.dtpTimeEnd1.Name = "dtpTimeEnd1";
            this.dtpTimeEnd1.ShowUpDown = true;
            this.dtpTimeEnd1.Size = new System.Drawing.Size(51, 20);
            this.dtpTimeEnd1.TabIndex = 2;
            this.dtpTimeStart1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimeStart1.Location = new System.Drawing.Point(169, 27);
            this.dtpTimeStart1.Name = "dtpTimeStart1";
            this.dtpTimeStart1.ShowUpDown = true;
            this.dtpTimeStart1.Size = new System.Drawing.Size(51, 20);
            this.dtpTimeStart1.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(229, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Until";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Time Active:";
            this.groupBox2.Controls.Add(this.cboMotionDelay);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.rdbMotionOn);
            this.groupBox2.Controls.Add(this.rdbMotionOff);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(-8, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(357, 90);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.cboMotionDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMotionDelay.FormattingEnabled = true;
            this.cboMotionDelay.Items.AddRange(new object[]
            {
                "Please select...",
                "15 minutes",
                "30 minutes",
                "60 minutes"
            });
            this.cboMotionDelay.Location = new System.Drawing.Point(223, 54);
            this.cboMotionDelay.Name = "cboMotionDelay";
            this.cboMotionDelay.Size = new System.Drawing.Size(99, 21);
            this.cboMotionDelay.TabIndex = 5;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(169, 57);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(37, 13);
            this.label15.TabIndex = 17;
            this.label15.Text = "Delay:";
            this.rdbMotionOn.AutoSize = true;
            this.rdbMotionOn.Location = new System.Drawing.Point(283, 25);
            this.rdbMotionOn.Name = "rdbMotionOn";
            this.rdbMotionOn.Size = new System.Drawing.Size(39, 17);
            this.rdbMotionOn.TabIndex = 4;
            this.rdbMotionOn.TabStop = true;
            this.rdbMotionOn.Text = "On";
            this.rdbMotionOn.UseVisualStyleBackColor = true;
            this.rdbMotionOn.CheckedChanged += new System.EventHandler(this.rdbMotionOn_CheckedChanged);
            this.rdbMotionOff.AutoSize = true;
            this.rdbMotionOff.Location = new System.Drawing.Point(172, 25);
            this.rdbMotionOff.Name = "rdbMotionOff";
            this.rdbMotionOff.Size = new System.Drawing.Size(39, 17);
            this.rdbMotionOff.TabIndex = 3;
            this.rdbMotionOff.TabStop = true;
            this.rdbMotionOff.Text = "Off";
            this.rdbMotionOff.UseVisualStyleBackColor = true;
            this.rdbMotionOff.CheckedChanged += new System.EventHandler(this.rdbMotionOff_CheckedChanged);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Motion Sensor:";
            this.lblDark.AutoSize = true;
            this.lblDark.Location = new System.Drawing.Point(183, 51);
            this.lblDark.Name = "lblDark";
            this.lblDark.Size = new System.Drawing.Size(30, 13);
            this.lblDark.TabIndex = 5;
            this.lblDark.Text = "Dark";
            this.trkLightSensitivity.LargeChange = 2;
            this.trkLightSensitivity.Location = new System.Drawing.Point(186, 19);
            this.trkLightSensitivity.Maximum = 9;
            this.trkLightSensitivity.Name = "trkLightSensitivity";
            this.trkLightSensitivity.Size = new System.Drawing.Size(139, 45);
            this.trkLightSensitivity.TabIndex = 12;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Light Sensor:";
            this.groupBox3.Controls.Add(this.lblLightSensorVal);
            this.groupBox3.Controls.Add(this.lblLightSensor);
            this.groupBox3.Controls.Add(this.lblDarkness_2);
            this.groupBox3.Controls.Add(this.lblLight);
            this.groupBox3.Controls.Add(this.cboDarkness);
            this.groupBox3.Controls.Add(this.lblDark);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.trkLightSensitivity);
            this.groupBox3.Location = new System.Drawing.Point(-8, 288);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(357, 98);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.lblLightSensorVal.AutoSize = true;
            this.lblLightSensorVal.Location = new System.Drawing.Point(306, 74);
            this.lblLightSensorVal.Name = "lblLightSensorVal";
            this.lblLightSensorVal.Size = new System.Drawing.Size(19, 13);
            this.lblLightSensorVal.TabIndex = 30;
            this.lblLightSensorVal.Text = "----";
            this.lblLightSensor.AutoSize = true;
            this.lblLightSensor.Location = new System.Drawing.Point(258, 74);
            this.lblLightSensor.Name = "lblLightSensor";
            this.lblLightSensor.Size = new System.Drawing.Size(50, 13);
            this.lblLightSensor.TabIndex = 29;
            this.lblLightSensor.Text = "Reading:";
            this.lblDarkness_2.AutoSize = true;
            this.lblDarkness_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.lblDarkness_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDarkness_2.Location = new System.Drawing.Point(28, 82);
            this.lblDarkness_2.Name = "lblDarkness_2";
            this.lblDarkness_2.Size = new System.Drawing.Size(157, 13);
            this.lblDarkness_2.TabIndex = 27;
            this.lblDarkness_2.Text = "(Temp will be regulated at night)";
            this.lblLight.AutoSize = true;
            this.lblLight.Location = new System.Drawing.Point(295, 51);
            this.lblLight.Name = "lblLight";
            this.lblLight.Size = new System.Drawing.Size(30, 13);
            this.lblLight.TabIndex = 13;
            this.lblLight.Text = "Light";
            this.cboDarkness.AutoSize = true;
            this.cboDarkness.Location = new System.Drawing.Point(15, 65);
            this.cboDarkness.Name = "cboDarkness";
            this.cboDarkness.Size = new System.Drawing.Size(166, 17);
            this.cboDarkness.TabIndex = 14;
            this.cboDarkness.Text = "Do not switch A/C off at night";
            this.cboDarkness.UseVisualStyleBackColor = true;
            this.cboDarkness.CheckedChanged += new System.EventHandler(this.cboDarkness_CheckedChanged);
            this.groupBox5.Controls.Add(this.button1);
            this.groupBox5.Controls.Add(this.cboDoorDelay);
            this.groupBox5.Controls.Add(this.rdbDoorOn);
            this.groupBox5.Controls.Add(this.rdbDoorOff);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Location = new System.Drawing.Point(-8, 378);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(343, 87);
            this.groupBox5.TabIndex = 9;
            this.groupBox5.TabStop = false;
            this.button1.Location = new System.Drawing.Point(44, 67);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.cboDoorDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoorDelay.FormattingEnabled = true;
            this.cboDoorDelay.Items.AddRange(new object[]
            {
                "Please select...",
                "1 Minute",
                "2 Minutes",
                "3 Minutes",
                "4 Minutes",
                "5 Minutes"
            });
            this.cboDoorDelay.Location = new System.Drawing.Point(223, 43);
            this.cboDoorDelay.Name = "cboDoorDelay";
            this.cboDoorDelay.Size = new System.Drawing.Size(99, 21);
            this.cboDoorDelay.TabIndex = 15;
            this.rdbDoorOn.AutoSize = true;
            this.rdbDoorOn.Location = new System.Drawing.Point(283, 13);
            this.rdbDoorOn.Name = "rdbDoorOn";
            this.rdbDoorOn.Size = new System.Drawing.Size(39, 17);
            this.rdbDoorOn.TabIndex = 14;
            this.rdbDoorOn.TabStop = true;
            this.rdbDoorOn.Text = "On";
            this.rdbDoorOn.UseVisualStyleBackColor = true;
            this.rdbDoorOn.CheckedChanged += new System.EventHandler(this.rdbDoorOn_CheckedChanged);
            this.rdbDoorOff.AutoSize = true;
            this.rdbDoorOff.Location = new System.Drawing.Point(172, 13);
            this.rdbDoorOff.Name = "rdbDoorOff";
            this.rdbDoorOff.Size = new System.Drawing.Size(39, 17);
            this.rdbDoorOff.TabIndex = 13;
            this.rdbDoorOff.TabStop = true;
            this.rdbDoorOff.Text = "Off";
            this.rdbDoorOff.UseVisualStyleBackColor = true;
            this.rdbDoorOff.CheckedChanged += new System.EventHandler(this.rdbDoorOff_CheckedChanged);
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(169, 46);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Delay:";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Door Switch:";
            this.picConnectionStatus.ImageLocation = "onebit_34.png";
            this.picConnectionStatus.Location = new System.Drawing.Point(277, 31);
            this.picConnectionStatus.Name = "picConnectionStatus";
            this.picConnectionStatus.Size = new System.Drawing.Size(40, 38);
            this.picConnectionStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picConnectionStatus.TabIndex = 10;
            this.picConnectionStatus.TabStop = false;
            this.groupBox4.Controls.Add(this.lblCurrTempVal);
            this.groupBox4.Controls.Add(this.lblCurrTemp);
            this.groupBox4.Controls.Add(this.cboTempMin);
            this.groupBox4.Controls.Add(this.rdbTempOn);
            this.groupBox4.Controls.Add(this.rdbTempOff);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Location = new System.Drawing.Point(-8, 205);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(343, 87);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.lblCurrTempVal.AutoSize = true;
            this.lblCurrTempVal.Location = new System.Drawing.Point(306, 67);
            this.lblCurrTempVal.Name = "lblCurrTempVal";
            this.lblCurrTempVal.Size = new System.Drawing.Size(23, 13);
            this.lblCurrTempVal.TabIndex = 29;
            this.lblCurrTempVal.Text = "-- C";
            this.lblCurrTemp.AutoSize = true;
            this.lblCurrTemp.Location = new System.Drawing.Point(258, 67);
            this.lblCurrTemp.Name = "lblCurrTemp";
            this.lblCurrTemp.Size = new System.Drawing.Size(50, 13);
            this.lblCurrTemp.TabIndex = 28;
            this.lblCurrTemp.Text = "Reading:";
            this.cboTempMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTempMin.FormattingEnabled = true;
            this.cboTempMin.Items.AddRange(new object[]
            {
                "15°C",
                "16°C",
                "17°C",
                "18°C",
                "19°C",
                "20°C",
                "21°C",
                "22°C",
                "23°C",
                "24°C",
                "25°C",
                "26°C",
                "27°C",
                "28°C",
                "29°C",
                "30°C"
            });
            this.cboTempMin.Location = new System.Drawing.Point(223, 43);
            this.cboTempMin.Name = "cboTempMin";
            this.cboTempMin.Size = new System.Drawing.Size(47, 21);
            this.cboTempMin.TabIndex = 8;
            this.rdbTempOn.AutoSize = true;
            this.rdbTempOn.Location = new System.Drawing.Point(283, 22);
            this.rdbTempOn.Name = "rdbTempOn";
            this.rdbTempOn.Size = new System.Drawing.Size(39, 17);
            this.rdbTempOn.TabIndex = 7;
            this.rdbTempOn.TabStop = true;
            this.rdbTempOn.Text = "On";
            this.rdbTempOn.UseVisualStyleBackColor = true;
            this.rdbTempOn.CheckedChanged += new System.EventHandler(this.rdbTempOn_CheckedChanged);
            this.rdbTempOff.AutoSize = true;
            this.rdbTempOff.Location = new System.Drawing.Point(172, 22);
            this.rdbTempOff.Name = "rdbTempOff";
            this.rdbTempOff.Size = new System.Drawing.Size(39, 17);
            this.rdbTempOff.TabIndex = 6;
            this.rdbTempOff.TabStop = true;
            this.rdbTempOff.Text = "Off";
            this.rdbTempOff.UseVisualStyleBackColor = true;
            this.rdbTempOff.CheckedChanged += new System.EventHandler(this.rdbTempOff_CheckedChanged);
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(41, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "Max:";
            this.label9.Visible = false;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(179, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Min:";
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(28, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "→ Temperature Control:";
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(4, 484);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(130, 13);
            this.label16.TabIndex = 13;
            this.label16.Text = "Tel: +44 (0) 20 7946 0000";
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(4, 497);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(104, 13);
            this.label17.TabIndex = 14;
            this.label17.Text = "© Northwind Controls";
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(4, 469);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(148, 13);
            this.linkLabel1.TabIndex = 16;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.northwind-controls.example";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.linkLabel2.Location = new System.Drawing.Point(4, 510);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(174, 13);
            this.linkLabel2.TabIndex = 0;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "end-user license agreement (EULA)";
            this.linkLabel2.Visible = false;
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.maintenanceToolStripMenuItem
            });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(332, 24);
            this.menuStrip1.TabIndex = 17;
            this.menuStrip1.Text = "menuStrip1";
            this.maintenanceToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.maintenanceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.batteryCheckToolStripMenuItem,
                this.readClockToolStripMenuItem,
                this.firmwareVersionToolStripMenuItem,
                this.aboutToolStripMenuItem,
                this.setTempCalibrationToolStripMenuItem
            });
            this.maintenanceToolStripMenuItem.Name = "maintenanceToolStripMenuItem";
            this.maintenanceToolStripMenuItem.Size = new System.Drawing.Size(88, 20);
            this.maintenanceToolStripMenuItem.Text = "&Maintenance";
            this.batteryCheckToolStripMenuItem.Name = "batteryCheckToolStripMenuItem";
            this.batteryCheckToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.batteryCheckToolStripMenuItem.Text = "Device &Status Check";
            this.batteryCheckToolStripMenuItem.Click += new System.EventHandler(this.batteryCheckToolStripMenuItem_Click);
            this.readClockToolStripMenuItem.Name = "readClockToolStripMenuItem";
            this.readClockToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.readClockToolStripMenuItem.Text = "Read &Clock";
            this.readClockToolStripMenuItem.Click += new System.EventHandler(this.readClockToolStripMenuItem_Click);
            this.firmwareVersionToolStripMenuItem.Name = "firmwareVersionToolStripMenuItem";
            this.firmwareVersionToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.firmwareVersionToolStripMenuItem.Text = "&Firmware Version";
            this.firmwareVersionToolStripMenuItem.Click += new System.EventHandler(this.firmwareVersionToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.aboutToolStripMenuItem.Text = "&About Air-con Monitor";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            this.setTempCalibrationToolStripMenuItem.Name = "setTempCalibrationToolStripMenuItem";
            this.setTempCalibrationToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.setTempCalibrationToolStripMenuItem.Text = "Set Temp Calibration ";
            this.setTempCalibrationToolStripMenuItem.Click += new System.EventHandler(this.setTempCalibrationToolStripMenuItem_Click);
            this.lblToSaveMessage.AutoSize = true;
            this.lblToSaveMessage.ForeColor = System.Drawing.Color.Red;
            this.lblToSaveMessage.Location = new System.Drawing.Point(197, 468);
            this.lblToSaveMessage.Name = "lblToSaveMessage";
            this.lblToSaveMessage.Size = new System.Drawing.Size(112, 13);
            this.lblToSaveMessage.TabIndex = 18;
            this.lblToSaveMessage.Text = "Click\"Upload\" to save";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(332, 516);
            base.Controls.Add(this.lblToSaveMessage);
            base.Controls.Add(this.linkLabel2);
            base.Controls.Add(this.picConnectionStatus);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.linkLabel1);
            base.Controls.Add(this.lblConnectionStatus);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.label17);
            base.Controls.Add(this.cmdUpload);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.label16);
            base.Controls.Add(this.groupBox5);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.menuStrip1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.MainMenuStrip = this.menuStrip1;
            base.MaximizeBox = false;
            base.Name = "Form1";
            this.Text = "Air-con Monitor v7.0";
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            base.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.trkLightSensitivity).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.picConnectionStatus).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private Button cmdUpload;

        private Timer checkConnection;

        private Label lblConnectionStatus;

        private GroupBox groupBox1;

        private GroupBox groupBox2;

        private GroupBox groupBox3;

        private GroupBox groupBox5;

        private Label label2;

        private Label label1;

        private Label label3;

        private Label label10;

        private Label label6;

        private Label lblDark;

        private TrackBar trkLightSensitivity;

        private RadioButton rdbDoorOn;

        private RadioButton rdbDoorOff;

        private DateTimePicker dtpTimeEnd1;

        private DateTimePicker dtpTimeStart1;

        private ComboBox cboDoorDelay;

        private PictureBox picConnectionStatus;

        private RadioButton rdbMotionOn;

        private RadioButton rdbMotionOff;

        private Label label4;

        private GroupBox groupBox4;

        private ComboBox cboTempMin;

        private RadioButton rdbTempOn;

        private RadioButton rdbTempOff;

        private Label label9;

        private Label label8;

        private Label label16;

        private Label label17;

        private LinkLabel linkLabel1;

        private LinkLabel linkLabel2;

        private ComboBox cboMotionDelay;

        private Label label15;

        private MenuStrip menuStrip1;

        private ToolStripMenuItem maintenanceToolStripMenuItem;

        private ToolStripMenuItem readClockToolStripMenuItem;

        private ToolStripMenuItem firmwareVersionToolStripMenuItem;

        private ToolStripMenuItem aboutToolStripMenuItem;

        private Label label5;

        private Button button1;

        private ToolStripMenuItem batteryCheckToolStripMenuItem;

        private Label lblLight;

        private CheckBox cboDarkness;

        private ToolStripMenuItem setTempCalibrationToolStripMenuItem;

        private IContainer components;

        private Label lblDarkness_2;

        private Label lblCurrTempVal;

        private Label lblCurrTemp;

        private Label lblLightSensorVal;

        private Label lblToSaveMessage;

        private Label lblLightSensor;
    }
}
