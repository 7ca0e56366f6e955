/*
 * Writes a "CheckExport" cookie with an encrypted user id and page name into the current HTTP
 * response. Both values are encrypted before being added, and the method needs HttpContext.Current
 * to be available.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;

public class Export_SetCookie
{
    public Export_SetCookie()
    {
    }


    public void SetCookie(string UserId, string PageName)
    {
        HttpCookie CheckExportCookie = new HttpCookie("CheckExport");
        CheckExportCookie.Values.Add("UserId", Cryptographys.Cryptography.Encrypt(UserId, "ENCRYPTION_KEY_PLACEHOLDER"));
        CheckExportCookie.Values.Add("PageName", Cryptographys.Cryptography.Encrypt(PageName, "ENCRYPTION_KEY_PLACEHOLDER"));
        HttpContext.Current.Response.Cookies.Add(CheckExportCookie);
    }
}
