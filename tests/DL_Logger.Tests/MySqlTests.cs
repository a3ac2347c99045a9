/*
 * Exercises the MySQL copy of the records and the MySQL settings form against a local server. The
 * store tests use a new MAC each run and add two records out of time order. They check that a new
 * connection finds the newest record, and that an unreachable port leaves nothing to find and
 * raises nothing. The form tests fill the text boxes, then check the link test's message and that
 * saving writes the settings to the project file, where they load again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DL_Logger.Class.Project;
using Xunit;

namespace DL_Logger.Tests
{
    /// <summary>Against the MariaDB server that .ci/run starts (database dl_logger, user dl).</summary>
    public class MySqlTests
    {
        /// <summary>
        /// These must match the account and database on the server the tests run against.
        /// </summary>
        const string Server = "127.0.0.1", Port = "3306", User = "dl", Pass = "dlpass", Database = "dl_logger";

        [Fact]
        public void RecordsAreStoredAndTheNewestIsFoundAgain()
        {
            string mac = "MAC" + Guid.NewGuid().ToString("N");
            DatabaseMySQL db = new DatabaseMySQL(mac, "DL-100-485", true, Server, User, Pass, Database, Port);
            // A store with no records for the MAC gives back this fixed earliest date, not an
            // error.
            Assert.Equal(new DateTime(2000, 1, 1), db.GetRecordLast(mac));
            // The later record goes in first, so the newest must be chosen by time and not by
            // insert order.
            db.AddData_DL100T485(mac, "2026-01-02 03:14:05", "46.0", "21.5");
            db.AddData_DL100T485(mac, "2026-01-02 03:04:05", "45.5", "21.25");
            db.Disconnect();

            // A second connection shows that the records reached the server and were not only held
            // in the first object.
            DatabaseMySQL again = new DatabaseMySQL(mac, "DL-100-485", true, Server, User, Pass, Database, Port);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 14, 5), again.GetRecordLast(mac));
            again.Disconnect();
        }

        [Fact]
        public void AServerThatCannotBeReachedLeavesTheCopyIdle()
        {
            // Nothing listens on port 1. Both the add and the lookup must return without throwing,
            // and the lookup gives the empty-store date.
            DatabaseMySQL db = new DatabaseMySQL("MACnone", "DL-100-485", true, Server, User, Pass, Database, "1");
            db.AddData_DL100T485("MACnone", "2026-01-02 03:14:05", "46.0", "21.5");
            Assert.Equal(new DateTime(2000, 1, 1), db.GetRecordLast("MACnone"));
            db.Disconnect();
        }

        /// <summary>
        /// Fills the text boxes after Show, so they replace whatever the form loaded from the
        /// project.
        /// </summary>
        static frmMySQL Open(Project project, string pass)
        {
            frmMySQL frm = new frmMySQL { project = project };
            frm.Show();
            Helpers.Field<TextBox>(frm, "txtServer").Text = Server;
            Helpers.Field<TextBox>(frm, "txtPort").Text = Port;
            Helpers.Field<TextBox>(frm, "txtUser").Text = User;
            Helpers.Field<TextBox>(frm, "txtPass").Text = pass;
            Helpers.Field<TextBox>(frm, "txtDBName").Text = Database;
            return frm;
        }

        [Fact]
        public void TheLinkTestReportsSuccessOrWhyItFailed()
        {
            Project project = new Project { ProjectFilePath = Path.Combine(Helpers.TempDir(), "DL-300.xml") };
            using (frmMySQL frm = Open(project, Pass))
                Assert.Equal(new[] { "Connection succeeded." }, Helpers.Dialogs(() => frm.btLinkTest.PerformClick()));
            using (frmMySQL frm = Open(project, "wrong"))
            {
                // A wrong password gives one message that carries the server's reason.
                string shown = Assert.Single(Helpers.Dialogs(() => frm.btLinkTest.PerformClick()));
                Assert.StartsWith("Connection failed: ", shown);
                Assert.Contains("Access denied", shown);
            }
        }

        [Fact]
        public void SavingPutsTheSettingsInTheProjectFile()
        {
            string file = Path.Combine(Helpers.TempDir(), "DL-300.xml");
            using (frmMySQL frm = Open(new Project { ProjectFilePath = file }, Pass))
                frm.btMySQLSet.PerformClick();
            Project saved = new Project { ProjectFilePath = file };
            Assert.Equal(new[] { Server, User, Pass, Database, Port },
                new[] { saved.GetSystem("MYSQLSERVER"), saved.GetSystem("MYSQLUSER"), saved.GetSystem("MYSQLPASS"), saved.GetSystem("MYSQLDBNAME"), saved.GetSystem("MYSQLPORT") });
            // Opening the form on the project read back must fill the server box from the file.
            using (frmMySQL again = new frmMySQL { project = saved })
            {
                again.Show();
                Assert.Equal(Server, Helpers.Field<TextBox>(again, "txtServer").Text);
            }
        }
    }
}
