/*
 * Data access for listing swipe punches and marking swipes void or unvoid. Each method calls one
 * stored procedure through an Enterprise Library Database, which the constructor rebuilds from the
 * decrypted connection string when that string is non-empty. The search and the group update run
 * with no command timeout, while the single-swipe update keeps the default timeout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Cryptographys;

public class SwipesHandlingEventData
{
    #region database connection

    //initialize database connection object.
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    /// <summary>
    /// The configured database stays in use when the decrypted connection string is empty.
    /// </summary>
    public SwipesHandlingEventData()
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

        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
    #endregion

    //select the swipes based on the employee, date and swipe filters
    public DataSet SelectPunches(int EmpAutoID, string EmployeeID, string EmployeeName, int employeeCategory, int employeeType, string FromDate, string ToDate, string SwipesType, string VoidUnVoid,string LevelID,string strSwipeCard,string UserGroupName,int ParentId)
    {

        DataSet ds = new DataSet();

        try
        {
            // The thirteen filter values are matched by position, so their order must follow the
            // procedure's parameter order. A CommandTimeout of 0 lets long date ranges run with no
            // time limit.
            DbCommand cmd = (DbCommand)DBCon.GetStoredProcCommand("Proc_TA_SelectSwipesHandling", new object[] { EmpAutoID, EmployeeID, EmployeeName, employeeCategory, employeeType, FromDate, ToDate, SwipesType, VoidUnVoid, LevelID, strSwipeCard,UserGroupName,ParentId });
            cmd.CommandTimeout = 0;
            ds=DBCon.ExecuteDataSet(cmd);
         }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }

    //Update the void and Unvoid
    public void UpdateSwipes(int ClkID,string opr)
    {

        try
        {
           // One swipe is updated by its ClkID, and opr is passed through unchanged. Because no
           // command object is built, the default timeout applies.
           DBCon.ExecuteNonQuery("Proc_TA_UpdateVoidUnVoid", new object[] { ClkID,opr });
           
        }
        catch (Exception ex)
        {

            throw ex;
        }

    }

    public void UpdateSwipes_Group(string opr, string XMLData)
    {
        
        try
        {
            // The group version receives the swipes inside XMLData, so one call updates many
            // swipes.
            DbCommand cmd = (DbCommand)DBCon.GetStoredProcCommand("Proc_TA_UpdateVoidUnVoid_Group", new object[] { opr, XMLData });
            cmd.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {

            throw ex;
        }

    }
}
