/*
 * Reads and records leave accrual, settlement and encashment for an employee by passing parameters
 * to stored procedures through DataAccess. The reads call GetStoredProcCommand with the procedure
 * name and the parameter table and return its DataSet unchanged. The two writes, SettleLeave and
 * DoEncashEmpLeave, call ExecuteNonquery and return nothing. Every method reuses the htable field
 * and clears it first, so parameters from one call never leak into the next, and exceptions from
 * the data layer are rethrown to the caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BusinessAccessLayer
{
    /// <summary>
    /// Summary description for LeaveAccrualEventData
    /// </summary>
    public class LeaveAccrualEventData
    {
        /// <summary>
        /// Shared parameter map; each method empties it before adding its own entries.
        /// </summary>
        Hashtable htable = new Hashtable();
        DataAccessLayer.DataAccess objDataAccess = new DataAccessLayer.DataAccess();
        public LeaveAccrualEventData()
        {
        }
        /// <summary>
        /// Both the permanent employee code and the numeric employee ID are sent to the procedure
        /// as given.
        /// </summary>
        public DataSet SelectLeaveAccrualDetails(string permEmpCode,int empId)
        {
            DataSet dsLeave = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@permEmpCode", permEmpCode);
                htable.Add("@empId", empId);
                dsLeave = objDataAccess.GetStoredProcCommand("Proc_TA_SelectEmployeeLeaveAccrualDetails", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsLeave;
        }

        public DataSet SelectAccruedLeaves(string permEmpCode, int empId)
        {
            DataSet dsLeave = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@permEmpCode", permEmpCode);
                htable.Add("@empId", empId);
                dsLeave = objDataAccess.GetStoredProcCommand("Proc_TA_SelectAccruedLeaves", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsLeave;
        }
        /// <summary>
        /// Unlike the other reads, this one sends only the permanent employee code, with no numeric
        /// ID.
        /// </summary>
        public DataSet SelectLeaveAccrualSettledDetails(string permEmpCode)
        {
            DataSet dsLeave = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@permEmpCode", permEmpCode);
                dsLeave = objDataAccess.GetStoredProcCommand("Proc_TA_SelectEmployeeLeaveAccrualSettled", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsLeave;
        }
        
        public void SettleLeave(int empId,int settledBy, int leaveId,decimal sattledLeaves)
        {
            try
            {
                htable.Clear();
                htable.Add("@empId", empId);
                htable.Add("@settledBy", settledBy);
                htable.Add("@leaveId", leaveId);
                htable.Add("@settledLeaves", sattledLeaves);
                objDataAccess.ExecuteNonquery("Proc_TA_SettleEmployeeLeace", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes numeric employee and leave IDs rather than the permanent code that most of the
        /// other reads use.
        /// </summary>
        public DataSet SelectLeaveForEncashDetails(int empId, int leaveId)
        {
            DataSet dsLeave = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@empId", empId);
                htable.Add("@leaveId", leaveId);
                dsLeave = objDataAccess.GetStoredProcCommand("Proc_TA_SelectLeaveForEncashDetails", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsLeave;
        }

        public void DoEncashEmpLeave(int empId, int settledBy, int leaveId, decimal sattledLeaves)
        {
            try
            {
                htable.Clear();
                htable.Add("@empId", empId);
                htable.Add("@settledBy", settledBy);
                htable.Add("@settledLeaveId", leaveId);
                htable.Add("@settledLeaves", sattledLeaves);
                objDataAccess.ExecuteNonquery("Proc_TA_LeaveEncashedEmployee", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// No date parsing happens here; the from and to strings go to the procedure exactly as
        /// given.
        /// </summary>
        public DataSet SelectLeaveEncashedDetails(string permEmpCode, string fromDate, string todate)
        {
            DataSet dsLeave = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@permEmpCode", permEmpCode);
                htable.Add("@fromDate", fromDate);
                htable.Add("@toDate", todate);
                dsLeave = objDataAccess.GetStoredProcCommand("Proc_TA_SelectLeaveEncashDetails", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsLeave;
        }
    }
}
