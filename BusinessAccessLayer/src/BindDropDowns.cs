/*
 * Fills up to four ASP.NET drop-down lists (employee category, type, shift and designation) from
 * data-access calls, and skips each list whose control argument is null. The category, type and
 * designation lists are bound only when the first returned table has rows. The shift list always
 * gets an extra top entry. Shift text is localized through a ResourceManager whose base name comes
 * from the session, so an active HTTP session is needed. After binding, every item gets a title
 * attribute equal to its text.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using DataAccessLayer;
using System.Resources;
using System.Web;
using System.Globalization;


public class BindDropDowns
{
    /// <summary>
    /// Set again on each BindingDropDowns call and read only by the shift branch.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    public BindDropDowns()
    {

    }


   public void BindingDropDowns(DropDownList dropdownCat, DropDownList dropdownType, DropDownList dropdownShift,DropDownList dropdownDesignation)
    {
        // The resource set is chosen by the session's active-language value, looked up in the
        // App_GlobalResources assembly.
        rm = new ResourceManager(Convert.ToString(HttpContext.Current.Session["Session_ActiveLanguage"]), System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        EmployeeEventData ObjgetData = new EmployeeEventData();
     ShiftEvenData objshift = new ShiftEvenData();
     DataSet ds = new DataSet();
     string shiftid = string.Empty;

            if (dropdownCat != null)
            {
                DataSet category = new DataSet();
                category = ObjgetData.SelectCategoryDetailsEmployee("");
                if (category != null)
                {
                    // Only the first table is checked. If it has no rows, the list keeps whatever
                    // items it already had.
                    if (category.Tables[0].Rows.Count > 0)
                    {
                        dropdownCat.DataSource = category;
                        dropdownCat.DataTextField = "CategoryName";
                        dropdownCat.DataValueField = "CategoryId";
                        dropdownCat.DataBind();
                    }

                    // The data can be disposed here because DataBind has already copied the rows
                    // into list items.
                    category.Dispose();
                    // Copying the text into the title attribute makes the browser show it as a
                    // tooltip, which helps when the list is too narrow for the full text.
                    foreach (ListItem item in dropdownCat.Items)
                    {
                        item.Attributes.Add("title", item.Text);
                    }


                }



            }

            if (dropdownType != null)
            {
                DataSet type = new DataSet();

                type = ObjgetData.SelectTypeDetailsEmployee("");
                if (type != null)
                {
                    if (type.Tables[0].Rows.Count > 0)
                    {
                        dropdownType.DataSource = type;
                        dropdownType.DataTextField = "TypeName";
                        dropdownType.DataValueField = "TypeId";
                        dropdownType.DataBind();
                    }
                    type.Dispose();

                    foreach (ListItem item in dropdownType.Items)
                    {
                        item.Attributes.Add("title", item.Text);
                    }

                }



            }

            if (dropdownShift != null)
            {
                 // The session's user group name is passed as both of the first two arguments,
                 // with 0 as the third.
                 ds = objshift.SelectShift(Convert.ToString(HttpContext.Current.Session["UserGroupName"]), Convert.ToString(HttpContext.Current.Session["UserGroupName"]),0);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string shifts = row["Shift_Name"].ToString();
                    // This is an exact, case-sensitive match. Only a row named exactly "No Shift"
                    // has its text replaced by the localized caption before binding.
                    if (shifts == "No Shift")
                    {
                        row["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    }

                   
                }
                if (ds.Tables[0].Rows.Count > 0)
                {

                    dropdownShift.DataSource = ds;
                    dropdownShift.DataTextField = "Shift_Name";
                    dropdownShift.DataValueField = "Shift_Id";
                    dropdownShift.DataBind();

                   

               
                }
                // Inserted after DataBind so that it stays at index 0. It is added even when no
                // shift rows were bound, giving a list with just this entry.
                ListItem StrItemCustom = new ListItem();
                StrItemCustom.Value = "0";
                StrItemCustom.Text = rm.GetString("ExportData_All", ci);
                dropdownShift.Items.Insert(0, StrItemCustom);

                // Runs after the insert, so the added top entry also gets its title.
                foreach (ListItem item in dropdownShift.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }

            }

            DataSet designation = new DataSet();

            if (dropdownDesignation != null)
            {
                
                designation = ObjgetData.select_CommonDesignation();
                if (designation != null)
                {
                    if (designation.Tables[0].Rows.Count > 0)
                    {
                        dropdownDesignation.DataSource = designation;
                        dropdownDesignation.DataTextField = "TitleName";
                        dropdownDesignation.DataValueField = "TitleId";
                        dropdownDesignation.DataBind();
                    }
                    designation.Dispose();

                    foreach (ListItem item in dropdownDesignation.Items)
                    {
                        item.Attributes.Add("title", item.Text);
                    }

                }



            }


    }
}
