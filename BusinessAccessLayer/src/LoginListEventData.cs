/*
 * Lists logins, logs a user out and checks login state through stored procedures on DataAccess.
 * One Hashtable field holds the parameters, and each parameterised method clears it before filling
 * it.
 */
using System;
using System.Data;
using System.Collections;
using DataAccessLayer;

public class LoginListEventData
{
    DataAccess objDataAccess = new DataAccess();
    Hashtable htable = new Hashtable();

    public DataSet Select_LoginDetails()
    {
        DataSet dsLogin = new DataSet();
        try
        {
            dsLogin = objDataAccess.ExecuteDataSet("Proc_TA_SelectLoginDetails");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLogin;
    }
    public void LogoutUser(string ConcurrentUserId)
    {
        try
        {
            htable.Clear();
            // Only the concurrent-session id is sent; the procedure decides which sessions end.
            htable.Add("@ConcurrentUserId", ConcurrentUserId);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_LogoutUser");

        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    public DataSet LoginOrNot(string userId, string ipAddress, string sessionId)
    {
        DataSet dsLogin = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@userId", userId);
            htable.Add("@ipAddress", ipAddress);
            htable.Add("@sessionId", sessionId);
            // The user id, IP address and session id are sent together, and the procedure's result
            // sets go back to the caller as they are.
            dsLogin = objDataAccess.GetStoredProcCommand("Proc_TA_LoginOrNot", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLogin;

    }
}
