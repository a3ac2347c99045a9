/*
 * Mirrors device logs into MySQL through one connection opened in the constructor. The constructor
 * also creates the mac-named table if it is absent and reads its column names back once. Every
 * AddData_* call funnels into Insert, which pairs its values by position with those names,
 * skipping Time, so the table's actual columns decide where each value lands, not the method's
 * parameter names. When the instance is disabled or construction fails, conn stays null: Insert
 * and Disconnect then do nothing, and GetRecordLast returns its default time.
 */
using System;
using MySql.Data.MySqlClient;

namespace DL_Logger
{
    /// <summary>
    /// The MySQL copy of a device's log, the counterpart of DL_Database: one table named by the
    /// device's mac, with that model's columns as DL_Database lays them out. As in DL_Database, the
    /// values of an AddData_* call fill the table's columns in order from Time. When not enabled, or
    /// when its server cannot be reached (reported on the console, as DatabaseWarning does), it
    /// does nothing, like DL_Database built with checkUpdate false.
    /// </summary>
    class DatabaseMySQL
    {
        /// <summary>
        /// Thresholds and Calibration end in a comma and space so more columns can follow directly;
        /// Display does not, so each layout adds its own comma after it or ends there.
        /// </summary>
        const string Thresholds = "`Low Threshold` int, `Medium Threshold` int, `High Threshold` int, ";
        const string Calibration = "b_temp_calfact int, b_hum_calfact int, b_pres_calfact int, b_graph_period int, ";
        const string Display = "b_alarmtmr int, b_alarmled int, b_alarmmode int, b_Thermometer int, b_Altimeter int, b_autobc int, b_brightness int, b_displaymode int";

        MySqlConnection conn;
        /// <summary>
        /// Column names as the table really has them, with Time at index 0; filled only when the
        /// constructor succeeds.
        /// </summary>
        string[] columns;

        /// <summary>
        /// When disabled, nothing is opened and both conn and columns stay null.
        /// </summary>
        public DatabaseMySQL(string mac, string devName, bool enabled, string server, string user, string pass, string dbName, string port)
        {
            if (!enabled)
                return;
            try
            {
                conn = new MySqlConnection(ConnectionString(server, user, pass, dbName, port));
                conn.Open();
                // An existing table keeps its own columns; Layout only shapes a table created
                // here.
                new MySqlCommand("CREATE TABLE IF NOT EXISTS `" + mac + "` (Time DATETIME, " + Layout(devName) + ")", conn).ExecuteNonQuery();
                // LIMIT 0 returns no rows, only the column names.
                using (MySqlDataReader reader = new MySqlCommand("SELECT * FROM `" + mac + "` LIMIT 0", conn).ExecuteReader())
                {
                    columns = new string[reader.FieldCount];
                    for (int i = 0; i < columns.Length; i++) columns[i] = reader.GetName(i);
                }
            }
            catch (Exception ex)
            {
                // A failure at any step, the open included, leaves conn null so later calls do
                // nothing rather than throw.
                Console.WriteLine("error:" + ex.Message);
                conn = null;
            }
        }

        public static string ConnectionString(string server, string user, string pass, string dbName, string port)
        {
            // SSL is turned off for this connection.
            MySqlConnectionStringBuilder b = new MySqlConnectionStringBuilder { Server = server, UserID = user, Password = pass, Database = dbName, SslMode = MySqlSslMode.None };
            // An empty port keeps the builder's default; text that is not an unsigned number
            // throws FormatException, which the constructor's catch turns into an inactive
            // instance.
            if (port != "") b.Port = uint.Parse(port);
            return b.ConnectionString;
        }

