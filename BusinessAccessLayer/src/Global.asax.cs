/*
 * ASP.NET application class whose only active startup logic uses reflection to reach HttpRuntime's
 * non-public file-change monitor and call StopMonitoring on its subdirectory monitor. The
 * remaining handlers are empty or only read session and cache values.
 */
using DataAccessLayer;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Reflection;

public class Global : System.Web.HttpApplication
{


    public Global()
    {
    }

    protected void Application_Start(Object sender, EventArgs e)
    {

        // Grab the _dirMonSubdirs hashtable from the FileChangesMonitor.
        object fileChangesMonitor =
            typeof(HttpRuntime).GetProperty("FileChangesMonitor", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null, null);

        // Each reflective lookup yields null if the framework lacks that member, and the following
        // dereference then throws NullReferenceException, failing application start.
        object monitor =
            fileChangesMonitor.GetType().GetField("_dirMonSubdirs", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase).GetValue(fileChangesMonitor);

        monitor.GetType().GetMethod("StopMonitoring", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(monitor, new object[] { });
    }
    protected void Session_Start(Object sender, EventArgs e)
    {

    }

    protected void Application_BeginRequest(Object sender, EventArgs e)
    {

    }

    protected void Application_EndRequest(Object sender, EventArgs e)
    {
    }

    protected void Application_PreRequestHandlerExecute(Object sender, EventArgs e)
    {
        // Session is available only to handlers that use session state, and reading it for any
        // other handler throws.
        if (Context.Handler is IRequiresSessionState || Context.Handler is IReadOnlySessionState)
        {
            if (Session["cUserName"] != null)
            {
                string username = (string)Session["cUserName"];
                string sessionkey = (string)HttpContext.Current.Cache[username];
            }
        }
    }

    protected void Application_AuthenticateRequest(Object sender, EventArgs e)
    {

    }

    protected void Application_Error(Object sender, EventArgs e)
    {

    }

    protected void Session_End(Object sender, EventArgs e)
    {
    }

    protected void Application_End(Object sender, EventArgs e)
    {

    }
}
