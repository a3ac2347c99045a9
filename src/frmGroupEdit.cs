/*
 * A dialog that lists the group names held by a Project and lets the user add or delete them,
 * saving the project after each change. The caller must assign the public project field before the
 * form loads, because the Load handler reads the project's groups to fill the list box. Adding a
 * group rebuilds the whole list from the project. Deleting a group first detaches every device
 * assigned to it, then removes the group and its single list entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DL_Logger.Class.Project;
using App;

namespace DL_Logger
{
    public class frmGroupEdit : Form
    {
        /// <summary>
        /// Must be set by the caller before the form is shown, because every handler reads or
        /// writes it.
        /// </summary>
        public Project project;
        /// <summary>
        /// Cached copy of the project's group names, refreshed on load and after an add.
        /// </summary>
        List<string> group;
        private IContainer components = null;
        private ListBox lbGroup;
        private Button btRename;
        public Button btOK;
        public Button btNew;
        public Button btDelete;

        public frmGroupEdit()
        {
            InitializeComponent();
        }

        private void btNew_Click(object sender, EventArgs e)
        {
            string title = Language.GetValue("FRM_DEVICE", "Device name");

            string message = Language.GetValue("FRM_DEVICE", "Enter the device name:");
            string value = AppHelper.InputBox(title, message, "");
            // An empty entry skips the add, but the list is still rebuilt below.
            if (value.Length > 0)
            {
                project.AddGroup(value);
                project.Save();
            }

            // Rebuilding from the project, instead of appending value, makes the list match
            // exactly what the project holds.
            group = project.GetGroup();

            lbGroup.Items.Clear();
            for (int i = 0; i < group.Count; i++) lbGroup.Items.Add(group[i]);
        }
        private void frmGroupEdit_Load(object sender, EventArgs e)
        {
            group = project.GetGroup();

            lbGroup.Items.Clear();
            for (int i = 0; i < group.Count; i++) lbGroup.Items.Add(group[i]);
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a group is selected.
            if (lbGroup.SelectedItem == null) return;

            string title = Language.GetValue("FRM_DEVICE", "Delete group");
            DialogResult dr = MessageBox.Show(title + ":" + lbGroup.SelectedItem.ToString() + "!", title,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);


            if (dr == DialogResult.Yes)
            {
                List<string> mac = project.GetDeviceMAC();

                // Each device whose group equals the selected name gets the string "null", so no
                // device keeps the removed group's name.
                foreach (string m in mac)
                {
                    string g = project.GetDevice(m, "group");
                    if (g == lbGroup.SelectedItem.ToString()) project.SetDevice(m, "group", "null");
                }

                project.RemoveGroup(lbGroup.SelectedItem.ToString());

                project.Save();
                // Only the selected entry is removed here; the cached group field is left
                // unchanged.
                lbGroup.Items.Remove(lbGroup.SelectedItem);
            }

        }

        private void btRename_Click(object sender, EventArgs e)
        {
            string title = Language.GetValue("FRM_DEVICE", "Rename group");

            string message = Language.GetValue("FRM_DEVICE", "Enter the new name:");
            string value = AppHelper.InputBox(title, message, "");
            if (value.Length > 0)
            {
                // Renames the group in the project using the selected item's text, then overwrites
                // the same list slot with the new name.
                project.RenameGroup(lbGroup.SelectedItem.ToString(), value);
                project.Save();
                lbGroup.Items[lbGroup.SelectedIndex] = value;
            }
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
            this.lbGroup = new ListBox();
            this.btOK = new Button();
            this.btNew = new Button();
            this.btDelete = new Button();
            this.btRename = new Button();
            this.SuspendLayout();
            // lbGroup
            this.lbGroup.FormattingEnabled = true;
            this.lbGroup.ItemHeight = 16;
            this.lbGroup.Location = new Point(8, 8);
            this.lbGroup.Margin = new Padding(4);
            this.lbGroup.Name = "lbGroup";
            this.lbGroup.Size = new Size(204, 180);
            this.lbGroup.TabIndex = 2;
            // btOK
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(224, 104);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(96, 40);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            // btNew
            this.btNew.Location = new Point(224, 8);
            this.btNew.Name = "btNew";
            this.btNew.Size = new Size(96, 40);
            this.btNew.TabIndex = 4;
            this.btNew.Text = "New";
            this.btNew.UseVisualStyleBackColor = true;
            this.btNew.Click += new EventHandler(this.btNew_Click);
            // btDelete
            this.btDelete.Location = new Point(224, 56);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new Size(96, 40);
            this.btDelete.TabIndex = 5;
            this.btDelete.Text = "Delete";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new EventHandler(this.btDelete_Click);
            // btRename
            this.btRename.Location = new Point(224, 152);
            this.btRename.Name = "btRename";
            this.btRename.Size = new Size(96, 40);
            this.btRename.TabIndex = 6;
            this.btRename.Text = "Rename";
            this.btRename.UseVisualStyleBackColor = true;
            this.btRename.Visible = false;
            this.btRename.Click += new EventHandler(this.btRename_Click);
            // frmGroupEdit
            this.AutoScaleDimensions = new SizeF(9F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(335, 202);
            this.Controls.Add(this.btRename);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btNew);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.lbGroup);
            this.Font = new Font("PMingLiU", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGroupEdit";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Group";
            this.Load += new EventHandler(this.frmGroupEdit_Load);
            this.ResumeLayout(false);
        }
    }
}
