/*
 * Runs password-reset and related stored procedures through the DataAccess helper from
 * DataAccessLayer. Its methods clear temporary shift-allocation rows, read an employee code from
 * them, reset a password and read database version information. ResetPassword builds its
 * parameters in the instance's shared Hashtable.
 */
using System;
using System.Web;
using DataAccessLayer;
using System.Collections;
using System.Data;


public class ResetPwd
    {
        DataAccess objDataAccess = new DataAccess();
        /// <summary>
        /// ResetPassword clears and refills this table on every call; Hashtable.Add throws on a
        /// duplicate key, so the Clear must come first, and overlapping calls on one instance would
        /// share it.
        /// </summary>
        Hashtable htable = new Hashtable();

        public void Delete_EmployeeDetails()
         {
             try
             {
                 objDataAccess.ExecuteNonQuery("Proc_TA_DeleteTempShiftAllocation");
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }
        public string GetEmployeeCode()
        {
            DataSet ds = new DataSet();
            string strcode=string.Empty;
            try
            {
                ds = objDataAccess.ExecuteDataSet("Proc_Ta_GetEmployeeDetailFromTempShiftAllocation");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The first column of the first row is used; no rows gives an empty string, and a
            // result with no table makes Tables[0] throw.
            if (ds.Tables[0].Rows.Count > 0)
            {
                strcode = Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
            return strcode;
        }
        public int ResetPassword(string EmpId, string Password)
        {
            int Result = 0;
            try
            {
                htable.Clear();
                htable.Add("@EmpId", EmpId);
                htable.Add("@Password", Password);
                // Parameters are keyed by their @-prefixed names, and the procedure's integer
                // result is returned as it is.
                Result = objDataAccess.ExecuteScaler("Proc_TA_ResetPassword", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }

        public System.Data.DataSet DatabaseInformation()
        {
            DataSet ds = new DataSet();
            try
            {
                ds = objDataAccess.ExecuteDataSet("Proc_TA_SelectVersion");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
            
        }
       
    }
