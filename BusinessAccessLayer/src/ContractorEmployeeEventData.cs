/*
 * Wraps three contractor-employee stored procedures (add, update and mark inactive) behind methods
 * that return the DataSet each procedure produces. Unlike the sibling data classes, it keeps the
 * "DBConnection" database from configuration for its whole life and never switches to a decrypted
 * connection string. Each method builds a stored-procedure command with positional values, lifts
 * the time limit and runs it in one step, so callers have no call order to respect.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

public class ContractorEmployeeEventData
{
    /// <summary>
    /// This is the only connection the class uses; nothing reassigns it.
    /// </summary>
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    public ContractorEmployeeEventData()
    {
    }

    #region Employee Operations
    public DataSet AddEmployee(int contractorId, string employeeCodeId, string firstName, int designationId, 
                               DateTime dateOfJoining, string phoneNumber, int createdBy)
    {        
        DataSet ds = new DataSet();
        try
        {   
            // Values are bound to the procedure's parameters in declaration order, so reordering
            // these arguments would silently shift values between parameters.
            DbCommand command = DBCon.GetStoredProcCommand("sp_MIRALOR_Contractor_AddEmployee", contractorId,
                                                            employeeCodeId, firstName, designationId, dateOfJoining, 
                                                            phoneNumber, createdBy);
            // A timeout of zero removes the command time limit, so a slow procedure blocks the
            // caller rather than timing out.
            command.CommandTimeout = 0;
            ds = DBCon.ExecuteDataSet(command);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet UpdateEmployee(int contractorId, int employeeId, string firstName, int designationId,
                                   string phoneNumber, string contactAddress, DateTime dateOfJoining, long modifyBy)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand command = DBCon.GetStoredProcCommand("sp_MIRALOR_Contractor_UpdateEmployee", contractorId, 
                                                    employeeId, firstName, designationId, phoneNumber, contactAddress,
                                                    dateOfJoining, modifyBy);
            command.CommandTimeout = 0;
            // The DataSet from the procedure is handed back unchanged, so callers read any outcome
            // from its tables.
            ds = DBCon.ExecuteDataSet(command);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    
    public DataSet SetEmployeeInactive(int contractorId, int employeeId, long modifyBy)
    {
        DataSet ds = new DataSet();
        try
        {
            // Only the contractor, the employee and the modifier are sent; any change of state is
            // left to the procedure.
            DbCommand command = DBCon.GetStoredProcCommand("sp_MIRALOR_Contractor_SetEmployeeInactive", contractorId, 
                                                            employeeId, modifyBy);
            command.CommandTimeout = 0;
            ds = DBCon.ExecuteDataSet(command);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    #endregion
}
