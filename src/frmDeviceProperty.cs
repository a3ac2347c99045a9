/*
 * Dialog that edits one device's stored properties. Callers set project and device_type, fill the
 * fields through the string properties (which read and write the controls directly), then show the
 * form. Setting MAC also derives the key used for every write. Pressing OK copies all eight fields
 * into the project under that key, using SetiKAN or SetDevice depending on device_type, then saves
 * and closes. Cancel has no handler.
 */
using System;
using System.Windows.Forms;
using DL_Logger.Class.Project;

namespace DL_Logger
{
	public class frmDeviceProperty : Form
	{
		public Project project;

		/// <summary>
		/// Project key, assigned only by the MAC setter; it stays null until MAC is set, and
		/// btOK_Click passes it on unchanged.
		/// </summary>
		private string mac;

		/// <summary>
		/// Compared case-sensitively with "EG100"; any other value, null included, takes the
		/// SetDevice branch.
		/// </summary>
		public string device_type;

		private System.ComponentModel.IContainer components = null;

		private TextBox txtName;

		private TextBox txtDescription;

		public Label lbAlias;

		public Label lbMAC;

		public Label lbIP;

		public Label lbDes;

		public Label lbGroup;

		public Button btOK;

		public Button btCancel;

		public Label lbMask;

		public Label lbGty;

		public Label lbTCPPort;

		public Label lbSlaveID;

		public Label lbTypeName;

		public TextBox txtModuleType;

		public ComboBox cbBGroup;

		public TextBox txtMAC;

		public TextBox txtIP;

		public TextBox txtMask;

		public TextBox txtGateway;

		public TextBox txtTCPPort;

		public TextBox txtSalveID;

		public string DeviceName
		{
			get
			{
				return txtName.Text;
			}
			set
			{
				txtName.Text = value;
			}
		}

		public string MAC
		{
			get
			{
				return txtMAC.Text;
			}
			set
			{
				txtMAC.Text = value;
				// Colons are removed and "MAC" is prefixed, so "00:1A:2B:3C:4D:5E" becomes
				// "MAC001A2B3C4D5E".
				mac = "MAC" + txtMAC.Text.Replace(":", "").ToString();
			}
		}

		public string IP
		{
			get
			{
				return txtIP.Text;
			}
			set
			{
				txtIP.Text = value;
			}
		}

		public string Group
		{
			get
			{
				return cbBGroup.Text;
			}
			set
			{
				cbBGroup.Text = value;
			}
		}

		public string Description
		{
			get
			{
				return txtDescription.Text;
			}
			set
			{
				txtDescription.Text = value;
			}
		}

		public string Mask
		{
			get
			{
				return txtMask.Text;
			}
			set
			{
				txtMask.Text = value;
			}
		}

		public string Gateway
		{
			get
			{
				return txtGateway.Text;
			}
			set
			{
				txtGateway.Text = value;
			}
		}

		public string SlaveID
		{
			get
			{
				return txtSalveID.Text;
			}
			set
			{
				txtSalveID.Text = value;
			}
		}

		public string TCPPort
		{
			get
			{
				return txtTCPPort.Text;
			}
			set
			{
				txtTCPPort.Text = value;
			}
		}

		public frmDeviceProperty()
		{
			InitializeComponent();
		}

