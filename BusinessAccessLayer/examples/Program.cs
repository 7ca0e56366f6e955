/*
 * Example: creates the business access layer's classes as a page of the web UI does and calls one
 * job from a few areas, printing what comes back or the database's error.
 */
using System;
using System.Data;

class Program
{
    static void Main(string[] args)
    {
        Call("Employees: active employees", () => new EmployeeEventData().Select_ActiveEmployeeDetails());
        Call("Calendar: latest holiday", () => new HolidayEventData().MaxHoliday());
        Call("Reports: organisation levels", () => new GetReports().SelectLevelDetails());
        Call("Integrations: Zoho settings", () => new ZohoApiConfigEventData().GetSettings().Count);
    }

    static void Call(string job, Func<object> call)
    {
        Console.Write(job + ": ");
        try
        {
            object result = call();
            DataSet ds = result as DataSet;
            Console.WriteLine(ds == null ? Convert.ToString(result) : ds.Tables.Count + " table(s), " + (ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0) + " row(s)");
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.GetType().Name + ": " + ex.Message);
        }
    }
}
