/*
 * Runs the stored procedure Proc_TA_SaveorUpdateHRPayrollMaster through the data access layer and
 * returns the DataSet it yields. Each call rebuilds a shared parameter table from the arguments,
 * leaving out zero IDs and an empty BulkIDs so the procedure receives no value for them.
 */
#region NameSpaces Used

using System;
using System.Collections;
using System.Data;


#endregion

public class HRPayrollMaster
{
    #region Declaring the Database Variables and object

    Microsoft.Practices.EnterpriseLibrary.Data.Database DBCon = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("DBConnection");
    DataAccessLayer.DataAccess objDataAccess = new DataAccessLayer.DataAccess();
    Hashtable htable = new Hashtable();

   

    #endregion

    #region HRPayrollMaster Methods

    public DataSet SaveorUpdateHRPayrollMaster(string tag,
                            int AutoId,
                            int EmployeeID,
                            int LevelID,
                            string Type,
                            int Createdby,
                             string BulkIDs
                            )

    {

        DataSet dsEmpGoal = new DataSet();
        try
        {
            // The table is an instance field reused by every call, so clearing it drops the
            // previous call's parameters; otherwise adding "@tag" again would throw on the
            // duplicate key.
            htable.Clear();
            htable.Add("@tag", tag);
            // A zero ID means the parameter is omitted; for example, AutoId 0 sends no @AutoId.
            // AutoId goes in as an int, while the other IDs are passed as strings.
            if (AutoId != 0) { htable.Add("@AutoId", AutoId); }
            if (EmployeeID != 0) { htable.Add("@EmployeeID", Convert.ToString(EmployeeID)); }
            if (LevelID != 0) { htable.Add("@LevelID", Convert.ToString(LevelID)); }
            if (BulkIDs != "") { htable.Add("@BulkIDs", Convert.ToString(BulkIDs)); }
            // Type is always sent, whatever its value.
            htable.Add("@Type", Type);
            if (Createdby != 0) { htable.Add("@Createdby", Convert.ToString(Createdby)); }

            dsEmpGoal = objDataAccess.GetStoredProcCommand("Proc_TA_SaveorUpdateHRPayrollMaster", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        
        return dsEmpGoal;
    }


   

    #endregion
}
