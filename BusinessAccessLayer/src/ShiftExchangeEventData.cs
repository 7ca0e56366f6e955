/*
 * Data access for shift lookups and shift exchanges. Each method runs one stored procedure or SQL
 * statement through an Enterprise Library Database and returns a DataSet, a DataTable, a value
 * from the first cell, or nothing. The constructor replaces the configured "DBConnection" database
 * with a SqlDatabase built from the decrypted connection string whenever that string is non-empty.
 * The shift-id and shift-name methods store their results in shared instance fields, so each call
 * overwrites what the previous call left there. Exceptions are caught and rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Cryptographys;
/// <summary>
/// ShiftExchange Application Event Data TRANSACTION class file.
/// </summary>
public class ShiftExchangeEventData
{
    #region database connection
    //initialize database connection object.
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    /// <summary>
    /// The field initializer has already created the configured database. The decrypted string
    /// replaces it only when that string is not empty.
    /// </summary>
    public ShiftExchangeEventData()
    {
        string strDecryptedString = string.Empty;

        strDecryptedString = Cryptography.GetDecryptedConnectionString();

        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }


    }

    //Resets the database connection based on the database mentioned in string
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        System.Data.Common.DbProviderFactory dbFactory = DBCon.DbProviderFactory;

        // The replacement applies to every later call on this instance. Because the method is
        // public, a caller can point the instance at a different database.
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
    #endregion

    /// <summary>
    /// These fields are overwritten by each lookup call, and the lookup methods return their values
    /// from them.
    /// </summary>
    int ShiftId;
    string ShiftName;
    DataSet ds_ShiftId = new DataSet();
    DataSet ds_ShiftName = new DataSet();
    /// <summary>
    /// Function to check the employee shift based of date and emp id",
    /// </summary>
    /// <param name="Employeecode"></param>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <param name="date"></param>
    /// <returns></returns>
    public int SelectShiftId(string Employeecode, string year, string month, string date)
    {
        try
        {
            // The values in the object array are matched to the procedure's parameters by
            // position, so their order must follow the procedure's parameter order. The same holds
            // for every call in this class that passes values this way.
            ds_ShiftId = DBCon.ExecuteDataSet("Proc_TA_SelectShiftId", new object[] {Employeecode,year,month,date});
            // The shift id is read from the first column of the first row. When no row comes back
            // this throws IndexOutOfRangeException, and a DBNull value throws
            // InvalidCastException.
            ShiftId = Convert.ToInt32(ds_ShiftId.Tables[0].Rows[0][0]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ShiftId;
    }
	
	//Select Shift Id based on Date
    public DataSet SelectShiftId_Group(string year, string month, string date,string XMLData)
    {
        try
        {
            // XMLData is passed to the procedure unchanged and carries the group that the lookup
            // covers.
            ds_ShiftId = DBCon.ExecuteDataSet("Proc_TA_SelectShiftId_Group", new object[] { year, month, date,XMLData });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_ShiftId;
    }

    public DataTable SelectPermanentShiftId(string Employeecode, string year, string month, string date)
    {
        try
        {
            // This runs the same procedure as SelectShiftId, but returns the whole first table
            // instead of a single cell.
            ds_ShiftId = DBCon.ExecuteDataSet("Proc_TA_SelectShiftId", new object[] { Employeecode, year, month, date });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_ShiftId.Tables[0];
    }
    /// <summary>
    /// Check if emp belongs to WRK(Worker) or OFF(Office) shift group
    /// </summary>
    /// <param name="level"></param>
    /// <param name="EmployeeId"></param>
    /// <returns>1 or 0</returns>
    public int CheckShiftExchangeEmployee(string level, string EmployeeId)
    {
        DataSet dsShift = new DataSet();
        try
        {
            dsShift = DBCon.ExecuteDataSet("Proc_TA_CheckShiftExchangeEmployee", new object[] { level, EmployeeId });
            // The flag is read from the first cell; when no row comes back, the call throws.
            return Convert.ToInt32(dsShift.Tables[0].Rows[0][0]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// get the shift exchange deatils based on date
    /// </summary>
    /// <param name="EmpID"></param>
    /// <param name="mode"></param>
    /// <param name="fromdate"></param>
    /// <param name="todate"></param>
    /// <returns></returns>
    public DataSet SelectShiftExchangeDetails(int EmpID, string mode,string fromdate,string todate,string UserGroupName,string GradeLevel,string LevelRights,int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_GetShiftExchangeDetails", new object[] { EmpID,mode,fromdate,todate,UserGroupName,GradeLevel,LevelRights,ParentId });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    public DataTable SelectTemporaryShiftId(string Employeecode, string year, string month, string date)
    {
        try
        {
            // A temporary-shift procedure is used here, unlike the permanent lookups above, and
            // the whole first table is returned.
            ds_ShiftId = DBCon.ExecuteDataSet("Proc_TA_SelectTemporaryShiftId", new object[] { Employeecode, year, month, date });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_ShiftId.Tables[0];
    }

    public string SelectShiftName(int ShiftId)
    {
        try
        {
            ds_ShiftName = DBCon.ExecuteDataSet("Proc_TA_SelectEmployeeShift", new object[] { ShiftId });
            // The name is taken from the first cell of the first row; when no row comes back, the
            // call throws.
            ShiftName = Convert.ToString(ds_ShiftName.Tables[0].Rows[0][0]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ShiftName;
    }

    public void UpdateTempShift_ShiftExch(int EmployeeID, int Shift, int date, int month, int year,int EmpId,string Timestamp,string Dateshift)
    {
        try
        {
            DbCommand cmd = (DbCommand)DBCon.GetStoredProcCommand("Proc_TA_UpdateTempShiftAlloc", new object[] { EmployeeID, Shift, date, month, year, EmpId, Timestamp, Dateshift });
            // A CommandTimeout of 0 lets the update run with no time limit.
            cmd.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void InsertEmployeeShiftExchange(int levelId, string date, int Employee1ID, int Employee1ActualShift, int Employee2ID, int Employee2ActualShift, int EmpId, string TimeStamp, int YearSettingsId)
    {
        try
        {
            // The exchange is saved with both employees' ids and their actual shifts, along with
            // the acting employee, the timestamp and the year setting.
            DbCommand cmd = (DbCommand)DBCon.GetStoredProcCommand("Proc_TA_InsertShiftExchange", new object[] { levelId, date, Employee1ID, Employee1ActualShift, Employee2ID, Employee2ActualShift, EmpId, TimeStamp, YearSettingsId });
            cmd.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void Delete_EmployeeDetails()
    {
        try
        {
            DbCommand dbCommand;
            // Every row of the temporary exchange table is removed, with no filter.
            dbCommand = (DbCommand)DBCon.GetSqlStringCommand("DELETE FROM TA_Tbl_TempShiftExchange");
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public string GetEmployeeCode()
    {
        DataSet ds = new DataSet();
        string EmpCode = "";
        try
        {
            ds = DBCon.ExecuteDataSet(CommandType.Text, "SELECT EmployeeId FROM TA_Tbl_TempShiftExchange");
             
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Only the first row's EmployeeId is returned. When the table is empty, the result is an
        // empty string.
        if (ds.Tables[0].Rows.Count > 0)
        {
            EmpCode = Convert.ToString(ds.Tables[0].Rows[0][0]);

        }
        return EmpCode;
    }

    


    
}
