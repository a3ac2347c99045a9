/*
 * Renames a group through the group edit form and checks that the group list and both devices
 * follow. The check is made in the list box and in the project file read back from disk. The
 * rename handler is called by reflection, and its input box is answered through Helpers.Dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DL_Logger.Class.Project;
using Xunit;

namespace DL_Logger.Tests
{
    public class GroupEditTests
    {
        [Fact]
        public void RenamingAGroupMovesItsDevices()
        {
            string file = Path.Combine(Helpers.TempDir(), "DL-300.xml");
            Project project = new Project { ProjectFilePath = file };
            project.AddGroup("Lab");
            project.AddGroup("Office");
            // Each device sits in a different group, so only the Lab device should move.
            project.AddDevice("00:11:22:33:44:55", "10.0.0.5", "255.255.255.0", "10.0.0.1", "Lab", "", "A", "DL-300-4G", "", "", "", "", "", "", "");
            project.AddDevice("00:11:22:33:44:66", "10.0.0.6", "255.255.255.0", "10.0.0.1", "Office", "", "B", "DL-300-4G", "", "", "", "", "", "", "");
            // The project is saved once before the form opens; the file read back later must still
            // show the rename, so the form has to save again.
            project.Save();

            using (frmGroupEdit frm = new frmGroupEdit { project = project })
            {
                frm.Show();
                ListBox groups = Helpers.Field<ListBox>(frm, "lbGroup");
                groups.SelectedItem = "Lab";
                // The input box's only text box is given the new name, and Dialogs closes the box
                // with OK.
                Helpers.Dialogs(() => Helpers.Call(frm, "btRename_Click", frm, EventArgs.Empty),
                    dialog => dialog.Controls.OfType<TextBox>().Single().Text = "Cellar");
                Assert.Equal(new[] { "Cellar", "Office" }, groups.Items.Cast<string>());
            }

            Project saved = new Project { ProjectFilePath = file };
            Assert.Equal(new[] { "Cellar", "Office" }, saved.GetGroup());
            // The two lookups spell the field as group and Group, so the field name must match
            // regardless of case. Device keys are MAC followed by the hex digits without colons.
            Assert.Equal("Cellar", saved.GetDevice("MAC001122334455", "group"));
            Assert.Equal("Office", saved.GetDevice("MAC001122334466", "Group"));
        }
    }
}
