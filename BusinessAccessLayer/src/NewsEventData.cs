/*
 * Stores, lists and fetches news items through stored procedures on DataAccess, and also deletes
 * them temporarily or permanently, restores them, and checks a date range against year settings.
 * Every parameterised method clears the shared Hashtable field before adding its own entries, so
 * no value carries over between calls. Methods that return data pass the procedure name first,
 * while the write methods pass the table first and read no result. The three delete and restore
 * methods call one procedure and differ only in the @type string they send.
 */
using System;
using DataAccessLayer;
using System.Data;
using System.Collections;

public class NewsEventData 
{	
    DataAccess objDataAccess = new DataAccess();
    Hashtable htable = new Hashtable();

    public void insertNews(string newsEventFromDate, string newsEventToDate, string newsEventTitle, string newsEventDescription, int newsEventActive, string newsEventImage, int leftNewsEvent, int rightNewsEvent, int leftBanner, int rightbanner, string employee_Id, string opr, int newsId)
    {
        try
        {
            htable.Clear();
            htable.Add("@newsEventFromDate", newsEventFromDate);
            htable.Add("@newsEventToDate", newsEventToDate);
            htable.Add("@newsEventTitle", newsEventTitle);
            htable.Add("@newsEventDescription", newsEventDescription);
            htable.Add("@newsEventActive", newsEventActive);
            htable.Add("@newsEventImage", newsEventImage);
            htable.Add("@leftNewsEvent", leftNewsEvent);
            htable.Add("@rightNewsEvent", rightNewsEvent);
            htable.Add("@leftBanner", leftBanner);
            htable.Add("@rightBanner", rightbanner);
            htable.Add("@employeeId", employee_Id);
            // The same call carries @opr and @newsEventId, so what happens to the item rests on
            // those two values inside the procedure. The dates here stay strings and are not
            // parsed.
            htable.Add("@opr", opr);
            htable.Add("@newsEventId", newsId);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertNews");
        }

        catch (Exception ex)
        {
            throw ex;
        }

    }
    public DataSet CheckthedateYearSettings(DateTime Fromdate,DateTime ToDate)
    {
        DataSet dsNews = new DataSet();
        try
        {
            htable.Clear();
            // Unlike insertNews, these dates arrive as DateTime values, so the caller has already
            // parsed them.
            htable.Add("@Fromdate", Fromdate);
            htable.Add("@ToDate", ToDate);
            dsNews = objDataAccess.GetStoredProcCommand("Proc_CheckNewsInYearSettings", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsNews;
    }
    public DataSet selectNews(string userGroupName)
    {
        DataSet dsNews = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@userGroupName", userGroupName);
            dsNews = objDataAccess.GetStoredProcCommand("Proc_TA_getAllNews", htable);
        }

        catch (Exception ex)
        {
            throw ex;
        }
        return dsNews;

    }

    public void permanentDeleteNews(string newsId, string empId)
    {
        try
        {
            htable.Clear();
            // The literal "PermanentDelete" picks the branch in Proc_TA_DeleteRestoreNews. The
            // other two methods send "TemporaryDelete" and "Restore" to the same procedure, so all
            // three strings must match what it expects.
            htable.Add("@type", "PermanentDelete");
            htable.Add("@newsId", newsId);
            htable.Add("@empId", empId);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteRestoreNews");
        }

        catch (Exception ex)
        {
            throw ex;
        }

    }

    public void temporaryDeleteNews(string newsId, string empId)
    {
        try
        {
            htable.Clear();
            htable.Add("@type", "TemporaryDelete");
            htable.Add("@newsId", newsId);
            htable.Add("@empId", empId);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteRestoreNews");
        }

        catch (Exception ex)
        {
            throw ex;
        }

    }

    public void restoreNews(string newsId, string empId)
    {
        try
        {
            htable.Clear();
            htable.Add("@type", "Restore");
            htable.Add("@newsId", newsId);
            htable.Add("@empId", empId);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteRestoreNews");
        }

        catch (Exception ex)
        {
            throw ex;
        }

    }

    public DataSet getNews(int newsId)
    {
        DataSet dsNews = new DataSet();
        try
        {
            htable.Clear();
            // getNews takes an int id, while the delete and restore methods pass newsId as a
            // string.
            htable.Add("@newsId", newsId);
            dsNews = objDataAccess.GetStoredProcCommand("Proc_TA_getNewsById", htable);
        }

        catch (Exception ex)
        {
            throw ex;
        }
        return dsNews;

    }

    public DataSet selectAllNews()
    {
        DataSet dsNews = new DataSet();
        try
        {
            // Unlike selectNews, no user group name is sent with this call.
            dsNews = objDataAccess.ExecuteDataSet("Proc_TA_SelectAllNews");

        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsNews;

    }
}
