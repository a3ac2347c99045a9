namespace DL_Logger
{
    partial class frmMySQL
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
            this.lbServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lbPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lbUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lbPass = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.lbDBName = new System.Windows.Forms.Label();
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.btLinkTest = new System.Windows.Forms.Button();
            this.btMySQLSet = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbServer
            // 
            this.lbServer.AutoSize = true;
            this.lbServer.Location = new System.Drawing.Point(12, 18);
            this.lbServer.Name = "lbServer";
            this.lbServer.Text = "Server";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(110, 15);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(200, 22);
            this.txtServer.TabIndex = 0;
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Location = new System.Drawing.Point(12, 50);
            this.lbPort.Name = "lbPort";
            this.lbPort.Text = "Port";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(110, 47);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(200, 22);
            this.txtPort.TabIndex = 1;
            // 
            // lbUser
            // 
            this.lbUser.AutoSize = true;
            this.lbUser.Location = new System.Drawing.Point(12, 82);
            this.lbUser.Name = "lbUser";
            this.lbUser.Text = "User";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(110, 79);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(200, 22);
            this.txtUser.TabIndex = 2;
            // 
            // lbPass
            // 
            this.lbPass.AutoSize = true;
            this.lbPass.Location = new System.Drawing.Point(12, 114);
            this.lbPass.Name = "lbPass";
            this.lbPass.Text = "Password";
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(110, 111);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(200, 22);
            this.txtPass.TabIndex = 3;
            // 
            // lbDBName
            // 
            this.lbDBName.AutoSize = true;
            this.lbDBName.Location = new System.Drawing.Point(12, 146);
            this.lbDBName.Name = "lbDBName";
            this.lbDBName.Text = "Database";
            // 
            // txtDBName
            // 
            this.txtDBName.Location = new System.Drawing.Point(110, 143);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(200, 22);
            this.txtDBName.TabIndex = 4;
            this.txtPass.PasswordChar = '*';
            // 
            // btLinkTest
            // 
            this.btLinkTest.Location = new System.Drawing.Point(12, 180);
            this.btLinkTest.Name = "btLinkTest";
            this.btLinkTest.Size = new System.Drawing.Size(96, 32);
            this.btLinkTest.TabIndex = 5;
            this.btLinkTest.Text = "Test Connection";
            this.btLinkTest.UseVisualStyleBackColor = true;
            this.btLinkTest.Click += new System.EventHandler(this.btLinkTest_Click);
            // 
            // btMySQLSet
            // 
            this.btMySQLSet.Location = new System.Drawing.Point(116, 180);
            this.btMySQLSet.Name = "btMySQLSet";
            this.btMySQLSet.Size = new System.Drawing.Size(96, 32);
            this.btMySQLSet.TabIndex = 6;
            this.btMySQLSet.Text = "OK";
            this.btMySQLSet.UseVisualStyleBackColor = true;
            this.btMySQLSet.Click += new System.EventHandler(this.btMySQLSet_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(220, 180);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(96, 32);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmMySQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(326, 224);
            this.Controls.Add(this.lbServer);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lbPort);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lbUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lbPass);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.lbDBName);
            this.Controls.Add(this.txtDBName);
            this.Controls.Add(this.btLinkTest);
            this.Controls.Add(this.btMySQLSet);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMySQL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MySQL";
            this.Load += new System.EventHandler(this.frmMySQL_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lbUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lbPass;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Label lbDBName;
        private System.Windows.Forms.TextBox txtDBName;
        public System.Windows.Forms.Button btLinkTest;
        public System.Windows.Forms.Button btMySQLSet;
        public System.Windows.Forms.Button btCancel;
    }
}
