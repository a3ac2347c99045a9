namespace DL_Logger
{
    partial class frmiKANInt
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
            txtValue = new System.Windows.Forms.TextBox();
            btWriteINT = new System.Windows.Forms.Button();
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
            txtValue.Location = new System.Drawing.Point(100, 44);
            txtValue.Name = "txtValue";
            txtValue.Size = new System.Drawing.Size(120, 22);
            txtValue.TabIndex = 1;
            btWriteINT.Location = new System.Drawing.Point(100, 76);
            btWriteINT.Name = "btWriteINT";
            btWriteINT.Size = new System.Drawing.Size(88, 32);
            btWriteINT.TabIndex = 2;
            btWriteINT.Text = "Write";
            btWriteINT.UseVisualStyleBackColor = true;
            btWriteINT.Click += new System.EventHandler(btWriteINT_Click);
            AcceptButton = btWriteINT;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(240, 121);
            Controls.Add(lbAddress);
            Controls.Add(txtAddress);
            Controls.Add(lbValue);
            Controls.Add(txtValue);
            Controls.Add(btWriteINT);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmiKANInt";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        public System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.TextBox txtAddress;
        public System.Windows.Forms.Label lbValue;
        private System.Windows.Forms.TextBox txtValue;
        public System.Windows.Forms.Button btWriteINT;
    }
}
