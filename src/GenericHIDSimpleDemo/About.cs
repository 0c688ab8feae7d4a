/*
 * Shows an about dialog whose third label reports whether the license agreement is signed, using a
 * flag passed in by the caller. The View License button opens ViewLicense modally with the current
 * flag. Only if that dialog reports an update does it copy the new status into AbtLicenseStatus
 * and rewrite the label, so a caller can read AbtLicenseStatus after this dialog closes to see any
 * change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GenericHIDSimpleDemo
{
    public class About : Form
    {
        private Label lblProductName;
        private Label lblCompanyName;
        private Label lblLicenseStatus;
        private Button button1;
        private Button button2;

        public bool AbtLicenseStatus;

        public About(bool licenseStatus)
        {

            InitializeComponent();

            // InitializeComponent must run first, because ShowLicenseStatus writes to a label it
            // creates.
            AbtLicenseStatus = licenseStatus;
            ShowLicenseStatus();

        }

        private void InitializeComponent()
        {
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lblLicenseStatus = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point(26, 20);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(110, 13);
            this.lblProductName.TabIndex = 0;
            this.lblProductName.Text = "Air-con Monitor v7.0";
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(26, 40);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(104, 13);
            this.lblCompanyName.TabIndex = 1;
            this.lblCompanyName.Text = "© Northwind Controls";
            // 
            // lblLicenseStatus
            // 
            this.lblLicenseStatus.AutoSize = true;
            this.lblLicenseStatus.Location = new System.Drawing.Point(26, 60);
            this.lblLicenseStatus.Name = "lblLicenseStatus";
            this.lblLicenseStatus.Size = new System.Drawing.Size(150, 13);
            this.lblLicenseStatus.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(186, 92);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(80, 92);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "View License...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 127);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblLicenseStatus);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.lblProductName);
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Air-con Monitor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ShowLicenseStatus()
        {
            if (AbtLicenseStatus == true)
                lblLicenseStatus.Text = "License agreement: signed";
            else
                lblLicenseStatus.Text = "License agreement: not signed";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The user can read the agreement here, and revoke it by clearing the check box.
            ViewLicense licence = new ViewLicense(AbtLicenseStatus);
            licence.ShowDialog();
            if (licence.LicenseConfigUpdate == true)
            {
                AbtLicenseStatus = licence.LicenseAgreementSignedStatus;
                ShowLicenseStatus();
            }
        }
    }
}
