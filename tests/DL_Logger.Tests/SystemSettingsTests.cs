/*
 * These xUnit tests open the system settings form, edit its controls and press OK to check what
 * gets saved and what gets refused. The first test saves through one form and reads the values
 * back through a fresh form on the same file path. The second test checks that an invalid limit is
 * refused with a message taken from the language file and that nothing is written. The third test
 * checks that Language.GetValue gives an empty text for an unknown key or a missing file.
 */
using System.IO;
using System.Windows.Forms;
using DL_Logger.Class.Project;
using Xunit;

namespace DL_Logger.Tests
{
    public class SystemSettingsTests
    {
        [Fact]
        public void SettingsAreSavedToTheProjectFileAndShownOnTheNextOpen()
        {
            string file = Path.Combine(Helpers.TempDir(), "DL-300.xml");
            using (frmSystem fsys = new frmSystem { project = new Project { ProjectFilePath = file } })
            {
                fsys.Show();
                Assert.Equal("600", Helpers.Field<TextBox>(fsys, "txtCO2H").Text);
                Helpers.Field<TextBox>(fsys, "txtCO2H").Text = "700";
                Helpers.Field<TextBox>(fsys, "txtTimeout").Text = "1500";
                fsys.chkMySQL.Checked = true;
                fsys.btOK.PerformClick();
                Assert.True(fsys.system_finish);
            }
            // A new Project on the same path has only the file to go on, so these values must come
            // from what the OK click stored.
            using (frmSystem again = new frmSystem { project = new Project { ProjectFilePath = file } })
            {
                again.Show();
                Assert.Equal("700", Helpers.Field<TextBox>(again, "txtCO2H").Text);
                Assert.Equal("1500", Helpers.Field<TextBox>(again, "txtTimeout").Text);
                Assert.True(again.chkMySQL.Checked);
            }
        }

        [Fact]
        public void AnInvalidLimitIsRefusedWithTheLanguageFilesText()
        {
            // The language file is loaded before the click so that the refusal message comes from
            // that file.
            Language.Initial(Helpers.LanguageFile);
            string file = Path.Combine(Helpers.TempDir(), "DL-300.xml");
            using (frmSystem fsys = new frmSystem { project = new Project { ProjectFilePath = file } })
            {
                fsys.Show();
                // An alarm value of 500 sits below the high limit of 600, which the first test
                // shows as the default, so OK must refuse it.
                Helpers.Field<TextBox>(fsys, "txtCO2HH").Text = "500";
                Assert.Equal(new[] { "CO2 Alarm must not be lower than CO2 High." }, Helpers.Dialogs(() => fsys.btOK.PerformClick()));
                Assert.False(fsys.system_finish);
                Assert.False(File.Exists(file));
            }
        }

        [Fact]
        public void AnAbsentKeyOrFileLeavesAnEmptyText()
        {
            Language.Initial(Helpers.LanguageFile);
            Assert.Equal("OK", Language.GetValue("frmSys", "确定"));
            Assert.Equal("", Language.GetValue("frmSys", "no such key"));
            // Loading a path that does not exist replaces the earlier content, so a key that was
            // found before now also gives "".
            Language.Initial(Helpers.LanguageFile + ".missing");
            Assert.Equal("", Language.GetValue("frmSys", "确定"));
        }
    }
}
