namespace DL_Logger
{
    partial class frmTime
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
            components = new System.ComponentModel.Container();
            lbSysTime = new System.Windows.Forms.Label();
            labTime = new System.Windows.Forms.Label();
            lbDeviceCount = new System.Windows.Forms.Label();
            btSet = new System.Windows.Forms.Button();
            lbResult = new System.Windows.Forms.ListBox();
            timer1 = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            lbSysTime.AutoSize = true;
            lbSysTime.Location = new System.Drawing.Point(12, 15);
            lbSysTime.Name = "lbSysTime";
            lbSysTime.Text = "System Time";
            labTime.AutoSize = true;
            labTime.Location = new System.Drawing.Point(130, 15);
            labTime.Name = "labTime";
            lbDeviceCount.AutoSize = true;
            lbDeviceCount.Location = new System.Drawing.Point(12, 45);
            lbDeviceCount.Name = "lbDeviceCount";
            lbDeviceCount.Text = "Devices: ";
            btSet.Location = new System.Drawing.Point(290, 10);
            btSet.Name = "btSet";
            btSet.Size = new System.Drawing.Size(88, 32);
            btSet.TabIndex = 0;
            btSet.Text = "Set";
            btSet.UseVisualStyleBackColor = true;
            btSet.Click += new System.EventHandler(btSet_Click);
            lbResult.FormattingEnabled = true;
            lbResult.ItemHeight = 12;
            lbResult.Location = new System.Drawing.Point(12, 75);
            lbResult.Name = "lbResult";
            lbResult.Size = new System.Drawing.Size(366, 136);
            lbResult.TabIndex = 1;
            timer1.Enabled = true;
            timer1.Interval = 1000;
            timer1.Tick += new System.EventHandler(timer1_Tick);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(390, 224);
            Controls.Add(lbSysTime);
            Controls.Add(labTime);
            Controls.Add(lbDeviceCount);
            Controls.Add(btSet);
            Controls.Add(lbResult);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTime";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Set Time";
            Load += new System.EventHandler(frmTime_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label lbSysTime;
        private System.Windows.Forms.Label labTime;
        private System.Windows.Forms.Label lbDeviceCount;
        private System.Windows.Forms.Button btSet;
        private System.Windows.Forms.ListBox lbResult;
        private System.Windows.Forms.Timer timer1;
    }
}
