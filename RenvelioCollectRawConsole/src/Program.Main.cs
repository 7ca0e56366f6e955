/*
 * Starts one collection: every terminal that the application database lists is collected from its
 * device database, then the iris devices are read. Also holds the members that the collection
 * uses: the culture device dates are parsed with, the integer date and time of device databases
 * that keep them encrypted, and the device-database settings of a terminal.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace RenvelioCollectRawConsole
{
    partial class Program
    {
        CultureInfo CI = new CultureInfo("en-US");

        static void Main(string[] args)
        {
            new Program().CollectRawData();
        }

        public void CollectRawData()
        {
            try
            {
                SqlParameter Type = new SqlParameter("@Type", "A");
                SqlParameter TerminalID = new SqlParameter("@TerminalID", SqlDbType.BigInt);
                SqlParameter UserGroupName = new SqlParameter("@UserGroupName", "SuperAdmin");
                SqlParameter[] sqlParam = new SqlParameter[3] { Type, TerminalID, UserGroupName };
                DataTable dtTerminals = objDatafunction.GettingDatasetUsingParameter(sqlParam, "Proc_TA_SelectTerminalDetails");
                foreach (DataRow dr in dtTerminals.Rows)
                {
                    try
                    {
                        CollectMDBRawData(Convert.ToInt32(dr["Terminal_Id"]), Convert.ToString(dr["FileType"]), Convert.ToString(dr["BrandType"]));
                    }
                    catch (Exception)
                    {
                        // Logged by CollectMDBRawData; the next terminal is still collected.
                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("CollectRawData", "function : CollectRawData(); Error : " + ex.ToString());
            }
            getIrisDeviceLogs();
        }

        /// <summary>
        /// Device databases that keep the swipe as integers: a date ("D") is the count of days
        /// since 1970-01-01, a time ("T") the count of seconds since midnight. The text is in CI.
        /// </summary>
        public string DecryptDateTime(int intValue, string strType)
        {
            if (strType == "D")
                return new DateTime(1970, 1, 1).AddDays(intValue).ToString("d", CI);
            return new DateTime(1970, 1, 1).AddSeconds(intValue).ToString("T", CI);
        }

        /// <summary>
        /// The terminal data-type settings of a terminal for a file type: connection string, table,
        /// column names, queries and flags that CollectMDBRawData reads.
        /// </summary>
        public DataTable GettingDeviceDataBaseDetails(int intTerminalID, string inFileType)
        {
            SqlParameter TerminalID = new SqlParameter("@TerminalID", intTerminalID);
            SqlParameter FileType = new SqlParameter("@FileType", inFileType);
            SqlParameter[] sqlParam = new SqlParameter[2] { TerminalID, FileType };
            return objDatafunction.GettingDatasetUsingParameter(sqlParam, "Proc_TA_GetDeviceDataBaseDetails");
        }
    }
}