		/// <summary>
		/// project must be assigned before OK is pressed, or the first write throws
		/// NullReferenceException; field texts are stored without validation.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			if (device_type == "EG100")
			{
				project.SetiKAN(mac, "Name", txtName.Text);
				project.SetiKAN(mac, "Group", cbBGroup.Text);
				project.SetiKAN(mac, "Description", txtDescription.Text);
				project.SetiKAN(mac, "IP", txtIP.Text);
				project.SetiKAN(mac, "Mask", txtMask.Text);
				project.SetiKAN(mac, "Gateway", txtGateway.Text);
				project.SetiKAN(mac, "SlaveID", txtSalveID.Text);
				project.SetiKAN(mac, "TCPPort", txtTCPPort.Text);
			}
			else
			{
				project.SetDevice(mac, "Name", txtName.Text);
				project.SetDevice(mac, "Group", cbBGroup.Text);
				project.SetDevice(mac, "Description", txtDescription.Text);
				project.SetDevice(mac, "IP", txtIP.Text);
				project.SetDevice(mac, "Mask", txtMask.Text);
				project.SetDevice(mac, "Gateway", txtGateway.Text);
				project.SetDevice(mac, "SlaveID", txtSalveID.Text);
				project.SetDevice(mac, "TCPPort", txtTCPPort.Text);
			}
			// Save runs once, after all eight keys are written, so the saved data holds the whole
			// edit.
			project.Save();
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// txtMAC and txtModuleType are disabled, so only code can change them; this class never
		/// writes txtModuleType.
		/// </summary>
		private void InitializeComponent()
		{
			lbAlias = new System.Windows.Forms.Label();
			txtName = new System.Windows.Forms.TextBox();
			txtMAC = new System.Windows.Forms.TextBox();
			lbMAC = new System.Windows.Forms.Label();
			txtIP = new System.Windows.Forms.TextBox();
			lbIP = new System.Windows.Forms.Label();
			txtDescription = new System.Windows.Forms.TextBox();
			lbDes = new System.Windows.Forms.Label();
			lbGroup = new System.Windows.Forms.Label();
			cbBGroup = new System.Windows.Forms.ComboBox();
			btOK = new System.Windows.Forms.Button();
			btCancel = new System.Windows.Forms.Button();
			txtMask = new System.Windows.Forms.TextBox();
			lbMask = new System.Windows.Forms.Label();
			txtGateway = new System.Windows.Forms.TextBox();
			lbGty = new System.Windows.Forms.Label();
			txtTCPPort = new System.Windows.Forms.TextBox();
			lbTCPPort = new System.Windows.Forms.Label();
			txtSalveID = new System.Windows.Forms.TextBox();
			lbSlaveID = new System.Windows.Forms.Label();
			txtModuleType = new System.Windows.Forms.TextBox();
			lbTypeName = new System.Windows.Forms.Label();
			SuspendLayout();
			lbAlias.AutoSize = true;
			lbAlias.Location = new System.Drawing.Point(13, 43);
			lbAlias.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbAlias.Name = "lbAlias";
			lbAlias.Size = new System.Drawing.Size(40, 16);
			lbAlias.TabIndex = 0;
			lbAlias.Text = "Name";
			lbAlias.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtName.Location = new System.Drawing.Point(138, 40);
			txtName.Name = "txtName";
			txtName.Size = new System.Drawing.Size(184, 27);
			txtName.TabIndex = 0;
			txtMAC.Enabled = false;
			txtMAC.Location = new System.Drawing.Point(138, 73);
			txtMAC.Name = "txtMAC";
			txtMAC.Size = new System.Drawing.Size(184, 27);
			txtMAC.TabIndex = 1;
			lbMAC.AutoSize = true;
			lbMAC.Location = new System.Drawing.Point(13, 76);
			lbMAC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbMAC.Name = "lbMAC";
			lbMAC.Size = new System.Drawing.Size(42, 16);
			lbMAC.TabIndex = 2;
			lbMAC.Text = "MAC";
			lbMAC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtIP.Location = new System.Drawing.Point(138, 106);
			txtIP.Name = "txtIP";
			txtIP.Size = new System.Drawing.Size(184, 27);
			txtIP.TabIndex = 2;
			lbIP.AutoSize = true;
			lbIP.Location = new System.Drawing.Point(13, 109);
			lbIP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbIP.Name = "lbIP";
			lbIP.Size = new System.Drawing.Size(76, 16);
			lbIP.TabIndex = 4;
			lbIP.Text = "IP Address";
			lbIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtDescription.Location = new System.Drawing.Point(138, 301);
			txtDescription.Name = "txtDescription";
			txtDescription.Size = new System.Drawing.Size(424, 27);
			txtDescription.TabIndex = 6;
			lbDes.AutoSize = true;
			lbDes.Location = new System.Drawing.Point(13, 307);
			lbDes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbDes.Name = "lbDes";
			lbDes.Size = new System.Drawing.Size(40, 16);
			lbDes.TabIndex = 6;
			lbDes.Text = "Desc";
			lbDes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lbGroup.AutoSize = true;
			lbGroup.Location = new System.Drawing.Point(13, 274);
			lbGroup.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbGroup.Name = "lbGroup";
			lbGroup.Size = new System.Drawing.Size(40, 16);
			lbGroup.TabIndex = 8;
			lbGroup.Text = "Group";
			lbGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			cbBGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbBGroup.FormattingEnabled = true;
			cbBGroup.Location = new System.Drawing.Point(138, 271);
			cbBGroup.Name = "cbBGroup";
			cbBGroup.Size = new System.Drawing.Size(184, 24);
			cbBGroup.TabIndex = 5;
			btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btOK.Location = new System.Drawing.Point(464, 8);
			btOK.Name = "btOK";
			btOK.Size = new System.Drawing.Size(88, 40);
			btOK.TabIndex = 7;
			btOK.Text = "OK";
			btOK.UseVisualStyleBackColor = true;
			btOK.Click += new System.EventHandler(btOK_Click);
			btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btCancel.Location = new System.Drawing.Point(464, 56);
			btCancel.Name = "btCancel";
			btCancel.Size = new System.Drawing.Size(88, 40);
			btCancel.TabIndex = 8;
			btCancel.Text = "Cancel";
			btCancel.UseVisualStyleBackColor = true;
			txtMask.Location = new System.Drawing.Point(138, 139);
			txtMask.Name = "txtMask";
			txtMask.Size = new System.Drawing.Size(184, 27);
			txtMask.TabIndex = 3;
			lbMask.AutoSize = true;
			lbMask.Location = new System.Drawing.Point(13, 142);
			lbMask.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbMask.Name = "lbMask";
			lbMask.Size = new System.Drawing.Size(42, 16);
			lbMask.TabIndex = 12;
			lbMask.Text = "Mask";
			lbMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtGateway.Location = new System.Drawing.Point(138, 172);
			txtGateway.Name = "txtGateway";
			txtGateway.Size = new System.Drawing.Size(184, 27);
			txtGateway.TabIndex = 4;
			lbGty.AutoSize = true;
			lbGty.Location = new System.Drawing.Point(13, 175);
			lbGty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbGty.Name = "lbGty";
			lbGty.Size = new System.Drawing.Size(63, 16);
			lbGty.TabIndex = 14;
			lbGty.Text = "Gateway";
			lbGty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtTCPPort.Location = new System.Drawing.Point(138, 238);
			txtTCPPort.Name = "txtTCPPort";
			txtTCPPort.Size = new System.Drawing.Size(184, 27);
			txtTCPPort.TabIndex = 16;
			lbTCPPort.AutoSize = true;
			lbTCPPort.Location = new System.Drawing.Point(13, 241);
			lbTCPPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbTCPPort.Name = "lbTCPPort";
			lbTCPPort.Size = new System.Drawing.Size(64, 16);
			lbTCPPort.TabIndex = 18;
			lbTCPPort.Text = "TCP Port";
			lbTCPPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtSalveID.Location = new System.Drawing.Point(138, 205);
			txtSalveID.Name = "txtSalveID";
			txtSalveID.Size = new System.Drawing.Size(184, 27);
			txtSalveID.TabIndex = 15;
			lbSlaveID.AutoSize = true;
			lbSlaveID.Location = new System.Drawing.Point(13, 208);
			lbSlaveID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbSlaveID.Name = "lbSlaveID";
			lbSlaveID.Size = new System.Drawing.Size(62, 16);
			lbSlaveID.TabIndex = 17;
			lbSlaveID.Text = "Slave ID";
			lbSlaveID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtModuleType.Enabled = false;
			txtModuleType.Location = new System.Drawing.Point(138, 7);
			txtModuleType.Name = "txtModuleType";
			txtModuleType.Size = new System.Drawing.Size(184, 27);
			txtModuleType.TabIndex = 20;
			lbTypeName.AutoSize = true;
			lbTypeName.Location = new System.Drawing.Point(13, 10);
			lbTypeName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lbTypeName.Name = "lbTypeName";
			lbTypeName.Size = new System.Drawing.Size(40, 16);
			lbTypeName.TabIndex = 19;
			lbTypeName.Text = "Model";
			lbTypeName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			base.AutoScaleDimensions = new System.Drawing.SizeF(9f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(592, 334);
			base.Controls.Add(txtModuleType);
			base.Controls.Add(lbTypeName);
			base.Controls.Add(txtTCPPort);
			base.Controls.Add(lbTCPPort);
			base.Controls.Add(txtSalveID);
			base.Controls.Add(lbSlaveID);
			base.Controls.Add(txtGateway);
			base.Controls.Add(lbGty);
			base.Controls.Add(txtMask);
			base.Controls.Add(lbMask);
			base.Controls.Add(btCancel);
			base.Controls.Add(btOK);
			base.Controls.Add(cbBGroup);
			base.Controls.Add(lbGroup);
			base.Controls.Add(txtDescription);
			base.Controls.Add(lbDes);
			base.Controls.Add(txtIP);
			base.Controls.Add(lbIP);
			base.Controls.Add(txtMAC);
			base.Controls.Add(lbMAC);
			base.Controls.Add(txtName);
			base.Controls.Add(lbAlias);
			base.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 136);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Margin = new System.Windows.Forms.Padding(4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmDeviceProperty";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Device Property";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
