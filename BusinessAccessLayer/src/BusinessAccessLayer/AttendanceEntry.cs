/*
 * Fetches attendance data for one date, and filtered employee attendance details, by passing named
 * parameters to stored procedures through a DataAccess helper and returning the resulting DataSet
 * unchanged. Both query methods share one Hashtable of parameters and clear and refill it on each
 * call, so calls on one instance must not overlap. Construction first builds a Database from the
 * configured DBConnection entry. It then replaces that with a SQL database whenever the decrypted
 * connection string comes back non-empty.
 */
using System;
using System.Data;
using DataAccessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.Common;
using System.Collections;
namespace BusinessAccessLayer
{
    public class AttendanceEntry
    {
        DataAccess objDataAccess = new DataAccess();
        Hashtable htable = new Hashtable();
        /// <summary>
        /// Built from configuration when the field initialisers run, which is before the
        /// constructor body, so ResetDatabaseConnection can replace it right away.
        /// </summary>
        Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
        public AttendanceEntry()
        {
            string str = string.Empty;
            str = Cryptographys.Cryptography.GetDecryptedConnectionString(); 
            // An empty result leaves the configuration-built database in place.
            if (str != string.Empty)
            {
                this.ResetDatabaseConnection(str);
            }
        }
        public void ResetDatabaseConnection(string strDecryptedString)
        {
            DbProviderFactory dbProviderFactory = this.DBCon.DbProviderFactory;
            // Replaces the field with a new SQL database built from the given connection string.
            this.DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);

        }
        public DataSet SelectAttendanceReport(DateTime AttendanceDate)
        {
            DataSet ds = new DataSet();
            try
            {
                // Clearing first keeps parameters from an earlier call out of this one, and keeps
                // Hashtable.Add from throwing on a key already present.
                htable.Clear();
                htable.Add("@AttendanceDate", AttendanceDate);
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_GetAttendanceData",htable);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataSet GetAttendanceReport(string CardNo, string EmployeeName, string EmployeeId, int EmpCategory, int EmployeeType, int Designation, string Gender,int Month, int Year, string UserGroupName, string GradeLevel,int parentLevelId,string EmpId,decimal Presentdays,decimal differencedays, string Status)
        {
            DataSet ds = new DataSet();
            try
            {

                // Each of the sixteen arguments becomes one entry. Some keys differ from the
                // argument names, for example Presentdays is sent as @PresentDays and
                // differencedays as @Difference_Days.
                htable.Clear();
                htable.Add("@CardNo", CardNo);
                htable.Add("@EmployeeName", EmployeeName);
                htable.Add("@EmployeeId", EmployeeId);
                htable.Add("@EmpCategory", EmpCategory);
                htable.Add("@EmployeeType", EmployeeType);
                htable.Add("@Designation", Designation);
                htable.Add("@Gender",Gender);
                htable.Add("@Month",Month);
                htable.Add("@Year", Year);
                htable.Add("@UserGroupName", UserGroupName);
                htable.Add("@GradeLevel", GradeLevel);
                htable.Add("@parentLevelId", parentLevelId);
                htable.Add("@EmpId", EmpId);
                htable.Add("@PresentDays", Presentdays);
                htable.Add("@Difference_Days", differencedays);
                htable.Add("@Status", Status);
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_GetEmployeeDetails",htable);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
