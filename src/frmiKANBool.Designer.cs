namespace DL_Logger
{
    partial class frmiKANBool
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
            lbAddress = new System.Windows.Forms.Label();
            txtAddress = new System.Windows.Forms.TextBox();
            lbValue = new System.Windows.Forms.Label();
            chbValue = new System.Windows.Forms.CheckBox();
            btWrite = new System.Windows.Forms.Button();
            SuspendLayout();
            lbAddress.AutoSize = true;
            lbAddress.Location = new System.Drawing.Point(12, 15);
            lbAddress.Name = "lbAddress";
            lbAddress.Text = "Address";
            txtAddress.Location = new System.Drawing.Point(100, 12);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new System.Drawing.Size(120, 22);
            txtAddress.TabIndex = 0;
            lbValue.AutoSize = true;
            lbValue.Location = new System.Drawing.Point(12, 47);
            lbValue.Name = "lbValue";
            lbValue.Text = "Value";
            chbValue.Location = new System.Drawing.Point(100, 44);
            chbValue.Name = "chbValue";
            chbValue.Size = new System.Drawing.Size(120, 22);
            chbValue.TabIndex = 1;
            chbValue.Text = "On";
            btWrite.Location = new System.Drawing.Point(100, 76);
            btWrite.Name = "btWrite";
            btWrite.Size = new System.Drawing.Size(88, 32);
            btWrite.TabIndex = 2;
            btWrite.Text = "Write";
            btWrite.UseVisualStyleBackColor = true;
            btWrite.Click += new System.EventHandler(btWrite_Click);
            AcceptButton = btWrite;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(240, 121);
            Controls.Add(lbAddress);
            Controls.Add(txtAddress);
            Controls.Add(lbValue);
            Controls.Add(chbValue);
            Controls.Add(btWrite);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmiKANBool";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        public System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.TextBox txtAddress;
        public System.Windows.Forms.Label lbValue;
        public System.Windows.Forms.CheckBox chbValue;
        public System.Windows.Forms.Button btWrite;
    }
}
