/*
 * Starts one processing run: the upkeep steps first (FillMissedOutEmployees fills the pending
 * records, FillTempProcessTable the month-closure dates), then every pending record of
 * TA_Tbl_ProcessedData is processed by the flexible or the fixed-hours calculation, as
 * AllowFlexibleHours decides, and bonus leave is updated last. Each step logs its own failure
 * and the run goes on with the next one.
 */
using System;
using System.Data;

namespace RenveLioDataProcessConsole
{
    partial class Program
    {
        static void Main(string[] args)
        {
            new Program().ProcessData();
        }

        public void ProcessData()
        {
            // dtPending starts as an empty table, so if the query step below fails the loop runs
            // zero times and the run still reaches UpdateBLLeave.
            DataTable dtPending = new DataTable();
            RunStep("FillMissedOutEmployees", FillMissedOutEmployees);
            RunStep("FillTempProcessTable", FillTempProcessTable);
            // The lambda assigns the captured local. Only rows with ProcessFlag = 0 are read; the
            // fixed-hours calculation sets ProcessFlag = 1 only when its UPDATE runs, so a row
            // that failed stays pending for the next run.
            RunStep("TA_Tbl_ProcessedData", () => dtPending = objDatafunction.ExeQuery("SELECT * FROM TA_Tbl_ProcessedData WHERE ProcessFlag = 0", "ProcessedData"));

            foreach (DataRow dr in dtPending.Rows)
            {
                try
                {
                    if (AllowFlexibleHours(Convert.ToString(dr["IsFlexible"]), Convert.ToInt32(dr["FlexibleFlag"]), Convert.ToString(dr["IsEmployeewiseFlexiHours"])))
                    {
                        // The flexible path also receives IsHalfDayAttendance, LateEntryCalc and
                        // EarlyOutCalc, which the fixed-hours call does not take.
                        FlexibleHoursCalculation(Convert.ToInt64(dr["Process_Rec_ID"]), Convert.ToInt32(dr["Employee_Id"]), Convert.ToString(dr["Employee_Code_Id"]),
                            Convert.ToString(dr["Date"]), Convert.ToString(dr["InTime"]), Convert.ToString(dr["OT_Eligible"]), Convert.ToString(dr["Status"]),
                            Convert.ToDouble(dr["ShftWeekOffOverTime"]), Convert.ToDouble(dr["ShftHolyOverTime"]), Convert.ToString(dr["HolidayOnWeeklyOff"]),
                            Convert.ToInt64(dr["ShiftSettingsId"]), Convert.ToString(dr["IsOTRoundOff"]), Convert.ToString(dr["IsHalfDayAttendance"]),
                            Convert.ToString(dr["LevelId"]), Convert.ToString(dr["CompoffEligible"]), Convert.ToInt32(dr["LateEntryCalc"]),
                            Convert.ToInt32(dr["EarlyOutCalc"]), Convert.ToInt32(dr["EarlyEntryCalc"]), Convert.ToInt32(dr["LateExitCalc"]));
                    }
                    else
                    {
                        NonFlexibleHoursCalculation(Convert.ToInt64(dr["Process_Rec_ID"]), Convert.ToInt32(dr["Employee_Id"]), Convert.ToString(dr["Employee_Code_Id"]),
                            Convert.ToString(dr["Date"]), Convert.ToString(dr["InTime"]), Convert.ToString(dr["OT_Eligible"]), Convert.ToString(dr["Status"]),
                            Convert.ToDouble(dr["ShftWeekOffOverTime"]), Convert.ToDouble(dr["ShftHolyOverTime"]), Convert.ToString(dr["HolidayOnWeeklyOff"]),
                            Convert.ToInt64(dr["ShiftSettingsId"]), Convert.ToString(dr["IsOTRoundOff"]), Convert.ToString(dr["LevelId"]),
                            Convert.ToString(dr["CompoffEligible"]), Convert.ToInt32(dr["EarlyEntryCalc"]), Convert.ToInt32(dr["LateExitCalc"]));
                    }
                }
                catch (Exception ex)
                {
                    // Convert.ToString is used for the id so that a null or odd Process_Rec_ID
                    // cannot throw again inside the handler.
                    WriteErrorToEventLog("DataProcess", "function : ProcessData ; ProcessRecID : " + Convert.ToString(dr["Process_Rec_ID"]) + " ; Error : " + ex.ToString());
                }
            }

            // Runs after the loop even when every earlier step failed.
            RunStep("UpdateBLLeave", UpdateBLLeave);
        }

        /// <summary>
        /// Runs one step and swallows any exception after logging it under "ProcessData(strStep)",
        /// so the caller always continues with the next step.
        /// </summary>
        void RunStep(string strStep, Action step)
        {
            try
            {
                step();
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "function : ProcessData(" + strStep + ") ; Error : " + ex.ToString());
            }
        }
    }
}
