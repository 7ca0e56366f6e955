/*
 * Tests program 004. Its full run from Main executes under Mono with its event log redirected to
 * files, and each processing step must log its failure there. Its calculation helpers are called
 * by reflection on a Program instance and checked with worked values: time formats, leave
 * sessions, break minutes, supposed work minutes, flexible hours and week-day numbers.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 004's run from its own Main, and the rules of its calculations through its own Program.
    /// </summary>
    public class DataProcessTests
    {
        /// <summary>
        /// The shared Program instance, created by reflection from 004's assembly, is used by Call.
        /// </summary>
        readonly object program = Members.Create("RenveLioDataProcessConsole.Program", "RenveLioDataProcessConsole");

        object Call(string name, params object[] args)
        {
            return Members.Call(program, name, args);
        }

        [Fact]
        public void TheRunTakesEveryStepToTheDatabaseAndLogsWhatFails()
        {
            string logDir = Path.Combine(Path.GetTempPath(), "dataprocess-eventlog-" + Guid.NewGuid().ToString("N"));
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + ConsoleRun.Dir("RenveLioDataProcessConsole.exe") + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + logDir;
            using (Process process = Process.Start(info))
            {
                // Standard error is read to the end before waiting, and the run is given up to a
                // minute.
                process.StandardError.ReadToEnd();
                process.WaitForExit(60000);
            }
            string log = string.Join("\n", Array.ConvertAll(Directory.GetFiles(Path.Combine(logDir, "Application"), "*.log"), File.ReadAllText));
            // Each step must reach its data access and log the failure under its own function
            // name, so one failing step does not stop the later ones.
            Assert.Contains("function : FillMissedOutEmployees() ; Error : OleDb is not implemented.", log);
            Assert.Contains("function : FillTempProcessTable() ; Error : OleDb is not implemented.", log);
            Assert.Contains("function : ProcessData(TA_Tbl_ProcessedData) ; Error : ", log);
            Assert.Contains("function : ProcessData(UpdateBLLeave) ; Error : System.NotImplementedException: OleDb is not implemented.", log);
        }

        [Fact]
        public void MinutesAndHoursMinutesConvertBothWays()
        {
            // Minutes become hh:mm: 125 gives 02:05. Hours do not wrap at 24, so 6000 gives
            // 100:00. 59.6 rounds up to 60 and so gives 01:00.
            Assert.Equal("02:05", Call("TimeFormat", 125.0));
            Assert.Equal("100:00", Call("TimeFormat", 6000.0));
            Assert.Equal("01:00", Call("TimeFormat", 59.6));
            Assert.Equal("01:00", Call("ConvertMinutesToHoursMins", 59.6));
            Assert.Equal("07:30", Call("ConvertMinutesToHoursMins", 450.0));
            // 7 × 60 + 30 = 450. Text without a colon throws IndexOutOfRangeException.
            Assert.Equal(450, Call("ConvertHoursMinsToMinutes", "07:30"));
            Assert.Throws<IndexOutOfRangeException>(() => Call("ConvertHoursMinsToMinutes", "0730"));
            // Whole days count as hours, so 1 day 2 hours 5 minutes gives 26:05. Seconds and
            // milliseconds are dropped rather than rounded.
            Assert.Equal("26:05", Call("GetTotalHours", new TimeSpan(1, 2, 5, 0)));
            Assert.Equal("09:45", Call("GetTotalHours", new TimeSpan(9, 45, 30)));
            Assert.Equal("09:45", Call("GetTotalHours", new TimeSpan(0, 9, 45, 30, 500)));
        }

        [Fact]
        public void CheckLeaveGivesTheSessionOnLeave()
        {
            DateTime day = new DateTime(2026, 3, 10);
            // A one-day leave from the first half to the second half is a full day.
            Assert.Equal("Full Day", Call("CheckLeave", day, "2026-03-10", "2026-03-10", "First half", "Second half"));
            object sameDay = Members.Create("RenveLioDataProcessConsole.Program", "RenveLioDataProcessConsole");
            // A separate Program is used for these same-day cases. Both halves set to the first
            // half give First Session, while both set to the second half give Full Day.
            Assert.Equal("First Session", Members.Call(sameDay, "CheckLeave", day, "2026-03-10", "2026-03-10", "First half", "First half"));
            Assert.Equal("Full Day", Members.Call(sameDay, "CheckLeave", day, "2026-03-10", "2026-03-10", "Second half", "Second half"));
            // Each later case gets a new Program instance.
            Func<string, string, string, string, object> leave = (from, to, fromSession, toSession) =>
                Members.Call(Members.Create("RenveLioDataProcessConsole.Program", "RenveLioDataProcessConsole"), "CheckLeave", day, from, to, fromSession, toSession);
            // On the first day of a longer leave that starts in the second half, only the second
            // session is on leave. On the last day, ending in the first half, only the first is.
            Assert.Equal("Second Session", leave("2026-03-10", "2026-03-12", "Second half", "First half"));
            Assert.Equal("First Session", leave("2026-03-08", "2026-03-10", "Second half", "First half"));
            Assert.Equal("Full Day", leave("2026-03-08", "2026-03-12", "Second half", "First half"));
            // A day outside the leave range gives an empty string.
            Assert.Equal("", leave("2026-03-11", "2026-03-12", "First half", "First half"));
        }

        [Fact]
        public void BreaksAddUpOnlyWhenBothEndsAreSetAndOvernightEndsMoveToTheNextDay()
        {
            // A break counts only when both its ends are not 00:00: 30 + 15 = 45, and the third
            // break, ending at 00:00, adds nothing.
            Assert.Equal(45.0, Call("CalculateTotalBreakHours", "2026-03-10", false, "12:00", "12:30", "15:00", "15:15", "18:00", "00:00"));
            // With the overnight flag set, 12:30 AM is taken on the next day, so 11:30 PM to 12:30
            // AM is 60 minutes.
            Assert.Equal(60.0, Call("CalculateTotalBreakHours", "2026-03-10", true, "11:30 PM", "12:30 AM", "00:00", "00:00", "00:00", "00:00"));
        }

        [Fact]
        public void SupposedWorkMinutesFollowTheLeaveSession()
        {
            TimeSpan shift = TimeSpan.FromHours(8);
            // An 8-hour shift is 480 minutes. With no leave, the whole shift is expected.
            Assert.Equal(480.0, Call("CalculateSupposedToWorkHours", shift, 240.0, 200.0, ""));
            // First Session leave gives the fourth argument (200), Second Session gives the third
            // (240), and Full Day gives 0.
            Assert.Equal(200.0, Call("CalculateSupposedToWorkHours", shift, 240.0, 200.0, "First Session"));
            Assert.Equal(240.0, Call("CalculateSupposedToWorkHours", shift, 240.0, 200.0, "Second Session"));
            Assert.Equal(0.0, Call("CalculateSupposedToWorkHours", shift, 240.0, 200.0, "Full Day"));
        }

        [Fact]
        public void FlexibleHoursComeFromTheShiftOrTheEmployeeSetting()
        {
            // With the first setting "True", type 1 allows flexible hours regardless of the
            // employee value, type 2 follows the employee value, and type 3 refuses.
            Assert.Equal(true, Call("AllowFlexibleHours", "True", 1, "False"));
            Assert.Equal(true, Call("AllowFlexibleHours", "True", 2, "True"));
            Assert.Equal(false, Call("AllowFlexibleHours", "True", 2, "False"));
            Assert.Equal(false, Call("AllowFlexibleHours", "True", 3, "True"));
            // The comparison is case-sensitive, so "true" does not count as "True".
            Assert.Equal(false, Call("AllowFlexibleHours", "true", 1, "True"));
        }

        [Fact]
        public void WeekDaysCountFromSunday()
        {
            // Sunday is 1 through Saturday 7. Names compare case-sensitively, and an unmatched
            // name gives 0.
            Assert.Equal(1, Call("GetWeekDay", "Sunday"));
            Assert.Equal(4, Call("GetWeekDay", "Wednesday"));
            Assert.Equal(7, Call("GetWeekDay", "Saturday"));
            Assert.Equal(0, Call("GetWeekDay", "saturday"));
        }
    }
}
