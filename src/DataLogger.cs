/*
 * Stores warning readings in a local Jet database file and keeps an in-memory record of device
 * settings. DatabaseWarning copies a template file when the working database is missing, then
 * creates the warnings table or upgrades an older one by counting its columns. AddWarning inserts
 * one row through the single shared command, with parameters built by SetInsertParameters and
 * ToDbNumber. If an insert fails, it rebuilds the connection, repeats the schema check and retries
 * once. Callers construct the object, add warnings, then call Disconnect. DeviceiKANProperty holds
 * network, serial and display state for one device, with defaults set in its constructor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;
using System.Net.Sockets;
using System.IO;
using System.Security.Cryptography;

namespace DL_Logger
{
    /// <summary>
    /// Owns one open connection and one reusable command for its whole lifetime. The connection is
    /// opened in the constructor and may be replaced inside AddWarning's recovery path.
    /// </summary>
    class DatabaseWarning
    {
        /// <summary>
        /// Replaced when AddWarning recovers from a failed insert, so no other object should hold a
        /// reference to an older instance.
        /// </summary>
        OleDbConnection conn;
        /// <summary>
        /// Every statement runs through this one command, so each call overwrites the previous
        /// CommandText and Parameters.
        /// </summary>
        OleDbCommand cmd;
        OleDbDataReader reader;

        public DatabaseWarning()
        {
            // Set when the working file was missing; it later decides between creating the table
            // and upgrading an existing one.
            bool flag = false;
            String src = App.AppHelper.Path + "galtara_database.mdb";
            if (!File.Exists(src))
                flag = true;
            if(flag)
            {
                // A new working file always starts as a copy of the template in the same folder.
                File.Copy(App.AppHelper.Path + "dbase.mdb", src);
            }

            conn = new OleDbConnection();
            // The file name is appended straight to App.AppHelper.Path, so that path needs a
            // trailing separator to point inside the folder.
            conn.ConnectionString = "PROVIDER=Microsoft.JET.OLEDB.4.0;DATA SOURCE=" + src;
            conn.Open();

            cmd = conn.CreateCommand();

            if (flag)
            {
                //new database, need to create table
                String sql = @"CREATE TABLE warnings(ID int IDENTITY (1,1) PRIMARY KEY NOT NULL, MAC VARCHAR(15) NOT NULL, SampleTime DATETIME NOT NULL, CO2 float, CO float, PM25 float, H2S float, TVOC float,O2 float, Temp float, Humi float, DewPoint float, Msg VARCHAR(100));";
                cmd.CommandText = sql;
                // A newly created table has 13 columns, ID through Msg, so it never enters the
                // upgrade branch.
                cmd.ExecuteNonQuery();
            }
            else
            {
                //check number of column
                String sql = "";
                int colNum = 0;
                // If the probe throws, for example because the table is absent, colNum stays 0 and
                // none of the upgrade branches below match.
                try
                {
                    // The condition matches no rows, but Fill still loads the schema, so the
                    // column count is read without fetching any data.
                    sql = "select * FROM warnings WHERE 1 = 0";
                    OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    da.Dispose();
                    //ds contains one empty data table
                    colNum = ds.Tables[0].Columns.Count;
                }
                catch (Exception e)
                {

                }
                //update the database from oldest setting
                try
                {
                    // Each branch brings an older layout up to 13 columns. With 9 columns it adds
                    // CO, O2, DewPoint and ZAlarm; with 10 it adds three; with 11 it adds two. Any
                    // other count, including 12, leaves the table unchanged here.
                    if(colNum == 9)
                    {
                        //add CO
                        sql = "ALTER TABLE warnings ADD COLUMN CO float;";
                        // The ALTER statements share one try block, so if one throws, the later
                        // ones in that branch are skipped and the error is discarded.
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                        //add O2
                        sql = "ALTER TABLE warnings ADD COLUMN O2 float;";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                        //add DewPoint
                        sql = "ALTER TABLE warnings ADD COLUMN DewPoint float;";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                        //add ZAlarm
                        sql = "ALTER TABLE warnings ADD COLUMN ZAlarm int;";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                    else if (colNum == 10)
                    {
                        //add O2
                        sql = "ALTER TABLE warnings ADD COLUMN O2 float;";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                        //add DewPoint
                        sql = "ALTER TABLE warnings ADD COLUMN DewPoint float;";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                        //add ZAlarm
                        sql = "ALTER TABLE warnings ADD COLUMN ZAlarm int;";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                    else if (colNum == 11)
                    {
                        //add DewPoint
                        sql = "ALTER TABLE warnings ADD COLUMN DewPoint float;";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                        //add ZAlarm
                        sql = "ALTER TABLE warnings ADD COLUMN ZAlarm int;";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch(Exception e)
                {

                }
            }
            
        }


        /// <summary>
        /// Closes the connection first and then disposes the shared command. Call it once the
        /// object is no longer used for inserts.
        /// </summary>
        public void Disconnect()
        {
            conn.Close();
            cmd.Dispose();
        }

        /// <summary>
        /// The signature takes temp before humidity, but the table columns and parameters use Humi
        /// before Temp. Keep the argument mapping in the call below when changing either order.
        /// </summary>
        public void AddWarning(String mac, DateTime dt, String co2, String co, String pm25, String h2s, String tvoc, String o2, String temp, String humidity, String dewpoint, String msg)
        {

            try
            {
                
                // OleDb binds ? placeholders by position, not by name, so this column list must
                // stay in the same order as the parameters added in SetInsertParameters. ZAlarm is
                // not set by this insert.
                String sql = "INSERT INTO warnings(MAC,SampleTime,CO2,CO,PM25,H2S,TVOC,O2,Humi,Temp,DewPoint,Msg) VALUES (?,?,?,?,?,?,?,?,?,?,?,?);";

                cmd.CommandText = sql;
                // Humidity is passed ahead of temp so that it lands in the Humi position.
                SetInsertParameters(mac, dt, co2, co, pm25, h2s, tvoc, o2, humidity, temp, dewpoint, msg);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Recovery path: it tears down the connection, rebuilds it as the constructor
                // does, rechecks the schema and retries the same insert once.
                Console.WriteLine("error:" + ex.Message + "\n reconnect to database\n");
                bool flag = false;
                String src = App.AppHelper.Path + "galtara_database.mdb";
                // The old connection and command are released before replacements are created, so
                // the fields never point at a half-built pair.
                conn.Close();
                cmd.Dispose();

                // If the file disappeared since construction, it is recreated from the template,
                // and flag routes the code to CREATE TABLE.
                if(!File.Exists(src))
                {
                    flag = true;
                    File.Copy(App.AppHelper.Path + "dbase.mdb", src);
                }

                conn = new OleDbConnection();
                conn.ConnectionString = "PROVIDER=Microsoft.JET.OLEDB.4.0;DATA SOURCE=" + src;
                // This Open sits outside the inner try, so an exception here leaves AddWarning and
                // reaches the caller.
                conn.Open();

                cmd = conn.CreateCommand();

                try
                {
                    if (flag)
                    {
                        //new database, need to create table
                        String sql = @"CREATE TABLE warnings(ID int IDENTITY (1,1) PRIMARY KEY NOT NULL, MAC VARCHAR(15) NOT NULL, SampleTime DATETIME NOT NULL, CO2 float, CO float, PM25 float, H2S float, TVOC float,O2 float, Temp float, Humi float, DewPoint float, Msg VARCHAR(100));";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        //check number of column
                        String sql = "";
                        // The same zero-row schema probe as in the constructor; colNum stays 0 if
                        // it fails.
                        int colNum = 0;
                        try
                        {
                            sql = "select * FROM warnings WHERE 1 = 0";
                            OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
                            DataSet ds = new DataSet();
                            da.Fill(ds);
                            da.Dispose();
                            //ds contains one empty data table
                            colNum = ds.Tables[0].Columns.Count;
                        }
                        catch (Exception e)
                        {

                        }
                        //update the database from oldest setting
                        try
                        {
                            // Unlike the constructor, this check also handles a 12-column table by
                            // adding only ZAlarm. For example, 12 columns become 13, and 9 columns
                            // still gain all four.
                            if (colNum == 9)
                            {
                                //add CO
                                sql = "ALTER TABLE warnings ADD CO float;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                                //add O2
                                sql = "ALTER TABLE warnings ADD O2 float;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                                //add DewPoint
                                sql = "ALTER TABLE warnings ADD DewPoint float;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                                //add ZAlarm
                                sql = "ALTER TABLE warnings ADD ZAlarm int;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                            }
                            else if (colNum == 10)
                            {
                                //add O2
                                sql = "ALTER TABLE warnings ADD O2 float;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                                //add DewPoint
                                sql = "ALTER TABLE warnings ADD DewPoint float;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                                //add ZAlarm
                                sql = "ALTER TABLE warnings ADD ZAlarm int;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                            }
                            else if (colNum == 11)
                            {
                                //add DewPoint
                                sql = "ALTER TABLE warnings ADD DewPoint float;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                                //add ZAlarm
                                sql = "ALTER TABLE warnings ADD ZAlarm int;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                            }
                            else if (colNum == 12)
                            {
                                //add ZAlarm
                                sql = "ALTER TABLE warnings ADD ZAlarm int;";
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        catch (Exception e)
                        {

                        }

                        
                    }

                    //try again
                    String insertSql = "INSERT INTO warnings(MAC,SampleTime,CO2,CO,PM25,H2S,TVOC,O2,Humi,Temp,DewPoint,Msg) VALUES (?,?,?,?,?,?,?,?,?,?,?,?);";

                    // Single retry. If it fails, the exception is only written to the console, and
                    // this warning row is not stored.
                    cmd.CommandText = insertSql;
                    SetInsertParameters(mac, dt, co2, co, pm25, h2s, tvoc, o2, humidity, temp, dewpoint, msg);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex2)
                {
                    Console.WriteLine("error again:" + ex2.Message);
                }
            }
        }

        private void SetInsertParameters(String mac, DateTime dt, String co2, String co, String pm25, String h2s, String tvoc, String o2, String humidity, String temp, String dewpoint, String msg)
        {
            // Clearing prevents the reused command from piling up parameters. Without it, the
            // second insert would carry 24 values for 12 placeholders.
            cmd.Parameters.Clear();
            // A null MAC is sent as DBNull rather than passed as a null reference.
            cmd.Parameters.AddWithValue("@MAC", (object)mac ?? DBNull.Value);
            // Typed explicitly as Date so that the DateTime binds to the DATETIME column.
            cmd.Parameters.Add("@SampleTime", OleDbType.Date).Value = dt;
            // Each reading goes through ToDbNumber, so text that does not parse as a number is
            // stored as NULL and does not abort the insert.
            cmd.Parameters.AddWithValue("@CO2", ToDbNumber(co2));
            cmd.Parameters.AddWithValue("@CO", ToDbNumber(co));
            cmd.Parameters.AddWithValue("@PM25", ToDbNumber(pm25));
            cmd.Parameters.AddWithValue("@H2S", ToDbNumber(h2s));
            cmd.Parameters.AddWithValue("@TVOC", ToDbNumber(tvoc));
            cmd.Parameters.AddWithValue("@O2", ToDbNumber(o2));
            cmd.Parameters.AddWithValue("@Humi", ToDbNumber(humidity));
            cmd.Parameters.AddWithValue("@Temp", ToDbNumber(temp));
            cmd.Parameters.AddWithValue("@DewPoint", ToDbNumber(dewpoint));
            cmd.Parameters.AddWithValue("@Msg", (object)msg ?? DBNull.Value);
        }

        /// <summary>
        /// Parses with the invariant culture, so "12.5" gives 12.5. "12,5", an empty string and
        /// null all fail to parse and return DBNull.Value. NumberStyles.Float allows a sign, an
        /// exponent and surrounding spaces, but not thousands separators.
        /// </summary>
        private static object ToDbNumber(String value)
        {
            double number;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            return DBNull.Value;
        }

        private bool IsColumnExist(String column)
        {

            return true;

        }

    }

    /// <summary>
    /// Plain mutable holder for one device's identity, network address, serial line settings, grid
    /// row positions and polling counters. It has no validation, so callers own the consistency of
    /// these values.
    /// </summary>
    class DeviceiKANProperty
    {
        private String _Key;
        private String _MAC;
        private String _Name;
        private String _Alias;
        private String _IP;
        private String _Mask;      //new add
        private String _Gateway;   //new add
        private String _Description;
        private String _Group;
        private bool _Online;
        private String _WriteDevice;
        private int _WriteDeviceCount;
        private int _GroupIndex;
        private int _GroupRowIndex;
        private int _StatusRowIndex;
        private int _ticks;
        private int _errorcount;
        private int _port;
        private byte _slaveID;

        private String _COMport;
        private int _Baudrate;
        /// <summary>
        /// Until it is set, _parity is Parity.None and _stopbit is StopBits.None, the zero values
        /// of those enums.
        /// </summary>
        private System.IO.Ports.Parity _parity;
        private int _databit;
        private System.IO.Ports.StopBits _stopbit;

        public int TCPPort
        {
            get { return _port; }
            set { _port = value; }
        }

        public byte SlaveID
        {
            get { return _slaveID; }
            set { _slaveID = value; }
        }

        public String Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public String MAC
        {
            get { return _MAC; }
            set { _MAC = value; }
        }

        public String Mask
        {
            get { return _Mask; }
            set { _Mask = value; }
        }

        public String Gateway
        {
            get { return _Gateway; }
            set { _Gateway = value; }
        }

        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public String Alias
        {
            get { return _Alias; }
            set { _Alias = value; }
        }

        public String IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        public String Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public String Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        public bool Online
        {
            get { return _Online; }
            set { _Online = value; }
        }

        public int GroupIndex
        {
            get { return _GroupIndex; }
            set { _GroupIndex = value; }
        }

        public int GroupRowIndex
        {
            get { return _GroupRowIndex; }
            set { _GroupRowIndex = value; }
        }

        public int StatusRowIndex
        {
            get { return _StatusRowIndex; }
            set { _StatusRowIndex = value; }
        }

        public int Ticks
        {
            get { return _ticks; }
            set { _ticks = value; }
        }

        public int ErrorCount
        {
            get { return _errorcount; }
            set { _errorcount = value; }
        }

        public String COMPort
        {
            get { return _COMport; }
            set { _COMport = value; }
        }

        public int Baudrate
        {
            get { return _Baudrate; }
            set { _Baudrate = value; }
        }

        public System.IO.Ports.Parity theParity
        {
            get { return _parity; }
            set { _parity = value; }
        }

        public int Databit
        {
            get { return _databit; }
            set { _databit = value; }
        }

        public System.IO.Ports.StopBits StopBit
        {
            get { return _stopbit; }
            set { _stopbit = value; }
        }

        public String WriteDevice
        {
            get { return _WriteDevice; }
            set { _WriteDevice = value; }
        }

        public int WriteDeviceCount
        {
            get { return _WriteDeviceCount; }
            set { _WriteDeviceCount = value; }
        }

        /// <summary>
        /// Sets the TCP port to 502, the slave ID to 1 and both counters to zero. The string fields
        /// stay null, and the serial fields keep their type defaults until a caller assigns them.
        /// </summary>
        public DeviceiKANProperty()
        {
            _ticks = 0;
            _errorcount = 0;
            _port = 502;
            _slaveID = 1;
        }

    }
}
