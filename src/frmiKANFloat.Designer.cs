namespace DL_Logger
{
    partial class frmiKANFloat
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
            lbDec = new System.Windows.Forms.Label();
            nudDec = new System.Windows.Forms.NumericUpDown();
            btWriteFloat = new System.Windows.Forms.Button();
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
            lbDec.AutoSize = true;
            lbDec.Location = new System.Drawing.Point(12, 79);
            lbDec.Name = "lbDec";
            lbDec.Text = "Decimals";
            nudDec.Location = new System.Drawing.Point(100, 76);
            nudDec.Name = "nudDec";
            nudDec.Size = new System.Drawing.Size(120, 22);
            nudDec.TabIndex = 2;
            nudDec.Maximum = 6;
            nudDec.Value = 2;
            btWriteFloat.Location = new System.Drawing.Point(100, 108);
            btWriteFloat.Name = "btWriteFloat";
            btWriteFloat.Size = new System.Drawing.Size(88, 32);
            btWriteFloat.TabIndex = 3;
            btWriteFloat.Text = "Write";
            btWriteFloat.UseVisualStyleBackColor = true;
            btWriteFloat.Click += new System.EventHandler(btWriteFloat_Click);
            AcceptButton = btWriteFloat;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(240, 153);
            Controls.Add(lbAddress);
            Controls.Add(txtAddress);
            Controls.Add(lbValue);
            Controls.Add(txtValue);
            Controls.Add(lbDec);
            Controls.Add(nudDec);
            Controls.Add(btWriteFloat);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmiKANFloat";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        public System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.TextBox txtAddress;
        public System.Windows.Forms.Label lbValue;
        private System.Windows.Forms.TextBox txtValue;
        public System.Windows.Forms.Label lbDec;
        private System.Windows.Forms.NumericUpDown nudDec;
        public System.Windows.Forms.Button btWriteFloat;
    }
}
