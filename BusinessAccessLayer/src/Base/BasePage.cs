/*
 * Fixes the request thread to US-style MM/dd/yyyy dates and checks the session on every Page_Load
 * that reaches the base. When the session has no active-language value, it abandons the session,
 * signs the user out of forms authentication and redirects to the index page. It also offers
 * helpers that pages call on their own: a mandatory-setup gate that sends the user to the first
 * page whose table has no rows, scripts that show alerts and redirect, a company-level lookup from
 * an employee's org level, and a count and logout sweep over the application cache. The count and
 * the sweep treat every cache key other than "ActiveYearSetting" as a logged-in user.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.IO;
using System.Web.SessionState;
using System.Web.Caching;
using System.Data.SqlClient;
using System.Management;

using System.Web.Security;
#endregion

namespace Base
{
    /// <summary>
    /// Summary description for BasePage
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        /// <summary>
        /// The method is virtual, so derived pages can override it. An override that never calls
        /// base.Page_Load skips both the culture setup and the session check.
        /// </summary>
        protected virtual void Page_Load(object sender, System.EventArgs e)
        {
            CheckTimeout();
        }
        /// <summary>
        /// Mandatory Pages Functionality    
        /// </summary>
        /// <param name="iPageID"></param>
        public void CheckPages(int iPageID)
        {
            // The gate is active only when the session flag holds exactly "Required". With any
            // other value, or with no value, the method does nothing.
            if (Session["CheckMandatoryPage"] != null && Convert.ToString(Session["CheckMandatoryPage"]) == "Required")
            {
                string FileName;
                FileName = new FileInfo(HttpContext.Current.Request.Url.AbsolutePath).Name;

                cls_Common objCommon = new cls_Common();
                // The row counts are refreshed before they are read, and the refresh is called
                // again before the full scan below.
                objCommon.UpdateRowsCountAllTables();

                DataSet dsGetRowsCountInTable = new DataSet();
                dsGetRowsCountInTable = objCommon.GetRowsCountInTable(iPageID);
                if (dsGetRowsCountInTable != null)
                {
                    if (dsGetRowsCountInTable.Tables.Count > 0)
                    {
                        if (dsGetRowsCountInTable.Tables[0].Rows.Count > 0)
                        {
                            // If the table for the current page already has at least one row, the
                            // user may stay and no script is registered. For example, Rows = 3
                            // returns here, while Rows = 0 or DBNull falls through to the scan of
                            // all tables.
                            if (dsGetRowsCountInTable.Tables[0].Rows[0]["Rows"] != System.DBNull.Value && Convert.ToInt64(dsGetRowsCountInTable.Tables[0].Rows[0]["Rows"]) > 0)
                            {
                                return;
                            }
                        }
                    }
                }

                DataSet dsGetRowsCountAllTables = new DataSet();
                objCommon.UpdateRowsCountAllTables();
                dsGetRowsCountAllTables = objCommon.GetRowsCountAllTables();
                if (dsGetRowsCountAllTables != null)
                {
                    if (dsGetRowsCountAllTables.Tables.Count > 0)
                    {
                        if (dsGetRowsCountAllTables.Tables[0].Rows.Count > 0)
                        {
                            // Rows are scanned in the order the data set returns them. Only the
                            // first row whose count is exactly zero decides the outcome, because
                            // every path inside that branch returns. Rows whose count is DBNull
                            // are skipped.
                            for (int i = 0; i < dsGetRowsCountAllTables.Tables[0].Rows.Count; i++)
                            {
                                if (dsGetRowsCountAllTables.Tables[0].Rows[i]["Rows"] != System.DBNull.Value && Convert.ToInt64(dsGetRowsCountAllTables.Tables[0].Rows[i]["Rows"]) == 0)
                                {
                                    string strModule = "";
                                    string strPage = "";
                                    string strPageFullPath = "";
                                    int iPage_Id = 0;

                                    if (dsGetRowsCountAllTables.Tables[0].Rows[i]["Module"] != System.DBNull.Value)
                                    {
                                        strModule = Convert.ToString(dsGetRowsCountAllTables.Tables[0].Rows[i]["Module"]);
                                    }
                                    if (dsGetRowsCountAllTables.Tables[0].Rows[i]["Page"] != System.DBNull.Value)
                                    {
                                        strPage = Convert.ToString(dsGetRowsCountAllTables.Tables[0].Rows[i]["Page"]);
                                    }
                                    if (dsGetRowsCountAllTables.Tables[0].Rows[i]["PageFullPath"] != System.DBNull.Value)
                                    {
                                        strPageFullPath = Convert.ToString(dsGetRowsCountAllTables.Tables[0].Rows[i]["PageFullPath"]);
                                    }
                                    if (dsGetRowsCountAllTables.Tables[0].Rows[i]["PageId"] != System.DBNull.Value)
                                    {
                                        // Convert.ToInt16 throws OverflowException for page ids
                                        // above 32767.
                                        iPage_Id = Convert.ToInt16(dsGetRowsCountAllTables.Tables[0].Rows[i]["PageId"]);
                                    }
                                    // When the first empty table belongs to the current page, the
                                    // user is already where the data must be entered, so no prompt
                                    // is shown.
                                    if (iPage_Id == iPageID)
                                    {
                                        return;
                                    }
                                    string strReturn = "";
                                    // Page 179 gets a return target of "Landing.aspx" in the same
                                    // folder. Every other page gets "../Landing.aspx", one folder
                                    // up.
                                    if (iPageID == 179)
                                    {
                                        strReturn = "Landing.aspx";
                                    }
                                    else
                                    {
                                        strReturn = "../Landing.aspx";
                                    }

                                    // In the confirm dialog, OK navigates to the empty table's
                                    // page path and Cancel goes to the landing page. The module
                                    // name goes into the message text as it is.
                                    string script = "if (confirm('Please Fill - " + strModule + "')){ location.href='" + strPageFullPath + "'; }else { location.href='" + strReturn + "'; }";
                                    // The script tags are added for us here. Because the key is
                                    // "Redirect" with the page type, a second registration in the
                                    // same request is ignored.
                                    ClientScript.RegisterClientScriptBlock(this.GetType(), "Redirect", script, true);

                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Check whether the session has been timed-out
        /// </summary>
        private void CheckTimeout()
        {
            // The dates for the rest of the request on this thread are parsed and formatted month
            // first with "/" as the separator, whatever the server culture.
            CultureInfo ci = new CultureInfo("en-us");
            ci.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
            ci.DateTimeFormat.DateSeparator = "/";
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            
            // A missing active-language value is taken to mean the session expired or was never
            // set up.
            if (Session["Session_ActiveLanguage"] == null)
            {
                Session.Abandon();
                System.Web.Security.FormsAuthentication.SignOut();
                string sFileName = new FileInfo(Request.Url.LocalPath).Name.ToUpper();
                // The file names are compared in upper case. These four pages sit at the site
                // root, so the index page is a sibling; every other page redirects one folder up.
                // Response.Redirect(string) ends the response, so the rest of the request does not
                // run.
                if (sFileName == "DASHBOARD.ASPX" || sFileName == "LANDING.ASPX" || sFileName == "MYCALENDAR.ASPX" || sFileName=="DASHBOARD_QUAVILOR.ASPX")
                {
                    Response.Redirect("Index.aspx?T=TxEKSMOLJ");
                }
                else
                {
                    Response.Redirect("../Index.aspx?T=TxEKSMOLJ");
                }
            }
        }

        /// <summary>
        /// Get No of Concurrent users in the System
        /// </summary>
        /// <returns></returns>
        public int GetConcurrentUserCount()
        {
            int iCacheCount = 0;
            // Every application cache entry is counted, and one is subtracted when
            // "ActiveYearSetting" holds a non-empty value. For example, 12 entries that include
            // that setting give 11.
            iCacheCount = HttpContext.Current.Cache.Count;
            string s = Convert.ToString(Cache["ActiveYearSetting"]);
            if (s != null && s != string.Empty)
            {
                iCacheCount--;
            }
            return iCacheCount;
        }
        #region Show Message in web page
        /// <summary>
        /// Single quotes become spaces and line breaks are removed so the text cannot end the
        /// JavaScript string early. For example, "Can't save\r\n" becomes alert('Can t save'). The
        /// script is registered under the key "setScript", which this method shares with
        /// MessagewithClose and MessageWithReplace; only the first of them registered in a request
        /// is emitted.
        /// </summary>
        public void Message(string messageContent)
        {

            string msg = "<script language='javascript' type='text/javascript'>";
            msg = msg + "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');";
            msg += " </script>";
            RegisterStartupScript("setScript", msg);
        }//Message

        /// <summary>
        /// The text is escaped the same way as in Message, and the window closes after the alert is
        /// dismissed.
        /// </summary>
        public void MessagewithClose(string messageContent)
        {

            string msg = "<script language='javascript' type='text/javascript'>";
            msg = msg + "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');window.close();";
            msg += " </script>";
            RegisterStartupScript("setScript", msg);
        }
        #endregion
        #region Message with redirect to...
        /// <summary>
        /// The block is registered near the top of the form, so the alert and the navigation run
        /// while the page is still rendering. ToPage is placed into the location assignment as it
        /// is.
        /// </summary>
        public void MessageWithRedirect(string messageContent, string ToPage)
        {

            string msg = "<script language='javascript' type='text/javascript'>";
            msg = msg + "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');";
            msg = msg + "location.href='" + ToPage + "';";
            msg += " </script>";
            ClientScript.RegisterClientScriptBlock(this.GetType(), "SetScript", msg);
        }
        #endregion
        #region Message with replace to...
        /// <summary>
        /// location.replace overwrites the current history entry, so Back does not return to this
        /// page, unlike with MessageWithRedirect.
        /// </summary>
        public void MessageWithReplace(string messageContent, string ToPage)
        {

            string msg = "<script language='javascript' type='text/javascript'>";
            msg = msg + "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');";
            msg = msg + "location.replace('" + ToPage + "');";
            msg += " </script>";
            RegisterStartupScript("setScript", msg);
        }
        #endregion

        #region Get Company Id
        /// <summary>
        /// The lookup has two steps. First, the employee's level id is taken from the first row's
        /// levelID, or 0 when there is no row or the value is DBNull. Then that level's parent
        /// levels are fetched, and the first parent row's LevelID is returned as the company id;
        /// with no row the result is 0.
        /// </summary>
        public int GetCompanyId(int intEmployeeId)
        {
            DataSet dsLevelId = new DataSet();

            LeaveApplicationEventData objleavelevel = new LeaveApplicationEventData();
            dsLevelId = objleavelevel.GetEmployeeLevel(Convert.ToInt32(intEmployeeId));

            int intLevelId = 0;
            if (dsLevelId != null)
            {
                if (dsLevelId.Tables.Count != 0)
                {
                    if (dsLevelId.Tables[0].Rows.Count != 0)
                    {
                        if (dsLevelId.Tables[0].Rows[0]["levelID"] != System.DBNull.Value)
                        {
                            intLevelId = Convert.ToInt32(dsLevelId.Tables[0].Rows[0]["levelID"]);
                        }
                    }
                }
            }

            org_levelsEventData objorg_levels = new org_levelsEventData();
            // Both calls are made on the same instance in this order, and the result is read only
            // from the second call.
            objorg_levels.GetOrgParentLevels_FromID(intLevelId);

            DataSet dsParentLevelId = new DataSet();
            dsParentLevelId = objorg_levels.GetOrgParentLevels();

            int intCompanyID = 0;

            if (dsParentLevelId != null)
            {
                if (dsParentLevelId.Tables[0].Rows.Count > 0)
                {
                    intCompanyID = Convert.ToInt32(dsParentLevelId.Tables[0].Rows[0]["LevelID"].ToString());
                }
            }

            return intCompanyID;
        }
        #endregion

        #region Logout Concurrent Users
        /// <summary>
        /// The application cache is walked, and each key except "ActiveYearSetting" is passed to
        /// UpdateLastLogout and then removed. The removal uses the key in upper case, so it matches
        /// the entry only when the key was stored in upper case.
        /// </summary>
        public void LogoutUsers()
        {
            String CacheKey = String.Empty;
            DictionaryEntry myCache;
            EmployeeEventData MyEmployee = new EmployeeEventData();
            foreach (object item in HttpContext.Current.Cache)
            {
                myCache = (DictionaryEntry)item;
                if (myCache.Key.ToString() != "ActiveYearSetting")
                {
                    CacheKey = myCache.Key.ToString();
                    MyEmployee.UpdateLastLogout(CacheKey);
                    HttpContext.Current.Cache.Remove(CacheKey.ToUpper());
                }
            }
        }
        #endregion
    }
}
