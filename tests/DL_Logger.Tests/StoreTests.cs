/*
 * Checks the local SQLite stores: the per-device record file, gas readings placed in their
 * columns, and the warnings database. Records are added through the program's classes, then read
 * back raw with Rows. Device files go in the data folder under the program folder, and any slash
 * in a key becomes an underscore in the file name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

namespace DL_Logger.Tests
{
    public class StoreTests
    {
        /// <summary>
        /// Returns every row of sql as an object array in column order. The connection is disposed
        /// before returning, so the file is free for the next step.
        /// </summary>
        static List<object[]> Rows(string file, string sql)
        {
            List<object[]> rows = new List<object[]>();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + file))
            {
                conn.Open();
                using (SqliteDataReader r = new SqliteCommand(sql, conn).ExecuteReader())
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        [Theory]
        [InlineData("MAC")]
        [InlineData("DL-/dev/ttyUSB0M")]
        public void ADeviceStoreIsMadeFromTheTemplateAndGivesItsNewestRecord(string kind)
        {
            // The second case is a serial-port key containing slashes, which the file name has to
            // replace.
            string mac = kind + Guid.NewGuid().ToString("N");
            DL_Database db = new DL_Database(mac, "DL-100-485", true);
            Assert.Equal(new DateTime(2000, 1, 1), db.GetRecordLast(mac));
            // The later time goes in first, so GetRecordLast must choose by time, both here and
            // after reopening.
            db.AddData_DL100485(mac, "46.0", "21.50", new DateTime(2026, 1, 2, 3, 14, 5));
            db.AddData_DL100485(mac, "45.5", "21.25", new DateTime(2026, 1, 2, 3, 4, 5));
            Assert.Equal(new DateTime(2026, 1, 2, 3, 14, 5), db.GetRecordLast(mac));
            db.Disconnect();

            DL_Database again = new DL_Database(mac, "DL-100-485", true);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 14, 5), again.GetRecordLast(mac));
            again.Disconnect();
            // Two rows show both records reached the file on disk. The table is still named by the
            // key with its slashes kept.
            Assert.Equal(2, Rows(Path.Combine(Helpers.AppDir, "data", mac.Replace('/', '_') + ".mdb"), "SELECT * FROM [" + mac + "]").Count);
        }

        [Theory]
        [InlineData("DL-206-485")]
        [InlineData("DL-201-485")]
        public void AGasReadingLandsInItsOwnColumn(string model)
        {
            string mac = "MAC" + Guid.NewGuid().ToString("N");
            DL_Database db = new DL_Database(mac, model, true);
            // Both models take the same values in the same argument order. The stored row must
            // hold the third value first, then the first, second and fourth.
            if (model == "DL-206-485") db.AddData_CL206(mac, DateTime.Now, "55", "21", "3.5", "12");
            else db.AddData_CL201(mac, DateTime.Now, "55", "21", "3.5", "12");
            db.Disconnect();
            object[] row = Rows(Path.Combine(Helpers.AppDir, "data", mac + ".mdb"), "SELECT * FROM [" + mac + "]")[0];
            // Skip(1) drops the first column, and the next four are joined with spaces so they can
            // be compared as one string.
            Assert.Equal("3.5 55 21 12", string.Join(" ", row.Skip(1).Take(4)));
        }

        [Fact]
        public void WarningsAreStoredAsInvariantNumbersAndAfterADisconnect()
        {
            // The warnings database is deleted so that exactly the two warnings added here are
            // read back.
            string file = Path.Combine(Helpers.AppDir, "galtara_database.mdb");
            File.Delete(file);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture writes decimals with a comma; the stored numbers must still read back
            // as 1200.5 and 31.5, so storing must not depend on the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                DatabaseWarning dbw = new DatabaseWarning();
                // Some inputs here are not numbers, null or empty; the CO and H2S columns read
                // back for this row must be NULL.
                dbw.AddWarning("001122334455", new DateTime(2026, 1, 2, 3, 4, 5), "1200.5", "n/a", "35", null, "", "20.9", "31.5", "55", "20.1", "CO2 HH");
                dbw.Disconnect();
                // The second add comes after a Disconnect, so the store must reopen instead of
                // failing.
                dbw.AddWarning("001122334455", new DateTime(2026, 1, 2, 3, 5, 5), "800", "", "", "", "", "", "", "", "", "T H");
                dbw.Disconnect();
            }
            finally
            {
                // The culture is restored even when an add throws, so later tests run in the
                // culture they started with.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            List<object[]> rows = Rows(file, "SELECT MAC, SampleTime, CO2, CO, H2S, Temp, Humi, Msg FROM warnings ORDER BY ID");
            Assert.Equal(2, rows.Count);
            // Numbers come back as doubles, so 55 reads as 55.0, and the sample time comes back as
            // a DateTime.
            Assert.Equal(new object[] { "001122334455", new DateTime(2026, 1, 2, 3, 4, 5), 1200.5, DBNull.Value, DBNull.Value, 31.5, 55.0, "CO2 HH" }, rows[0]);
            Assert.Equal(new object[] { "001122334455", new DateTime(2026, 1, 2, 3, 5, 5), 800.0, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "T H" }, rows[1]);
        }
    }
}
