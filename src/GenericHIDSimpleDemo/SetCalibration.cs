/*
 * A dialog form for choosing a temperature calibration offset, which is added to a current setting
 * with the sum clamped to 15 through 30. The caller passes both values to the constructor and
 * reads the public fields after the form closes. Load puts the offset into the spinner, Set writes
 * the clamped results back and closes, and Cancel closes without changing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GenericHIDSimpleDemo
{
    public class SetCalibration : Form
    {
        private Label lblTempCalibration;
        private Button button1;
        private NumericUpDown updwnCalValue;
        private Button button2;
        private IContainer components;
        private ToolTip tolCalTextToolTip;

        /// <summary>
        /// This is the offset shown in the spinner. After Set, it holds the offset adjusted so that
        /// the sum stays in range.
        /// </summary>
        public int CalibrationValue;
        /// <summary>
        /// After Set, this holds the previous setting plus the chosen offset, clamped to 15 through
        /// 30.
        /// </summary>
        public int CurrentSetting;
        public bool CalibrationConfigUpdate;

        public SetCalibration(int cal, int curr_setting)
        {

            InitializeComponent();

            CalibrationValue = cal;
            CurrentSetting = curr_setting;

            CalibrationConfigUpdate = false;

        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTempCalibration = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.updwnCalValue = new System.Windows.Forms.NumericUpDown();
            this.button2 = new System.Windows.Forms.Button();
            this.tolCalTextToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.updwnCalValue)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTempCalibration
            // 
            this.lblTempCalibration.AutoSize = true;
            this.lblTempCalibration.Location = new System.Drawing.Point(26, 28);
            this.lblTempCalibration.Name = "lblTempCalibration";
            this.lblTempCalibration.Size = new System.Drawing.Size(119, 13);
            this.lblTempCalibration.TabIndex = 0;
            this.lblTempCalibration.Text = "Temperature Calibration";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(186, 72);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Set";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // updwnCalValue
            // 
            this.updwnCalValue.Location = new System.Drawing.Point(169, 26);
            this.updwnCalValue.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            int.MinValue});
            this.updwnCalValue.Name = "updwnCalValue";
            this.updwnCalValue.Size = new System.Drawing.Size(61, 20);
            this.updwnCalValue.TabIndex = 3;
            this.tolCalTextToolTip.SetToolTip(this.updwnCalValue, "Amount to add or subtract");
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(105, 72);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // SetCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.updwnCalValue);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblTempCalibration);
            this.Name = "SetCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SetCalibration";
            this.Load += new System.EventHandler(this.SetCalibration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.updwnCalValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes sure the base form is disposed even if disposing the
                // container throws.
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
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

        private void button1_Click(object sender, EventArgs e)
        {

            int cal = (int)updwnCalValue.Value;

            CalibrationValue = cal;

            // For example, an offset of 3 with a setting of 20 gives 23, which is in range, so
            // both values are kept.
            int set_value = cal + CurrentSetting;

            CurrentSetting = set_value;


            if (set_value > 30)
            {
                // Shrinks the offset so the setting plus offset lands on 30. For example, cal 5
                // with setting 28 gives 33, so the offset becomes 2 and the setting 30.
                CalibrationValue = cal - set_value + 30;
                CurrentSetting = 30;
            }
            else if (set_value < 15)
            {
                // Grows the offset so the sum lands on 15. For example, cal -10 with setting 20
                // gives 10, so the offset becomes -5 and the setting 15.
                CalibrationValue = cal - set_value + 15;
                CurrentSetting = 15;
            }

            // Callers read this flag to tell Set from Cancel or closing the window. Only this path
            // sets it.
            CalibrationConfigUpdate = true;

            Close();

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // This leaves every public field as the constructor set it.
            Close();
        }

        private void SetCalibration_Load(object sender, EventArgs e)
        {

            // The constructor value must lie within the control's range, -100 to the default
            // maximum of 100. Otherwise setting Value throws.
            updwnCalValue.Value = CalibrationValue;

        }
    }
}
