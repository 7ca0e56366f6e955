/*
 * Wraps stored-procedure calls for user groups, page and menu rights, level-wise rights,
 * additional weekly offs and dashboard rights. Every call except the bulk insert goes through the
 * single Database field DBCon. The constructor points DBCon at the decrypted connection string
 * when one is returned, and otherwise keeps the configured "DbConnection" entry. Each method
 * passes its arguments as positional values and returns a DataSet, a string or nothing. Any
 * exception is caught and thrown again, so callers see the failure.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Cryptographys;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Diagnostics;

    public class userRightsEventData
    {

        /// <summary>
        /// Built at field initialisation from the "DbConnection" configuration entry, before the
        /// constructor runs; the constructor may then replace it.
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Data.Database DBCon = DatabaseFactory.CreateDatabase("DbConnection");

        public userRightsEventData()
        {
            // An empty result keeps the configured connection; any other value replaces it through
            // ResetDatabaseConnection.
            string strConnectionString = string.Empty;
            strConnectionString = Cryptography.GetDecryptedConnectionString();
            if (strConnectionString != string.Empty)
            {
                ResetDatabaseConnection(strConnectionString);
            }
        }

        /// Default connection to be used for any database points.
        public void ResetDatabaseConnection(string strDecryptedString)
        {
            // Every later call in this class reads DBCon, so after this method they all run
            // against the given connection string.
            DbProviderFactory factory = DBCon.DbProviderFactory;
            // Database object has a connection, command objects created from here will use that connection
            DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);

        }
        /// <summary>
        /// insert into usergroup rights permissionn
        /// </summary>
        public void insertUserRights(int groupId, int pageId, int pageGroup, int addPrv, int modifyPrv, int deletePrv, int viewPrv, int employeeId)
        {
            try
            {
                // The object array is matched to the procedure's parameters by position, so its
                // order must follow the procedure's declared parameter order.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_userRightsInsert",new object[]{ groupId,pageId,pageGroup,addPrv,modifyPrv,deletePrv, viewPrv, employeeId});
                // A timeout of 0 makes ADO.NET wait with no limit, so a slow procedure blocks the
                // caller instead of failing.
                cmd.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(cmd);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// get user rights
        /// </summary>
        public DataSet getUserRights( int groupId)
        {
            DataSet ds = new DataSet();
            try
            {
                // The returned DataSet replaces the empty one created above, so callers get a
                // non-null set whenever the call succeeds.
                ds=DBCon.ExecuteDataSet("Proc_TA_GetUserRights",new object[]{groupId});
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// add user group to user rights permission page
        /// </summary>
        public DataSet getUserGroups()
        {
         DataSet ds = new DataSet();
         try
         {
             // This overload sends no parameter values.
             ds =DBCon.ExecuteDataSet("Proc_Ta_getUserGroups");
         }
         catch(Exception ex)
         {
             throw ex;
         }
         return ds;
        }

        /// <summary>
        /// check duplicate user group rights
        /// </summary>
        public DataSet checkDuplication(string groupname)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_checkDuplicationUsergroup",new object[]{groupname});
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// insert and update user group 
        /// </summary>
        public void insertUserGroup(string opr,int groupId,string groupName,int isdel,int IndividualUsers,int SpecialRights, string emp_id,DateTime tim,int  ReportsBasedOn,int AllowLeaveApprovalPastEntry)
        {
            // The command is built outside the try block, so a failure while building it reaches
            // the caller directly rather than through the catch. Either way the exception
            // propagates. The first value, opr, is sent as the procedure's first parameter.
            DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_InsertUserName",new object[]{opr,groupId,groupName,isdel,IndividualUsers,SpecialRights, emp_id, tim,ReportsBasedOn,AllowLeaveApprovalPastEntry});
            try
            {

                DBCon.ExecuteNonQuery(cmd);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataSet getUserGroupNameById(int groupId)
        { 
         DataSet ds = new DataSet();

            try
            { 
                ds=DBCon.ExecuteDataSet("Proc_TA_getGroupNameById",new object[]{groupId});
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet selectUserGroup(string GroupName)
        {
            // A null name is sent as an empty string, so the procedure always receives a value.
            if (GroupName == null)
                GroupName = "";
            DataSet ds = new DataSet();

            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_getUserGroups", new object[] { GroupName });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }


        public string selectUserGroupName(int GroupId)
        {
            string result = string.Empty;
            // ExecuteScalar reads the first column of the first row. Convert.ToString turns a null
            // or DBNull result into an empty string, so no row gives "" and not null.
            try
            {      return result = Convert.ToString(DBCon.ExecuteScalar("Proc_TA_getUserGroupName",new object[]{GroupId}));

             
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }

        public DataSet CheckUserGroupForDel(int groupId,string opr)
        {
            DataSet ds = new DataSet();

            try
            {
                // Uses the same procedure and argument order as DelUserGroup. This method returns
                // the result sets, while DelUserGroup runs it as a non-query and discards any
                // rows.
                ds = DBCon.ExecuteDataSet("Proc_TA_delUserGroup ",new object[] { groupId,opr });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;

        }

        public void DelUserGroup(int groupId, string opr)
        {
            try
            {
                // Unlike CheckUserGroupForDel, this call sets no time limit and reads no rows
                // back.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_delUserGroup ",new object[] { groupId, opr});
                cmd.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public DataSet GetPageName(string strType)
        {
            DataSet ds = new DataSet();
            try
            {
                ds=DBCon.ExecuteDataSet("Proc_TA_GetPageName",new object[]{strType});
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }


        public DataSet GetChildMenus(int pageid)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_GetChildMenu", new object[] {pageid});
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public void InsertLevelRights(int GroupID, string LevelID, string EmpID)
        {
            try
            {
                // LevelID and EmpID are sent as strings, in this order after GroupID.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_InsertLevelWiseRights", new object[] { GroupID,LevelID,EmpID});
                cmd.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void DeleteLevelWiseRights(int groupId)
        {
            try
            {
                // Runs with no time limit, like the other level-rights calls.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_DeleteLevelWiseRights ",new object[]{groupId});
                cmd.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes every row of dtLevelRights straight into TA_Tbl_LevelRights with SqlBulkCopy,
        /// outside DBCon. Each column is mapped by name, so every column name in the table must
        /// exist in the destination table.
        /// </summary>
        public void InsertInto_TATblLevelRights(DataTable dtLevelRights)
        {
            try
            {
                
                string strSourceConnectionString = String.Empty;

                // The decrypted string is fetched again here and is not taken from DBCon, so the
                // configured fallback used by the constructor does not apply.
                strSourceConnectionString = Cryptography.GetDecryptedConnectionString();

                // TableLock holds a bulk update lock on the destination table for the whole copy.
                using (SqlBulkCopy bulkCopy1
                   = new SqlBulkCopy(strSourceConnectionString, SqlBulkCopyOptions.TableLock))
                {

                bulkCopy1.DestinationTableName = "TA_Tbl_LevelRights";
                // Clearing first means only the same-name mappings added below are used.
                bulkCopy1.ColumnMappings.Clear();
                foreach (DataColumn column in dtLevelRights.Columns)
                    bulkCopy1.ColumnMappings.Add(new SqlBulkCopyColumnMapping(column.ColumnName, column.ColumnName));
                // write the data in the "dataTable"
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                bulkCopy1.WriteToServer(dtLevelRights);
                stopWatch.Stop();
                }

            }
            catch (Exception ex)
            { throw ex; }
        }

        public DataSet InsertAddWeeklyOff(string  AdditionalWeekOffDay, string AdditionalWeekOffWeek, int EmpId,string Xmldata,int AddWeekOffId)
        {
            DataSet ds = new DataSet();
            try
            {
                // The weekly-off details are sent as an XML string along with the day, week,
                // employee and id values, and any rows the procedure returns are handed back.
                ds = DBCon.ExecuteDataSet("Proc_TA_InsertAddtionalWeeklyOffLevels", new object[] { AdditionalWeekOffDay, AdditionalWeekOffWeek, EmpId, Xmldata, AddWeekOffId });
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return ds;
        }

        public DataSet SelectLevelRights(int GroupID)
        {
            DataSet ds = new DataSet();
            try
            {
   
                // The command form is used here so the time limit can be removed before the query
                // runs.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_SelectLevelRights", new object[] { GroupID});
                cmd.CommandTimeout = 0;
                ds = DBCon.ExecuteDataSet(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }


        #region DashBoardRight Details

        public DataSet SelectDashboardRights(int usergroupID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Returns the dashboard rights rows for one user group, with no time limit.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_SelectDashBoardRightsDetails", new object []{ usergroupID});
                cmd.CommandTimeout = 0;
                ds=DBCon.ExecuteDataSet(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet InsertDashboardRightDetails(String UsergroupName, int BoardId, int Dashboard, int Gridview, int Chart, int Empid,int viewprev)
        {
            DataSet ds = new DataSet();
            try
            {
                
                // The group is identified by name, not by id, and the values are sent in this
                // order.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_Ta_InsertDashboardRightsDetails ", new object[] { UsergroupName, BoardId, Dashboard, Gridview, Chart, Empid, viewprev });
                cmd.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The procedure's output is never read, so this returns the empty DataSet created at
            // the start.
            return ds;
        }


        #endregion
    }
