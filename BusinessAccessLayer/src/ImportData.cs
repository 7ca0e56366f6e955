/*
 * Loads employee, designation, organisation-level and master-data rows from uploaded Excel
 * workbooks through OLE DB and pushes them row by row into SQL Server stored procedures, then runs
 * follow-up procedures that build the final records. The Read methods open the workbook with a
 * connection string put together from two app settings around the file path, and they return one
 * DataTable per schema row. The Insert methods take the first table of such a DataSet and send
 * each row as positional procedure arguments. Database work goes through two channels: the
 * Enterprise Library Database in db, and the DataAccess helper, which gets its parameters through
 * the shared htable.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DataAccessLayer;
using Cryptographys;

public class ImportData
{

    /// <summary>
    /// Starts as the database named DBConnection in configuration. The constructor may replace it
    /// with a SqlDatabase built from the decrypted connection string, so every db call after
    /// construction uses whichever one is in place.
    /// </summary>
    Microsoft.Practices.EnterpriseLibrary.Data.Database db = DatabaseFactory.CreateDatabase("DBConnection");
    DataAccess objDataAccess = new DataAccess();
    Hashtable htable = new Hashtable();


    /// <summary>
    /// When Cryptography returns a non-empty decrypted connection string, db is rebuilt from it. An
    /// empty result keeps the configured DBConnection database. Only db changes here; objDataAccess
    /// is not touched.
    /// </summary>
    public ImportData()
    {
        string strDecryptedstring = string.Empty;
        strDecryptedstring = Cryptography.GetDecryptedConnectionString();
        if (strDecryptedstring != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedstring);
        }
        
    }

    /// <summary>
    /// Replaces db with a SQL Server database on the given connection string. Commands already run
    /// on the old db are unaffected, and later calls on this instance use the new one.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory objFactory = db.DbProviderFactory;
        db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    //import excel
    public DataSet ReadImportEmployee(FileInfo fileInfo)
    {
        try
        {
            // The OLE DB connection string is the ExelProvider1 setting, then the workbook's full
            // path, then ExelProvider2, joined with nothing between them. If either setting is
            // missing, the indexer returns null and ToString throws NullReferenceException.
            string connectionString1 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider1"].ToString();
            string connectionString2 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider2"].ToString();
            string Excelpath = connectionString1 + fileInfo.FullName + connectionString2;
            DataTable dt = null;            
            DataSet ds = new DataSet();
                     
            OleDbConnection objConn = new OleDbConnection(Excelpath);

            objConn.Open();

            using (objConn)
            {
            // The Tables schema lists the workbook's sheets by names such as Sheet1$. The number
            // of schema rows sets how many tables go into the result.
            DataTable dbSchema = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

            foreach (DataRow schemaRow in dbSchema.Rows)
            {

                // The query always reads the Renvelio_Employee$ sheet, whatever the current schema
                // row is. A workbook with three sheets therefore gives three tables with the same
                // rows, each named after a different sheet. If that sheet is absent, Fill throws
                // and the exception reaches the caller.
                OleDbDataAdapter objAdapter1 = new OleDbDataAdapter("select * from [Renvelio_Employee$]", objConn);
                // Table names within a DataSet must be unique. Naming each copy after its schema
                // row keeps ds.Tables.Add from rejecting the second and later copies.
                dt = new DataTable(schemaRow["TABLE_NAME"].ToString());
                objAdapter1.Fill(dt);


                ds.Tables.Add(dt);

            }

            objConn.Close();
            return ds;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //import excel
    public DataSet ReadImportDesingnation(FileInfo fileInfo)
    {
        try
        {
            string connectionString1 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider1"].ToString();
            string connectionString2 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider2"].ToString();
            string Excelpath = connectionString1 + fileInfo.FullName + connectionString2;
            DataTable dt = null;
            DataSet ds1 = new DataSet(); 
            OleDbConnection objConn = new OleDbConnection(Excelpath);
            
            
            objConn.Open();

            using (objConn)
            {
            DataTable dbSchema = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

            foreach (DataRow schemaRow in dbSchema.Rows)
            {

                // Same pattern as ReadImportEmployee, fixed to the Renvelio_Designation$ sheet, so
                // each schema row adds another copy of that sheet's rows.
                OleDbDataAdapter objAdapter1 = new OleDbDataAdapter("select * from [Renvelio_Designation$]", objConn);
                dt = new DataTable(schemaRow["TABLE_NAME"].ToString());
                objAdapter1.Fill(dt);


                ds1.Tables.Add(dt);

            }

            objConn.Close();
            return ds1;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet ReadImportOrgLevels(FileInfo fileInfo)
    {
        try
        {
            string connectionString1 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider1"].ToString();
            string connectionString2 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider2"].ToString();
            string Excelpath = connectionString1 + fileInfo.FullName + connectionString2;
            DataTable dt = null;
            DataSet ds1 = new DataSet(); 
            OleDbConnection objConn = new OleDbConnection(Excelpath);


            objConn.Open();

            using (objConn)
            {
            DataTable dbSchema = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

            foreach (DataRow schemaRow in dbSchema.Rows)
            {

                // Fixed to the Renvelio_LevelDetails$ sheet; a workbook with two sheets yields two
                // identical tables named after those sheets.
                OleDbDataAdapter objAdapter1 = new OleDbDataAdapter("select * from [Renvelio_LevelDetails$]", objConn);
                dt = new DataTable(schemaRow["TABLE_NAME"].ToString());
                objAdapter1.Fill(dt);


                ds1.Tables.Add(dt);

            }

            objConn.Close();
            return ds1;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //insert into temp table - import
    public void InsertImportEmployee(DataSet excelData)
    {
        // Reads only the first table and expects at least 14 columns per row. Columns 0–12 go as
        // strings and column 13 as a decimal. Enterprise Library assigns these values to the
        // procedure's parameters in order, so their order must follow the procedure's parameter
        // list. Example: a cell holding 1500.50 becomes 1500.50m, while an empty cell gives an
        // empty string and Convert.ToDecimal throws FormatException.
        foreach (DataRow row in excelData.Tables[0].Rows)
        {
            //insert data into temp import tanle
            //insert data into employee table
            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_InsertEmployee1",
                row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString(), row[4].ToString(), row[5].ToString(), row[6].ToString(), row[7].ToString(),
                row[8].ToString(), row[9].ToString(), row[10].ToString(), row[11].ToString(), row[12].ToString(), Convert.ToDecimal(row[13].ToString()));            
            // Zero removes the command timeout, so a slow procedure holds up this loop instead of
            // failing after the default 30 seconds.
            dbCommand.CommandTimeout = 0;
            try
            {
                // Each row is a separate call, and no transaction is opened here. A failure on row
                // 5 rethrows after rows 1–4 have already run.
                db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



    }

    //insert into temp table - import
    public void InsertImportDesignation(DataSet excelData)
    {
        // Sends columns 0–2 of each row of the first table. A row with fewer than three columns
        // raises IndexOutOfRangeException before its command is built.
        foreach (DataRow row in excelData.Tables[0].Rows)
        {
                 //insert data into designation table
            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_ImportDesignationMaster",
                row[0].ToString(), row[1].ToString(), row[2].ToString());
            dbCommand.CommandTimeout = 0;
            try
            {
                db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    
    public void UpdateImportEmployee()
    {
        try
        {
            // Runs a parameterless procedure through DataAccess. Nothing in this class calls it,
            // so the caller decides when it runs relative to InsertImportEmployee.
            objDataAccess.ExecuteNonQuery("Proc_TA_UpdateTempEmployee1");

        }
        catch (Exception ex)
        {
            throw ex;
        } 
    
    }
    public void UpdateImportDesingation()
    {
        try
        {
            // Designation counterpart of UpdateImportEmployee: a parameterless procedure with no
            // input from this class.
            objDataAccess.ExecuteNonQuery("Proc_TA_UpdateDesignationImport");

        }
        catch (Exception ex)
        {
            throw ex;
        } 
    }

    /// <summary>
    /// Unlike the fixed-sheet readers, this queries each sheet by the name in its own schema row. A
    /// workbook with sheets A$ and B$ yields table A$ with A's rows and table B$ with B's rows.
    /// </summary>
    public DataSet ReadExcelSheet(FileInfo fileInfo)
    {
        
        try
        {
            string connectionString1 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider1"].ToString();
            string connectionString2 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider2"].ToString();
            string Excelpath = connectionString1 + fileInfo.FullName + connectionString2;
            
            string SheetName = string.Empty;
            string RefinedSheetName = string.Empty;
            DataTable dt = null;
            DataSet ds = new DataSet();
            
            OleDbConnection objConn = new OleDbConnection(Excelpath);
            // A newly constructed OleDbConnection is closed, so this branch opens it.
            if (objConn.State == ConnectionState.Closed)
            {
                objConn.Open();
            }
            using (objConn)
            {
            DataTable dbSchema = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            foreach (DataRow schemaRow in dbSchema.Rows)
            {
                SheetName = Convert.ToString(schemaRow["Table_Name"]);
                // Brackets let names with spaces or the trailing $ act as a table reference. A
                // name that contains ] would end the bracket early and break the query.
                OleDbDataAdapter objAdapter1 = new OleDbDataAdapter("select * from [" + SheetName + "]", objConn);
                
                dt = new DataTable(schemaRow["TABLE_NAME"].ToString());
                objAdapter1.Fill(dt);

                ds.Tables.Add(dt);

            }

            objConn.Close();
            return ds;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns the string True only when the first schema row is named Sheet1$. Otherwise it
    /// returns False, including for a workbook with no listed tables. Example: if the first listed
    /// sheet is Data$, the result is False even when a Sheet1$ follows. ReadImportExcelData queries
    /// this same Sheet1$ name.
    /// </summary>
    public string CheckSheet(FileInfo fileInfo)
    {
        string connectionString1 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider1"].ToString();
        string connectionString2 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider2"].ToString();
        string Excelpath = connectionString1 + fileInfo.FullName + connectionString2;

        DataSet ds = new DataSet();      
        OleDbConnection objConn = new OleDbConnection(Excelpath);
        string Check;

        if (objConn.State == ConnectionState.Closed)
        {
            objConn.Open();
        }
        DataTable dbSchema = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

        // An empty schema skips the name check and falls through to False.
        if (dbSchema.Rows.Count > 0)
        {
            if (Convert.ToString(dbSchema.Rows[0]["Table_Name"]) == "Sheet1$")
            {
                Check = "True";
            }
            else
            {
                Check = "False";
            }

        }
        else
        {
            Check = "False";
        }
        objConn.Close();
        return Check;
    }

    /// <summary>
    /// Reads Sheet1$ once for every schema row and names each copy after that row. Callers using
    /// Tables[0] get Sheet1$'s rows whatever the first sheet is called.
    /// </summary>
    public DataSet ReadImportExcelData(FileInfo fileInfo)
    {
        try
        {
            string connectionString1 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider1"].ToString();
            string connectionString2 = System.Configuration.ConfigurationManager.AppSettings["ExelProvider2"].ToString();
            string Excelpath = connectionString1 + fileInfo.FullName + connectionString2;
            string SheetName = string.Empty;
            DataTable dt = null;
            DataSet ds = new DataSet();
            
            OleDbConnection objConn = new OleDbConnection(Excelpath);


            objConn.Open();


            using (objConn)
            {
            DataTable dbSchema = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            foreach (DataRow schemaRow in dbSchema.Rows)
            {
                OleDbDataAdapter objAdapter1 = new OleDbDataAdapter("select * from [Sheet1$]", objConn);
                
                dt = new DataTable(schemaRow["TABLE_NAME"].ToString());
                objAdapter1.Fill(dt);

                ds.Tables.Add(dt);

            }

            objConn.Close();
            return ds;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //delete import master data
    public void deleteImportMasterData()
    {
        try
        {
            // Removes every row from TA_Tbl_ImportMasterData with a plain SQL statement and no
            // filter.
            string Query = "delete from TA_Tbl_ImportMasterData";
            db.ExecuteNonQuery(CommandType.Text, Query);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //import master data
    public void InsertMasterDataEnterPrise(DataSet excelData, bool bApplnMode)
    {
        
        // Skips column 0 and sends columns 1–48 by position. Fixed zeros follow columns 26 and 28,
        // and column 23 is passed a second time after column 30. A sheet with fewer than 49
        // columns throws on the first row. The argument order must match the procedure's parameter
        // list.
        foreach (DataRow row in excelData.Tables[0].Rows)
        {
            //insert data into temp import tanle
            //insert data into employee table

            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_InsertImportMasterData",                           
                        row[1].ToString(),
                        row[2].ToString(),
                        row[3].ToString(),
                        row[4].ToString(),
                        row[5].ToString(),
                        row[6].ToString(),
                        row[7].ToString(),
                        row[8].ToString(),
                        row[9].ToString(),
                        row[10].ToString(),
                        row[11].ToString(),
                        row[12].ToString(), row[13].ToString(),
                        row[14].ToString(), row[15].ToString(),
                        row[16].ToString(), 
                        row[17].ToString(),
                        row[18].ToString(),
                        row[19].ToString(),
                        row[20].ToString(),
                        row[21].ToString(),
                        row[22].ToString(),
                        row[23].ToString(),
                        row[24].ToString(),
                        row[25].ToString(),
                        row[26].ToString(),
                        0,         
                row[27].ToString(),
                row[28].ToString(),
                0,
                0,              
                row[29].ToString(),
                 row[30].ToString(),
                row[23].ToString(),
                row[31].ToString(), row[32].ToString(),
                        row[33].ToString(), row[34].ToString(),
                        row[35].ToString(), row[36].ToString(),
                        row[37].ToString(), row[38].ToString(),
                        row[39].ToString(),row[40].ToString(),
                        row[41].ToString(), row[42].ToString(),
                        row[43].ToString(), row[44].ToString(),
                        row[45].ToString(), row[46].ToString(),
                        row[47].ToString(),row[48].ToString());




            dbCommand.CommandTimeout = 0;

            try
            {
                
                db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

         

        try
        {
            // Runs once after all rows are inserted, in a fixed order. Parent levels are inserted
            // and then updated before the master data and the child levels are processed with the
            // application mode.
            InsertMasterDataLevelsParent();
            UpdateMasterDataLevelsParent();

            UpdateMasterDataImport(bApplnMode);           

            CreateUpdateMasterDataLevelsChild(bApplnMode);

        }
        catch (Exception ex)
        {
            throw ex;
        } 
    }

    /// <summary>
    /// An intType of 1 reads a wide layout of at least 57 columns. Any other value reads a short
    /// layout of 16 columns and fills the remaining parameters with blanks, DBNull and fixed
    /// values. Both branches end with the same four follow-up procedures as the two-argument
    /// overload.
    /// </summary>
    public void InsertMasterDataEnterPrise(DataSet excelData, bool bApplnMode, int intType)
    {

        if (intType == 1)
        {
            // Column order differs from the two-argument overload. Columns 25–27 come before the
            // first zero, column 24 moves after four zeros and is followed by another zero, and
            // columns 49–56 are added at the end.
            foreach (DataRow row in excelData.Tables[0].Rows)
            {
                //insert data into temp import tanle
                //insert data into employee table

                DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_InsertImportMasterData",
                            row[1].ToString(),
                            row[2].ToString(),
                            row[3].ToString(),
                            row[4].ToString(),
                            row[5].ToString(),
                            row[6].ToString(),
                            row[7].ToString(),
                            row[8].ToString(),
                            row[9].ToString(),
                            row[10].ToString(),
                            row[11].ToString(),
                            row[12].ToString(), row[13].ToString(),
                            row[14].ToString(), row[15].ToString(),
                            row[16].ToString(),
                            row[17].ToString(),
                            row[18].ToString(),
                            row[19].ToString(),
                            row[20].ToString(),
                            row[21].ToString(),
                            row[22].ToString(),
                            row[23].ToString(),
                            row[25].ToString(),
                            row[26].ToString(),
                            row[27].ToString(),
                            0,
                    row[28].ToString(),
                    row[29].ToString(),
                    0,
                    0,
                    0,
                    0,
                    row[24].ToString(),                    
                    0,  
                    row[30].ToString(),
                     row[31].ToString(), row[32].ToString(),
                            row[33].ToString(), row[34].ToString(),
                            row[35].ToString(), row[36].ToString(),
                            row[37].ToString(), row[38].ToString(),
                            row[39].ToString(),row[40].ToString(),
                            row[41].ToString(), row[42].ToString(),
                            row[43].ToString(), row[44].ToString(),
                            row[45].ToString(), row[46].ToString(),
                            row[47].ToString(),row[48].ToString(), row[49].ToString()
                            , row[50].ToString(), row[51].ToString(), row[52].ToString(),
                            row[53].ToString(), row[54].ToString(), row[55].ToString(),
                            row[56].ToString());



               

                dbCommand.CommandTimeout = 0;

                try
                {

                    db.ExecuteNonQuery(dbCommand);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        else
        {
            // Short layout: column 1, four empty strings, then mostly DBNull with the text All.
            // Columns 3 and 4 follow, a run of zeros ending in 1, column 2, column 5, the fixed
            // values Grade 4, 4, Staff and Permanent, and finally columns 6–15. Column 0 is never
            // read.
            foreach (DataRow row in excelData.Tables[0].Rows)
            {
                DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_InsertImportMasterData",
                            row[1].ToString(),
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,
                            DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "All", DBNull.Value, DBNull.Value,
                            DBNull.Value,
                            DBNull.Value,
                            DBNull.Value,
                            row[3].ToString(),
                            row[4].ToString(),DBNull.Value, DBNull.Value, 0, 0, 0, 0, 0, 0, 1,
                    row[2].ToString(), 0, 0, row[5].ToString(), "Grade 4", 4, "Staff", "Permanent", 0, 
                     row[6].ToString(),
                     row[7].ToString(),
                     row[8].ToString(),
                     row[9].ToString(),
                     row[10].ToString(),
                    row[11].ToString(),
                    row[12].ToString(),
                    row[13].ToString(),
                    row[14].ToString(),
                    row[15].ToString());

                dbCommand.CommandTimeout = 0;

                try
                {

                    db.ExecuteNonQuery(dbCommand);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        try
        {
            // Same four-step sequence as the two-argument overload, run once after the chosen
            // branch has inserted every row.
            InsertMasterDataLevelsParent();
            UpdateMasterDataLevelsParent();

            UpdateMasterDataImport(bApplnMode);

            CreateUpdateMasterDataLevelsChild(bApplnMode);

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    //import master data
    public void InsertMasterDataStandard(DataSet excelData, bool bApplnMode)
    {
        // Uses the Standard procedure and stops at column 46. Otherwise it follows the
        // two-argument enterprise layout, including the zero padding and the repeated column 23.
        foreach (DataRow row in excelData.Tables[0].Rows)
        {
            //insert data into temp import tanle
            //insert data into employee table
            
            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_InsertImportMasterDataStandard",
                        row[1].ToString(),
                        row[2].ToString(),
                        row[3].ToString(),
                        row[4].ToString(),
                        row[5].ToString(),
                        row[6].ToString(),
                        row[7].ToString(),
                        row[8].ToString(),
                        row[9].ToString(),
                        row[10].ToString(),
                        row[11].ToString(),
                        row[12].ToString(), row[13].ToString(),
                        row[14].ToString(), row[15].ToString(),
                        row[16].ToString(), row[17].ToString(),
                        row[18].ToString(), row[19].ToString(),
                        row[20].ToString(), row[21].ToString(),
                        row[22].ToString(), row[23].ToString(),
                        row[24].ToString(), row[25].ToString(),
                        row[26].ToString(),
                        0,
                row[27].ToString(),
                row[28].ToString(),
                0,
                0,
                row[29].ToString(),
                 row[30].ToString(),
                row[23].ToString(),
                row[31].ToString(), row[32].ToString(),
                        row[33].ToString(), row[34].ToString(),
                        row[35].ToString(), row[36].ToString(),
                        row[37].ToString(), row[38].ToString(),
                        row[39].ToString(),row[40].ToString(),
                        row[41].ToString(), row[42].ToString(),
                        row[43].ToString(), row[44].ToString(),
                        row[45].ToString(), row[46].ToString());




            dbCommand.CommandTimeout = 0;

            try
            {

                db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        try
        {
            // Same post-insert sequence as the enterprise imports, so both import paths finish the
            // level and master-data processing the same way.
            InsertMasterDataLevelsParent();
            UpdateMasterDataLevelsParent();

            UpdateMasterDataImport(bApplnMode);

            CreateUpdateMasterDataLevelsChild(bApplnMode);

        }
        catch (Exception ex)
        {
            throw ex;
        } 
    }

    public void UpdateMasterDataImport(bool bApplnMode)
    {
        try
        {
            htable.Clear();
            htable.Add("@ApplnMode", bApplnMode);

            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertMasterData");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet GetEmployeeInformation()
    {
        DataSet dsEmployee = new DataSet();

        try
        {
            // Any exception propagates to the caller, so an empty DataSet is returned only if the
            // procedure itself yields one.
            dsEmployee = objDataAccess.ExecuteDataSet("PROC_TA_SelectEmployeeDetailsForTesting");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmployee;
    }

    public void InsertMasterDataLevelsParent()
    {
        try
        {
            // Step one of the post-import sequence; it runs before UpdateMasterDataLevelsParent in
            // every import method above.
            objDataAccess.ExecuteNonQuery("Proc_TA_InsertMasterDataLevelsParent");
        }
        catch (Exception ex)
        {
            throw ex;
        } 
    }

    public void UpdateMasterDataLevelsParent()
    {
        try
        {
            objDataAccess.ExecuteNonQuery("Proc_TA_UpdateMasterDataLevelsParent");
        }
        catch (Exception ex)
        {
            throw ex;
        } 
    }

    public void CreateUpdateMasterDataLevelsChild(bool bApplnMode)
    {
        try
        {
            htable.Clear();
            htable.Add("@ApplnMode", bApplnMode);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_CreateUpdateMasterDataLevelsChild");
        }
        catch (Exception ex)
        {
            throw ex;
        } 
    }

    public DataSet SelectImportErrorData()
    {
        DataSet dsImportError = new DataSet();

        try
        {
            // Returns the rows the error procedure produces; EditImportErrorData and
            // DeleteImportErrorData act on these rows by Id.
            dsImportError = objDataAccess.ExecuteDataSet("Proc_TA_SelectImportErrorData");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsImportError;
    }

    public void EditImportErrorData(string Id, string Emp_FirstName, string Emp_MiddleName, string Emp_LastName, string Father_Name,
            string Mother_Name, string DateOfBirth, string DateOfBirth_Record, string Blood_Group, string Email_Id,
            string Contact_Address, string Permanent_Address, string Phone_Number, string Mobile_Number, string Gender,
            string Marital_Status, string Nationality, string Religion, string Personal_EmailID,
            string Passport_No, string Passport_ExpiryDate, string Visa_No, string Visa_ExpiryDate,
            string Employee_Code, string DateOfJoining, string Qualification_joiningtime, string Qualification_Employement,
            string CompOff_Eligible, string OT_Eligible, string Report_Exclude, string Employee_Status, 
            string IsDeleted, string Hostel, string Designation, string Grade, string GradeNo, string Employee_Type,
            string Employee_Category, string BasicSalary, string Level1, string Level2, string Level3, string Level4, string Level5,
            string Level6, string Level7, string Level8, string Level9, string Level10)
    {
        try
        {
            string sMode = "M";
            // Sends mode M, the row Id and 48 field values, all as strings and by position. The
            // argument order therefore has to match the procedure's parameter list, and dates and
            // amounts such as DateOfBirth and BasicSalary go as text.
            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_EditDeleteImportErrorData",
                               sMode, Id,
                               Emp_FirstName,
                               Emp_MiddleName,
                               Emp_LastName,
                               Father_Name,
                               Mother_Name,
                               DateOfBirth,
                               DateOfBirth_Record,
                               Blood_Group,
                               Email_Id,
                               Contact_Address,
                               Permanent_Address,
                               Phone_Number,
                               Mobile_Number,
                                Gender,
                               Marital_Status,
                               Nationality,
                               Religion,
                               Personal_EmailID,
                               Passport_No,
                               Passport_ExpiryDate,
                               Visa_No,
                               Visa_ExpiryDate,
                               Employee_Code,
                               DateOfJoining,
                               Qualification_joiningtime,
                               Qualification_Employement,
                               CompOff_Eligible,
                               OT_Eligible,
                               Report_Exclude,
                               Employee_Status,
                               IsDeleted,
                               Hostel,
                               Designation,
                               Grade,
                               GradeNo,
                               Employee_Type,
                               Employee_Category,
                               BasicSalary,
                               Level1,
                               Level2,
                               Level3,
                               Level4,
                               Level5,
                               Level6,
                               Level7,
                               Level8,
                               Level9,
                               Level10);

            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void DeleteImportErrorData(string Id)
    {
        try
        {
            htable.Clear();

            // Unlike EditImportErrorData, this deletes through DataAccess with a single @id entry.
            htable.Add("@id", Id);
            
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteImportErrorData");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void InsertGridMasterData(string strDataXMLValue, string strVersion, int FromXL)
    {
        try
        {
            // Reads ApplnMode from the current web session, so it only works during a request that
            // has session state. Outside one, HttpContext.Current is null and the call throws
            // NullReferenceException before the procedure runs. The XML string and version go
            // through unchanged.
            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_ImportMasterData",
                              strDataXMLValue, strVersion, System.Web.HttpContext.Current.Session["ApplnMode"], FromXL);

            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
           
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void ToremoveImportErrorData()
    {
        try
        {
            // Runs a parameterless procedure through DataAccess on the import error data.
            objDataAccess.ExecuteNonQuery("Proc_TA_RemoveImportMasterErrData");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

     
}
