using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using DataAccessLayer;

/// <summary>
/// Transportation Route and Vehicle Details
/// </summary>
public class cls_Master_Transportation
{
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    DataSet ds_TransporationRoute = new DataSet();
    DataSet ds_TransportationVehicle = new DataSet();

    public cls_Master_Transportation()
    {
        string stringConnection = string.Empty;
        stringConnection = Cryptographys.Cryptography.GetDecryptedConnectionString();
        if (stringConnection != string.Empty)
        {
            ResetDatabaseConnection(stringConnection);
        }
    }

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory factory = DBCon.DbProviderFactory;
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    //To get the Records from Transporation_Route Table
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTransportationRouteDetails(string usergroupname)
    {
        try
        {

            ds_TransporationRoute = DBCon.ExecuteDataSet("Proc_TA_GetTransportation_RouteDetails", usergroupname);
        }
        catch (Exception objException)
        {

            throw objException;

        }






        return ds_TransporationRoute;
    }

    //To get the Records from Transporation_Route Table by Id
    public DataSet SelectTransportationRouteDetailsById(int id)
    {
        try
        {

            ds_TransporationRoute = DBCon.ExecuteDataSet("Proc_TA_GetTransportation_RouteDetailsByID", id);
        }
        catch (Exception objException)
        {

            throw objException;

        }
        return ds_TransporationRoute;
    }
    //To get the Records from Transporation_Route Table by Id (Master Popup Click)
    public DataSet SelectTransportationRouteMasterDetailsById(int id)
    {
        try
        {

            ds_TransporationRoute = DBCon.ExecuteDataSet("Proc_TA_GetTransportationRouteMasterDetailsById", id);
        }
        catch (Exception objException)
        {

            throw objException;

        }
        return ds_TransporationRoute;
    }

    /// <summary>
    /// To Insert the Transportation Route Details
    /// </summary>
    /// <param name="Route Name">Route Name to be Ipserted</param>
    /// <param name="Route Description">Route Description to be Ipserted</param>
    /// <param name="Emp ID">Emp ID to be Ipserted</param>

