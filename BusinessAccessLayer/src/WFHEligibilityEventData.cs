/*
 * Reads and updates employees' work-from-home eligibility through DataAccess, naming each stored
 * procedure parameter in a shared hashtable. Every method clears that hashtable, fills it with
 * "@"-prefixed names and values, then hands it with the procedure name to GetStoredProcCommand,
 * rethrowing any failure.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Common;
using System.Data.SqlClient;  
using Microsoft.Practices.EnterpriseLibrary.Data;
using DataAccessLayer;

public class WFHEligibilityEventData
{
    private DataAccess objDataAccess = new DataAccess();
    /// <summary>
    /// Shared by all methods of this instance; clearing it at the start of each call keeps
    /// parameters from an earlier call out of the next one.
    /// </summary>
    private Hashtable htable = new Hashtable();

    public WFHEligibilityEventData()
	{
	}

    /// <summary>
    /// Retrieves employees for the WFH eligibility grid.
    /// </summary>
    public DataSet SelectEmployees(string EmpId, string EmpName, int ParentId)
    {
        DataSet dSet = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@EmpId", EmpId);
            htable.Add("@EmpName", EmpName);
            htable.Add("@ParentId", ParentId);
            dSet = objDataAccess.GetStoredProcCommand("Proc_TA_SelectEmployeeWFHEligible", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSet;
    }

    /// <summary>
    /// Update employee WFH eligibility.
    /// </summary>
    public void UpdateEligible(int iEmployeeID, bool bEligible)
    {
        try
        {
            htable.Clear();
            htable.Add("@EmployeeID", iEmployeeID);
            htable.Add("@WFHEligible", bEligible);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_UpdateEmployeeWFHEligible");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Bulk update employee WFH eligibility.
    /// </summary>
    public void UpdateEligible_All(bool bEligible, string EmployeeData)
    {
        try
        {
            htable.Clear();
            htable.Add("@WFHEligible", bEligible);
            htable.Add("@EmployeeData", EmployeeData);
            // One bEligible value is sent with the whole EmployeeData string, so a single call
            // cannot mix eligible and ineligible settings.
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_UpdateEmployeeWFHEligible_All");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
