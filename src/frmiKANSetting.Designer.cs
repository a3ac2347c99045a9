namespace DL_Logger
{
    partial class frmiKANSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lbWrite = new System.Windows.Forms.Label();
            cbWriteDevice = new System.Windows.Forms.ComboBox();
            lbDevices = new System.Windows.Forms.Label();
            nudDevices = new System.Windows.Forms.NumericUpDown();
            btOK = new System.Windows.Forms.Button();
            btCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(nudDevices)).BeginInit();
            SuspendLayout();
            lbWrite.AutoSize = true;
            lbWrite.Location = new System.Drawing.Point(12, 15);
            lbWrite.Name = "lbWrite";
            lbWrite.Text = "Write Device";
            cbWriteDevice.Items.AddRange(new object[] { "Snap7/Omron FINS" });
            cbWriteDevice.Location = new System.Drawing.Point(130, 12);
            cbWriteDevice.Name = "cbWriteDevice";
            cbWriteDevice.Size = new System.Drawing.Size(180, 20);
            cbWriteDevice.TabIndex = 0;
            lbDevices.AutoSize = true;
            lbDevices.Location = new System.Drawing.Point(12, 48);
            lbDevices.Name = "lbDevices";
            lbDevices.Text = "Device Count";
            nudDevices.Location = new System.Drawing.Point(130, 45);
            nudDevices.Minimum = 1;
            nudDevices.Name = "nudDevices";
            nudDevices.Size = new System.Drawing.Size(80, 22);
            nudDevices.TabIndex = 1;
            nudDevices.Value = 1;
            btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btOK.Location = new System.Drawing.Point(130, 85);
            btOK.Name = "btOK";
            btOK.Size = new System.Drawing.Size(88, 32);
            btOK.TabIndex = 2;
            btOK.Text = "Write";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += new System.EventHandler(btOK_Click);
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.Location = new System.Drawing.Point(222, 85);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(88, 32);
            btCancel.TabIndex = 3;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            AcceptButton = btOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btCancel;
            ClientSize = new System.Drawing.Size(325, 130);
            Controls.Add(lbWrite);
            Controls.Add(cbWriteDevice);
            Controls.Add(lbDevices);
            Controls.Add(nudDevices);
            Controls.Add(btOK);
            Controls.Add(btCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmiKANSetting";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "iKAN";
            Load += new System.EventHandler(frmiKANSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(nudDevices)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.ComboBox cbWriteDevice;
        private System.Windows.Forms.NumericUpDown nudDevices;
        public System.Windows.Forms.Label lbWrite;
        public System.Windows.Forms.Label lbDevices;
        public System.Windows.Forms.Button btOK;
        public System.Windows.Forms.Button btCancel;
    }
}