    public void InsertTransportationRouteDetails(int LevelId, int vehicleID, string RouteName, string RouteDescription, int EmpID)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_Insert_Transportation_RouteDetails",LevelId,vehicleID, RouteName, RouteDescription,  EmpID);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);

        }
        catch (Exception objException)
        {

            throw objException;

        }
    }

    /// <summary>
    /// To Update the Transportation Route Details
    /// </summary>
    /// <param name="Route Name">Route Name to be Updated</param>
    /// <param name="Route Description">Route Description to be Updated</param>
    /// <param name="Emp ID">Emp ID to be Updated</param>
    /// <param name="Route id">Route id to be updated</param>

    public void UpdateTransportationRouteDetails(int LevelId, int vehicleID, string RouteName, string RouteDescription, int EmpID, int Routeid)
    {

        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_Update_TA_TBL_Transportation_Route", LevelId, vehicleID, RouteName, RouteDescription, EmpID, Routeid);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);

        }
        catch (Exception objException)
        {

            throw objException;

        }
    }

    public void DeleteRouteDetails(string Type, string RouteIds, int auditEmpId)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_Transportation_Route_Delete", Type, RouteIds, auditEmpId);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);

        }
        catch (Exception objException)
        {

            throw objException;

        }
    }

    public void PermanentDeleteRouteDetails(string RouteIds, int auditEmpId)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_Transportation_Route_Delete", "C", RouteIds, auditEmpId);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);

        }
        catch (Exception objException)
        {
            throw objException;
        }
    }

    int count = 0;
    /// <summary>
    /// To Check the Route alreday exit and get the count
    /// </summary>
    /// <param name="RouteId">Route id to be checked </param>
    /// <returns>After checking get the count</returns>
    public int CheckRouteName_Update(int RouteId)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            DS = DBCon.ExecuteDataSet("Proc_TA_CheckRoute_Update", RouteId);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["RName"]);


        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;
    }

    public int CheckRouteName_Update(string RouteName,int RouteId)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            
            DS = DBCon.ExecuteDataSet("Proc_TA_CheckRoute_ForModification", RouteName, RouteId);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["RName"]);


        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;
    }
    /// <summary>
    /// To Check the Route Name alreday exit and get the count
    /// </summary>
    /// <param name="Route Name">Route Name to be checked </param>
    /// <returns>After checking get the count</returns>
    public int CheckRouteName_Insert(int intVehicleID, string RouteName)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            DS = DBCon.ExecuteDataSet("Proc_TA_CheckRoute_Insert", intVehicleID, RouteName);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["RName"]);


        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;
    }

    public int GetRouteCountFromEmployee(int RouteId)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            DS = DBCon.ExecuteDataSet("Proc_TA_GetRouteCountFromEmployee", RouteId);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["RouteCount"]);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return count;
    }

    //To get the Records from Tranportation_Vehicle Table
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTransportationVehicleDetails(string UserGroupName)
    {
        try
        {

            ds_TransportationVehicle = DBCon.ExecuteDataSet("Proc_TA_GetTransportation_VehicleDetails", UserGroupName);

        }
        catch (Exception objException)
        {

            throw objException;

        }
        return ds_TransportationVehicle;
    }


    //To get the Records from Tranportation_Vehicle Table by Id
    public DataSet SelectTransportationVehicleDetailsById(int id)
    {
        try
        {

            ds_TransportationVehicle = DBCon.ExecuteDataSet("Proc_TA_GetTransportationVehicleDetailsById", id);

        }
        catch (Exception objException)
        {

            throw objException;

        }
        return ds_TransportationVehicle;
    }

    /// <summary>
    /// To Insert the Transportation Vechile Details
    /// </summary>
    /// <param name="Vehicle Name">Vehicle Name to be Ipserted</param>
    /// <param name="Vechicle Description">Vechicle Description to be Ipserted</param>
    /// <param name="Emp ID">Emp ID to be Ipserted</param>

    public void InsertTransportationVehicleDetails(string VehicleNo, string VehicleDescription, int EmpID)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_Insert_TransportationVehicleDetails",  VehicleNo, VehicleDescription,  EmpID);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);

        }
        catch (Exception objException)
        {

            throw objException;

        }
    }

    /// <summary>
    /// To Update the Transportation Vechile Details
    /// </summary>
    /// <param name="Vehicle Name">Vehicle Name to be Updated</param>
    /// <param name="Vechicle Description">Vechicle Description to be Updated</param>
    /// <param name="Emp ID">Emp ID to be Updated</param>
    /// <param name="Vehicle id">Vehicle id to be updated</param>

    public void UpdateTransportationVehicleDetails(string VehicleNo, string VehicleDescription, int VehicleId, int EmpID)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_Update_TA_TBL_TransportationVehicle",  VehicleNo, VehicleDescription, VehicleId, EmpID);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);

        }
        catch (Exception objException)
        {

            throw objException;

        }
    }

    public void Delete_Vehicles(string Type, string Vehicles, int auditEmpId)
    {
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_Transportation_Vehicle_Delete", Type, Vehicles, auditEmpId);
            dbCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dbCommand);

        }
        catch (Exception objException)
        {
            throw objException;
        }
    }

    /// <summary>
    /// To Check the Vehicle alreday exit and get the count
    /// </summary>
    /// <param name="VehicleId">Vehicle id to be checked </param>
    /// <returns>After checking get the count</returns>
    public int CheckVehicleNO_Update(int VehicleId)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
           
            DS = DBCon.ExecuteDataSet("Proc_TA_CheckVehicle_Update", VehicleId);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["VNO"]);


        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;
    }

    public int CheckVehicleNO_Update(string VehicleNo,int VehicleId)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {

            DS = DBCon.ExecuteDataSet("Proc_TA_CheckVehicle_ForModification", VehicleNo, VehicleId);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["VNO"]);


        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;
    }
    /// <summary>
    /// To Check the Vehicle Name alreday exit and get the count
    /// </summary>
    /// <param name="Vehicle Name">Vehicle Name to be checked </param>
    /// <returns>After checking get the count</returns>
    public int CheckVehicleNO_Insert(string VehicleNo)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
           
            DS = DBCon.ExecuteDataSet("Proc_TA_CheckVehicle_Insert", VehicleNo);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["VNO"]);


        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;
    }

    /// <summary>
    /// To Check the Vehicle Name alreday exit and get the count By Vehicle Id
    /// </summary>
    /// <param name="Vehicle Name">VehicleId to be checked </param>
    /// <returns>After checking get the count</returns>
    public int CheckVehicleNoBYVehicleID(string VehicleId)
    {
        DataSet DS;
        DS = new DataSet();
        try
        {
            DS = DBCon.ExecuteDataSet("Proc_TA_CheckVehicleNo", VehicleId);
            count = Convert.ToInt32(DS.Tables[0].Rows[0]["VNO"]);


        }
        catch (Exception objException)
        {
            throw objException;
        }

        return count;
    }
}
