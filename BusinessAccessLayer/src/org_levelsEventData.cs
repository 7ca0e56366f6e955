/*
 * Wraps stored procedures that read and change a parent/child tree of levels, plus time-zone and
 * employee lookups, in one data-access class. Each method passes its arguments by position to a
 * named procedure through the shared Database field. It then returns the resulting DataSet, reads
 * one integer from the first cell, or runs the command as a non-query. The constructor first
 * builds that Database from the "DBConnection" configuration entry, then swaps in a SqlDatabase
 * when a decrypted connection string comes back, so later calls use whichever instance is current.
 * Database exceptions are rethrown to the caller, not handled.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.Common;

 
    /// <summary>
    /// Each instance owns its own Database, so creating one always runs both the configuration
    /// lookup and the decryption call.
    /// </summary>
    public class org_levelsEventData
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the "DBConnection"
        /// configuration entry must resolve even when the constructor replaces this instance right
        /// after.
        /// </summary>
        Database db = DatabaseFactory.CreateDatabase("DBConnection");
      

        public org_levelsEventData()
        {
            string strConn = String.Empty;
            strConn = Cryptographys.Cryptography.GetDecryptedConnectionString();
            // An empty string keeps the configured database; any other value, including
            // whitespace, replaces it.
            if (strConn != String.Empty)
            {
                ResetDatabaseConnection(strConn);
            }

        }

        /// <summary>
        /// This is public, so callers can repoint an existing instance. The replacement is always a
        /// SQL Server Database, so a provider chosen in configuration no longer applies after this
        /// call.
        /// </summary>
        public void ResetDatabaseConnection(string strDecryptedString)
        {
            DbProviderFactory o = db.DbProviderFactory;
            // re-initialize the database connection with the new connection settings
            db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
        }

        #region "ORG-DEL METHODS"
        /// <summary>
        /// Runs the same procedure with the same arguments as DelLevel, but returns the result sets
        /// it produces instead of discarding them. It keeps the provider's default command timeout.
        /// </summary>
        public DataSet CheckForDel(int levelId, string opr, string operationType)
        {
            DataSet ds = new DataSet();
            try
            {
                // Enterprise Library matches these values to the procedure's parameters by
                // position, so the order here must follow the procedure's declared parameter
                // order; the same holds for every call in this class.
                ds = db.ExecuteDataSet("Proc_TA_delOrgLevels ", levelId, opr, operationType);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds;

        }

        public void DelLevel(int levelId, string opr, string operationType)
        {
            try
            {
                DbCommand dBcom;
                dBcom = db.GetStoredProcCommand("Proc_TA_delOrgLevels ", levelId, opr, operationType);
                // A CommandTimeout of zero makes ADO.NET wait without limit, so a long-running
                // delete is not cut off. Every non-query method here sets this except
                // GetOrgParentLevels_FromID_Updated.
                dBcom.CommandTimeout= 0;
                db.ExecuteNonQuery(dBcom);
            }
            catch (Exception eError)
            {
                throw eError;
            }
        }
        #endregion

        #region "SELECT METHODS"
        public DataSet selectLevels()
        {
            DataSet ds = new DataSet();

            try
            {

                // Takes no parameters, so the returned set is the same for every caller.
                ds = db.ExecuteDataSet("Proc_TA_getLevels");

        
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds;
        }

        /// <summary>
        /// ParentId is passed last here, whereas selectLevelDetailsForSearch passes its parent id
        /// second; swapping the methods would misassign the parameters.
        /// </summary>
        public DataSet selectLevelDetails(int lel_Id, string UserGroupName, string UserLevels, int ParentId)
        {
            DataSet ds = new DataSet();
            try
            {


                ds = db.ExecuteDataSet("Proc_TA_getChildLevelDetailsUpdated", lel_Id, UserGroupName, UserLevels, ParentId);


            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds;
        }

        public DataSet selectLevelDetailsForSearch(int lel_Id, int parentLevelId, string UserGroupName, string UserLevels)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_getChildLevelDetailsForSearch", lel_Id, parentLevelId, UserGroupName, UserLevels);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds;
        }

        /// <summary>
        /// Square brackets quote the procedure name in T-SQL; it resolves the same as an
        /// unbracketed name.
        /// </summary>
        public DataSet selectLevelName(int lel_Id,string UserGroupName, string UserLevels)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("[Proc_TA_getLevelName]", lel_Id, UserGroupName, UserLevels);
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds;
        }


        /// <summary>
        /// Returns the first column of the first row of the first result table as an int.
        /// </summary>
        public int CheckLevelName(int ParentId, int LevelId, string LevelName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_CheckLevelName", ParentId, LevelId, LevelName);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            // The procedure must return at least one row with a non-null value. There is no empty
            // check here like the one in GetLevelId, and Convert.ToInt32 throws on DBNull.
            return Convert.ToInt32((ds.Tables[0]).Rows[0][0]);
        }


       /// <summary>
       /// Reads a single value the same way as CheckLevelName, with an extra id sent second,
       /// between ParentId and LevelId.
       /// </summary>
       public int CheckLevelNameUpdate(int ParentId, int id,int LevelId, string LevelName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_CheckLevelNameUpdate",  ParentId, id,LevelId, LevelName);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            return Convert.ToInt32((ds.Tables[0]).Rows[0][0]);
        }

        /// <summary>
        /// Sends only the level id and returns all result sets unchanged.
        /// </summary>
        public DataSet selectChildLevel(int lel_Id)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_getChildLevels", lel_Id);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds;

        }


        public DataSet selectParentLevel(int lel_Id)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_selectParentLevel", lel_Id);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds;

        }

        public DataSet selectOrgDetails(int lel_Id)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_selectOrgDetails", lel_Id);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds;
        }

      
        
        #endregion
        #region "INSERT METHODS"
        /// <summary>
        /// Sends just the name and parent id; any other fields of the new level are left to the
        /// procedure.
        /// </summary>
        public void insertNewLevel(string levelname, int parentLevelId)
        {
            try
            {
                DbCommand dBcom;
                dBcom = db.GetStoredProcCommand("Proc_TA_Levels_Insert", levelname, parentLevelId);
                dBcom.CommandTimeout= 0;

                db.ExecuteNonQuery(dBcom);

            }
            catch (Exception eError)
            {
                throw eError;
            }

        }
        #endregion
 #region "MODIFY METHODS"

        /// <summary>
        /// Sends thirteen values in this exact order; adding or reordering a column means changing
        /// this list and the procedure together.
        /// </summary>
        public void ModifyLevel(int LevelId, string levelname, string desc, string city, string stat, string coun, string zip, string ph1, string ph2, string fx, string mob, string eml, string www)
        {
            try
            {
                DbCommand dBcom;
                dBcom = db.GetStoredProcCommand("Proc_TA_Levels_Modify", LevelId, levelname, desc, city, stat, coun, zip, ph1, ph2, fx, mob, eml, www);
                dBcom.CommandTimeout= 0;
                db.ExecuteNonQuery(dBcom);
            }
            catch (Exception eError)
            {
                throw eError;
            }

        }
#endregion

 #region "INSERT CHILD LEVEL METHODS"

 /// <summary>
 /// Sends nineteen values, starting with opr and including the logo byte array as a parameter
 /// value. emp_Id is a string while LevelId and id are ints, matching the procedure's parameter
 /// types by position.
 /// </summary>
 public void InsertChildLevel(string opr,int LevelId, string levelname, int parentLevelId, string desc, string city, string stat, string coun, string zip, string ph1, string ph2, string fx, string mob, string eml, string www, int id, byte[] logo, string emp_Id, int timezoneId)
        {
            try
            {
                DbCommand dBcom;
                dBcom = db.GetStoredProcCommand("Proc_TA_Child_Levels_Insert", opr, LevelId, levelname, parentLevelId, desc, city, stat, coun, zip, ph1, ph2, fx, mob, eml, www, id, logo,emp_Id, timezoneId);
                dBcom.CommandTimeout= 0;
                db.ExecuteNonQuery(dBcom);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            
        }
 #endregion

 #region "ORG EDIT METHODS"
        /// <summary>
        /// Runs as a non-query, so rows the procedure selects never reach the caller; only its side
        /// effects matter.
        /// </summary>
        public void GetOrgParentLevels_FromID(int orgID)
        {
            try
            {
                DbCommand dBcom;
                dBcom = db.GetStoredProcCommand("Proc_TA_OrgEdit", orgID);
                dBcom.CommandTimeout= 0;
                db.ExecuteNonQuery(dBcom);
            }
            catch (Exception eError)
            {
                throw eError;
            }
        }


        public void GetOrgParentLevels_FromID_Updated(int orgID,string LevelIDs)
        {
            DbCommand dBcom;
            // The command is built outside the try block and gets no CommandTimeout, so the
            // provider's default limit applies. LevelIDs is sent as one string, not as a list.
            dBcom = db.GetStoredProcCommand("Proc_TA_OrgEditUpdated", orgID, LevelIDs);
            try
            {

                db.ExecuteNonQuery(dBcom);
            }
            catch (Exception eError)
            {
                throw eError;
            }
        }

        /// <summary>
        /// No parameters; returns the procedure's result sets as they come.
        /// </summary>
        public DataSet GetOrgParentLevels()
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_ParentIDs");
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds;
        }

        #endregion

        #region "TIME ZONES"
        /// <summary>
        /// Returns the procedure's result sets unchanged; nothing here filters or reshapes them.
        /// </summary>
        public DataSet GetUTCTimeZone()
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_GetUTCCountryDetails");
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds;
        }


        /// <summary>
        /// Flag is an int here, while GetManualTimeLoadToday takes its Flag as a string.
        /// </summary>
        public void UTCEmployeeDetailsInsert(int EmployeeID, int UTCTimeID, DateTime Datetime, int Flag)
        {
            try
            {
                DbCommand dBcom;
                dBcom = db.GetStoredProcCommand("Proc_TA_UTCEmployeeDetailsInsert", EmployeeID, UTCTimeID,Datetime,Flag);
                dBcom.CommandTimeout= 0;
                db.ExecuteNonQuery(dBcom);
            }
            catch (Exception eError)
            {
                throw eError;
            }
        }


        /// <summary>
        /// Updates by the row's auto id rather than by employee, so the caller must already know
        /// that id.
        /// </summary>
        public void UTCEmployeeDetailsUpdate(int UTC_Auto_ID, int UTC_TimeZone_ID)
        {
            try
            {
                DbCommand dBcom;
                dBcom = db.GetStoredProcCommand("Proc_TA_UTCEmployeeDetailsUpdate", UTC_Auto_ID, UTC_TimeZone_ID);
                dBcom.CommandTimeout= 0;
                db.ExecuteNonQuery(dBcom);
            }
            catch (Exception eError)
            {
                throw eError;
            }
        }

        
        /// <summary>
        /// EmployeeID is a string here, unlike the int used by GetEmployeeCodeId.
        /// </summary>
        public DataSet GetUTCTimeZoneEmployeeCheck(string EmployeeID)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_UTCExcisitCheck",EmployeeID);
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds;
        }


        //*************** GET SERVER UTC ****************//

        public DataSet GetUTCTimeZoneServerUTC(string EmployeeID)
        {
            // Same shape as GetUTCTimeZoneEmployeeCheck, sending the employee id as a string to a
            // different procedure.
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_ServerUTCTime", EmployeeID);
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds;
        }


        public DataSet GetManualTimeLoadToday(string EmployeeID, string Flag)
        {
            DataSet ds = new DataSet();

            try
            {

                // The date comes from this machine's local clock (DateTime.Now), not UTC, and is
                // sent as a four-digit year, two-digit month and two-digit day joined by hyphens.
                // Near midnight, "today" therefore follows the server's time zone.
                String time = Convert.ToString( DateTime.Now.ToString("yyyy-MM-dd"));

                ds = db.ExecuteDataSet("Proc_TA_SelectManualTimeDashBoard", EmployeeID, time, Flag);
                
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds;
        }
        #endregion
        #region HeirarchyLeveAccessControl

        /// <summary>
        /// Sends the level id before its parent id; the result sets are returned unchanged.
        /// </summary>
        public DataSet SelectMinLevel(int orgLevelId, int ParentLevelId)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_SelectMinLevel", orgLevelId, ParentLevelId);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds;
        }

        /// <summary>
        /// UserLevels comes before UserGroupName here, the reverse of selectLevelDetails and
        /// selectLevelName.
        /// </summary>
        public DataSet SelectMaxUserLevel(string UserLevels,string UserGroupName, int ParentId)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_GetMaxUserLevel", UserLevels, UserGroupName, ParentId);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds;
        }
        #endregion
        #region Get Employee Code
        /// <summary>
        /// Looks up by the integer employee id and returns the raw result sets.
        /// </summary>
        public DataSet GetEmployeeCodeId(int EmployeeId)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_GetEmployeeCodeID", EmployeeId);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds;
        }
        #endregion
        #region "Added functions"

        /// <summary>
        /// Returns the first cell of the first result table, or 0 when that table has no rows.
        /// </summary>
        public int GetLevelId(int ParentId)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_GetLevelD", ParentId);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            int levelid;

            // Only an empty table is guarded; a DBNull first cell still throws in Convert.ToInt32,
            // and a returned 0 looks the same as the no-row case.
            if (ds.Tables[0].Rows.Count != 0)
                levelid = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            else
                levelid = 0;

            return levelid;
        }

        /// <summary>
        /// Uses the same read-or-zero pattern as GetLevelId, against a different procedure.
        /// </summary>
        public int getPrevLevelID(int Levelid)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_Ta_SelectPreviousLevel", Levelid);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            int levelid;

            if (ds.Tables[0].Rows.Count != 0)
                levelid = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            else
                levelid = 0;

            return levelid;

        }

        /// <summary>
        /// The value returned is whatever integer the procedure puts in the first cell, read with
        /// the same zero-on-empty rule as GetLevelId.
        /// </summary>
        public int getPrevLevelCount(int Levelid)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_Ta_SelectPreviousLevelCount", Levelid);
            }
            catch (Exception eError)
            {
                throw eError;
            }
            int levelid;

            if (ds.Tables[0].Rows.Count != 0)
                levelid = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            else
                levelid = 0;

            return levelid;

        }
        #endregion


    }
