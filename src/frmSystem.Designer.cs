namespace DL_Logger
{
    partial class frmSystem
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
            this.components = new System.ComponentModel.Container();
            this.chkDatabase = new System.Windows.Forms.CheckBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.cmbTime = new System.Windows.Forms.ComboBox();
            this.lbCO2H = new System.Windows.Forms.Label();
            this.lbTempWarn = new System.Windows.Forms.Label();
            this.txtCO2H = new System.Windows.Forms.TextBox();
            this.txtTH = new System.Windows.Forms.TextBox();
            this.txtTHH = new System.Windows.Forms.TextBox();
            this.txtCO2HH = new System.Windows.Forms.TextBox();
            this.lbTempAlarm = new System.Windows.Forms.Label();
            this.lbCO2HH = new System.Windows.Forms.Label();
            this.txtCOHH = new System.Windows.Forms.TextBox();
            this.lbCOHH = new System.Windows.Forms.Label();
            this.txtCOH = new System.Windows.Forms.TextBox();
            this.lbCOH = new System.Windows.Forms.Label();
            this.txtPMHH = new System.Windows.Forms.TextBox();
            this.lbPMHH = new System.Windows.Forms.Label();
            this.txtPMH = new System.Windows.Forms.TextBox();
            this.lbPMH = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.chkMDB = new System.Windows.Forms.CheckBox();
            this.chkMySQL = new System.Windows.Forms.CheckBox();
            this.lbPlotTime = new System.Windows.Forms.Label();
            this.tbPlotTime = new System.Windows.Forms.TextBox();
            this.lbPlotUnit = new System.Windows.Forms.Label();
            this.lbH2SH = new System.Windows.Forms.Label();
            this.lbH2SHH = new System.Windows.Forms.Label();
            this.txtH2SH = new System.Windows.Forms.TextBox();
            this.txtH2SHH = new System.Windows.Forms.TextBox();
            this.txtTVOCHH = new System.Windows.Forms.TextBox();
            this.txtTVOCH = new System.Windows.Forms.TextBox();
            this.lbTVOCHH = new System.Windows.Forms.Label();
            this.lbTVOCH = new System.Windows.Forms.Label();
            this.txtO2LL = new System.Windows.Forms.TextBox();
            this.txtO2L = new System.Windows.Forms.TextBox();
            this.lbO2LL = new System.Windows.Forms.Label();
            this.lbO2L = new System.Windows.Forms.Label();
            this.txtO2HH = new System.Windows.Forms.TextBox();
            this.txtO2H = new System.Windows.Forms.TextBox();
            this.lbO2HH = new System.Windows.Forms.Label();
            this.lbO2H = new System.Windows.Forms.Label();
            this.lbPollUint = new System.Windows.Forms.Label();
            this.txtPollDelay = new System.Windows.Forms.TextBox();
            this.lbPollDelay = new System.Windows.Forms.Label();
            this.lbTimeOutUint = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.lbTimeout = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkDatabase
            // 
            this.chkDatabase.AutoSize = true;
            this.chkDatabase.Location = new System.Drawing.Point(8, 16);
            this.chkDatabase.Name = "chkDatabase";
            this.chkDatabase.Size = new System.Drawing.Size(187, 20);
            this.chkDatabase.TabIndex = 0;
            this.chkDatabase.Text = "Use Database";
            this.chkDatabase.UseVisualStyleBackColor = true;
            this.chkDatabase.CheckedChanged += new System.EventHandler(this.chkDatabase_CheckedChanged);
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(399, 456);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(96, 40);
            this.btOK.TabIndex = 6;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(399, 522);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(96, 40);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // cmbTime
            // 
            this.cmbTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTime.FormattingEnabled = true;
            this.cmbTime.Items.AddRange(new object[] {
            "0.2",
            "0.5",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "30",
            "60"});
            this.cmbTime.Location = new System.Drawing.Point(274, 14);
            this.cmbTime.Name = "cmbTime";
            this.cmbTime.Size = new System.Drawing.Size(65, 24);
            this.cmbTime.TabIndex = 1;
            this.cmbTime.SelectedIndexChanged += new System.EventHandler(this.cmbTime_SelectedIndexChanged);
            // 
            // lbCO2H
            // 
            this.lbCO2H.Location = new System.Drawing.Point(19, 75);
            this.lbCO2H.Name = "lbCO2H";
            this.lbCO2H.Size = new System.Drawing.Size(117, 47);
            this.lbCO2H.TabIndex = 9;
            this.lbCO2H.Text = "CO2 High";
            this.lbCO2H.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTempWarn
            // 
            this.lbTempWarn.AllowDrop = true;
            this.lbTempWarn.Location = new System.Drawing.Point(19, 120);
            this.lbTempWarn.Name = "lbTempWarn";
            this.lbTempWarn.Size = new System.Drawing.Size(120, 49);
            this.lbTempWarn.TabIndex = 10;
            this.lbTempWarn.Text = "Temp High";
            this.lbTempWarn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCO2H
            // 
            this.txtCO2H.Location = new System.Drawing.Point(146, 85);
            this.txtCO2H.Name = "txtCO2H";
            this.txtCO2H.Size = new System.Drawing.Size(104, 27);
            this.txtCO2H.TabIndex = 2;
            // 
            // txtTH
            // 
            this.txtTH.Location = new System.Drawing.Point(146, 130);
            this.txtTH.Name = "txtTH";
            this.txtTH.Size = new System.Drawing.Size(104, 27);
            this.txtTH.TabIndex = 4;
            // 
            // txtTHH
            // 
            this.txtTHH.Location = new System.Drawing.Point(405, 130);
            this.txtTHH.Name = "txtTHH";
            this.txtTHH.Size = new System.Drawing.Size(104, 27);
            this.txtTHH.TabIndex = 5;
            // 
            // txtCO2HH
            // 
            this.txtCO2HH.Location = new System.Drawing.Point(405, 85);
            this.txtCO2HH.Name = "txtCO2HH";
            this.txtCO2HH.Size = new System.Drawing.Size(104, 27);
            this.txtCO2HH.TabIndex = 3;
            // 
            // lbTempAlarm
            // 
            this.lbTempAlarm.AllowDrop = true;
            this.lbTempAlarm.Location = new System.Drawing.Point(271, 120);
            this.lbTempAlarm.Name = "lbTempAlarm";
            this.lbTempAlarm.Size = new System.Drawing.Size(121, 47);
            this.lbTempAlarm.TabIndex = 14;
            this.lbTempAlarm.Text = "Temp Alarm";
            this.lbTempAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCO2HH
            // 
            this.lbCO2HH.Location = new System.Drawing.Point(271, 75);
            this.lbCO2HH.Name = "lbCO2HH";
            this.lbCO2HH.Size = new System.Drawing.Size(118, 45);
            this.lbCO2HH.TabIndex = 13;
            this.lbCO2HH.Text = "CO2 Alarm";
            this.lbCO2HH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCOHH
            // 
            this.txtCOHH.Location = new System.Drawing.Point(405, 175);
            this.txtCOHH.Name = "txtCOHH";
            this.txtCOHH.Size = new System.Drawing.Size(104, 27);
            this.txtCOHH.TabIndex = 16;
            // 
            // lbCOHH
            // 
            this.lbCOHH.Location = new System.Drawing.Point(271, 165);
            this.lbCOHH.Name = "lbCOHH";
            this.lbCOHH.Size = new System.Drawing.Size(118, 45);
            this.lbCOHH.TabIndex = 18;
            this.lbCOHH.Text = "CO Alarm";
            this.lbCOHH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCOH
            // 
            this.txtCOH.Location = new System.Drawing.Point(146, 175);
            this.txtCOH.Name = "txtCOH";
            this.txtCOH.Size = new System.Drawing.Size(104, 27);
            this.txtCOH.TabIndex = 15;
            // 
            // lbCOH
            // 
            this.lbCOH.Location = new System.Drawing.Point(19, 165);
            this.lbCOH.Name = "lbCOH";
            this.lbCOH.Size = new System.Drawing.Size(117, 47);
            this.lbCOH.TabIndex = 17;
            this.lbCOH.Text = "CO High";
            this.lbCOH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPMHH
            // 
            this.txtPMHH.Location = new System.Drawing.Point(405, 220);
            this.txtPMHH.Name = "txtPMHH";
            this.txtPMHH.Size = new System.Drawing.Size(104, 27);
            this.txtPMHH.TabIndex = 20;
            // 
            // lbPMHH
            // 
            this.lbPMHH.Location = new System.Drawing.Point(271, 210);
            this.lbPMHH.Name = "lbPMHH";
            this.lbPMHH.Size = new System.Drawing.Size(118, 45);
            this.lbPMHH.TabIndex = 22;
            this.lbPMHH.Text = "PM Alarm";
            this.lbPMHH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPMH
            // 
            this.txtPMH.Location = new System.Drawing.Point(146, 220);
            this.txtPMH.Name = "txtPMH";
            this.txtPMH.Size = new System.Drawing.Size(104, 27);
            this.txtPMH.TabIndex = 19;
            // 
            // lbPMH
            // 
            this.lbPMH.Location = new System.Drawing.Point(19, 210);
            this.lbPMH.Name = "lbPMH";
            this.lbPMH.Size = new System.Drawing.Size(117, 47);
            this.lbPMH.TabIndex = 21;
            this.lbPMH.Text = "PM High";
            this.lbPMH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // chkMDB
            // 
            this.chkMDB.AutoSize = true;
            this.chkMDB.Location = new System.Drawing.Point(359, 16);
            this.chkMDB.Name = "chkMDB";
            this.chkMDB.Size = new System.Drawing.Size(107, 20);
            this.chkMDB.TabIndex = 23;
            this.chkMDB.Text = "Access MDB";
            this.chkMDB.UseVisualStyleBackColor = true;
            // 
            // chkMySQL
            // 
            this.chkMySQL.AutoSize = true;
            this.chkMySQL.Location = new System.Drawing.Point(359, 42);
            this.chkMySQL.Name = "chkMySQL";
            this.chkMySQL.Size = new System.Drawing.Size(76, 20);
            this.chkMySQL.TabIndex = 24;
            this.chkMySQL.Text = "MySQL";
            this.chkMySQL.UseVisualStyleBackColor = true;
            // 
            // lbPlotTime
            // 
            this.lbPlotTime.Location = new System.Drawing.Point(20, 525);
            this.lbPlotTime.Name = "lbPlotTime";
            this.lbPlotTime.Size = new System.Drawing.Size(141, 48);
            this.lbPlotTime.TabIndex = 25;
            this.lbPlotTime.Text = "Plot Time";
            this.lbPlotTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbPlotTime
            // 
            this.tbPlotTime.Location = new System.Drawing.Point(196, 535);
            this.tbPlotTime.Name = "tbPlotTime";
            this.tbPlotTime.Size = new System.Drawing.Size(54, 27);
            this.tbPlotTime.TabIndex = 26;
            // 
            // lbPlotUnit
            // 
            this.lbPlotUnit.Location = new System.Drawing.Point(256, 525);
            this.lbPlotUnit.Name = "lbPlotUnit";
            this.lbPlotUnit.Size = new System.Drawing.Size(70, 48);
            this.lbPlotUnit.TabIndex = 27;
            this.lbPlotUnit.Text = "min";
            this.lbPlotUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbH2SH
            // 
            this.lbH2SH.Location = new System.Drawing.Point(22, 255);
            this.lbH2SH.Name = "lbH2SH";
            this.lbH2SH.Size = new System.Drawing.Size(117, 48);
            this.lbH2SH.TabIndex = 28;
            this.lbH2SH.Text = "H2S High";
            this.lbH2SH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbH2SHH
            // 
            this.lbH2SHH.Location = new System.Drawing.Point(280, 255);
            this.lbH2SHH.Name = "lbH2SHH";
            this.lbH2SHH.Size = new System.Drawing.Size(109, 46);
            this.lbH2SHH.TabIndex = 29;
            this.lbH2SHH.Text = "H2S Alarm";
            this.lbH2SHH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbH2SHH.Click += new System.EventHandler(this.lbH2SHH_Click);
            // 
            // txtH2SH
            // 
            this.txtH2SH.Location = new System.Drawing.Point(146, 265);
            this.txtH2SH.Name = "txtH2SH";
            this.txtH2SH.Size = new System.Drawing.Size(104, 27);
            this.txtH2SH.TabIndex = 30;
            // 
            // txtH2SHH
            // 
            this.txtH2SHH.Location = new System.Drawing.Point(405, 265);
            this.txtH2SHH.Name = "txtH2SHH";
            this.txtH2SHH.Size = new System.Drawing.Size(104, 27);
            this.txtH2SHH.TabIndex = 31;
            // 
            // txtTVOCHH
            // 
            this.txtTVOCHH.Location = new System.Drawing.Point(405, 310);
            this.txtTVOCHH.Name = "txtTVOCHH";
            this.txtTVOCHH.Size = new System.Drawing.Size(104, 27);
            this.txtTVOCHH.TabIndex = 35;
            // 
            // txtTVOCH
            // 
            this.txtTVOCH.Location = new System.Drawing.Point(146, 310);
            this.txtTVOCH.Name = "txtTVOCH";
            this.txtTVOCH.Size = new System.Drawing.Size(104, 27);
            this.txtTVOCH.TabIndex = 34;
            // 
            // lbTVOCHH
            // 
            this.lbTVOCHH.Location = new System.Drawing.Point(280, 300);
            this.lbTVOCHH.Name = "lbTVOCHH";
            this.lbTVOCHH.Size = new System.Drawing.Size(109, 46);
            this.lbTVOCHH.TabIndex = 33;
            this.lbTVOCHH.Text = "TVOC Alarm";
            this.lbTVOCHH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTVOCH
            // 
            this.lbTVOCH.Location = new System.Drawing.Point(22, 300);
            this.lbTVOCH.Name = "lbTVOCH";
            this.lbTVOCH.Size = new System.Drawing.Size(117, 48);
            this.lbTVOCH.TabIndex = 32;
            this.lbTVOCH.Text = "TVOC High";
            this.lbTVOCH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtO2LL
            // 
            this.txtO2LL.Location = new System.Drawing.Point(405, 400);
            this.txtO2LL.Name = "txtO2LL";
            this.txtO2LL.Size = new System.Drawing.Size(104, 27);
            this.txtO2LL.TabIndex = 43;
            // 
            // txtO2L
            // 
            this.txtO2L.Location = new System.Drawing.Point(146, 400);
            this.txtO2L.Name = "txtO2L";
            this.txtO2L.Size = new System.Drawing.Size(104, 27);
            this.txtO2L.TabIndex = 42;
            // 
            // lbO2LL
            // 
            this.lbO2LL.Location = new System.Drawing.Point(283, 390);
            this.lbO2LL.Name = "lbO2LL";
            this.lbO2LL.Size = new System.Drawing.Size(109, 46);
            this.lbO2LL.TabIndex = 41;
            this.lbO2LL.Text = "O2 Low Alarm";
            this.lbO2LL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbO2L
            // 
            this.lbO2L.Location = new System.Drawing.Point(25, 390);
            this.lbO2L.Name = "lbO2L";
            this.lbO2L.Size = new System.Drawing.Size(117, 48);
            this.lbO2L.TabIndex = 40;
            this.lbO2L.Text = "O2 Low";
            this.lbO2L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtO2HH
            // 
            this.txtO2HH.Location = new System.Drawing.Point(405, 355);
            this.txtO2HH.Name = "txtO2HH";
            this.txtO2HH.Size = new System.Drawing.Size(104, 27);
            this.txtO2HH.TabIndex = 39;
            // 
            // txtO2H
            // 
            this.txtO2H.Location = new System.Drawing.Point(146, 355);
            this.txtO2H.Name = "txtO2H";
            this.txtO2H.Size = new System.Drawing.Size(104, 27);
            this.txtO2H.TabIndex = 38;
            // 
            // lbO2HH
            // 
            this.lbO2HH.Location = new System.Drawing.Point(283, 345);
            this.lbO2HH.Name = "lbO2HH";
            this.lbO2HH.Size = new System.Drawing.Size(109, 46);
            this.lbO2HH.TabIndex = 37;
            this.lbO2HH.Text = "O2 High Alarm";
            this.lbO2HH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbO2H
            // 
            this.lbO2H.Location = new System.Drawing.Point(25, 345);
            this.lbO2H.Name = "lbO2H";
            this.lbO2H.Size = new System.Drawing.Size(117, 48);
            this.lbO2H.TabIndex = 36;
            this.lbO2H.Text = "O2 High";
            this.lbO2H.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPollUint
            // 
            this.lbPollUint.Location = new System.Drawing.Point(256, 435);
            this.lbPollUint.Name = "lbPollUint";
            this.lbPollUint.Size = new System.Drawing.Size(70, 48);
            this.lbPollUint.TabIndex = 46;
            this.lbPollUint.Text = "ms";
            this.lbPollUint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPollDelay
            // 
            this.txtPollDelay.Location = new System.Drawing.Point(196, 445);
            this.txtPollDelay.Name = "txtPollDelay";
            this.txtPollDelay.Size = new System.Drawing.Size(54, 27);
            this.txtPollDelay.TabIndex = 45;
            // 
            // lbPollDelay
            // 
            this.lbPollDelay.Location = new System.Drawing.Point(20, 435);
            this.lbPollDelay.Name = "lbPollDelay";
            this.lbPollDelay.Size = new System.Drawing.Size(141, 48);
            this.lbPollDelay.TabIndex = 44;
            this.lbPollDelay.Text = "Poll Delay";
            this.lbPollDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTimeOutUint
            // 
            this.lbTimeOutUint.Location = new System.Drawing.Point(256, 480);
            this.lbTimeOutUint.Name = "lbTimeOutUint";
            this.lbTimeOutUint.Size = new System.Drawing.Size(70, 48);
            this.lbTimeOutUint.TabIndex = 49;
            this.lbTimeOutUint.Text = "ms";
            this.lbTimeOutUint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTimeout
            // 
            this.txtTimeout.Location = new System.Drawing.Point(196, 490);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(54, 27);
            this.txtTimeout.TabIndex = 48;
            // 
            // lbTimeout
            // 
            this.lbTimeout.Location = new System.Drawing.Point(20, 480);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new System.Drawing.Size(117, 48);
            this.lbTimeout.TabIndex = 47;
            this.lbTimeout.Text = "Timeout";
            this.lbTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 583);
            this.Controls.Add(this.lbTimeOutUint);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.lbTimeout);
            this.Controls.Add(this.lbPollUint);
            this.Controls.Add(this.txtPollDelay);
            this.Controls.Add(this.lbPollDelay);
            this.Controls.Add(this.txtO2LL);
            this.Controls.Add(this.txtO2L);
            this.Controls.Add(this.lbO2LL);
            this.Controls.Add(this.lbO2L);
            this.Controls.Add(this.txtO2HH);
            this.Controls.Add(this.txtO2H);
            this.Controls.Add(this.lbO2HH);
            this.Controls.Add(this.lbO2H);
            this.Controls.Add(this.txtTVOCHH);
            this.Controls.Add(this.txtTVOCH);
            this.Controls.Add(this.lbTVOCHH);
            this.Controls.Add(this.lbTVOCH);
            this.Controls.Add(this.txtH2SHH);
            this.Controls.Add(this.txtH2SH);
            this.Controls.Add(this.lbH2SHH);
            this.Controls.Add(this.lbH2SH);
            this.Controls.Add(this.lbPlotUnit);
            this.Controls.Add(this.tbPlotTime);
            this.Controls.Add(this.lbPlotTime);
            this.Controls.Add(this.chkMySQL);
            this.Controls.Add(this.chkMDB);
            this.Controls.Add(this.txtPMHH);
            this.Controls.Add(this.lbPMHH);
            this.Controls.Add(this.txtPMH);
            this.Controls.Add(this.lbPMH);
            this.Controls.Add(this.txtCOHH);
            this.Controls.Add(this.lbCOHH);
            this.Controls.Add(this.txtCOH);
            this.Controls.Add(this.lbCOH);
            this.Controls.Add(this.txtTHH);
            this.Controls.Add(this.txtCO2HH);
            this.Controls.Add(this.lbTempAlarm);
            this.Controls.Add(this.lbCO2HH);
            this.Controls.Add(this.txtTH);
            this.Controls.Add(this.txtCO2H);
            this.Controls.Add(this.lbTempWarn);
            this.Controls.Add(this.lbCO2H);
            this.Controls.Add(this.cmbTime);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.chkDatabase);
            this.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSystem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "System Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSystem_FormClosing);
            this.Load += new System.EventHandler(this.frmSystem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox cmbTime;
        private System.Windows.Forms.TextBox txtCO2H;
        private System.Windows.Forms.TextBox txtTH;
        private System.Windows.Forms.TextBox txtTHH;
        private System.Windows.Forms.TextBox txtCO2HH;
        public System.Windows.Forms.CheckBox chkDatabase;
        public System.Windows.Forms.Button btOK;
        public System.Windows.Forms.Button btCancel;
        public System.Windows.Forms.Label lbCO2H;
        public System.Windows.Forms.Label lbTempWarn;
        public System.Windows.Forms.Label lbTempAlarm;
        public System.Windows.Forms.Label lbCO2HH;
        private System.Windows.Forms.TextBox txtCOHH;
        public System.Windows.Forms.Label lbCOHH;
        private System.Windows.Forms.TextBox txtCOH;
        public System.Windows.Forms.Label lbCOH;
        private System.Windows.Forms.TextBox txtPMHH;
        public System.Windows.Forms.Label lbPMHH;
        private System.Windows.Forms.TextBox txtPMH;
        public System.Windows.Forms.Label lbPMH;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.CheckBox chkMDB;
        public System.Windows.Forms.CheckBox chkMySQL;
        private System.Windows.Forms.TextBox tbPlotTime;
        public System.Windows.Forms.Label lbPlotTime;
        public System.Windows.Forms.Label lbPlotUnit;
        private System.Windows.Forms.TextBox txtH2SH;
        private System.Windows.Forms.TextBox txtH2SHH;
        public System.Windows.Forms.Label lbH2SH;
        public System.Windows.Forms.Label lbH2SHH;
        private System.Windows.Forms.TextBox txtTVOCHH;
        private System.Windows.Forms.TextBox txtTVOCH;
        public System.Windows.Forms.Label lbTVOCHH;
        public System.Windows.Forms.Label lbTVOCH;
        private System.Windows.Forms.TextBox txtO2LL;
        private System.Windows.Forms.TextBox txtO2L;
        public System.Windows.Forms.Label lbO2LL;
        public System.Windows.Forms.Label lbO2L;
        private System.Windows.Forms.TextBox txtO2HH;
        private System.Windows.Forms.TextBox txtO2H;
        public System.Windows.Forms.Label lbO2HH;
        public System.Windows.Forms.Label lbO2H;
        public System.Windows.Forms.Label lbPollUint;
        private System.Windows.Forms.TextBox txtPollDelay;
        public System.Windows.Forms.Label lbPollDelay;
        public System.Windows.Forms.Label lbTimeOutUint;
        private System.Windows.Forms.TextBox txtTimeout;
        public System.Windows.Forms.Label lbTimeout;
    }
}
