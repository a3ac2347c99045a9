/*
 * A small fixed-size message dialog: a centered text box above an OK button that closes the form
 * with an OK result. Both controls are public, so callers can set the text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DL_Logger
{
    public class frmMessage : Form
    {
        private IContainer components = null;
        public Button btOK;
        public TextBox tbMessage;

        public frmMessage()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btOK = new Button();
            this.tbMessage = new TextBox();
            this.SuspendLayout();
            // btOK
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btOK.Location = new Point(64, 32);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(92, 31);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            // tbMessage
            this.tbMessage.BackColor = SystemColors.Window;
            this.tbMessage.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbMessage.Location = new Point(0, 1);
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new Size(216, 25);
            this.tbMessage.TabIndex = 2;
            this.tbMessage.Text = "Message";
            this.tbMessage.TextAlign = HorizontalAlignment.Center;
            // frmMessage
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(214, 75);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.btOK);
            this.Name = "frmMessage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
