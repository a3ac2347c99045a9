/*
 * Keeps one Jet (.mdb) database file per device and writes timestamped sensor readings into a
 * table named after the device's mac. The constructor opens the file, or creates it from a
 * template. For a new file it creates the table with a column layout chosen from the device name;
 * for an existing file it may add one missing column. Each AddData method then binds one reading
 * to the single shared command and runs an INSERT, and GetRecordLast reads back the newest Time.
 * Disconnect closes the connection, and statements run after it fail.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace DL_Logger
{
    /// <summary>
    /// All methods share conn, cmd and reader, so calls on one instance must not overlap. Each
    /// method overwrites CommandText, and every method that binds values clears the parameters
    /// first.
    /// </summary>
    class DL_Database
    {
        /// <summary>
        /// Opened in the constructor only when checkUpdate is true. When it is false, this field
        /// and cmd stay null, and every other method throws a NullReferenceException.
        /// </summary>
        OleDbConnection conn;
        /// <summary>
        /// One command is reused for every statement; its CommandText and Parameters carry over
        /// between calls until they are overwritten or cleared.
        /// </summary>
        OleDbCommand cmd;
        /// <summary>
        /// Only one reader may be open on the connection at a time, so each method that opens this
        /// reader closes it before another statement runs.
        /// </summary>
        OleDbDataReader reader;
        string DevName;

        /// <summary>
        /// mac names both the database file and the table inside it. devName picks the table layout
        /// by substring or exact match. With checkUpdate false, the object has no connection at
        /// all.
        /// </summary>
        public DL_Database(string mac, string devName, bool checkUpdate)
        {
            if (!checkUpdate)
                return;
            DevName = devName;
            // chgFlag records that the existing table needs a column added; sql then holds that
            // ALTER statement until it runs after the reader closes.
            bool chgFlag = false;
            bool newfileflag = false;
            string fileName = "";
            // Each device gets its own file named after its mac, and inside it a table also named
            // after the mac. A serial device's mac holds its port name, which may be a path (/dev/tty..).
            fileName = App.AppHelper.Path + "/data/" + mac.Replace(System.IO.Path.DirectorySeparatorChar, '_') + ".mdb";
            // A missing file is treated as needing both a file and a table. An existing file is
            // assumed to already contain a table named exactly after mac, or the SELECT further
            // down throws.
            if (System.IO.File.Exists(fileName)== false) newfileflag = true;

            // The new file is a copy of the template database kept under the application path.
            // File.Copy throws if that template is missing, and the target was just found absent,
            // so nothing is overwritten.
            if (newfileflag)
            {
                //Create db file
                System.IO.File.Copy(App.AppHelper.Path + "/DL-Logger v1.5.9.4.003.mdb", fileName);
            }

            conn = new OleDbConnection();
            // Open throws if the Jet 4.0 OLE DB provider is not available or the file cannot be
            // opened, and no table work is attempted.
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName;
            conn.Open();

            // Created once and kept for the instance's lifetime; every later method reuses it
            // instead of creating its own.
            cmd = conn.CreateCommand();

            if (newfileflag) {
                // Branches are tried in this order and the first match wins. Most use IndexOf, so
                // any name containing the text matches, while "Pro", "DL-100-485" and "DL-151-485"
                // must equal devName exactly. For example "DL-100-T485 rev2" takes the DL-100-T485
                // branch. A name matching none, such as "DL-999", gets the three-column Time,
                // Humidity, Temp table of the final else.
                if (devName.IndexOf("Standard") > -1)
                {
                    // Time is always the first column. Names containing spaces are wrapped in
                    // backticks, and the mac is wrapped in brackets as the table name.
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, CO2 int, Humidity int, Temp int, Atm int, CO float, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_graph_period int,  b_alarmtmr int,  "
                    + "b_alarmled int,  b_alarmmode int,  b_Thermometer int,  b_Altimeter int,  b_autobc int,  b_brightness int,  "
                    + "b_displaymode int,  b_Concrecycletime int,  b_atm_cal int,  b_CO_cal int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName == "Pro")
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, CO2 int, Humidity int, Temp int, Atm int, CO float, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_graph_period int,  b_alarmtmr int,  "
                    + "b_alarmled int,  b_alarmmode int,  b_Thermometer int,  b_Altimeter int,  b_autobc int,  b_brightness int,  "
                    + "b_displaymode int,  b_Concrecycletime int,  b_atm_cal int,  b_CO_cal int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("505") > -1)
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, CO2 int, Humidity int, Temp int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_graph_period int,  b_alarmtmr int,  "
                    + "b_alarmled int,  b_alarmmode int,  b_Thermometer int,  b_Altimeter int,  b_autobc int,  b_brightness int,  "
                    + "b_displaymode int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("301/ML-441") > -1)
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, CO2 int, Humidity int, Temp int, CO float, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_graph_period int,  b_atm_cal int,  b_CO_cal int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("DL-100-T485") > -1)
                {
                    // DL-100-T485, DL-100-485, DL-151-485 and DL-101-485 all get exactly Time,
                    // Humidity, Temp. That is the three-value layout AddData_DL100485,
                    // AddData_DL100T485 and AddData_DL101 fill by position.
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, Humidity int, Temp int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName == "DL-100-485")
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, Humidity int, Temp int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName == "DL-151-485")
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, Humidity int, Temp int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("DL-210-485") > -1)
                {
                    // The PM layouts for DL-210 through DL-213 place PM among the leading
                    // readings. Their AddData_CL methods name their columns, so this order does
                    // not affect where values land.
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, PM int, Humidity int, Temp int, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_graph_period int,  b_alarmtmr int,  "
                    + "b_alarmled int,  b_alarmmode int,  b_Thermometer int,  b_Altimeter int,  b_autobc int,  b_brightness int,  "
                    + "b_displaymode int,  b_PM_cal int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("DL-211-485") > -1)
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, CO float, PM int, Humidity int, Temp int, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_graph_period int,  b_alarmtmr int,  "
                    + "b_alarmled int,  b_alarmmode int,  b_Thermometer int,  b_Altimeter int,  b_autobc int,  b_brightness int,  "
                    + "b_displaymode int,  b_PM_cal int,  b_CO_cal int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("DL-212-485") > -1)
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, CO2 int, PM int, Humidity int, Temp int, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_graph_period int,  b_alarmtmr int,  "
                    + "b_alarmled int,  b_alarmmode int,  b_Thermometer int,  b_Altimeter int,  b_autobc int,  b_brightness int,  "
                    + "b_displaymode int,  b_Concrecycletime int,  b_PM_cal int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("DL-213-485") > -1)
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, CO2 int, PM int, CO float, Humidity int, Temp int, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_graph_period int,  b_alarmtmr int,  "
                    + "b_alarmled int,  b_alarmmode int,  b_Thermometer int,  b_Altimeter int,  b_autobc int,  b_brightness int,  "
                    + "b_displaymode int,  b_Concrecycletime int,  b_PM_cal int,  b_CO_cal int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("DL-101-485") > -1)
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, Humidity int, Temp int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("DL-206-485") > -1)
                {
                    // For DL-206 and DL-201 the gas column comes right after Time, ahead of
                    // Humidity. AddData_CL206 and AddData_CL201 list their columns explicitly, so
                    // their different argument order still lands in the right columns.
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, H2S float,  Humidity int, Temp int, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_H2S_cal int,   b_graph_period int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("DL-201-485") > -1)
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, CO float, Humidity int, Temp int, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_CO_cal int,  b_graph_period int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else if (devName.IndexOf("DL-1050") > -1)
                {
                    // O2 is a float column, like CO and H2S elsewhere, while the other readings
                    // are int.
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date, O2 float, Humidity int, Temp int, Dewpoint int, "
                    + "`Low Threshold` int,  `Medium Threshold` int,  `High Threshold` int,  "
                    + "b_temp_calfact int,  b_hum_calfact int,  b_pres_calfact int,  b_graph_period int,  b_atm_cal int,  b_O2_cal int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    string sql = "CREATE TABLE [" + mac + "] ("
                        + "Time Date,  Humidity int, Temp int);";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            } else {
                // SELECT * is run only so that FieldCount gives the existing table's column count;
                // no row is read.
                string sql = "SELECT * FROM [" + mac + "]";
                cmd.CommandText = sql;
                reader = cmd.ExecuteReader();
                // With an empty table the column check is skipped, so no column is added until the
                // table holds at least one row.
                if (reader.HasRows)
                {
                    // Each threshold is compared with the table's total column count. For example,
                    // a DL-212-485 table with 7 columns gives 7 < 8 and gets b_brightness added,
                    // while one with 8 or more is left alone. Each branch overwrites sql and sets
                    // the same flag, so at most one ALTER runs.
                    if (devName.IndexOf("DL-213-485") > -1)
                    {
                        if (reader.FieldCount < 7)
                        {
                            sql = "ALTER TABLE [" + mac + "] ADD COLUMN b_brightness int";
                            chgFlag = true;
                        }
                    }
                    if (devName.IndexOf("DL-212-485") > -1)
                    {
                        if (reader.FieldCount < 8)
                        {
                            sql = "ALTER TABLE [" + mac + "] ADD COLUMN b_brightness int";
                            chgFlag = true;
                        }
                    }
                    if (devName.IndexOf("DL-211-485") > -1)
                    {
                        if (reader.FieldCount < 9)
                        {
                            sql = "ALTER TABLE [" + mac + "] ADD COLUMN b_brightness int";
                            chgFlag = true;
                        }
                    }
                    if (devName.IndexOf("DL-210-485") > -1)
                    {
                        if (reader.FieldCount < 10)
                        {
                            sql = "ALTER TABLE [" + mac + "] ADD COLUMN b_brightness int";
                            chgFlag = true;
                        }
                    }
                }

                // The reader must be closed before the ALTER runs on the same connection, since
                // ExecuteNonQuery throws while a reader is still open.
                reader.Close();
                if (chgFlag)
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Closes the connection, then disposes the command; the reader field is not touched. Any
        /// later call that executes a statement throws because the connection is closed.
        /// </summary>
        public void Disconnect()
        {
            conn.Close();
            cmd.Dispose();
        }

        private void SetInsertParameters(DateTime dt, params string[] values)
        {
            cmd.Parameters.Clear();
            // Time is bound with an explicit Date type, while the readings are bound through
            // AddWithValue as strings.
            cmd.Parameters.Add("@Time", OleDbType.Date).Value = dt;
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, (object)values[i] ?? DBNull.Value);
        }

        /// <summary>
        /// Without a column list, the values fill the table's columns by position. The table must
        /// therefore have exactly five columns: Time, then co2, humidity, temp and dewpoint in that
        /// order.
        /// </summary>
        public void AddData(string table, DateTime dt, string co2, string humidity, string temp, string dewpoint)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, co2, humidity, temp, dewpoint);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The same positional five-value insert as AddData, with co in the second column instead
        /// of co2.
        /// </summary>
        public void AddData_DL301(string table, DateTime dt, string co, string humidity, string temp, string dewpoint)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, co, humidity, temp, dewpoint);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Six values by position: Time, co, co2, humidity, temp, dewpoint. The table needs exactly
        /// these six columns in this order.
        /// </summary>
        public void AddData_DL303(string table, DateTime dt, string co, string co2, string humidity, string temp, string dewpoint)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, co, co2, humidity, temp, dewpoint);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Names its columns, so it fits the wider DL-212 layout. Every column it does not list,
        /// such as the thresholds and the b_ settings, is left null.
        /// </summary>
        public void AddData_CL212(string table, DateTime dt, string co2, string pm, string humidity, string temp, string dewpoint)
        {
            string sql = "INSERT INTO [" + table + "] (Time, CO2, PM, Humidity, Temp, Dewpoint) VALUES (?, ?, ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, co2, pm, humidity, temp, dewpoint);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Takes the time as the last argument but still binds it first, matching Time, Humidity,
        /// Temp of the three-column tables.
        /// </summary>
        public void AddData_DL100485(string table, string humidity, string temp, DateTime dt)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, humidity, temp);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Binds the same three values in the same order as AddData_DL100485.
        /// </summary>
        public void AddData_DL100T485(string table, string humidity, string temp, DateTime dt)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, humidity, temp);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Named-column insert for DL-210 tables: five values go into Time, PM, Humidity, Temp,
        /// Dewpoint, and the rest of the row stays null.
        /// </summary>
        public void AddData_CL210(string table, DateTime dt, string pm, string humidity, string temp, string dewpoint)
        {
            string sql = "INSERT INTO [" + table + "] (Time, PM, Humidity, Temp, Dewpoint) VALUES (?, ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, pm, humidity, temp, dewpoint);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The values follow this column list rather than the table's own order, so co must come
        /// before pm in the arguments.
        /// </summary>
        public void AddData_CL211(string table, DateTime dt, string co, string pm, string humidity, string temp, string dewpoint)
        {
            string sql = "INSERT INTO [" + table + "] (Time, CO, PM, Humidity, Temp, Dewpoint) VALUES (?, ?, ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, co, pm, humidity, temp, dewpoint);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Binds co2, pm and co in that order to match the column list; passing the arguments
        /// swapped would store a CO2 reading in the CO column.
        /// </summary>
        public void AddData_CL213(string table, DateTime dt, string co2, string pm, string co, string humidity, string temp, string dewpoint)
        {
            string sql = "INSERT INTO [" + table + "] (Time, CO2, PM, CO, Humidity, Temp, Dewpoint) VALUES (?, ?, ?, ?, "
                + "?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, co2, pm, co, humidity, temp, dewpoint);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Fifteen values by position: Time, six readings, then pm1, pm10 and six pc counts. The
        /// target table needs exactly these fifteen columns in this order.
        /// </summary>
        public void AddData_DL1023(string table, DateTime dt, string co2, string pm, string co, string humidity, string temp, string dewpoint,
            string pm1, string pm10, string pc03, string pc05, string pc1, string pc25, string pc5, string pc75)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?, ?, "
                + "?, ?, ?, ?, ?, ?, ?"
                + ", ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, co2, pm, co, humidity, temp, dewpoint,
                pm1, pm10, pc03, pc05, pc1, pc25, pc5, pc75);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Sixteen positional values: the same as AddData_DL1023 with tvoc inserted after co.
        /// </summary>
        public void AddData_DL1038(string table, DateTime dt, string co2, string pm, string co, string tvoc, string humidity, string temp, string dewpoint,
    string pm1, string pm10, string pc03, string pc05, string pc1, string pc25, string pc5, string pc75)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?, ?, ?, "
                + "?, ?, ?, ?, ?, ?, ?"
                + ", ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, co2, pm, co, tvoc, humidity, temp, dewpoint,
                pm1, pm10, pc03, pc05, pc1, pc25, pc5, pc75);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Thirteen positional values: Time, pm, humidity, temp, dewpoint, then pm1, pm10 and the
        /// six pc counts.
        /// </summary>
        public void AddData_DL1020(string table, DateTime dt, string pm, string humidity, string temp, string dewpoint,
            string pm1, string pm10, string pc03, string pc05, string pc1, string pc25, string pc5, string pc75)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?, ?, ?"
                + ", ?, ?, ?, ?"
                + ", ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, pm, humidity, temp, dewpoint,
                pm1, pm10, pc03, pc05, pc1, pc25, pc5, pc75);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Fourteen positional values: the AddData_DL1020 layout with co2 placed before pm.
        /// </summary>
        public void AddData_DL1022(string table, DateTime dt, string co2, string pm, string humidity, string temp, string dewpoint,
            string pm1, string pm10, string pc03, string pc05, string pc1, string pc25, string pc5, string pc75)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?, ?, ?, ?"
                + ", ?, ?, ?, ?"
                + ", ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, co2, pm, humidity, temp, dewpoint,
                pm1, pm10, pc03, pc05, pc1, pc25, pc5, pc75);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Three positional values for the Time, Humidity, Temp tables, like AddData_DL100485 but
        /// with dt as the second argument.
        /// </summary>
        public void AddData_DL101(string table, DateTime dt, string humidity, string temp)
        {
            string sql = "INSERT INTO [" + table + "] VALUES (?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, humidity, temp);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Values are bound in argument order: humidity, temp, H2S, then Dew, each after Time, into
        /// the columns of that name.
        /// </summary>
        public void AddData_CL206(string table, DateTime dt, string humidity, string temp, string H2S, string Dew)
        {
            string sql = "INSERT INTO [" + table + "] (Time, Humidity, Temp, H2S, Dewpoint) VALUES (?, ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, humidity, temp, H2S, Dew);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Values are bound in argument order: humidity, temp, CO, then Dew, each after Time, into
        /// the columns of that name.
        /// </summary>
        public void AddData_CL201(string table, DateTime dt, string humidity, string temp, string CO, string Dew)
        {
            string sql = "INSERT INTO [" + table + "] (Time, Humidity, Temp, CO, Dewpoint) VALUES (?, ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, humidity, temp, CO, Dew);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Named-column insert for DL-1050 tables. o2 goes into the float column, and the
        /// thresholds and b_ settings are left null.
        /// </summary>
        public void AddData_DL1050(string table, DateTime dt, string o2, string humidity, string temp, string dewpoint)
        {
            string sql = "INSERT INTO [" + table + "] (Time, O2, Humidity, Temp, Dewpoint) VALUES (?, ?, ?, ?, ?)";

            cmd.CommandText = sql;
            SetInsertParameters(dt, o2, humidity, temp, dewpoint);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the Time of the newest row, or 2000-01-01 when the table has no rows, so an
        /// empty table yields a fixed early date instead of an exception.
        /// </summary>
        public DateTime GetRecordLast(string table)
        {
            DateTime retTime = new DateTime(2000, 01, 01);
            // Sorting by Time descending puts the newest row first, so a single Read is enough;
            // the remaining rows are never read.
            string sql = "SELECT * FROM [" + table + "] ORDER BY Time DESC";
            cmd.CommandText = sql;
            // Clears the last insert's parameters so they are not sent with this query, which has
            // no placeholders.
            cmd.Parameters.Clear();
            reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                // Time is column 0 in every layout. GetDateTime throws if it is null.
                retTime = reader.GetDateTime(0);
            }
            // Closing here frees the connection for the next statement on the shared command.
            reader.Close();

            return retTime;
        }
    }
}
