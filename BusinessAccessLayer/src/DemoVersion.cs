/*
 * Checks licence and demo limits against the database: how many employees, terminals, levels, year
 * settings and pages exist, and whether a date range lies inside an allowed window. The
 * constructor replaces the configured DBConnection database with a SqlDatabase when a decrypted
 * connection string is available, and every method then queries through db. Each Check method
 * reads one scalar and returns true when the action may proceed and false when the limit is
 * reached. The DV, Login and Restore variants differ in comparing with >=, > or count + 1 >, and
 * the employee checks that use counts and loginCounts add to those running totals across calls.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.SqlClient;

using Cryptographys;

/// <summary>
/// Summary description for DemoVersion
/// </summary>
public class DemoVersion
{
    /// <summary>
    /// Built from the DBConnection configuration entry during field initialisation, before the
    /// constructor body runs, which may then replace it.
    /// </summary>
    private Database db = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Backing store for counts. It starts at zero and grows each time DVCheckEmployeeCreation adds
    /// the current employee count to it.
    /// </summary>
    private int count;
    /// <summary>
    /// Backing store for loginCounts, added to by LoginCheckEmployeeCreation in the same way.
    /// </summary>
    private int loginCount;
    public DemoVersion()
	{
         string connectionString = string.Empty;
        connectionString = Cryptographys.Cryptography.GetDecryptedConnectionString();
        
        // Only a non-empty decrypted string replaces db. When it comes back empty, every query
        // keeps using the DBConnection database.
        if (connectionString != string.Empty)
        {
            ResetDatabaseConnection(connectionString);
        }
      
	}

    /// <summary>
    /// Resets the database connection to the given connection string.
    /// </summary>
    /// <param name="strDecryptedString"></param>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory objDbFactory = db.DbProviderFactory;
        // From here on, every command in this instance runs against the SqlDatabase built from the
        // given connection string.
        db = new SqlDatabase(strDecryptedString);
    }



    public int counts
    {
        get
        {
            return count;
        }
        set
        {
            count = value;
        }
    }

    public int loginCounts
    {
        get
        {
            return loginCount;
        }
        set
        {
            loginCount = value;
        }
    }

    /// <summary>
    /// To check whether user created Year Setting weekly once
    /// </summary>
    /// <returns></returns>
    public bool DVCheckYearSetting()
    {
        
        try
        {
            DbCommand dbcomm = db.GetStoredProcCommand("Proc_TA_DVYearSetting");
            // A CommandTimeout of zero lets the command wait without a time limit; every query in
            // this class sets it.
            dbcomm.CommandTimeout = 0;
            // Convert.ToInt32 turns a null scalar into 0, so an empty result passes, while any
            // value of 1 or more returns false.
            int output = Convert.ToInt32(db.ExecuteScalar(dbcomm));
            if (output >= 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To check whether the number of created Levels is below the limit
    /// </summary>
    /// <returns></returns>
    public bool DVCheckLevelCreation()
    {
       
        try
        {
            DbCommand dbcomm = db.GetStoredProcCommand("Proc_TA_DVLevelCreation");
            dbcomm.CommandTimeout = 0;
            int output = Convert.ToInt32(db.ExecuteScalar(dbcomm));
            // Creation is allowed while fewer than three exist: an output of 2 returns true and 3
            // returns false.
            if (output >= 3)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To check whether employee creation is not exceeding the limit
    /// </summary>
    /// <returns></returns>
    public bool DVCheckEmployeeCreation(string version, int noOfEmployee)
    {
       
       
        try
        {
            // AND binds tighter than OR, so this counts rows with Employee_Status 1,
            // InActive_Status 1 and a code other than the fixed one, plus rows with
            // InActive_Status null and a code other than the fixed one, whatever their
            // Employee_Status. Every employee check below uses this same filter.
            DbCommand dbcommstm = db.GetSqlStringCommand("SELECT Count(*) FROM TA_Tbl_Employee where Employee_Code_Id<>'18000000' and Employee_Status=1  and InActive_Status=1 or InActive_Status is Null and Employee_Code_Id<>'18000000'");
            dbcommstm.CommandTimeout = 0;
            // The count is added to counts rather than assigned, so a caller can preload counts
            // with rows about to be added. A second call without a reset adds the table again, so
            // 95 rows become 190.
            counts = counts + Convert.ToInt32(db.ExecuteScalar(dbcommstm));
            
            // >= treats the limit as reached: with a limit of 100, a total of 99 returns true and
            // 100 returns false.
            if (counts >= noOfEmployee)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Takes a fresh count and leaves counts untouched. When activeness is not 1 the result is
    /// always true. When it is 1, vsActive true passes up to a count equal to the limit, while
    /// vsActive false adds one first, so 100 rows against a limit of 100 give 101 &gt; 100 and
    /// return false.
    /// </summary>
    public bool DVCheckEmployeeCreation(string version, int noOfEmployee, bool vsActive, int activeness)
    {
        int check = 0;
       
 
        try
        {
            DbCommand dbcommstm = db.GetSqlStringCommand("SELECT Count(*) FROM TA_Tbl_Employee where Employee_Code_Id<>'18000000' and Employee_Status=1  and InActive_Status=1 or InActive_Status is Null and Employee_Code_Id<>'18000000'");
            dbcommstm.CommandTimeout = 0;
            check = Convert.ToInt32(db.ExecuteScalar(dbcommstm));
           
            if (vsActive==true)
                {
                    if (activeness == 1)
                    {
                        if (check > noOfEmployee)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    if (activeness == 1)
                    {
                        if ((check + 1) > noOfEmployee)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
  
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Uses &gt; rather than &gt;=, so a count exactly at the limit still passes. loginCounts
    /// accumulates across calls: with 100 rows and a limit of 150 the first call passes, and the
    /// second reaches 200 and fails unless loginCounts is reset.
    /// </summary>
    public bool LoginCheckEmployeeCreation(string version, int noOfEmployee)
    {
       
        try
        {
            DbCommand dbcommstm = db.GetSqlStringCommand("SELECT Count(*) FROM TA_Tbl_Employee where Employee_Code_Id<>'18000000' and Employee_Status=1  and InActive_Status=1 or InActive_Status is Null and Employee_Code_Id<>'18000000'");
            dbcommstm.CommandTimeout = 0;
            loginCounts = loginCounts + Convert.ToInt32(db.ExecuteScalar(dbcommstm));
            if (loginCounts > noOfEmployee)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Takes a fresh count each time and adds one before comparing, so 99 rows pass a limit of 100
    /// and 100 rows do not.
    /// </summary>
    public bool RestoreCheckEmployeeCreation(string version, int noOfEmployee)
    {
       
        try
        {
            DbCommand dbcommstm = db.GetSqlStringCommand("SELECT Count(*) FROM TA_Tbl_Employee where Employee_Code_Id<>'18000000' and Employee_Status=1  and InActive_Status=1 or InActive_Status is Null and Employee_Code_Id<>'18000000'");
            dbcommstm.CommandTimeout = 0;
            int countEmployee = Convert.ToInt32(db.ExecuteScalar(dbcommstm));
            if ((countEmployee+1) > noOfEmployee)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns the raw count without comparing it, which leaves the limit check to the caller.
    /// </summary>
    public int DVCheckEmployeeCreationImport(string version, int noOfEmployee)
    {
        try
        {
            DbCommand dbcommstm = db.GetSqlStringCommand("SELECT Count(*) FROM TA_Tbl_Employee where Employee_Code_Id<>'18000000' and Employee_Status=1  and InActive_Status=1 or InActive_Status is Null and Employee_Code_Id<>'18000000'");
            dbcommstm.CommandTimeout = 0;
            return Convert.ToInt32(db.ExecuteScalar(dbcommstm));
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To check whether terminal creation is not exceeding the limit
    /// </summary>
    /// <returns></returns>
    public bool DVCheckTerminalCreation(string version, int noOfEmployee)
    {
       
        try
        {
            // Counts terminals not marked deleted, leaving out the two listed reader IDs. The
            // noOfEmployee argument serves as the terminal limit here, and >= blocks once the
            // count reaches it.
            DbCommand dbcommstm = db.GetSqlStringCommand("SELECT COUNT(*) FROM TA_Tbl_Terminal WHERE IsDeleted=0 and Terminal_ReaderID not in('787','788')");
            dbcommstm.CommandTimeout = 0;
            int count = Convert.ToInt32(db.ExecuteScalar(dbcommstm));
            if (count >= noOfEmployee)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public bool LoginCheckTerminalCreation(string version, int noOfEmployee)
    {
      
        try
        {
            DbCommand dbcommstm = db.GetSqlStringCommand("SELECT COUNT(*) FROM TA_Tbl_Terminal WHERE IsDeleted=0 and Terminal_ReaderID not in('787','788')");
            dbcommstm.CommandTimeout = 0;
            int count = Convert.ToInt32(db.ExecuteScalar(dbcommstm));
            // With >, a count equal to the limit passes, one more terminal than
            // DVCheckTerminalCreation allows.
            if (count > noOfEmployee)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public bool RestoreCheckTerminalCreation(string version, int noOfEmployee)
    {
       
        try
        {
            DbCommand dbcommstm = db.GetSqlStringCommand("SELECT COUNT(*) FROM TA_Tbl_Terminal WHERE IsDeleted=0 and Terminal_ReaderID not in('787','788')");
            dbcommstm.CommandTimeout = 0;
            int count = Convert.ToInt32(db.ExecuteScalar(dbcommstm));
            // count + 1 > limit gives the same result as count >= limit, so 5 terminals fail a
            // limit of 5.
            if ((count+1) > noOfEmployee)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To check whether the Dates are present between the allowed dates
    /// </summary>
    /// <param name="saStartDate"></param>
    /// <param name="saToDate"></param>
    /// <returns></returns>
    public bool CheckDVShiftAllocation(string saStartDate,string saToDate)
    {
       
        try
        {
            string valid1 = "";
            // If the Validate1 or Validate2 setting is missing, ToString throws
            // NullReferenceException, which is rethrown to the caller.
            valid1 = System.Configuration.ConfigurationManager.AppSettings["Validate1"].ToString();
            string valid2 = System.Configuration.ConfigurationManager.AppSettings["Validate2"].ToString();
            // Both settings are stored encrypted and are decrypted with the same key before
            // parsing.
            valid1 = Cryptography.Decrypt(valid1, "CONFIG_DECRYPTION_KEY");
            valid2 = Cryptography.Decrypt(valid2, "CONFIG_DECRYPTION_KEY");

            // DateTime.Parse uses the current culture, so malformed text in the settings or the
            // arguments throws FormatException.
            DateTime Date1 = DateTime.Parse(valid1);
            DateTime Date2 = DateTime.Parse(valid2);

            DateTime StartDate = DateTime.Parse(saStartDate);
            DateTime ToDate = DateTime.Parse(saToDate);

            // The range passes only if both StartDate and ToDate lie within Date1..Date2. Both
            // bounds are inclusive, because a date equal to Date1 or Date2 makes Compare return 0,
            // which none of these tests reject.
            if (DateTime.Compare(StartDate, Date2) > 0)
            {
                return false;
            }
            else if (DateTime.Compare(ToDate, Date2) > 0)
            {
                return false;
            }
            else if (DateTime.Compare(Date1, StartDate) > 0)
            {
                return false;
            }
            else if (DateTime.Compare(Date1, ToDate) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To Get the Demo Details for Login Page
    /// </summary>
    /// <returns></returns>
    public DataSet GetDemoDetails()
    {
        DataSet dsDemo = new DataSet();
        try
        {
            // Calls the procedure by name with no parameter values and returns all of its result
            // sets.
            dsDemo = db.ExecuteDataSet("Proc_TA_GetExpInfo");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDemo;
    }

    /// <summary>
    /// To Update Insdate and ExpDate
    /// </summary>
    /// <param name="InsDate"></param>
    /// <param name="ExpDate"></param>
    public void UpdateDemoDetails(string InsDate, string ExpDate)
    {
        try
        {
            // Enterprise Library matches these values to the procedure's parameters by position,
            // so InsDate and ExpDate must stay in the order the procedure declares them.
            db.ExecuteNonQuery("Proc_TA_UpdateExpInfo", InsDate, ExpDate);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To Get the Module count
    /// </summary>
    public int LicenseModuleCheck()
    {
        try
        {
            // Returns the raw number of rows in TA_Tbl_Page; no limit is applied here.
            DbCommand dbcommstm = db.GetSqlStringCommand("SELECT COUNT(*) FROM TA_Tbl_Page");
            dbcommstm.CommandTimeout = 0;
            int count = Convert.ToInt32(db.ExecuteScalar(dbcommstm));
            return count;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
