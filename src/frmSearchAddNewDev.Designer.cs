namespace DL_Logger
{
    partial class frmSearchAddNewDev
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
            this.lbIPaddr = new System.Windows.Forms.Label();
            this.lbMAC = new System.Windows.Forms.Label();
            this.txtMAC1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMAC2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMAC3 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMAC4 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMAC5 = new System.Windows.Forms.TextBox();
            this.txtMAC6 = new System.Windows.Forms.TextBox();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.txtMask = new System.Windows.Forms.TextBox();
            this.lbMask = new System.Windows.Forms.Label();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.lbGate = new System.Windows.Forms.Label();
            this.txtAlias = new System.Windows.Forms.TextBox();
            this.lbAlias = new System.Windows.Forms.Label();
            this.txtDescribe = new System.Windows.Forms.TextBox();
            this.lbDes = new System.Windows.Forms.Label();
            this.lbGroup = new System.Windows.Forms.Label();
            this.cbBGroup = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtTCPPort = new System.Windows.Forms.TextBox();
            this.txtSlaveID_TCP = new System.Windows.Forms.TextBox();
            this.lbTCPPort = new System.Windows.Forms.Label();
            this.lbSlaveID_TCP = new System.Windows.Forms.Label();
            this.cbBType = new System.Windows.Forms.ComboBox();
            this.lbModuleType = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cbProtocol = new System.Windows.Forms.ComboBox();
            this.laProtocol = new System.Windows.Forms.Label();
            this.txtDesCOM = new System.Windows.Forms.TextBox();
            this.lbDesCOM = new System.Windows.Forms.Label();
            this.cbBTypeCOM = new System.Windows.Forms.ComboBox();
            this.lbModuleTypeCOM = new System.Windows.Forms.Label();
            this.cbBGroupCOM = new System.Windows.Forms.ComboBox();
            this.lbGroupCOM = new System.Windows.Forms.Label();
            this.txtSlaveID = new System.Windows.Forms.TextBox();
            this.lbSlaveID = new System.Windows.Forms.Label();
            this.cbBParity = new System.Windows.Forms.ComboBox();
            this.cbBDataBit = new System.Windows.Forms.ComboBox();
            this.cbBBaudRate = new System.Windows.Forms.ComboBox();
            this.cbBCOM = new System.Windows.Forms.ComboBox();
            this.lbCOM = new System.Windows.Forms.Label();
            this.lbParity = new System.Windows.Forms.Label();
            this.cbBStopBit = new System.Windows.Forms.ComboBox();
            this.lbStopbit = new System.Windows.Forms.Label();
            this.lbDatabit = new System.Windows.Forms.Label();
            this.lbBaud = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbIPaddr
            // 
            this.lbIPaddr.AutoSize = true;
            this.lbIPaddr.Location = new System.Drawing.Point(19, 50);
            this.lbIPaddr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbIPaddr.Name = "lbIPaddr";
            this.lbIPaddr.Size = new System.Drawing.Size(84, 16);
            this.lbIPaddr.TabIndex = 0;
            this.lbIPaddr.Text = "IP Address:";
            // 
            // lbMAC
            // 
            this.lbMAC.AutoSize = true;
            this.lbMAC.Location = new System.Drawing.Point(19, 164);
            this.lbMAC.Name = "lbMAC";
            this.lbMAC.Size = new System.Drawing.Size(97, 16);
            this.lbMAC.TabIndex = 1;
            this.lbMAC.Text = "MAC Address:";
            // 
            // txtMAC1
            // 
            this.txtMAC1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMAC1.Location = new System.Drawing.Point(150, 162);
            this.txtMAC1.MaxLength = 2;
            this.txtMAC1.Name = "txtMAC1";
            this.txtMAC1.Size = new System.Drawing.Size(38, 27);
            this.txtMAC1.TabIndex = 4;
            this.txtMAC1.TextChanged += new System.EventHandler(this.txtMAC1_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(196, 165);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = ":";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(260, 165);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = ":";
            // 
            // txtMAC2
            // 
            this.txtMAC2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMAC2.Location = new System.Drawing.Point(215, 162);
            this.txtMAC2.MaxLength = 2;
            this.txtMAC2.Name = "txtMAC2";
            this.txtMAC2.Size = new System.Drawing.Size(38, 27);
            this.txtMAC2.TabIndex = 5;
            this.txtMAC2.TextChanged += new System.EventHandler(this.txtMAC2_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(324, 165);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(12, 16);
            this.label5.TabIndex = 7;
            this.label5.Text = ":";
            // 
            // txtMAC3
            // 
            this.txtMAC3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMAC3.Location = new System.Drawing.Point(279, 162);
            this.txtMAC3.MaxLength = 2;
            this.txtMAC3.Name = "txtMAC3";
            this.txtMAC3.Size = new System.Drawing.Size(38, 27);
            this.txtMAC3.TabIndex = 6;
            this.txtMAC3.TextChanged += new System.EventHandler(this.txtMAC3_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(388, 165);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(12, 16);
            this.label6.TabIndex = 9;
            this.label6.Text = ":";
            // 
            // txtMAC4
            // 
            this.txtMAC4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMAC4.Location = new System.Drawing.Point(343, 162);
            this.txtMAC4.MaxLength = 2;
            this.txtMAC4.Name = "txtMAC4";
            this.txtMAC4.Size = new System.Drawing.Size(38, 27);
            this.txtMAC4.TabIndex = 7;
            this.txtMAC4.TextChanged += new System.EventHandler(this.txtMAC4_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(452, 165);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(12, 16);
            this.label7.TabIndex = 11;
            this.label7.Text = ":";
            // 
            // txtMAC5
            // 
            this.txtMAC5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMAC5.Location = new System.Drawing.Point(407, 162);
            this.txtMAC5.MaxLength = 2;
            this.txtMAC5.Name = "txtMAC5";
            this.txtMAC5.Size = new System.Drawing.Size(38, 27);
            this.txtMAC5.TabIndex = 8;
            this.txtMAC5.TextChanged += new System.EventHandler(this.txtMAC5_TextChanged);
            // 
            // txtMAC6
            // 
            this.txtMAC6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMAC6.Location = new System.Drawing.Point(471, 162);
            this.txtMAC6.MaxLength = 2;
            this.txtMAC6.Name = "txtMAC6";
            this.txtMAC6.Size = new System.Drawing.Size(38, 27);
            this.txtMAC6.TabIndex = 9;
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(150, 45);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(230, 27);
            this.txtIP.TabIndex = 1;
            // 
            // txtMask
            // 
            this.txtMask.Location = new System.Drawing.Point(150, 84);
            this.txtMask.Name = "txtMask";
            this.txtMask.Size = new System.Drawing.Size(230, 27);
            this.txtMask.TabIndex = 2;
            // 
            // lbMask
            // 
            this.lbMask.AutoSize = true;
            this.lbMask.Location = new System.Drawing.Point(19, 88);
            this.lbMask.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMask.Name = "lbMask";
            this.lbMask.Size = new System.Drawing.Size(50, 16);
            this.lbMask.TabIndex = 14;
            this.lbMask.Text = "Mask:";
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(150, 123);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(230, 27);
            this.txtGateway.TabIndex = 3;
            // 
            // lbGate
            // 
            this.lbGate.AutoSize = true;
            this.lbGate.Location = new System.Drawing.Point(19, 126);
            this.lbGate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbGate.Name = "lbGate";
            this.lbGate.Size = new System.Drawing.Size(71, 16);
            this.lbGate.TabIndex = 16;
            this.lbGate.Text = "Gateway:";
            // 
            // txtAlias
            // 
            this.txtAlias.Location = new System.Drawing.Point(149, 279);
            this.txtAlias.Name = "txtAlias";
            this.txtAlias.Size = new System.Drawing.Size(230, 27);
            this.txtAlias.TabIndex = 10;
            // 
            // lbAlias
            // 
            this.lbAlias.AutoSize = true;
            this.lbAlias.Location = new System.Drawing.Point(18, 278);
            this.lbAlias.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbAlias.Name = "lbAlias";
            this.lbAlias.Size = new System.Drawing.Size(48, 16);
            this.lbAlias.TabIndex = 18;
            this.lbAlias.Text = "Alias:";
            // 
            // txtDescribe
            // 
            this.txtDescribe.Location = new System.Drawing.Point(149, 318);
            this.txtDescribe.Name = "txtDescribe";
            this.txtDescribe.Size = new System.Drawing.Size(230, 27);
            this.txtDescribe.TabIndex = 11;
            // 
            // lbDes
            // 
            this.lbDes.AutoSize = true;
            this.lbDes.Location = new System.Drawing.Point(18, 316);
            this.lbDes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDes.Name = "lbDes";
            this.lbDes.Size = new System.Drawing.Size(80, 16);
            this.lbDes.TabIndex = 20;
            this.lbDes.Text = "Description:";
            // 
            // lbGroup
            // 
            this.lbGroup.AutoSize = true;
            this.lbGroup.Location = new System.Drawing.Point(18, 354);
            this.lbGroup.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbGroup.Name = "lbGroup";
            this.lbGroup.Size = new System.Drawing.Size(56, 16);
            this.lbGroup.TabIndex = 24;
            this.lbGroup.Text = "Group:";
            // 
            // cbBGroup
            // 
            this.cbBGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBGroup.FormattingEnabled = true;
            this.cbBGroup.Location = new System.Drawing.Point(149, 357);
            this.cbBGroup.Name = "cbBGroup";
            this.cbBGroup.Size = new System.Drawing.Size(230, 24);
            this.cbBGroup.TabIndex = 13;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(136, 450);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(109, 34);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(281, 450);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 34);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(542, 432);
            this.tabControl1.TabIndex = 26;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtTCPPort);
            this.tabPage1.Controls.Add(this.txtSlaveID_TCP);
            this.tabPage1.Controls.Add(this.lbTCPPort);
            this.tabPage1.Controls.Add(this.lbSlaveID_TCP);
            this.tabPage1.Controls.Add(this.cbBType);
            this.tabPage1.Controls.Add(this.lbModuleType);
            this.tabPage1.Controls.Add(this.lbIPaddr);
            this.tabPage1.Controls.Add(this.lbMAC);
            this.tabPage1.Controls.Add(this.cbBGroup);
            this.tabPage1.Controls.Add(this.txtMAC1);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.lbGroup);
            this.tabPage1.Controls.Add(this.txtMAC2);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtDescribe);
            this.tabPage1.Controls.Add(this.txtMAC3);
            this.tabPage1.Controls.Add(this.lbDes);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtAlias);
            this.tabPage1.Controls.Add(this.txtMAC4);
            this.tabPage1.Controls.Add(this.lbAlias);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtGateway);
            this.tabPage1.Controls.Add(this.txtMAC5);
            this.tabPage1.Controls.Add(this.lbGate);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtMask);
            this.tabPage1.Controls.Add(this.txtMAC6);
            this.tabPage1.Controls.Add(this.lbMask);
            this.tabPage1.Controls.Add(this.txtIP);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(534, 402);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Ethernet";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtTCPPort
            // 
            this.txtTCPPort.Location = new System.Drawing.Point(150, 240);
            this.txtTCPPort.Name = "txtTCPPort";
            this.txtTCPPort.Size = new System.Drawing.Size(230, 27);
            this.txtTCPPort.TabIndex = 32;
            this.txtTCPPort.Text = "502";
            // 
            // txtSlaveID_TCP
            // 
            this.txtSlaveID_TCP.Enabled = false;
            this.txtSlaveID_TCP.Location = new System.Drawing.Point(150, 201);
            this.txtSlaveID_TCP.Name = "txtSlaveID_TCP";
            this.txtSlaveID_TCP.Size = new System.Drawing.Size(230, 27);
            this.txtSlaveID_TCP.TabIndex = 31;
            this.txtSlaveID_TCP.Text = "1";
            // 
            // lbTCPPort
            // 
            this.lbTCPPort.AutoSize = true;
            this.lbTCPPort.Location = new System.Drawing.Point(19, 240);
            this.lbTCPPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTCPPort.Name = "lbTCPPort";
            this.lbTCPPort.Size = new System.Drawing.Size(72, 16);
            this.lbTCPPort.TabIndex = 30;
            this.lbTCPPort.Text = "Base Port:";
            // 
            // lbSlaveID_TCP
            // 
            this.lbSlaveID_TCP.AutoSize = true;
            this.lbSlaveID_TCP.Location = new System.Drawing.Point(19, 202);
            this.lbSlaveID_TCP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSlaveID_TCP.Name = "lbSlaveID_TCP";
            this.lbSlaveID_TCP.Size = new System.Drawing.Size(62, 16);
            this.lbSlaveID_TCP.TabIndex = 28;
            this.lbSlaveID_TCP.Text = "Device ID:";
            // 
            // cbBType
            // 
            this.cbBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBType.FormattingEnabled = true;
            this.cbBType.Location = new System.Drawing.Point(150, 9);
            this.cbBType.Name = "cbBType";
            this.cbBType.Size = new System.Drawing.Size(230, 24);
            this.cbBType.TabIndex = 25;
            this.cbBType.SelectedIndexChanged += new System.EventHandler(this.cbBType_SelectedIndexChanged);
            // 
            // lbModuleType
            // 
            this.lbModuleType.AutoSize = true;
            this.lbModuleType.Location = new System.Drawing.Point(18, 12);
            this.lbModuleType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbModuleType.Name = "lbModuleType";
            this.lbModuleType.Size = new System.Drawing.Size(100, 16);
            this.lbModuleType.TabIndex = 26;
            this.lbModuleType.Text = "Module Type:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbProtocol);
            this.tabPage2.Controls.Add(this.laProtocol);
            this.tabPage2.Controls.Add(this.txtDesCOM);
            this.tabPage2.Controls.Add(this.lbDesCOM);
            this.tabPage2.Controls.Add(this.cbBTypeCOM);
            this.tabPage2.Controls.Add(this.lbModuleTypeCOM);
            this.tabPage2.Controls.Add(this.cbBGroupCOM);
            this.tabPage2.Controls.Add(this.lbGroupCOM);
            this.tabPage2.Controls.Add(this.txtSlaveID);
            this.tabPage2.Controls.Add(this.lbSlaveID);
            this.tabPage2.Controls.Add(this.cbBParity);
            this.tabPage2.Controls.Add(this.cbBDataBit);
            this.tabPage2.Controls.Add(this.cbBBaudRate);
            this.tabPage2.Controls.Add(this.cbBCOM);
            this.tabPage2.Controls.Add(this.lbCOM);
            this.tabPage2.Controls.Add(this.lbParity);
            this.tabPage2.Controls.Add(this.cbBStopBit);
            this.tabPage2.Controls.Add(this.lbStopbit);
            this.tabPage2.Controls.Add(this.lbDatabit);
            this.tabPage2.Controls.Add(this.lbBaud);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(534, 402);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Serial";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cbProtocol
            // 
            this.cbProtocol.BackColor = System.Drawing.SystemColors.Window;
            this.cbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProtocol.FormattingEnabled = true;
            this.cbProtocol.Location = new System.Drawing.Point(178, 364);
            this.cbProtocol.Name = "cbProtocol";
            this.cbProtocol.Size = new System.Drawing.Size(230, 24);
            this.cbProtocol.TabIndex = 62;
            // 
            // laProtocol
            // 
            this.laProtocol.AutoSize = true;
            this.laProtocol.Location = new System.Drawing.Point(20, 368);
            this.laProtocol.Name = "laProtocol";
            this.laProtocol.Size = new System.Drawing.Size(68, 16);
            this.laProtocol.TabIndex = 61;
            this.laProtocol.Text = "Protocol:";
            // 
            // txtDesCOM
            // 
            this.txtDesCOM.Location = new System.Drawing.Point(178, 285);
            this.txtDesCOM.Name = "txtDesCOM";
            this.txtDesCOM.Size = new System.Drawing.Size(230, 27);
            this.txtDesCOM.TabIndex = 59;
            // 
            // lbDesCOM
            // 
            this.lbDesCOM.AutoSize = true;
            this.lbDesCOM.Location = new System.Drawing.Point(19, 288);
            this.lbDesCOM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDesCOM.Name = "lbDesCOM";
            this.lbDesCOM.Size = new System.Drawing.Size(80, 16);
            this.lbDesCOM.TabIndex = 60;
            this.lbDesCOM.Text = "Description:";
            // 
            // cbBTypeCOM
            // 
            this.cbBTypeCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBTypeCOM.FormattingEnabled = true;
            this.cbBTypeCOM.Location = new System.Drawing.Point(178, 11);
            this.cbBTypeCOM.Name = "cbBTypeCOM";
            this.cbBTypeCOM.Size = new System.Drawing.Size(230, 24);
            this.cbBTypeCOM.TabIndex = 57;
            // 
            // lbModuleTypeCOM
            // 
            this.lbModuleTypeCOM.AutoSize = true;
            this.lbModuleTypeCOM.Location = new System.Drawing.Point(19, 14);
            this.lbModuleTypeCOM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbModuleTypeCOM.Name = "lbModuleTypeCOM";
            this.lbModuleTypeCOM.Size = new System.Drawing.Size(100, 16);
            this.lbModuleTypeCOM.TabIndex = 58;
            this.lbModuleTypeCOM.Text = "Module Type:";
            // 
            // cbBGroupCOM
            // 
            this.cbBGroupCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBGroupCOM.FormattingEnabled = true;
            this.cbBGroupCOM.Location = new System.Drawing.Point(178, 330);
            this.cbBGroupCOM.Name = "cbBGroupCOM";
            this.cbBGroupCOM.Size = new System.Drawing.Size(230, 24);
            this.cbBGroupCOM.TabIndex = 55;
            // 
            // lbGroupCOM
            // 
            this.lbGroupCOM.AutoSize = true;
            this.lbGroupCOM.Location = new System.Drawing.Point(19, 333);
            this.lbGroupCOM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbGroupCOM.Name = "lbGroupCOM";
            this.lbGroupCOM.Size = new System.Drawing.Size(56, 16);
            this.lbGroupCOM.TabIndex = 56;
            this.lbGroupCOM.Text = "Group:";
            // 
            // txtSlaveID
            // 
            this.txtSlaveID.Location = new System.Drawing.Point(178, 245);
            this.txtSlaveID.Name = "txtSlaveID";
            this.txtSlaveID.Size = new System.Drawing.Size(230, 27);
            this.txtSlaveID.TabIndex = 54;
            // 
            // lbSlaveID
            // 
            this.lbSlaveID.AutoSize = true;
            this.lbSlaveID.Location = new System.Drawing.Point(19, 248);
            this.lbSlaveID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSlaveID.Name = "lbSlaveID";
            this.lbSlaveID.Size = new System.Drawing.Size(70, 16);
            this.lbSlaveID.TabIndex = 53;
            this.lbSlaveID.Text = "Slave ID:";
            // 
            // cbBParity
            // 
            this.cbBParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBParity.FormattingEnabled = true;
            this.cbBParity.Location = new System.Drawing.Point(178, 165);
            this.cbBParity.Name = "cbBParity";
            this.cbBParity.Size = new System.Drawing.Size(230, 24);
            this.cbBParity.TabIndex = 52;
            // 
            // cbBDataBit
            // 
            this.cbBDataBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBDataBit.FormattingEnabled = true;
            this.cbBDataBit.Location = new System.Drawing.Point(178, 125);
            this.cbBDataBit.Name = "cbBDataBit";
            this.cbBDataBit.Size = new System.Drawing.Size(230, 24);
            this.cbBDataBit.TabIndex = 51;
            // 
            // cbBBaudRate
            // 
            this.cbBBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBBaudRate.FormattingEnabled = true;
            this.cbBBaudRate.Location = new System.Drawing.Point(178, 85);
            this.cbBBaudRate.Name = "cbBBaudRate";
            this.cbBBaudRate.Size = new System.Drawing.Size(230, 24);
            this.cbBBaudRate.TabIndex = 50;
            // 
            // cbBCOM
            // 
            this.cbBCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBCOM.FormattingEnabled = true;
            this.cbBCOM.Location = new System.Drawing.Point(178, 48);
            this.cbBCOM.Name = "cbBCOM";
            this.cbBCOM.Size = new System.Drawing.Size(230, 24);
            this.cbBCOM.TabIndex = 49;
            // 
            // lbCOM
            // 
            this.lbCOM.AutoSize = true;
            this.lbCOM.Location = new System.Drawing.Point(19, 51);
            this.lbCOM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCOM.Name = "lbCOM";
            this.lbCOM.Size = new System.Drawing.Size(79, 16);
            this.lbCOM.TabIndex = 25;
            this.lbCOM.Text = "COM Port:";
            // 
            // lbParity
            // 
            this.lbParity.AutoSize = true;
            this.lbParity.Location = new System.Drawing.Point(19, 168);
            this.lbParity.Name = "lbParity";
            this.lbParity.Size = new System.Drawing.Size(52, 16);
            this.lbParity.TabIndex = 27;
            this.lbParity.Text = "Parity:";
            // 
            // cbBStopBit
            // 
            this.cbBStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBStopBit.FormattingEnabled = true;
            this.cbBStopBit.Location = new System.Drawing.Point(178, 205);
            this.cbBStopBit.Name = "cbBStopBit";
            this.cbBStopBit.Size = new System.Drawing.Size(230, 24);
            this.cbBStopBit.TabIndex = 43;
            // 
            // lbStopbit
            // 
            this.lbStopbit.AutoSize = true;
            this.lbStopbit.Location = new System.Drawing.Point(19, 208);
            this.lbStopbit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbStopbit.Name = "lbStopbit";
            this.lbStopbit.Size = new System.Drawing.Size(66, 16);
            this.lbStopbit.TabIndex = 46;
            this.lbStopbit.Text = "Stop Bit:";
            // 
            // lbDatabit
            // 
            this.lbDatabit.AutoSize = true;
            this.lbDatabit.Location = new System.Drawing.Point(19, 128);
            this.lbDatabit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDatabit.Name = "lbDatabit";
            this.lbDatabit.Size = new System.Drawing.Size(67, 16);
            this.lbDatabit.TabIndex = 45;
            this.lbDatabit.Text = "Data Bit:";
            // 
            // lbBaud
            // 
            this.lbBaud.AutoSize = true;
            this.lbBaud.Location = new System.Drawing.Point(19, 88);
            this.lbBaud.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbBaud.Name = "lbBaud";
            this.lbBaud.Size = new System.Drawing.Size(81, 16);
            this.lbBaud.TabIndex = 44;
            this.lbBaud.Text = "Baud Rate:";
            // 
            // frmSearchAddNewDev
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(568, 496);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSearchAddNewDev";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New Device";
            this.Load += new System.EventHandler(this.frmSearchAddNewDev_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.ComboBox cbBStopBit;
        public System.Windows.Forms.TextBox txtMAC1;
        public System.Windows.Forms.TextBox txtMAC2;
        public System.Windows.Forms.TextBox txtMAC3;
        public System.Windows.Forms.TextBox txtMAC4;
        public System.Windows.Forms.TextBox txtMAC5;
        public System.Windows.Forms.TextBox txtMAC6;
        public System.Windows.Forms.TextBox txtIP;
        public System.Windows.Forms.TextBox txtMask;
        public System.Windows.Forms.TextBox txtGateway;
        public System.Windows.Forms.TextBox txtAlias;
        public System.Windows.Forms.TextBox txtDescribe;
        public System.Windows.Forms.ComboBox cbBGroup;
        public System.Windows.Forms.ComboBox cbBParity;
        public System.Windows.Forms.ComboBox cbBDataBit;
        public System.Windows.Forms.ComboBox cbBBaudRate;
        public System.Windows.Forms.ComboBox cbBCOM;
        public System.Windows.Forms.ComboBox cbBGroupCOM;
        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.ComboBox cbBType;
        public System.Windows.Forms.ComboBox cbBTypeCOM;
        public System.Windows.Forms.TextBox txtSlaveID;
        public System.Windows.Forms.TextBox txtDesCOM;
        public System.Windows.Forms.Label lbModuleType;
        public System.Windows.Forms.Label lbIPaddr;
        public System.Windows.Forms.Label lbMask;
        public System.Windows.Forms.Label lbGate;
        public System.Windows.Forms.Label lbMAC;
        public System.Windows.Forms.Label lbAlias;
        public System.Windows.Forms.Label lbDes;
        public System.Windows.Forms.Label lbGroup;
        public System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Label lbCOM;
        public System.Windows.Forms.Label lbDatabit;
        public System.Windows.Forms.Label lbBaud;
        public System.Windows.Forms.Label lbModuleTypeCOM;
        public System.Windows.Forms.Label lbParity;
        public System.Windows.Forms.Label lbStopbit;
        public System.Windows.Forms.Label lbSlaveID;
        public System.Windows.Forms.Label lbDesCOM;
        public System.Windows.Forms.Label lbGroupCOM;
        public System.Windows.Forms.TextBox txtTCPPort;
        public System.Windows.Forms.TextBox txtSlaveID_TCP;
        public System.Windows.Forms.Label lbTCPPort;
        public System.Windows.Forms.Label lbSlaveID_TCP;
        public System.Windows.Forms.ComboBox cbProtocol;
        public System.Windows.Forms.Label laProtocol;
    }
}
