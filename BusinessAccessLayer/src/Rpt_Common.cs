using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataAccessLayer;

/// <summary>
/// Summary description for Rpt_Common
/// </summary>
public class Rpt_Common : GetReports
{
    // Variable Declaration
    string str0 = "";
    string str = "";
    string str1 = "";
    string str2 = "";
    string str3 = "";
    string TotLevel = "";
    //To get Childnode Information
    GetReports rep = new GetReports();

    // filling the Report grid or allowing as a filter for Employee
    /// <summary>
    /// Comon Method to Filling the Employee Grid
    /// </summary>
    public string getNodes(int LevelId, string UserLevels)
    {
        string strret = "";
        TotLevel = UserLevels;
        try
        {
            DataSet dsnode = new DataSet();
            // Function to bind the child nodes of the selected menu item
            dsnode = rep.setFilterUpdated(LevelId.ToString(), TotLevel);

            // Assigning the id of the selected menu item
            str0 = LevelId.ToString();
            str = LevelId.ToString();

            // thus creates a comma seperated list of selected node and its child list
            for (int cnt = 0; cnt <= dsnode.Tables[0].Rows.Count - 1; cnt++)
            {
                if (str == "")
                    str = dsnode.Tables[0].Rows[cnt]["id"].ToString();
                else
                    str = str + "," + dsnode.Tables[0].Rows[cnt]["id"].ToString();
            }

            // getting the list of childnodes of the selected node
            strret = getChildNodes(str, TotLevel);
            dsnode.Dispose();
        }
        catch
        {
            throw;
        }
        return strret;
    }

    /// <summary>
    /// Childnode 1
    /// </summary>
    public string getChildNodes(string menuNo, string UserLevels)
    {
        TotLevel = UserLevels;
        string strret = "";
        try
        {
            DataSet dsnode = new DataSet();
            int ctr = 0;
            dsnode = rep.setFilterUpdated(menuNo, TotLevel);

            // Assigning the Selected Id to STR1
            str1 = str0;
            if (dsnode != null && dsnode.Tables[0].Rows.Count > 0)
            {
                for (ctr = 0; ctr <= dsnode.Tables[0].Rows.Count - 1; ctr++)
                {
                    if (str1 == "")
                        str1 = dsnode.Tables[0].Rows[ctr]["id"].ToString();
                    else
                        str1 = str1 + "," + dsnode.Tables[0].Rows[ctr]["id"].ToString();
                }
                strret = getChildNodes1(str1, TotLevel);
            }
            else
            {
                strret = str;
            }
            dsnode.Dispose();
        }
        catch
        {
            throw;
        }
        return strret;

    }

    /// <summary>
    /// Childnode 2
    /// </summary>
    public string getChildNodes1(string menuNo, string UserLevels)
    {
        TotLevel = UserLevels;
        string strret = "";
        try
        {
            DataSet dsnode = new DataSet();
            int ctr = 0;
            dsnode = rep.setFilterUpdated(menuNo, TotLevel);

            // Assigning the Selected Id to STR2
            str2 = str0;
            if (dsnode != null && dsnode.Tables[0].Rows.Count > 0)
            {
                for (ctr = 0; ctr <= dsnode.Tables[0].Rows.Count - 1; ctr++)
                {
                    if (str2 == "")
                        str2 = dsnode.Tables[0].Rows[ctr]["id"].ToString();
                    else
                        str2 = str2 + "," + dsnode.Tables[0].Rows[ctr]["id"].ToString();
                }
                strret = getChildNodes2(str2, TotLevel);
            }
            else
            {
                strret = str1;
            }
            dsnode.Dispose();
        }
        catch
        {
            throw;
        }
        return strret;

    }

    /// <summary>
    /// Childnode 3
    /// </summary>
    public string getChildNodes2(string menuNo, string UserLevels)
    {
        TotLevel = UserLevels;
        string strret = "";
        try
        {
            DataSet dsnode = new DataSet();
            int ctr = 0;
            dsnode = rep.setFilterUpdated(menuNo, TotLevel);

            // Assigning the Selected Id to STR3
            str3 = str0;
            if (dsnode != null && dsnode.Tables[0].Rows.Count > 0)
            {
                for (ctr = 0; ctr <= dsnode.Tables[0].Rows.Count - 1; ctr++)
                {
                    if (str3 == "")
                        str3 = dsnode.Tables[0].Rows[ctr]["id"].ToString();
                    else
                        str3 = str3 + "," + dsnode.Tables[0].Rows[ctr]["id"].ToString();
                }
                strret = str3;
            }
            else
            {
                strret = str2;
            }
            dsnode.Dispose();
        }
        catch
        {
            throw;
        }
        return strret;

    }
}
