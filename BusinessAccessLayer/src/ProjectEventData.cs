/*
 * Reads and maintains projects and the terminals linked to them, and builds a project report,
 * through stored procedures on one Enterprise Library Database. Most methods store the procedure's
 * DataSet in the shared ds_ProjectDetails field and return that field. CountProject and
 * Check_duplicateProject instead turn the first column of the first row into an int, and
 * DeleteProject returns nothing. Values reach each procedure as a positional array, and failures
 * are rethrown. The database starts as the configured "DBConnection" one and becomes a SqlDatabase
 * when Cryptographys.Cryptography.GetDecryptedConnectionString returns a non-empty string.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.SqlClient;
using System.Data.Common;
using System.ComponentModel;

/// <summary>
/// Summary description for ProjectEventData
/// </summary>
public class ProjectEventData
{
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Holds the DataSet from this instance's latest successful query. Each DataSet method
    /// overwrites it and then returns it; a failed call leaves the previous result in place.
    /// </summary>
    private DataSet ds_ProjectDetails = new DataSet();
    private OleDbConnection connRdbms;

    public ProjectEventData()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();

        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }
    }
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory providerFactory = DBCon.DbProviderFactory;

        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

       

    /// <summary>
    /// Design-time metadata marking a default Select method for data-source tooling; it has no
    /// effect on what the method executes.
    /// </summary>
    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet SelectProjectDetails(int userID)
    {

        try
        {
            ds_ProjectDetails = DBCon.ExecuteDataSet("Proc_TA_ListofProjects", new object[] { userID});
        }
        catch (Exception ex)
        {

            throw ex;
        }

        return ds_ProjectDetails;
    }

    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet InsertUpdateProjectDetails(string project_id, string Project_Name, string Project_Code, string Client_Name,
        string Project_Description, string Project_Status, string Project_StartTime, string Project_EndTime, int UserId, string LevelID, string Mandays, string ManHours, string DataXML)
    {
        try
        {
            // Values are matched to the procedure's parameters by position, not by this method's
            // parameter order. In the array, start time and end time come before status, and a
            // literal 0 sits between status and UserId.
            ds_ProjectDetails = DBCon.ExecuteDataSet("Proc_TA_InsertUpdateProject", new object[] { project_id, Project_Name, Project_Code, Client_Name,
         Project_Description,Project_StartTime, Project_EndTime,Project_Status, 0, UserId, LevelID,Mandays,ManHours,DataXML });
        }
        catch (Exception Ecp)
        {
            throw Ecp;
        }

        return ds_ProjectDetails;
    }

    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public void DeleteProject(int ProjectId, int UserID)
    {
        try
        {
            DbCommand DbCmd = DBCon.GetStoredProcCommand("Proc_TA_DeleteProject", new object[] { ProjectId, UserID });
            // A CommandTimeout of 0 removes the ADO.NET time limit, so a long delete blocks this
            // call instead of timing out.
            DbCmd.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(DbCmd);
        }
        catch (Exception Ecp)
        {

            throw Ecp;

        }

    }

    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet ViewProjectbyProjectId(int ProjectId, int UserID)
    {
        try
        {
            // ProjectId and UserID are sent in that order; the result replaces ds_ProjectDetails
            // like every other query here.
            ds_ProjectDetails = DBCon.ExecuteDataSet("Pro_TA_ViewProjectbyProjectId", new object[] { ProjectId, UserID });
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_ProjectDetails;
    }

    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet FillProjectFilter()
    {
        try
        {
            // No values are passed, so the DataSet reflects only what Proc_TA_BindProjectdetails
            // selects on its own.
            ds_ProjectDetails = DBCon.ExecuteDataSet("Proc_TA_BindProjectdetails");
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_ProjectDetails;
    }

    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet SummaryProjectReport_Valritix(string EmployeeId, string levelId, string dtFromDate, string dtToDate, string empName,
    int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, int ParentId, int DesignationId, string Gender, long EmpAutoID, int ProjectId)
    {
        try
        {
            // Fourteen values go in the same order as the method's parameters. Dates travel as
            // strings, so their format is whatever the caller supplies.
            ds_ProjectDetails = DBCon.ExecuteDataSet("Proc_TA_ProjectReport_Valritix", new object[] { EmployeeId, levelId, dtFromDate,
        dtToDate, empName, employeeCategory, employeeType, UserGroupName, GradeLevel, ParentId, DesignationId, Gender, EmpAutoID, ProjectId });
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_ProjectDetails;
    }

    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet FillUnUsedTerminalsinProject()
    {
        try
        {
            // Takes no arguments; overwrites the shared field like the other list methods.
            ds_ProjectDetails = DBCon.ExecuteDataSet("Proc_TA_UnUsedTerminalsinProject");
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_ProjectDetails;
    }
    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet FillTerminalsofProject(int ProjectId)
    {
        try
        {
            ds_ProjectDetails = DBCon.ExecuteDataSet("Proc_TA_FillTerminalsofProject",new object[]{ ProjectId });
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_ProjectDetails;
    }


    public int CountProject(int ProjectId, string UsergroupName)
    {
        int TotalCount = 0;
        try
        {
            // Convert.ToInt32 maps a null scalar (no rows) to 0 and throws InvalidCastException on
            // DBNull. A 0 therefore also results when the procedure selects nothing.
            TotalCount = Convert.ToInt32(DBCon.ExecuteScalar("Proc_TA_deleteCheckforProject", new object[] { ProjectId, UsergroupName }));

        }
        catch (Exception Ecp)
        {

            throw Ecp;
        }

        return TotalCount;

    }

    public int Check_duplicateProject(string Project_Name)
    {
        int flag = 0;
        try
        {
            // The same scalar rules as CountProject apply, so a procedure that returns no row
            // yields flag 0.
            flag = Convert.ToInt32(DBCon.ExecuteScalar("Proc_TA_ProjectDuplicate",new object[]{ Project_Name }));

        }
        catch (Exception Ecp)
        {

            throw Ecp;
        }

        return flag;

    }
    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet SelectTerminalsbyProjectId(int Project_Id)
    {

        try
        {
            // Its output shape is unknown here; like the rest, it overwrites ds_ProjectDetails
            // before returning it.
            ds_ProjectDetails = DBCon.ExecuteDataSet("Proc_TA_SelectTerminalsbyProjectId", new object[] { Project_Id });
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_ProjectDetails;
    }
    public DataSet CheckTerminalsareUsedByanyotherProject(string Terminals, int ProjectId)
    {

        try
        {
            // Terminals goes as one string, so any list format inside it is whatever the procedure
            // parses.
            ds_ProjectDetails = DBCon.ExecuteDataSet("Proc_TA_CheckTerminalsareUsedByanyotherProject", new object[] { Terminals, ProjectId });
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_ProjectDetails;
    }

}
