/*
 * Runs two user-permission stored procedures against a database that is set up when the object is
 * built. A field initializer first creates the database from the "DbConnection" configuration
 * entry. The constructor then swaps in a SQL Server database built from the decrypted connection
 * string, but only when that string is non-empty. Each method passes its arguments as positional
 * stored-procedure parameter values and rethrows any failure.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Cryptographys;

    public class Cls_CheckUser
    {

        private Microsoft.Practices.EnterpriseLibrary.Data.Database DBCon = DatabaseFactory.CreateDatabase("DbConnection");

        public Cls_CheckUser()
        {
            string strConnectionString = string.Empty;
            strConnectionString = Cryptography.GetDecryptedConnectionString();
            // An empty decrypted string keeps the database created from configuration.
            if (strConnectionString != string.Empty)
            {
                ResetDatabaseConnection(strConnectionString);
            }

        }

        /// Default connection to be used for any database points.
        public void ResetDatabaseConnection(string strDecryptedString)
        {
            DbProviderFactory factory = DBCon.DbProviderFactory;
            // Database object has a connection, command objects created from here will use that connection
            DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
        }
        /// <summary>
        /// Enterprise Library discovers the procedure's parameters and binds the values by
        /// position, so the order pageId, groupId, prev must match the procedure's declaration.
        /// </summary>
        public DataSet checkRights(int pageId, int groupId, string prev)
        {
            DataSet ds = new DataSet();
            try
            {
              ds=  DBCon.ExecuteDataSet("Proc_TA_CheckUserRights",new object[]{pageId,groupId,prev});


            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds;
        }
        public int CheckIndividualUser(String UserGroupName)
        {
            int Result = 0; 
            try
            {
           
                // The unboxing cast needs the scalar to be a boxed int. A null, DBNull, long or
                // decimal result throws here instead of yielding 0, so the initial 0 is never
                // returned on failure.
                Result = (int)DBCon.ExecuteScalar("Proc_TA_CheckIndividualUser",new object[]{ UserGroupName});
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }
    }
