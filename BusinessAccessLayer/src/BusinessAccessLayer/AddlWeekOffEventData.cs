/*
 * Passes additional weekly-off settings to stored procedures and hands back their results: each
 * public method fills the shared htable with named parameters and calls one procedure through
 * objDataAccess. Writes go through Proc_TA_Insert_AddlWeekOffDetails, where @TYPE chooses insert
 * or update, and reads go through Proc_TA_SelectAddlWeekOffDetails, where @TYPE chooses the list,
 * view or modify query. Delete and restore come in two sets: one takes the ID as a string for
 * Proc_TA_DeleteRestoreAddlWeekoff, the other takes an int ID for Proc_TA_DeleteAddlWeekoff. The
 * Check methods return a number from the database that callers can test before inserting, updating
 * or restoring an entry. Each method clears htable first, so no call depends on what an earlier
 * one left behind.
 */
using System.Data;
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessAccessLayer;
using DataAccessLayer;

namespace BusinessAccessLayer
{

    public class AddlWeekOffEventData
    {
        /// <summary>
        /// Single DataAccess instance per object; every method in this class sends its procedure
        /// call through it.
        /// </summary>
        DataAccess objDataAccess = new DataAccess();
        /// <summary>
        /// Parameter map reused by every method: keys are procedure parameter names and values are
        /// their arguments. Each method clears it at the start, so one call never sends parameters
        /// left over from the previous one.
        /// </summary>
        Hashtable htable = new Hashtable();
        #region Insert
        /// <summary>
        /// Marks this as the default insert method for data-source controls, such as
        /// ObjectDataSource, that find methods through DataObjectMethodAttribute.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert, true)]
        public void Insert_AddlWeekoffDetails(int LevelId, string AddlWeekoffDay, string AddlWeekoffWeek,int auditEmpId)
        {
            try
            {
                htable.Clear();
                // 'I' selects the insert branch of the shared insert/update procedure. The ID is
                // sent as 0 because no row exists yet.
                htable.Add("@TYPE", 'I');
                htable.Add("@AddlWeekoffID", 0);
                htable.Add("@LevelId", LevelId);
                htable.Add("@AddlWeekoffDay", AddlWeekoffDay);
                htable.Add("AddlWeekoffWeek", AddlWeekoffWeek);
                htable.Add("@auditEmpId", auditEmpId);
                // This overload takes the table first and the procedure name second, and its
                // result is not kept. The select methods use the (name, table) overload and return
                // the DataSet it gives back.
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_Insert_AddlWeekOffDetails");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Update
        public void Update_AddlWeekoffDetails(int AddlWeekOffID, int LevelId, string AddlWeekoffDay, string AddlWeekoffWeek, int auditEmpId)
        {
            try
            {
                htable.Clear();
                // Same procedure as Insert_AddlWeekoffDetails; 'U' together with the real
                // AddlWeekOffID identifies the row to change.
                htable.Add("@TYPE", 'U');
                htable.Add("@AddlWeekoffID",AddlWeekOffID);
                htable.Add("@LevelId", LevelId);
                htable.Add("@AddlWeekoffDay", AddlWeekoffDay);
                htable.Add("AddlWeekoffWeek", AddlWeekoffWeek);
                htable.Add("@auditEmpId", auditEmpId);
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_Insert_AddlWeekOffDetails");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region "Select"
        /// <summary>
        /// Type 'A' with ID 0 requests the list rather than a single row. The group, parent ID and
        /// day/week values are forwarded unchanged.
        /// </summary>
        public DataSet Select_AddlWeekoffdetails(String userGroupName, int ParentId, string WeekOffDay, string WeekOffWeek)
        {
            DataSet ds = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@TYPE", 'A');
                htable.Add("@AddlWeekOffID", 0);
                htable.Add("@userGroupName", userGroupName);
                htable.Add("@ParentId", ParentId);
                htable.Add("@WeekOffDay", WeekOffDay);
                htable.Add("@WeekOffWeek", WeekOffWeek);
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_SelectAddlWeekOffDetails", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet Select_AddlWeekoffdetails_view(int addlWeekoffID, String userGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@TYPE", 'I');
                htable.Add("@AddlWeekOffID", addlWeekoffID);
                htable.Add("@userGroupName", userGroupName);
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_SelectAddlWeekOffDetails", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        /// <summary>
        /// Type 'P' loads one entry by ID. Unlike the view query, the caller supplies no user group
        /// value.
        /// </summary>
        public DataSet Select_AddlWeekoffdetails_Modify(int addlWeekoffID)
        {
            DataSet ds = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@TYPE", 'P');
                htable.Add("@AddlWeekOffID", addlWeekoffID);
                htable.Add("@userGroupName", "");
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_SelectAddlWeekOffDetails", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        #endregion

        #region Delete
        public void PermanentDelete_AddlWeekoff(string AddlWeekOffID,int auditEmpId)
        {
            try
            {
                htable.Clear();
                htable.Add("@type", "PermanentDelete");
                htable.Add("@WeedayId", AddlWeekOffID);
                htable.Add("@auditEmpId", auditEmpId);
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteRestoreAddlWeekoff");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void TemporaryDelete_AddlWeekoff(string AddlWeekOffID, int auditEmpId)
        {
            try
            {
                htable.Clear();
                htable.Add("@type", "TemporaryDelete");
                htable.Add("@WeedayId", AddlWeekOffID);
                htable.Add("@auditEmpId", auditEmpId);
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteRestoreAddlWeekoff");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Restore_AddlWeekoff(string AddlWeekOffID, int auditEmpId)
        {
            try
            {
                htable.Clear();
                htable.Add("@type", "Restore");
                htable.Add("@WeedayId", AddlWeekOffID);
                htable.Add("@auditEmpId", auditEmpId);
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteRestoreAddlWeekoff");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region AddlWeekoffOperation in View Page
        public void TemporaryDelete_AddlWeekoffInView(int AddlWeekOffID, int auditEmpId)
        {
            try
            {
                htable.Clear();
                htable.Add("@type", "TemporaryDelete");
                htable.Add("@AddlWeekoffID", AddlWeekOffID);
                htable.Add("@auditEmpId", auditEmpId);
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteAddlWeekoff");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void PermanentDelete_AddlWeekoffInView(int AddlWeekOffID, int auditEmpId)
        {
            try
            {
                htable.Clear();
                htable.Add("@type", "PermanentDelete");
                htable.Add("@AddlWeekoffID", AddlWeekOffID);
                htable.Add("@auditEmpId", auditEmpId);
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteAddlWeekoff");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void Restore_AddlWeekoffInView(int AddlWeekOffID, int auditEmpId)
        {
            try
            {
                htable.Clear();
                htable.Add("@type", "Restore");
                htable.Add("@AddlWeekoffID", AddlWeekOffID);
                htable.Add("@auditEmpId", auditEmpId);
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteAddlWeekoff");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Returns the AID column from the first row of the first table. If the procedure returns
        /// no table or no row, the indexing throws and the exception reaches the caller; a DBNull
        /// AID also makes Convert.ToInt32 throw.
        /// </summary>
        public int CheckAddlWeekoff_Insert(int LevelId, string addlWeekoffDay, string addlWeekoffWeek)
        {
            int Result = 0;
            DataSet ds = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@LevelID", LevelId);
                htable.Add("@addlWeekoffDay", addlWeekoffDay);
                htable.Add("@addlWeekoffWeek", addlWeekoffWeek);
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_CheckAddlWeekOff_Insert", htable);
                Result = Convert.ToInt32(ds.Tables[0].Rows[0]["AID"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }

        public int CheckAddlWeekoff_Update(int AddlWeekoffID, int LevelId, string addlWeekoffDay, string addlWeekoffWeek)
        {
            int Result = 0;
            DataSet ds = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@AddlWeekOffID", AddlWeekoffID);
                htable.Add("@LevelId", LevelId);
                htable.Add("@addlWeekoffDay", addlWeekoffDay);
                htable.Add("@addlWeekoffWeek", addlWeekoffWeek);
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_CheckAddlWeekOff_Update", htable);
                Result = Convert.ToInt32(ds.Tables[0].Rows[0]["AID"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }



        public int CheckRestoreAddlWeekoff(int weekOffId, string weekDay, string weekOffWeek,string Type)
        {
            try
            {
                htable.Clear();
                htable.Add("@weekOffId", weekOffId);
                htable.Add("@weekDay",weekDay);
                htable.Add("@weekOffWeek", weekOffWeek);
                htable.Add("@Type", Type);
                // If ExecuteScaler hands back null, Convert.ToInt32 turns it into 0, so an empty
                // scalar reads as 0 rather than failing.
                return Convert.ToInt32(objDataAccess.ExecuteScaler("Proc_TA_CheckRestoreWeekOff", htable));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckRestoreAddlWeekoffGroup(string AddlWeekId)
        {
            try
            {
                htable.Clear();
                htable.Add("@AddionalWeekId", AddlWeekId);
                // The ID string is sent under @AddionalWeekId. The scalar is converted the same
                // way as in CheckRestoreAddlWeekoff, so null becomes 0.
                return Convert.ToInt32(objDataAccess.ExecuteScaler("Proc_TA_CheckAdditionalWeeklyOffGroupCount", htable));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet SelectAdditionalWeekOffLevelRights(int GroupID)
        {
            DataSet ds = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@AdditionalWeekOffId", GroupID);
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_SelectAdditionalWeekOffLevelRights", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

    }
}
