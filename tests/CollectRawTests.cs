/*
 * Tests program 003 in four ways. Its full start runs under Mono with its event log redirected to
 * files. Its device-database helpers run against the local PostgreSQL server in a throw-away
 * table. Its integer date and time decoding is checked with fixed values. Iris logs from the UMX
 * client stub are turned into a DataTable and written as XML. Private members of 003 are reached
 * by reflection through Members.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using CMITech.UMXClient;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 003's start, its device-database access against the local PostgreSQL server that .ci/run
    /// starts, its integer dates and times, and iris logs from the device stand-in.
    /// </summary>
    public class CollectRawTests
    {
        /// <summary>
        /// Connection string of the local PostgreSQL server used as the device database.
        /// </summary>
        const string DeviceDb = "Host=localhost;Port=5432;Database=postgres;Username=postgres;Password=postgres";
        /// <summary>
        /// One Program instance of 003, created by reflection, serves the tests that call its
        /// members.
        /// </summary>
        readonly object program = Members.Create("RenvelioCollectRawConsole.Program", "RenvelioCollectRawConsole");

        [Fact]
        public void TheStartReachesTheApplicationDatabaseForTheTerminals()
        {
            // A unique log folder per run keeps entries from other runs out of the assertions.
            string logDir = Path.Combine(Path.GetTempPath(), "collectraw-eventlog-" + Guid.NewGuid().ToString("N"));
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + ConsoleRun.Dir("RenvelioCollectRawConsole.exe") + "\"");
            info.UseShellExecute = false;
            // MONO_EVENTLOG_TYPE makes Mono write EventLog entries as files under logDir instead
            // of a system log.
            info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + logDir;
            using (Process process = Process.Start(info))
                Assert.True(process.WaitForExit(120000));
            // Mono keeps each entry of the Application log as a .log file, and they are joined
            // into one text to search.
            string log = string.Join("\n", Array.ConvertAll(Directory.GetFiles(Path.Combine(logDir, "Application"), "*.log"), File.ReadAllText));
            Assert.Contains("function : CollectRawData(); Error : System.Data.SqlClient.SqlException", log);
            // The failure must be logged from CollectRawData and must name the terminal and punch
            // type check.
            Assert.Contains("ToCheckTerminalAndPunchTypesExists()", log);
        }

        [Fact]
        public void DeviceDatabaseRowsAreReadAndFlaggedAsCollectMDBRawDataDoes()
        {
            object data = Members.Create("ResultCollection_Console.DataFunction", "RenvelioCollectRawConsole");
            // A random eight-character suffix gives each run its own table, so runs cannot see
            // each other's rows.
            string table = "devicelog_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Members.Call(data, "InitializeRDBMSConnection", DeviceDb);
            Members.Call(data, "rdbmsExecuteNonQuery", "CREATE TABLE " + table + " (nIndex int, ReaderNo text, CardNo text, SwipeDateTime timestamp, Flag int)");
            try
            {
                Members.Call(data, "rdbmsExecuteNonQuery", "INSERT INTO " + table + " VALUES (1, '7', '1001', '2026-11-30 08:58:12', 0), (2, '8', '1002', '2026-11-30 18:01:05', 0)");
                string select = "SELECT nIndex, ReaderNo, CardNo, SwipeDateTime FROM " + table + " WHERE Flag = 0 ORDER BY nIndex";
                // The second argument becomes the DataTable's name.
                DataTable rows = (DataTable)Members.Call(data, "rdbmsExecuteQuery", select, "Reports");
                Assert.Equal("Reports", rows.TableName);
                Assert.Equal(2, rows.Rows.Count);
                Assert.Equal("1001", rows.Rows[0]["CardNo"]);
                // The timestamp column comes back as a DateTime, not as text.
                Assert.Equal(new DateTime(2026, 11, 30, 18, 1, 5), rows.Rows[1]["SwipeDateTime"]);

                // Setting Flag to 1 on the first row marks it as collected, so the same query then
                // returns only the other row.
                Members.Call(data, "rdbmsExecuteNonQuery", "UPDATE " + table + " SET Flag = 1 WHERE nIndex = " + rows.Rows[0]["nIndex"]);
                DataTable left = (DataTable)Members.Call(data, "rdbmsExecuteQuery", select, "Reports");
                Assert.Equal("1002", Assert.Single(left.Select())["CardNo"]);
            }
            finally
            {
                // The table is dropped even when an assertion fails.
                Members.Call(data, "rdbmsExecuteNonQuery", "DROP TABLE " + table);
            }
        }

        [Fact]
        public void IntegerDatesAndTimesOfDeviceDatabasesBecomeText()
        {
            // 20787 days after 1970-01-01 is 30 November 2026, and 64865 seconds after midnight is
            // 18 hours plus 65 seconds, giving 6:01:05 PM.
            Assert.Equal("11/30/2026", Members.Call(program, "DecryptDateTime", 20787, "D"));
            Assert.Equal("6:01:05 PM", Members.Call(program, "DecryptDateTime", 64865, "T"));
        }

        [Fact]
        public void IrisLogsBecomeTheXmlThatIsSentToTheApplicationDatabase()
        {
            Client client = new Client("127.0.0.21", "", false);
            Assert.True(client.Connect(true, true, false, -1));
            // ToDataTable is a public static generic method, so it is closed over Log by
            // reflection and invoked with no instance.
            DataTable table = (DataTable)program.GetType().GetMethod("ToDataTable").MakeGenericMethod(typeof(CMITech.UMXClient.Entities.Log)).Invoke(null, new object[] { client.GetLogs() });
            StringWriter xml = new StringWriter();
            // WriteXml names each row element after the table, which ToDataTable evidently names
            // after the Log type.
            table.WriteXml(xml);
            Assert.Equal(3, table.Rows.Count);
            Assert.Contains("<Log>", xml.ToString());
            Assert.Contains("<LogId>2</LogId>", xml.ToString());
            Assert.Contains("<UserId>1002</UserId>", xml.ToString());
            Assert.Contains("<Timestamp>2026-11-30T09:03:40", xml.ToString());
        }
    }
}
