/*
 * Runs the category stored procedures: delete, permanent delete and restore, delete and duplicate
 * checks, selection, two insert-or-update variants, penalty-percentage storage and lookup, and a
 * count. Like the other data classes, it starts from the "DBConnection" configured database. The
 * constructor replaces that with a SqlDatabase on the decrypted connection string when the string
 * is non-empty. Every call uses the parameter-value overloads of ExecuteNonQuery, ExecuteDataSet
 * or ExecuteScalar, which match values by position, so argument order must follow each procedure's
 * signature.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.Sql;
using Microsoft.Practices.EnterpriseLibrary.Data;


public class CategoryEventData
{
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    public CategoryEventData()
    {
        string strConnection = string.Empty;
        // There is no catch here, so a decryption failure propagates straight out of the
        // constructor.
        strConnection = Cryptographys.Cryptography.GetDecryptedConnectionString();
        if (strConnection != string.Empty)
        {
            ResetDatabaseConnection(strConnection);
        }
    }

    // ** Procedure used for deletion Category
    public void DeleteCategory(string CategoryID, int EmpID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_DeleteCategory", CategoryID, EmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    // ** Procedure used for Permanent deletion Category
    public void DeletePermanentCategory(string CategoryID, int EmpID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_DeletePermanentCategory", CategoryID, EmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        

    }

    public void RestoreCategory(string CategoryID, int EmpID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_RestoreCategory", CategoryID, EmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        
    }

    // ** Procedure checks for deletion of a record
    public DataSet CheckForDelete(int CategoryID)
    {
        DataSet dsAbsentForDelete = new DataSet();

        try
        {
            // The procedure's DataSet is returned as is, and the caller decides from its rows
            // whether deletion may go ahead.
            dsAbsentForDelete = DBCon.ExecuteDataSet("Proc_TA_CheckCategoryDelete", CategoryID);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsAbsentForDelete;
    }        

    // ** Procedure for selecting a record from the Category **
    public DataSet SelectCategory(int CategoryID)
    {
        DataSet dsAbsent = new DataSet();

        try
        {
            dsAbsent = DBCon.ExecuteDataSet("Proc_TA_SelectCategory", CategoryID);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsAbsent;
    }

    // ** Procedure used for checking duplicate in Category **
    public DataSet CheckDuplicate(string Opr, int CategoryID)
    {
        DataSet dsAbsentDuplicate = new DataSet();

        try
        {
            dsAbsentDuplicate = DBCon.ExecuteDataSet("Proc_TA_CheckCategoryDuplicate", Opr, CategoryID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsAbsentDuplicate;
    }


    // ** Procedure used for checking duplicate in Category **
    public DataSet CheckDuplicate(string Opr, string CategoryName, int CategoryID)
    {
        DataSet dsAbsentDuplicate = new DataSet();

        try
        {
            // This three-argument overload targets a different procedure from the two-argument one
            // and adds the category name before the ID. C# picks between the two purely by
            // argument count.
            dsAbsentDuplicate = DBCon.ExecuteDataSet("Proc_TA_CheckCategoryDuplicateForAdding", Opr, CategoryName, CategoryID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsAbsentDuplicate;
    }

    // ** Procedure used for inserting and updating Category **
    public void InsertUpdate_Angler(string Opr, string Category, string EmpID, int CategoryID, bool IsFlexible,decimal MonToSatWorkHrs,decimal SatWorkHrs,decimal WeekDayWorkHrs,decimal ARMISWorkHrs)
    {
        try
        {
            // The hours are decimals here, while InsertUpdate sends hours as strings to a
            // different procedure, so the two variants are not interchangeable.
            DBCon.ExecuteNonQuery("Proc_TA_InsertUpdateCategory_Angler", Opr, Category, EmpID, CategoryID, IsFlexible, MonToSatWorkHrs, SatWorkHrs, WeekDayWorkHrs, ARMISWorkHrs);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // ** Procedure used for inserting and updating Category **
    public void InsertUpdate(string Opr, string Category, string EmpID, int CategoryID, bool IsFlexible, string MonToSatWorkHrs, string WeekDayWorkHrs)
    {
        try
        {
            // The hour arguments stay strings, so any conversion to numbers is left to the
            // database.
            DBCon.ExecuteNonQuery("Proc_TA_InsertUpdateCategory", Opr, Category, EmpID, CategoryID, IsFlexible, MonToSatWorkHrs, WeekDayWorkHrs);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // ** Procedure used for resetting the database connection.

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        // Resetting Database
        System.Data.Common.DbProviderFactory factory = DBCon.DbProviderFactory;
        // Every later call on this instance uses this SqlDatabase instead of the configured one.
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    //Insert and update Category Penalty
    public void InsertUpdatePenalty(int CompanyID, int categoryID, string StartTime1, string EndTime1, string StartTime2, string EndTime2, string StartTime3, string EndTime3, decimal Day1, decimal Day2, decimal Day3, decimal Day4, decimal Day5, decimal Day6, decimal Day7, decimal Day8, decimal Day9, decimal Day10, decimal Day11, decimal Day12)
    {
        try
        {
            // Twenty values go in fixed order: company, category, three start/end time pairs as
            // strings, then twelve decimal day values. Swapping any two shifts values into the
            // wrong procedure parameters.
            DBCon.ExecuteNonQuery("Proc_TA_InsertAndUpdatePenaltyPercentage", CompanyID, categoryID, StartTime1,EndTime1,StartTime2,EndTime2,StartTime3,EndTime3,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day8,Day9,Day10,Day11,Day12);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // ** Procedure for selecting a record from the Category_PenaltyPercentage **
    public DataSet GetPenaltyPercentageDetails(int CompanyID)
    {
        DataSet dsAbsent = new DataSet();

        try
        {
            // Only the company ID is passed, so the procedure receives no category filter.
            dsAbsent = DBCon.ExecuteDataSet("Proc_TA_GetPenaltyPercentageDetails", CompanyID);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsAbsent;
    }

    //Count Category
    public int CountCategory(int categoryId)
    {
        int count = 0;

        try
        {
            // Convert.ToInt32 turns a null scalar into 0, but a DBNull.Value scalar throws
            // InvalidCastException, which is rethrown. A scalar of 3 returns 3.
            count = Convert.ToInt32(DBCon.ExecuteScalar("Proc_TA_CountCategory",categoryId));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }
}
