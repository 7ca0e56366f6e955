/*
 * Reads and writes geofence locations, fences and employee location punches by running stored
 * procedures on the Enterprise Library Database held in dbCon. Most methods pass their arguments
 * by position, so each value lands on the procedure parameter in the same place, whatever its
 * name. GetFencingName is the exception: it goes through DataAccess with a Hashtable of named
 * parameters. The connection is chosen when an instance is built, and the three check methods
 * share the count field, each resetting it before it reads the first row.
 * GetEmployeeLiveAttendance also depends on the current web request's session for its date format.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.SqlTypes;
using Cryptographys;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web;
/// <summary>
/// Summary description for Geofencing
/// </summary>
public class Geofencing
{
    /// <summary>
    /// Holds the value read by the last check method; each check sets it to 0 first, so a call
    /// never returns a number left over from an earlier call.
    /// </summary>
    int count;
    /// <summary>
    /// Built from the DBConnection configuration entry. Field initializers run before the
    /// constructor body, so this database is always created, even when the constructor then
    /// replaces it.
    /// </summary>
    Database dbCon = DatabaseFactory.CreateDatabase("DBConnection");

    public Geofencing()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptography.GetDecryptedConnectionString();
        // Only a non-empty decrypted string swaps in a SqlDatabase; an empty one keeps the
        // database made from the DBConnection entry.
        if (strDecryptedString != string.Empty)
            ResetDatabaseConnection(strDecryptedString);
    }

    /// <summary>
    /// Replaces dbCon for every later call on this instance with a SQL Server database on the given
    /// connection string, whatever provider the DBConnection entry used.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory factory = dbCon.DbProviderFactory;
        dbCon = new SqlDatabase(strDecryptedString);
    }

    /// <summary>
    /// to Insert GEOLocation DEtails
    /// </summary>    
    [DataObjectMethod(DataObjectMethodType.Insert, true)]
    public void InsertGeoLocationDetails(string Options, string LocationName, int Radius, string Description, string Address,string City,string State,string Country,string latitude, string longitude, string CreatedBy, string insertflag, long geoID)
    {
        // Enterprise Library discovers the procedure's parameters and fills them in order with
        // these thirteen values, so this argument order must match the procedure's declaration.
        // CommandTimeout 0 lets the insert wait without a time limit.
        DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_InsertGeofenceDetails", Options, LocationName, Radius, Description, Address,City,State,Country,latitude, longitude, CreatedBy, insertflag, geoID);
        dbcmd.CommandTimeout = 0;
        dbCon.ExecuteNonQuery(dbcmd);
    }

    /// <summary>
    /// to Get landmark details
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet GetLandmarkDetails(int landMarkid)
    {
        DataSet ds = new DataSet();
        try
        {
            // The positional overload builds its own command, so no CommandTimeout is set here and
            // the provider's default wait applies.
            ds = dbCon.ExecuteDataSet("Proc_TA_GetLocationDetails", landMarkid);

        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }

    /// <summary>
    /// Function to Delete GEOLocationDetails
    /// </summary>
    public void DeleteGEOLocationDetails(string landMarkid)
    {
        // The id is sent as a string; the procedure's declared parameter type decides how it is
        // converted.
        DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteGeoLocation",landMarkid);
        dbcmd.CommandTimeout = 0;
        dbCon.ExecuteNonQuery(dbcmd);
    }
    /// <summary>
    /// Function to Delete GEOFencingDetails
    /// </summary>
    public void DeleteGEOFencingDetails(string fecningid)
    {
        DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteGeoFencing", fecningid);
        dbcmd.CommandTimeout = 0;
        dbCon.ExecuteNonQuery(dbcmd);
    }

    /// <summary>
    /// Function to CheckGEOLocationUtilization
    /// </summary>
    public int CheckGEOLocationUtilization(long landMarkid)
    {
        DataSet LoginCheckDataSet = new DataSet();
        count = 0;
        // The first row is expected to carry a LocationId column. No table or no row leaves count
        // at 0, while a DBNull in that cell makes Convert.ToInt32 throw.
        LoginCheckDataSet = dbCon.ExecuteDataSet("Proc_TA_CheckGEOLocationUtilization", landMarkid);

        if (LoginCheckDataSet.Tables.Count > 0 && LoginCheckDataSet.Tables[0].Rows.Count > 0)
        {
            count = Convert.ToInt32(LoginCheckDataSet.Tables[0].Rows[0]["LocationId"]);
        }

        return count;

    }

    /// <summary>
    /// Function to CheckGEOFencingUtilization
    /// </summary>
    public int CheckGEOFencingUtilization(long FencingId)
    {
        DataSet LoginCheckDataSet = new DataSet();
        count = 0;
        LoginCheckDataSet = dbCon.ExecuteDataSet("Proc_TA_CheckGEOFencingUtilization", FencingId);

        if (LoginCheckDataSet.Tables.Count > 0 && LoginCheckDataSet.Tables[0].Rows.Count > 0)
        {
            // Reads FencingId the same way as the location check: one row with FencingId 7 returns
            // 7, and an empty result returns 0.
            count = Convert.ToInt32(LoginCheckDataSet.Tables[0].Rows[0]["FencingId"]);
        }

        return count;
    }

    /// <summary>
    /// to check duplicate landmark name
    /// </summary>
    public bool CheckDuplicateLandmarkName(string locationname)
    {
        DataSet LoginCheckDataSet = new DataSet();
        count = 0;
        LoginCheckDataSet = dbCon.ExecuteDataSet("Proc_TA_LocationNameExists", locationname);

        if (LoginCheckDataSet.Tables.Count > 0 && LoginCheckDataSet.Tables[0].Rows.Count > 0)
        {
            count = Convert.ToInt32(LoginCheckDataSet.Tables[0].Rows[0]["Total"]);
        }

        // Any non-zero Total becomes true. Total 2 gives true; Total 0, or no row at all, gives
        // false.
        return System.Convert.ToBoolean(count); ;
    }

    /// <summary>
    /// to Get fencing details
    /// </summary>   
    public DataSet SelectedFencingDetails()
    {
        DataSet loginIdPassword = new DataSet();
        return dbCon.ExecuteDataSet("Proc_TA_FencingDetails");
    }

    /// <summary>
    /// Insert and update the Geofencing details
    /// </summary>
    public DataSet InsertUpdateGeoFencing(string tag, string fencingname, int comapnayId, int empid, string landmarkid, int FencingId)
    {
        DataSet loginIdPassword = new DataSet();
        // The values are matched to the procedure by position in the order tag, name, company,
        // landmarkid, empid, FencingId. This is not the order of this method's parameters, so
        // change it only together with the procedure.
        return dbCon.ExecuteDataSet("Proc_TA_InsertandUpdateGeofencting", tag, fencingname, comapnayId, landmarkid, empid, FencingId);
    }

    /// <summary>
    /// Insert the Employee Lat Long Details
    /// </summary>
    public void InsertGetEmployeeLatLongDetails(string EmpId, string latitude, string longitude, string entryDate, string entryTime, string punchType)
    {
        // All six values, dates and times included, are sent as strings in this order; the
        // procedure's parameter types decide how they are parsed.
        DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_InsertGetEmployeeLatLongDetails", EmpId, latitude, longitude, entryDate, entryTime, punchType);
        dbcmd.CommandTimeout = 0;
        dbCon.ExecuteNonQuery(dbcmd);
    }

    /// <summary>
    /// to Get fencing name
    /// </summary>
    public DataSet GetFencingName(Hashtable htable)
    {
        DataSet loginIdPassword = new DataSet();
        // Runs the same procedure as InsertUpdateGeoFencing, but by parameter name. Each Hashtable
        // key must be a procedure parameter name, and a null value is sent as DBNull. A new
        // DataAccess is built on each call, which reads the decrypted connection string again.
        return new DataAccessLayer.DataAccess().GetStoredProcCommand("Proc_TA_InsertandUpdateGeofencting", htable);
    }

    /// <summary>
    /// Get the fencing details
    /// </summary>
    public DataSet GetFencingDetails(int fencingId)
    {
        DataSet ds = new DataSet();

        try
        {
            // Same procedure as SelectedFencingDetails, here given a fencing id by position.
            ds = dbCon.ExecuteDataSet("Proc_TA_FencingDetails", fencingId);

        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }

    public DataSet GetEmployeeAllocatedFencingDetails(int EmpId, string shiftDate, string tag)
    {
        DataSet ds = new DataSet();

        try
        {
            // The three values go by position, and shiftDate is passed as text without conversion.
            ds = dbCon.ExecuteDataSet("Proc_TA_GetEmployeeAllocatedFencingDetails", EmpId, shiftDate, tag);

        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }
    /// <summary>
    /// function to Get the current year setting id
    /// </summary>
    /// <returns></returns>
    public string GetCurrentYear()
    {
        DataSet dscurrentYear = new DataSet();
        dscurrentYear = dbCon.ExecuteDataSet("Proc_TA_SelectYearSetting");
        // Takes YearSettings_Id from the first row of the first table. If the procedure returns no
        // table or no row, the indexer throws instead of returning an empty string.
        return Convert.ToString(dscurrentYear.Tables[0].Rows[0]["YearSettings_Id"]);
    }
    /// <summary>
    /// function to Get the login employee code id
    /// </summary>
    /// <returns></returns>
    public string GetLoginEmployeCodeId(int EmpAutoID)
    {
        DataSet dscurrentLoginEmpCode = new DataSet();
        dscurrentLoginEmpCode = dbCon.ExecuteDataSet("Proc_TA_GetEmployeeCodeID", EmpAutoID);
        // Reads Employee_code_Id from the first row in the same way. A missing row throws, while a
        // DBNull cell gives an empty string through Convert.ToString.
        return Convert.ToString(dscurrentLoginEmpCode.Tables[0].Rows[0]["Employee_code_Id"]);
    }

    /// <summary>
    /// Get the Employee Live Attendance
    /// </summary>
    public DataSet GetEmployeeLiveAttendance(string EmpFirstName, string EmpCodeId, string StartDate, string EndDate, string strSwipeCard, string UserGroupName, string UserLevels, string GradeLevel, int ParentID, string Type, int isImported, int LoginEmployeeAutoId)
    {
        DataSet ds = new DataSet();
        try
        {
            // 01/01/1900 marks an unset start date. In that case both dates are sent exactly as
            // given, EndDate included, with no format conversion.
            if (StartDate != "01/01/1900")
            {
                // change date time to dd/MM/yyyy format
                //if user selects in the format mm/dd/yyyy and date time is in the format dd/mm/yyyy then it will give error
                cls_Common objClsBLCommon = new cls_Common();
                // Needs a current HTTP request with session state, since HttpContext.Current is
                // null outside one. A missing MDateFormat gives an empty format on this line.
                string dateFormat = Convert.ToString(HttpContext.Current.Session["MDateFormat"]);

                StartDate = objClsBLCommon.DateConvertion(dateFormat, StartDate);

                if (EndDate == "01/01/1900")
                {
                    DateTime CurrDate = DateTime.Now;
                    CurrDate = Convert.ToDateTime(CurrDate.ToShortDateString());
                    EndDate = CurrDate.ToString((System.Web.HttpContext.Current.Session["MDateFormat"]).ToString());
                    EndDate = objClsBLCommon.DateConvertion(dateFormat, EndDate);
                }
                else { EndDate = objClsBLCommon.DateConvertion(dateFormat, EndDate); }
            }
            // Twelve values go by position, so their order must match the procedure's parameters.
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectEmployeeLiveAttedance", EmpFirstName, EmpCodeId, StartDate, EndDate, strSwipeCard, UserGroupName, UserLevels, GradeLevel, ParentID, Type, isImported, LoginEmployeeAutoId);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }



}