        /// <summary>The columns after Time, chosen by model name as DL_Database chooses them.</summary>
        static string Layout(string devName)
        {
            // The checks run in this order and the first match wins, so a name holding several
            // markers takes the earliest layout; Pro must match exactly, and a name matching none
            // gets only Humidity and Temp.
            if (devName.IndexOf("Standard") > -1 || devName == "Pro")
                return "CO2 int, Humidity int, Temp int, Atm int, CO float, Dewpoint int, " + Thresholds + Calibration + Display + ", b_Concrecycletime int, b_atm_cal int, b_CO_cal int";
            if (devName.IndexOf("505") > -1)
                return "CO2 int, Humidity int, Temp int, " + Calibration + Display;
            if (devName.IndexOf("301/ML-441") > -1)
                return "CO2 int, Humidity int, Temp int, CO float, Dewpoint int, " + Thresholds + Calibration + "b_atm_cal int, b_CO_cal int";
            if (devName.IndexOf("DL-210-485") > -1)
                return "PM int, Humidity int, Temp int, Dewpoint int, " + Thresholds + Calibration + Display + ", b_PM_cal int";
            if (devName.IndexOf("DL-211-485") > -1)
                return "CO float, PM int, Humidity int, Temp int, Dewpoint int, " + Thresholds + Calibration + Display + ", b_PM_cal int, b_CO_cal int";
            if (devName.IndexOf("DL-212-485") > -1)
                return "CO2 int, PM int, Humidity int, Temp int, Dewpoint int, " + Thresholds + Calibration + Display + ", b_Concrecycletime int, b_PM_cal int";
            if (devName.IndexOf("DL-213-485") > -1)
                return "CO2 int, PM int, CO float, Humidity int, Temp int, Dewpoint int, " + Thresholds + Calibration + Display + ", b_Concrecycletime int, b_PM_cal int, b_CO_cal int";
            // These two spell their calibration columns out so that the gas calibration sits
            // before b_graph_period.
            if (devName.IndexOf("DL-206-485") > -1)
                return "H2S float, Humidity int, Temp int, Dewpoint int, " + Thresholds + "b_temp_calfact int, b_hum_calfact int, b_pres_calfact int, b_H2S_cal int, b_graph_period int";
            if (devName.IndexOf("DL-201-485") > -1)
                return "CO float, Humidity int, Temp int, Dewpoint int, " + Thresholds + "b_temp_calfact int, b_hum_calfact int, b_pres_calfact int, b_CO_cal int, b_graph_period int";
            if (devName.IndexOf("DL-1050") > -1)
                return "O2 float, Humidity int, Temp int, Dewpoint int, " + Thresholds + Calibration + "b_atm_cal int, b_O2_cal int";
            return "Humidity int, Temp int";
        }

