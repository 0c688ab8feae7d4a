/*
 * Shows the license text read-only, with an accept check box preset from the caller's signed flag.
 * The caller reads LicenseAgreementSignedStatus and LicenseConfigUpdate after ShowDialog returns.
 * LicenseConfigUpdate starts false, so a caller such as About can tell a confirmed choice from a
 * dismissed dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GenericHIDSimpleDemo
{
    public class ViewLicense : Form
    {
        private TextBox txtLicenseText;
        private CheckBox chkAccept;
        private Button button1;
        private Button button2;

        public bool LicenseAgreementSignedStatus;
        public bool LicenseConfigUpdate;

        public ViewLicense(bool signed)
        {

            InitializeComponent();

            // Holds the incoming value, so a caller that reads it after Cancel still sees the
            // unchanged status.
            LicenseAgreementSignedStatus = signed;
            chkAccept.Checked = signed;

            LicenseConfigUpdate = false;

        }

        private void InitializeComponent()
        {
            this.txtLicenseText = new System.Windows.Forms.TextBox();
            this.chkAccept = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtLicenseText
            // 
            this.txtLicenseText.Location = new System.Drawing.Point(12, 12);
            this.txtLicenseText.Multiline = true;
            this.txtLicenseText.Name = "txtLicenseText";
            this.txtLicenseText.ReadOnly = true;
            this.txtLicenseText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLicenseText.Size = new System.Drawing.Size(360, 150);
            this.txtLicenseText.TabIndex = 0;
            this.txtLicenseText.Text = "END-USER LICENSE AGREEMENT\r\n\r\n" +
                "This software is licensed, not sold, for use with the Air-con Monitor. You may install " +
                "and use it to configure the monitors that you own. You may not sell, rent or lend it, " +
                "nor modify or reverse engineer it.\r\n\r\n" +
                "The software is provided \"as is\", without warranty of any kind. Northwind Controls " +
                "is not liable for any damage that arises from its use.";
            // 
            // chkAccept
            // 
            this.chkAccept.AutoSize = true;
            this.chkAccept.Location = new System.Drawing.Point(12, 172);
            this.chkAccept.Name = "chkAccept";
            this.chkAccept.Size = new System.Drawing.Size(236, 17);
            this.chkAccept.TabIndex = 1;
            this.chkAccept.Text = "I accept the terms of the license agreement";
            this.chkAccept.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(297, 200);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(216, 200);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ViewLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 235);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.chkAccept);
            this.Controls.Add(this.txtLicenseText);
            this.Name = "ViewLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License Agreement";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only OK reports the check box as the new status; Cancel or closing the window
            // leaves LicenseConfigUpdate false.
            LicenseAgreementSignedStatus = chkAccept.Checked;
            LicenseConfigUpdate = true;

            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
