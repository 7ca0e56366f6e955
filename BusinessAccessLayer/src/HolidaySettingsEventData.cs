/*
 * Saves the holiday limits for a year setting and reads back holiday counts and settings through
 * stored procedures on DataAccess. The two Days-based count methods store their result in count1
 * and count2 before returning it. Those fields therefore keep the last count read until the next
 * call.
 */
using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public class HolidaySettingsEventData
{
    DataAccess objDataAccess = new DataAccess();
    Hashtable htable = new Hashtable();
    int count1;
    int count2;

    public void InsertHolidaySettings(int GlobalMaxdays, int YearlyMaxdays, int YearSettings_Id)
    {

        try
        {
            htable.Clear();
            htable.Add("@GlobalHoliday_Maxno", GlobalMaxdays);
            htable.Add("@YearlyHoliday_Maxno", YearlyMaxdays);
            htable.Add("@YearSettingId", YearSettings_Id);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_HolidaySettings");
        }
        catch (Exception ex)
        {

            throw ex;
        }


    }

    public int GetNumberofGlobalHolidays()
    {
        DataSet dsVacationDetails = new DataSet();
        try
        {
            dsVacationDetails = objDataAccess.ExecuteDataSet("Proc_TA_CountGlobalHoliday");
            // Reads the Days column of the first row, and a NULL there yields 0. A result with no
            // tables or no rows throws before this test is reached.
            if (dsVacationDetails.Tables[0].Rows[0]["Days"] != DBNull.Value)
            {
                // Convert.ToInt16 limits the count to -32768..32767, so a larger Days value throws
                // OverflowException.
                count1 = Convert.ToInt16(dsVacationDetails.Tables[0].Rows[0]["Days"]);

            }
            else
            {
                count1 = 0;
            }

        }
        catch (Exception ex)
        {

            throw ex;
        }
        return count1;
    
    }
    public int GetNumberofYearlyHolidays()
    {
        DataSet dsHolidayDetails = new DataSet();
        try
        {

            dsHolidayDetails = objDataAccess.ExecuteDataSet("Proc_TA_CountYearlyHoliday");
            // Same rule as the global count: a NULL Days gives 0, and a value beyond the Int16
            // range throws.
            if (dsHolidayDetails.Tables[0].Rows[0]["Days"] != DBNull.Value)
            {
                count2 = Convert.ToInt16(dsHolidayDetails.Tables[0].Rows[0]["Days"]);
            }
            else
            {
                count2 = 0;
            }

        }
        catch (Exception ex)
        {

            throw ex;
        }
        return count2;

    }

    public DataSet GetHolidaySettings()
    {
        DataSet dsHolidaySettings = new DataSet();
        try
        {
            dsHolidaySettings = objDataAccess.ExecuteDataSet("Proc_TA_GetHolidaySettings");

        }
        catch (Exception ex)
        {

            throw ex;
        }
        return dsHolidaySettings;
    }

    public int GetNumberOfRestrictedHolidaysCount()
    {
        DataSet dsHolidyDetails = new DataSet();
        try
        {
            dsHolidyDetails = objDataAccess.ExecuteDataSet("Proc_TA_GetRestrictedHolidaysCountLeaveApplication");

            // Unlike the two counts above, an empty first table returns 0 instead of throwing. The
            // value is taken from the first column, whatever its name.
            if (dsHolidyDetails.Tables[0].Rows.Count > 0)
            {
                return Convert.ToInt32(dsHolidyDetails.Tables[0].Rows[0][0]);
            }
            else
            {
                return 0;
            }
        }
        catch(Exception ex)
        {
            throw ex;
        }
    }


}