        /// <summary>
        /// Value i goes to columns[i + 1]; for a DL-206-485 table, AddData_CL206 fills H2S,
        /// Humidity, Temp and Dewpoint. More values than there are columns after Time throw
        /// IndexOutOfRangeException before the command runs.
        /// </summary>
        void Insert(string table, string time, params string[] values)
        {
            if (conn == null)
                return;
            MySqlCommand cmd = new MySqlCommand("", conn);
            string names = "Time", marks = "@p0";
            cmd.Parameters.AddWithValue("@p0", time);
            for (int i = 0; i < values.Length; i++)
            {
                // Column names are backtick-quoted and values are sent as parameters @p1, @p2 and
                // so on, with both lists growing together.
                names += ", `" + columns[i + 1] + "`";
                marks += ", @p" + (i + 1);
                cmd.Parameters.AddWithValue("@p" + (i + 1), values[i]);
            }
            cmd.CommandText = "INSERT INTO `" + table + "` (" + names + ") VALUES (" + marks + ")";
            // Unlike the constructor, a failed insert is not caught here and reaches the caller.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Each wrapper only forwards its arguments in order; the parameter names do not choose
        /// columns.
        /// </summary>
        public void AddData_DL302(string table, string dt, string co2, string humidity, string temp, string dewpoint) { Insert(table, dt, co2, humidity, temp, dewpoint); }
        public void AddData_DL301(string table, string dt, string co, string humidity, string temp, string dewpoint) { Insert(table, dt, co, humidity, temp, dewpoint); }
        public void AddData_DL303(string table, string dt, string co, string co2, string humidity, string temp, string dewpoint) { Insert(table, dt, co, co2, humidity, temp, dewpoint); }
        public void AddData_CL201(string table, string dt, string co, string humidity, string temp, string dewpoint) { Insert(table, dt, co, humidity, temp, dewpoint); }
        public void AddData_CL206(string table, string dt, string h2s, string humidity, string temp, string dewpoint) { Insert(table, dt, h2s, humidity, temp, dewpoint); }
        public void AddData_CL210(string table, string dt, string pm, string humidity, string temp, string dewpoint) { Insert(table, dt, pm, humidity, temp, dewpoint); }
        public void AddData_CL211(string table, string dt, string co, string pm, string humidity, string temp, string dewpoint) { Insert(table, dt, co, pm, humidity, temp, dewpoint); }
        public void AddData_CL212(string table, string dt, string co2, string pm, string humidity, string temp, string dewpoint) { Insert(table, dt, co2, pm, humidity, temp, dewpoint); }
        public void AddData_CL213(string table, string dt, string co2, string pm, string co, string humidity, string temp, string dewpoint) { Insert(table, dt, co2, pm, co, humidity, temp, dewpoint); }
        public void AddData_DL100T485(string table, string dt, string humidity, string temp) { Insert(table, dt, humidity, temp); }
        public void AddData_DL1050(string table, string dt, string o2, string humidity, string temp, string dewpoint) { Insert(table, dt, o2, humidity, temp, dewpoint); }

        /// <summary>
        /// Twelve values follow Time here, four readings and then eight extras; the next three
        /// methods put more readings before the same eight.
        /// </summary>
        public void AddData_DL1020(string table, string dt, string pm, string humidity, string temp, string dewpoint,
            string pm1, string pm10, string pc03, string pc05, string pc1, string pc25, string pc5, string pc75)
        {
            Insert(table, dt, pm, humidity, temp, dewpoint, pm1, pm10, pc03, pc05, pc1, pc25, pc5, pc75);
        }

        public void AddData_DL1022(string table, string dt, string co2, string pm, string humidity, string temp, string dewpoint,
            string pm1, string pm10, string pc03, string pc05, string pc1, string pc25, string pc5, string pc75)
        {
            Insert(table, dt, co2, pm, humidity, temp, dewpoint, pm1, pm10, pc03, pc05, pc1, pc25, pc5, pc75);
        }

        public void AddData_DL1023(string table, string dt, string co2, string pm, string co, string humidity, string temp, string dewpoint,
            string pm1, string pm10, string pc03, string pc05, string pc1, string pc25, string pc5, string pc75)
        {
            Insert(table, dt, co2, pm, co, humidity, temp, dewpoint, pm1, pm10, pc03, pc05, pc1, pc25, pc5, pc75);
        }

        public void AddData_DL1038(string table, string dt, string co2, string pm, string co, string tvoc, string humidity, string temp, string dewpoint,
            string pm1, string pm10, string pc03, string pc05, string pc1, string pc25, string pc5, string pc75)
        {
            Insert(table, dt, co2, pm, co, tvoc, humidity, temp, dewpoint, pm1, pm10, pc03, pc05, pc1, pc25, pc5, pc75);
        }

        /// <summary>The newest Time of the table, or 2000-01-01 when it holds none.</summary>
        public DateTime GetRecordLast(string table)
        {
            // On an empty table MAX returns NULL, which arrives as DBNull rather than a DateTime,
            // so the 2000-01-01 default is returned; with conn null the query is skipped and the
            // same default results.
            object last = conn == null ? null : new MySqlCommand("SELECT MAX(Time) FROM `" + table + "`", conn).ExecuteScalar();
            return last is DateTime ? (DateTime)last : new DateTime(2000, 1, 1);
        }

        public void Disconnect()
        {
            if (conn != null) conn.Close();
        }
    }
}
