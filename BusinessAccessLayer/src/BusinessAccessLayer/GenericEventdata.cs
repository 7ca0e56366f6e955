using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Data.SqlClient;
namespace BusinessAccessLayer
{
    public class GenericEventdata
    {
       Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("DBConnection");
       public GenericEventdata()
        {
            string strDecryptedString = string.Empty;
            strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
            if (strDecryptedString != string.Empty)
            {
                this.ResetDatabaseConnection(strDecryptedString);
            }
        }
       public void ResetDatabaseConnection(string strDecryptedString)
       {
           var strConnectionStringProvider = db.DbProviderFactory;
           db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
       }
        public DataSet Getcountries(String userGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_SelectLookupData", 'C', 0, userGroupName); // Use the above database handler instance to execute the method
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
               
        }
        public DataSet Getcountry(int ID, String userGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_SelectLookupData",'D',ID, userGroupName); // Use the above database handler instance to execute the method
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;

        }
        public void Insertcountry(String country, int EmpID)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_InsertLookupTable", 'I', 0, 1, country, 0, "country", EmpID);  // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }    
        public void Updatecountry(int ID, String country, int EmpID)
        {
            try
            {
                DbCommand cmd;
                cmd = db.GetStoredProcCommand("Proc_TA_InsertLookupTable", 'U',ID,1, country, 0, "country", EmpID);
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd);
                }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void delete_lookupdata(int dataID)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_DeleteLookupdata", 'I', dataID,"");  // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void PermanentDelete_lookupdata(string lookupIds,int auditEmpId)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_DeleteRestoreLookupdata", "PermanentDelete", lookupIds,auditEmpId);
                // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void TemporaryDelete_lookupdata(string lookupIds, int auditEmpId)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_DeleteRestoreLookupdata", "TemporaryDelete", lookupIds,auditEmpId);
                // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void Restore_lookupdata(string lookupIds, int auditEmpId)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_DeleteRestoreLookupdata", "Restore", lookupIds,auditEmpId);  // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataSet GetCityDetails(int ID, String Type)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_GetCityDetails",ID,Type); // Use the above database handler instance to execute the method
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;

        }
        public DataSet Getstates(String userGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_SelectLookupData", 'S', 0, userGroupName); // Use the above database handler instance to execute the method
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;

        }
        public DataSet Getstate(int ID,String userGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_SelectLookupData", 'T', ID, userGroupName); // Use the above database handler instance to execute the method
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;

        }
        public void Insertstate(String state, int country,int EmpID)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_InsertLookupTable", 'I', 0,2, state, country, "state", EmpID);  // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        public void Updatestate(int ID,String state,int country,int EmpID)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_InsertLookupTable", 'U',ID,2, state, country,"state", EmpID);  // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataSet Getcities(String userGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_SelectLookupData", 'N', 0, userGroupName); // Use the above database handler instance to execute the method
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
               
        }
        public DataSet Getcity(int ID, String userGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_SelectLookupData", 'O', ID, userGroupName); // Use the above database handler instance to execute the method
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;

        }
        public void Insertcity(String city,int state,int EmpID)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_InsertLookupTable", 'I', 0,3, city, state, "city", EmpID);  // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        public void Updatecity(int ID,String city, int state,int EmpID)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_InsertLookupTable", 'U', ID,3, city, state, "city", EmpID);  // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataSet Getgrades(String userGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_SelectGrades", 'A',0, userGroupName); // Use the above database handler instance to execute the method
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;

        }
        public DataSet Getgrade(int Id,String userGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_SelectGrades", 'I', Id, userGroupName); // Use the above database handler instance to execute the method
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;

        }


        public void InsertGrade(string GradeName, int GradeLevel , int EmpID)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_InsertGrade", 'I', 0,GradeName, GradeLevel, EmpID);  // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void UpdateGrade(int GradeID,string GradeName, int GradeLevel, int EmpID)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_InsertGrade", 'U', GradeID, GradeName, GradeLevel, EmpID);  // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void PermanentDeleteGrade(string GradeIDs, int auditEmpId)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_DeleteRestoreGrade","PermanentDelete",GradeIDs,auditEmpId);
                // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckPermanentDeleteGrade(string GradeIDs)
        {
            int Result = 0;
            try
            {
                Result = Convert.ToInt32(db.ExecuteScalar("Proc_TA_CheckPermanentDelete", GradeIDs));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }
        public void TemporaryDeleteGrade(string GradeIDs, int auditEmpId)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_DeleteRestoreGrade", "TemporaryDelete", GradeIDs,auditEmpId);
                // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void RestoreGrade(string GradeIDs, int auditEmpId)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_DeleteRestoreGrade", "Restore", GradeIDs,auditEmpId);
                // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void DeleteGrade(int GradeID)
        {
            try
            {
                DbCommand cmd = db.GetStoredProcCommand("Proc_TA_DeleteGrade", 'I', GradeID,0);
                // Use the above database handler instance to call the method
                cmd.CommandTimeout = 0;
                db.ExecuteNonQuery(cmd); // Call "ExecuteNonQuery" method using the database handler instance and pass the command object
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CountLookup(int lookup)
        {
            DataSet ds = new DataSet();
            int Count = 0;
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_delLookup",lookup);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0][0] != DBNull.Value)
                        Count = Convert.ToInt16(ds.Tables[0].Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Count;
        }

        //Check Grade can delete or not
        public int CountGrade(int grade)
        {
            int Count = 0;
            try
            {
                Count = Convert.ToInt32(db.ExecuteScalar("Proc_TA_CountGrade", grade));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Count;
        }
        public int CheckGradeName_Insert(String Grade_Name )
        {
            DataSet ds = new DataSet();
            int Result = 0;
           
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_CheckGradeName_Insert",Grade_Name);
                Result = Convert.ToInt16(ds.Tables[0].Rows[0]["GradeNameCount"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }
        public int CheckGradeName_Update(int GradeId)
        {
            DataSet ds = new DataSet();
            int Result = 0;
           
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_CheckGradeName_Update",GradeId);
                Result = Convert.ToInt16(ds.Tables[0].Rows[0]["GradeNameCount"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }
        public int CheckGradeName_Updates(int GradeId,string GradeName)
        {
            DataSet ds = new DataSet();
            int Result = 0;
            
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_CheckGradeName_Updates",GradeId,GradeName);
                Result = Convert.ToInt16(ds.Tables[0].Rows[0]["GradeNameCount"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }
        public int CheckCountryInsertUpdate(string Mode, int ID, string Title)
        {
            DataSet ds = new DataSet();
            int Result = 0;
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_CheckCountryInsertUpdate",Mode,ID,Title);
                Result = Convert.ToInt16(ds.Tables[0].Rows[0]["CountryCount"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }

        public int CheckStateCityInsertUpdate(string Mode,int ID, string Title, int Parent,int TypeId)
        {
            DataSet ds = new DataSet();
            int Result = 0;
            try
            {
                ds = db.ExecuteDataSet("Proc_TA_CheckStateCityInsertUpdate",Mode,ID,Title,Parent,TypeId);
                Result = Convert.ToInt16(ds.Tables[0].Rows[0]["StateCityCount"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }
    }
}
