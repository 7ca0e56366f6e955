/*
 * Sends employee flexi queries and updates to stored procedures through DataAccess. Each call's
 * parameters are built in one Hashtable field that all three methods share. Each method clears the
 * table first, so parameters from an earlier call are never sent again.
 */
using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public class FlexiEventData
{
    DataAccess objDataAccess = new DataAccess();
    Hashtable htable = new Hashtable();

    /// <summary>
    /// Dates and most filters are passed as the caller's strings without parsing. The twelve keys
    /// carry the @ prefix, and Hashtable.Add throws if a key is repeated.
    /// </summary>
    public DataSet SelectEmployees(string FromDate, string ToDate, string EmpId, string EmpName, string Level, int EmpCategory, int EmpType, int iFlexi, string UserGroupName, int ParentId, int isFlexible,int EmpAutoID)
    {
        DataSet dsSelectEmp = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@fromDat", FromDate);
            htable.Add("@ToDat", ToDate);
            htable.Add("@EmployeeId", EmpId);
            htable.Add("@EmployeeName", EmpName);
            htable.Add("@LevelID", Level);
            htable.Add("@EmployeeCategory", EmpCategory);
            htable.Add("@EmployeeType", EmpType);
            htable.Add("@Flexi", iFlexi);
            htable.Add("@UserGroupName", UserGroupName);
            htable.Add("@ParentId", ParentId);
            htable.Add("@isFlexible", isFlexible);
            htable.Add("@EmpAutoID", EmpAutoID);
            dsSelectEmp = objDataAccess.GetStoredProcCommand("Proc_Ta_SelectEmployeeFlexi", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsSelectEmp;
    }

    public void UpdateFlexi(int iEmployeeID, int iFlexi)
    {
        try
        {
            htable.Clear();
            htable.Add("@EmployeeID", iEmployeeID);
            htable.Add("@Flexi", iFlexi);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_UpdateEmployeeFlexi");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void UpdateFlexi_All(int iFlexi, string EmployeeData)
    {
        try
        {
            htable.Clear();
            htable.Add("@Flexi", iFlexi);
            htable.Add("@xml", EmployeeData);
            // One @Flexi value is sent with the whole @xml string, which is passed on unchanged
            // with no parsing or checks here.
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_UpdateEmployeeFlexi_All");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
