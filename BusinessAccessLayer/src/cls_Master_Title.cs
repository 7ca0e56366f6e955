using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
 
using DataAccessLayer;


/// <summary>
/// Title Details
/// </summary>
/// 
public class cls_Master_Title
{

    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    DataSet ds_TitleDetails = new DataSet();

    public cls_Master_Title()
    {
        string stringConnection = string.Empty;
        stringConnection = Cryptographys.Cryptography.GetDecryptedConnectionString();
        if (stringConnection != string.Empty)
        {
            ResetDatabaseConnection(stringConnection);
        }
    }

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory factory = DBCon.DbProviderFactory;
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    /// <summary>
    /// To get the Title Details from title first table
    /// </summary>
    /// <param name="UserGroupName">User group of the titles to be retrieved</param>
    /// <param name="Designation">Designation of the titles to be retrieved</param>
    /// <returns>Dataset  containing Title first details</returns>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTitleFirstDetails(string UserGroupName,string Designation)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_GetTitleDetails", UserGroupName,Designation);
            dbCommand.CommandTimeout = 0;
            ds_TitleDetails = DBCon.ExecuteDataSet(dbCommand);
        }
        catch (Exception  objException)
        {

            throw objException;

        }
        
        return ds_TitleDetails;
    }





    /// <summary>
    /// To get the Title Details from title first table by Title id
    /// </summary>
    /// <param name="Titleid">Title id to be retrieved</param>
    /// <param name="UserGroupName">User group of the title</param>
    /// <returns>Dataset  containing Title first details</returns>
    public DataSet SelectTitleFirstDetailsById(int Titleid,string UserGroupName)
    {
        try
        {
           DbCommand dbCommand= DBCon.GetStoredProcCommand("Proc_TA_GetTitleFirstDetailsById", Titleid,UserGroupName);
           dbCommand.CommandTimeout = 0;
           ds_TitleDetails= DBCon.ExecuteDataSet(dbCommand);

        }
        catch (Exception objException)
        {

            throw objException;

        }

        return ds_TitleDetails;
    }

    /// <summary>
    /// Insert the Title Details into title first table
    /// </summary>
    /// <param name="Title Name">Title name to be inserted</param>
    /// <param name="Title Description">Title Description to be inserted</param>
    /// <param name="Level ID">Level ID to be inserted</param>
    /// <param name="Policy ID">Policy ID to be inserted</param>
    /// <param name="Grade ID">Grade ID to be inserted</param>
    /// <param name="EmpID">EmpID of the person to inserted</param>
    public void InsertTitleFirstDetails(string TitleName, string TitleDescription, int LevelID, int PolicyID,int GradeID,int EmpID)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_Insert_TitleFirstDetails", TitleName, TitleDescription, LevelID, PolicyID, GradeID,  EmpID);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);

        }
        catch (Exception objException)
        {

            throw objException;

        }
    }

    /// <summary>
    /// Update the Title Details into title first table
    /// </summary>
    /// <param name="Title Name">Title name to be Updated</param>
    /// <param name="Title Description">Title Description to be Updated</param>
    /// <param name="Level ID">Level ID to be Updated</param>
    /// <param name="Policy ID">Policy ID to be Updated</param>
    /// <param name="Grade ID">Grade ID to be Updated</param>
    /// <param name="EmpID">EmpID of the person to Updated</param>
    public void UpdateTitleFirstDetails(string TitleName, string TitleDescription, int LevelID, int PolicyID, int GradeID, int EmpID, int TitleId)
    {

        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_Update_TA_TBL_TitleFirst", TitleName, TitleDescription, LevelID, PolicyID, GradeID,  EmpID,  TitleId);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);
            
        }
        catch (Exception objException)
        {

            throw objException;

        }
    }


    public void DeleteTitles(string TitleIds, int auditEmpId)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreTitle", "TemporaryDelete", TitleIds, auditEmpId);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);
        }
        catch (Exception objException)
        {
            throw objException;
        }
    }


    public void PermanentDeleteTitles(string TitleIds, int auditEmpId)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreTitle", "PermanentDelete", TitleIds, auditEmpId);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);
        }
        catch (Exception objException)
        {
            throw objException;
        }
    }


    public void RestoreTitles(string TitleIds, int auditEmpId)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreTitle", "Restore", TitleIds, auditEmpId);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);
        }
        catch (Exception objException)
        {
            throw objException;
        }
    }


    int count = 0;
    /// <summary>
    /// To Check the Title alreday exit and get the count
    /// </summary>
    /// <param name="TitleId">Title id to be checked </param>
    /// <returns>After checking get the count</returns>
    public int CheckTitleName_Update(int TitleId)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            DS = DBCon.ExecuteDataSet("Proc_TA_CheckTitle_Update", TitleId);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["TName"]);
           

        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;
    }

    /// <summary>
    /// To Check the Title Name alreday exit and get the count
    /// </summary>
    /// <param name="TitleName">Title Name to be checked </param>
    /// <param name="LevelId">Level of the title</param>
    /// <returns>After checking get the count</returns>
    public int CheckTilteName_Insert(string TitleName,int LevelId)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            DS = DBCon.ExecuteDataSet("Proc_TA_CheckTitle_Insert", TitleName, LevelId);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["TName"]);


        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;

    }
    public int CheckTilteName_Updates(string TitleName,int titleID,int LevelId)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            DS = DBCon.ExecuteDataSet("Proc_TA_CheckTitle_Updates", TitleName,titleID,LevelId);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["TName"]);


        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;
    }
    /// <summary>
    /// To get the All Grades in the system
    /// </summary>
    /// <param name="userGroupName">User group of the grades</param>
    /// <returns>All the Grades in the System</returns>
    public DataSet SelectGrades(string userGroupName)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            DS = DBCon.ExecuteDataSet("Proc_TA_SelectGrades", 'A', 0, userGroupName);

        }
        catch (Exception objException)
        {
            throw objException;
        }
        return DS;

    }
   

    /// <summary>
    /// To get the All Standard Grades in the system
    /// </summary>
    /// <param name="userGroupName">User group of the grades</param>
    /// <returns>All the Standard Grades in the System</returns>
    public DataSet SelectGradesStandard(string userGroupName)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            DS = DBCon.ExecuteDataSet("Proc_TA_SelectGradesStandard", 'A', 0, userGroupName);

        }
        catch (Exception objException)
        {
            throw objException;
        }
        return DS;
    }

    public void CheckGradeNamesStandard()
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckGradeStandard");
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);
        }
        catch (Exception objException)
        {

            throw objException;

        }
    }

    /// <summary>
    /// To get the count of the title
    /// </summary>
    /// <param name="Title">Title id to be counted</param>
    /// <returns>Count of the title</returns>
    public int CountTitle(int Title)
    {
        int Count = 0;
        try
        {
            Count = Convert.ToInt32(DBCon.ExecuteScalar("Proc_TA_CountTitle", Title));

        }
        catch (Exception objException)
        {
            throw objException;
        }

        return Count;
    }
}
