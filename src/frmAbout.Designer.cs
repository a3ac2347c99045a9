namespace DL_Logger
{
    partial class frmAbout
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.labDeveloper = new System.Windows.Forms.Label();
            this.labCopyright = new System.Windows.Forms.Label();
            this.labVersion = new System.Windows.Forms.Label();
            this.labProduct = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // labDeveloper
            // 
            this.labDeveloper.AutoSize = true;
            this.labDeveloper.Location = new System.Drawing.Point(170, 83);
            this.labDeveloper.Name = StringResources.StringLookup.GetString(40448);
            this.labDeveloper.Size = new System.Drawing.Size(33, 12);
            this.labDeveloper.TabIndex = 34;
            this.labDeveloper.Text = StringResources.StringLookup.GetString(40476);
            // 
            // labCopyright
            // 
            this.labCopyright.AutoSize = true;
            this.labCopyright.Location = new System.Drawing.Point(170, 60);
            this.labCopyright.Name = StringResources.StringLookup.GetString(40492);
            this.labCopyright.Size = new System.Drawing.Size(33, 12);
            this.labCopyright.TabIndex = 33;
            this.labCopyright.Text = StringResources.StringLookup.GetString(40476);
            // 
            // labVersion
            // 
            this.labVersion.AutoSize = true;
            this.labVersion.Location = new System.Drawing.Point(170, 37);
            this.labVersion.Name = StringResources.StringLookup.GetString(40520);
            this.labVersion.Size = new System.Drawing.Size(33, 12);
            this.labVersion.TabIndex = 32;
            this.labVersion.Text = StringResources.StringLookup.GetString(40476);
            // 
            // labProduct
            // 
            this.labProduct.AutoSize = true;
            this.labProduct.Location = new System.Drawing.Point(170, 14);
            this.labProduct.Name = StringResources.StringLookup.GetString(40544);
            this.labProduct.Size = new System.Drawing.Size(33, 12);
            this.labProduct.TabIndex = 31;
            this.labProduct.Text = StringResources.StringLookup.GetString(40476);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(297, 115);
            this.okButton.Name = StringResources.StringLookup.GetString(40568);
            this.okButton.Size = new System.Drawing.Size(75, 27);
            this.okButton.TabIndex = 30;
            this.okButton.Text = StringResources.StringLookup.GetString(24446);
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.GetString(40588))));
            this.logoPictureBox.Location = new System.Drawing.Point(8, 8);
            this.logoPictureBox.Name = StringResources.StringLookup.GetString(40632);
            this.logoPictureBox.Size = new System.Drawing.Size(148, 134);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.logoPictureBox.TabIndex = 29;
            this.logoPictureBox.TabStop = false;
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 152);
            this.Controls.Add(this.labDeveloper);
            this.Controls.Add(this.labCopyright);
            this.Controls.Add(this.labVersion);
            this.Controls.Add(this.labProduct);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResources.StringLookup.GetString(40664);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringResources.StringLookup.GetString(32184);
            this.Load += new System.EventHandler(this.frmAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labDeveloper;
        private System.Windows.Forms.Label labCopyright;
        private System.Windows.Forms.Label labVersion;
        private System.Windows.Forms.Label labProduct;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Button okButton;
    }
}
