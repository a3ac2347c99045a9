/*
 * Loads the five MySQL settings from the project into the text boxes when the form opens. Test
 * Connection uses whatever is currently typed, not the saved values. OK writes all five back,
 * saves the project and closes the dialog. Cancel leaves the project unchanged.
 */
using System;
using System.Windows.Forms;
using DL_Logger.Class.Project;
using MySql.Data.MySqlClient;

namespace DL_Logger
{
    /// <summary>
    /// MySQL settings: shows the saved server, port, user, password and database, tests a
    /// connection with them and saves them under the keys the log reader takes (frmMain.ReadDataIntoDatabase.cs).
    /// </summary>
    public partial class frmMySQL : Form
    {
        /// <summary>
        /// Must be set before the form is shown, because both Load and OK read from it.
        /// </summary>
        public Project project;

        public frmMySQL()
        {
            InitializeComponent();
        }

        private void frmMySQL_Load(object sender, EventArgs e)
        {
            txtServer.Text = project.GetSystem("MYSQLSERVER");
            txtPort.Text = project.GetSystem("MYSQLPORT");
            txtUser.Text = project.GetSystem("MYSQLUSER");
            txtPass.Text = project.GetSystem("MYSQLPASS");
            txtDBName.Text = project.GetSystem("MYSQLDBNAME");
        }

        private void btLinkTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block closes the connection straight after Open succeeds, so the test
                // holds no connection open.
                using (MySqlConnection conn = new MySqlConnection(DatabaseMySQL.ConnectionString(txtServer.Text, txtUser.Text, txtPass.Text, txtDBName.Text, txtPort.Text)))
                    conn.Open();
                MessageBox.Show("Connection succeeded.", "MySQL");
            }
            catch (Exception ex)
            {
                // Any exception from building the connection string or opening the connection ends
                // up here, and nothing is saved.
                MessageBox.Show("Connection failed: " + ex.Message, "MySQL");
            }
        }

        private void btMySQLSet_Click(object sender, EventArgs e)
        {
            project.SetSystem("MYSQLSERVER", txtServer.Text);
            project.SetSystem("MYSQLPORT", txtPort.Text);
            project.SetSystem("MYSQLUSER", txtUser.Text);
            project.SetSystem("MYSQLPASS", txtPass.Text);
            project.SetSystem("MYSQLDBNAME", txtDBName.Text);
            // Save runs after all five keys are set, so every key is written together; setting
            // DialogResult then closes the modal dialog.
            project.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
