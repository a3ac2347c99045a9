namespace DL_Logger
{
    using System;
    
    partial class frmSearchCOMDevices
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbCOMDev = new System.Windows.Forms.CheckedListBox();
            this.btnAddDevice = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cmbPorts = new System.Windows.Forms.ComboBox();
            this.lbCOM = new System.Windows.Forms.Label();
            this.comPort = new System.IO.Ports.SerialPort(this.components);
            this.lbBaud = new System.Windows.Forms.Label();
            this.lbParity = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.lbTimeout = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lbSlavefrom = new System.Windows.Forms.Label();
            this.txtSlaveStart = new System.Windows.Forms.TextBox();
            this.txtSlaveEnd = new System.Windows.Forms.TextBox();
            this.lbSlaveTo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbCOMDev
            // 
            this.cbCOMDev.CheckOnClick = true;
            this.cbCOMDev.FormattingEnabled = true;
            this.cbCOMDev.HorizontalScrollbar = true;
            this.cbCOMDev.Location = new System.Drawing.Point(13, 106);
            this.cbCOMDev.Margin = new System.Windows.Forms.Padding(4);
            this.cbCOMDev.Name = "cbCOMDev";
            this.cbCOMDev.Size = new System.Drawing.Size(234, 246);
            this.cbCOMDev.TabIndex = 0;
            // 
            // btnAddDevice
            // 
            this.btnAddDevice.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAddDevice.Location = new System.Drawing.Point(265, 159);
            this.btnAddDevice.Name = "btnAddDevice";
            this.btnAddDevice.Size = new System.Drawing.Size(94, 48);
            this.btnAddDevice.TabIndex = 1;
            this.btnAddDevice.Text = "Add Device";
            this.btnAddDevice.UseVisualStyleBackColor = true;
            this.btnAddDevice.Click += new System.EventHandler(this.btnAddDevice_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(265, 213);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 48);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(265, 106);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(94, 46);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cmbPorts
            // 
            this.cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPorts.FormattingEnabled = true;
            this.cmbPorts.Location = new System.Drawing.Point(102, 6);
            this.cmbPorts.Name = "cmbPorts";
            this.cmbPorts.Size = new System.Drawing.Size(85, 24);
            this.cmbPorts.TabIndex = 4;
            // 
            // lbCOM
            // 
            this.lbCOM.AutoSize = true;
            this.lbCOM.Location = new System.Drawing.Point(9, 9);
            this.lbCOM.Name = "lbCOM";
            this.lbCOM.Size = new System.Drawing.Size(71, 16);
            this.lbCOM.TabIndex = 5;
            this.lbCOM.Text = "COM Port";
            // 
            // lbBaud
            // 
            this.lbBaud.AutoSize = true;
            this.lbBaud.Location = new System.Drawing.Point(9, 42);
            this.lbBaud.Name = "lbBaud";
            this.lbBaud.Size = new System.Drawing.Size(73, 16);
            this.lbBaud.TabIndex = 6;
            this.lbBaud.Text = "Baud Rate";
            // 
            // lbParity
            // 
            this.lbParity.AutoSize = true;
            this.lbParity.Location = new System.Drawing.Point(193, 42);
            this.lbParity.Name = "lbParity";
            this.lbParity.Size = new System.Drawing.Size(44, 16);
            this.lbParity.TabIndex = 7;
            this.lbParity.Text = "Parity";
            // 
            // cmbBaud
            // 
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400"});
            this.cmbBaud.Location = new System.Drawing.Point(104, 39);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(83, 24);
            this.cmbBaud.TabIndex = 8;
            // 
            // cmbParity
            // 
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
            "NONE-1",
            "NONE-2",
            "ODD-1",
            "EVEN-1"});
            this.cmbParity.Location = new System.Drawing.Point(259, 39);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(108, 24);
            this.cmbParity.TabIndex = 9;
            // 
            // lbTimeout
            // 
            this.lbTimeout.AutoSize = true;
            this.lbTimeout.Location = new System.Drawing.Point(193, 9);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new System.Drawing.Size(60, 16);
            this.lbTimeout.TabIndex = 10;
            this.lbTimeout.Text = "Timeout";
            // 
            // txtTimeout
            // 
            this.txtTimeout.Location = new System.Drawing.Point(273, 6);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(62, 27);
            this.txtTimeout.TabIndex = 11;
            this.txtTimeout.Text = "2000";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(341, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "ms";
            // 
            // lbSlavefrom
            // 
            this.lbSlavefrom.AutoSize = true;
            this.lbSlavefrom.Location = new System.Drawing.Point(9, 75);
            this.lbSlavefrom.Name = "lbSlavefrom";
            this.lbSlavefrom.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbSlavefrom.Size = new System.Drawing.Size(122, 16);
            this.lbSlavefrom.TabIndex = 13;
            this.lbSlavefrom.Text = "Slave Address From";
            this.lbSlavefrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtSlaveStart
            // 
            this.txtSlaveStart.Location = new System.Drawing.Point(152, 72);
            this.txtSlaveStart.Name = "txtSlaveStart";
            this.txtSlaveStart.Size = new System.Drawing.Size(81, 27);
            this.txtSlaveStart.TabIndex = 14;
            this.txtSlaveStart.Text = "1";
            // 
            // txtSlaveEnd
            // 
            this.txtSlaveEnd.Location = new System.Drawing.Point(285, 72);
            this.txtSlaveEnd.Name = "txtSlaveEnd";
            this.txtSlaveEnd.Size = new System.Drawing.Size(82, 27);
            this.txtSlaveEnd.TabIndex = 15;
            this.txtSlaveEnd.Text = "247";
            // 
            // lbSlaveTo
            // 
            this.lbSlaveTo.AutoSize = true;
            this.lbSlaveTo.Location = new System.Drawing.Point(239, 75);
            this.lbSlaveTo.Name = "lbSlaveTo";
            this.lbSlaveTo.Size = new System.Drawing.Size(20, 16);
            this.lbSlaveTo.TabIndex = 16;
            this.lbSlaveTo.Text = "To";
            // 
            // frmSearchCOMDevices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 374);
            this.Controls.Add(this.lbSlaveTo);
            this.Controls.Add(this.txtSlaveEnd);
            this.Controls.Add(this.txtSlaveStart);
            this.Controls.Add(this.lbSlavefrom);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.lbTimeout);
            this.Controls.Add(this.cmbParity);
            this.Controls.Add(this.cmbBaud);
            this.Controls.Add(this.lbParity);
            this.Controls.Add(this.lbBaud);
            this.Controls.Add(this.lbCOM);
            this.Controls.Add(this.cmbPorts);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbCOMDev);
            this.Controls.Add(this.btnAddDevice);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSearchCOMDevices";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search Connection";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSearchCOMDevices_FormClosing);
            this.Load += new System.EventHandler(this.frmSearchCOMDevices_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
