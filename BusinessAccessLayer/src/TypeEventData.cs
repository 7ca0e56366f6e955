/*
 * Data access for "type" records and contractors, where every method calls exactly one stored
 * procedure through Enterprise Library with positional parameter values. The database starts from
 * the "DBConnection" configuration entry, and the constructor replaces it with a SQL Server
 * database when the decrypted connection string is non-empty. Several operations share one
 * procedure and differ only by a leading mode value. Delete, temporary delete and restore pass an
 * action string. Insert and update pass an 'I' or 'U' flag. Single-row and full listing pass an
 * 'I' or 'A' mode. Every exception is rethrown to the caller.
 */
using Cryptographys;
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;

public class TypeEventData
{


    private Microsoft.Practices.EnterpriseLibrary.Data.Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    public TypeEventData()
    {
        string strConnectionString = string.Empty;
        strConnectionString = Cryptography.GetDecryptedConnectionString();
        // An empty decrypted string leaves the configured database in use.
        if (strConnectionString != string.Empty)
        {
            ResetDatabaseConnection(strConnectionString);
        }
    }

    /// Default connection to be used for any database points.
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory factory = DBCon.DbProviderFactory;
        // Database object has a connection, command objects created from here will use that connection
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    #region Type Event Handlers

    /// <summary>
    /// TypeID is sent as a string, and EmpID as an int, to the type-deletion procedure.
    /// </summary>
    public void DeleteType(string TypeID, int EmpID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_DeleteType", new object[] { TypeID, EmpID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    public int CountContractor(int Contractor)
    {
        DataSet ds = new DataSet();
        int Result = 0;
        try
        {
            // Convert.ToInt32 turns a null scalar into 0, so a procedure that returns no rows
            // gives a count of 0. A DBNull value still throws.
            Result = Convert.ToInt32(DBCon.ExecuteScalar("Proc_TA_CountContractor", new object[] { Contractor }));
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return Result;
    }

    public void PermanentDeleteContractor(string ContractorID)
    {
        try
        {
            // The literal "PermanentDelete" selects the branch inside the shared delete/restore
            // procedure. It must match what that procedure tests for, as must "TemporaryDelete"
            // and "Restore" in the next two methods.
            DBCon.ExecuteNonQuery("Proc_TA_DeleteRestoreContractor", new object[] { "PermanentDelete", ContractorID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void TemporaryDeleteContractor(string ContractorID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_DeleteRestoreContractor", new object[] { "TemporaryDelete", ContractorID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public void RestoreContractor(string ContractorID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_DeleteRestoreContractor", new object[] { "Restore", ContractorID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet GetContractorEditDetails(int Id, string userGroupName)
    {
        DataSet ds = new DataSet();
        try
        {
            // Mode 'I' together with Id asks the listing procedure for one contractor. The mode is
            // passed as a char, not a string.
            ds = DBCon.ExecuteDataSet("Proc_TA_GetAllContractors", new object[] { userGroupName, 'I', Id });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectContractorDetails(string UserGroupName)
    {
        DataSet ds = new DataSet();
        try
        {
            // Mode 'A' requests all contractors for the user group, and 0 fills the id slot.
            ds = DBCon.ExecuteDataSet("Proc_TA_GetAllContractors", new object[] { UserGroupName, 'A', 0 });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public void InsertContractor(string Contractorname,
                                 string Contractorid,
                                 string Contractormail,
                                 string Contractorphone,
                                 string ContractorStreet1,
                                 string ContractorStreet2,
                                 int city,
                                 int state,
                                 int country,
                                 string District,
                                 string GSTNumber,
                                 string Pincode)
    {
        DataSet ds = new DataSet();
        try
        {
            // Values bind by position in the procedure's order, not in this method's signature
            // order. Id comes before name, country/state/city are reversed, and Pincode precedes
            // GSTNumber. The trailing 0 fills the auto-id slot on insert, and the returned DataSet
            // is discarded.
            DBCon.ExecuteDataSet("Proc_TA_InsertContractor", new object[] { "I",
                                                                           Contractorid,
                                                                           Contractorname,
                                                                           Contractormail,
                                                                           Contractorphone,
                                                                           ContractorStreet1,
                                                                           ContractorStreet2,
                                                                           country,
                                                                           state,
                                                                           city, 
                                                                           District,
                                                                           Pincode,
                                                                           GSTNumber,
                                                                           0
            });

        }
        catch (Exception)
        {
            throw;
        }
    }


    public void UpdateContractor(string Contractorname,
                                 string Contractorid,
                                 string Contractormail,
                                 string Contractorphone,
                                 string ContractorStreet1,
                                 string ContractorStreet2,
                                 int city,
                                 int state,
                                 int country,
                                 string District,
                                 string GSTNumber,
                                 string Pincode,
                                 int contractAutoID)
    {
        DataSet ds = new DataSet();
       
        try
        {
            // Here the flag is the char 'U'. The same positional order as insert applies, and
            // contractAutoID in the last slot identifies the row to update.
            DBCon.ExecuteDataSet("Proc_TA_InsertContractor", new object[] { 'U',
                                                                           Contractorid, 
                                                                           Contractorname,
                                                                           Contractormail,
                                                                           Contractorphone,
                                                                           ContractorStreet1,
                                                                           ContractorStreet2,
                                                                           country,
                                                                           state,
                                                                           city,
                                                                           District,
                                                                           Pincode,
                                                                           GSTNumber,
                                                                           contractAutoID
            });
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public int CheckContractorID_Insert(string ContractorID)
    {
        DataSet ds = new DataSet();
        int Result = 0;
        try
        {
            // The count is read from column ContractorIDCount of the first row of the first table.
            // An empty result throws an index error. Convert.ToInt16 throws OverflowException
            // above 32767 before the value is widened to int.
            Result = Convert.ToInt16(DBCon.ExecuteDataSet("Proc_TA_CheckContractor_Insert", new object[] { ContractorID }).Tables[0].Rows[0]["ContractorIDCount"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return Result;
    }

    public void DeletePermanentType(string TypeID, int EmpID)
    {
        try
        {
            // This is the permanent counterpart of DeleteType, using a separate procedure with the
            // same TypeID, EmpID order.
            DBCon.ExecuteNonQuery("Proc_TA_DeletePermanentType", new object[] { TypeID, EmpID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void RestoreType(string TypeID, int EmpID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_RestoreType", new object[] { TypeID, EmpID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet CheckForDelete(int TypeID)
    {
        DataSet ds = new DataSet();
        try
        {
            // The raw DataSet is returned, and the caller decides from its contents whether the
            // type can be deleted.
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckTypeDelete", new object[] { TypeID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectType(int TypeID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectType", new object[] { TypeID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectAllType(string UserType)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectAllType", new object[] { UserType });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// The three-argument overload checks a name against existing types for operation Opr. TypeID
    /// lets the procedure take the record being edited into account.
    /// </summary>
    public DataSet CheckDuplicate(string Opr, string TypeName, int TypeID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckTypeDuplicate", new object[] { Opr, TypeName, TypeID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// The two-argument overload has no name and calls the restore-specific duplicate check
    /// instead. Overload resolution by argument count chooses the procedure.
    /// </summary>
    public DataSet CheckDuplicate(string Opr, int TypeID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckTypeDuplicateForRestore", new object[] { Opr, TypeID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public void InsertUpdate(string Opr, string Type, string EmpID, int TypeID,bool IsFlexible,int IsDisplay_MyProfile,int maxallowedDays)
    {
        try
        {
            // Opr selects insert or update inside one procedure. EmpID is a string here, while the
            // delete and restore methods take it as an int. IsFlexible is sent as a bool and the
            // display flag as an int.
            DBCon.ExecuteNonQuery("Proc_TA_InsertUpdateType", new object[] { Opr, Type, EmpID, TypeID, IsFlexible, IsDisplay_MyProfile, maxallowedDays });
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion


    public DataSet AutogenerateID()
    {
        DataSet ds = new DataSet();
        try
        {
            // The empty array supplies no parameter values, and the next contractor id is read
            // from the returned DataSet by the caller.
            ds = DBCon.ExecuteDataSet("Proc_TA_ContractorAutoIncrementId", new object[] { });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
}
