namespace DL_Logger
{
    partial class frmSearchCOMInit
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbInit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbInit
            // 
            this.lbInit.AutoSize = true;
            this.lbInit.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.lbInit.Location = new System.Drawing.Point(12, 55);
            this.lbInit.Name = "lbInit";
            this.lbInit.Size = new System.Drawing.Size(215, 16);
            this.lbInit.TabIndex = 0;
            this.lbInit.Text = "Searching COM port and Baud Rate";
            this.lbInit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmSearchCOMInit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(235, 130);
            this.ControlBox = false;
            this.Controls.Add(this.lbInit);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSearchCOMInit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSearchCOMInit";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lbInit;
    }
}
