/*
 * Builds an empty DataTable with the column layout for report headers: an integer Link column,
 * then string columns for two header lines, two address lines, the report name and a date range.
 */
using System;
using System.Data;
using DataAccessLayer;

public class HeaderInformation
{
    public HeaderInformation()
    {
    }
    /// <summary>
    /// Columns are added in a fixed order, so readers using indexes find Link at 0 and ToDate at 7.
    /// The dates are strings, not DateTime.
    /// </summary>
    public DataTable CreateHeader()
    {
        DataTable tbl = new DataTable();
        DataColumn cl = new DataColumn("Link", System.Type.GetType("System.Int32"));
        DataColumn cl1 = new DataColumn("Hdr1", System.Type.GetType("System.String"));        
        DataColumn cl2 = new DataColumn("Hdr2", System.Type.GetType("System.String"));
        DataColumn cl3 = new DataColumn("Address1", System.Type.GetType("System.String"));
        DataColumn cl4 = new DataColumn("Address2", System.Type.GetType("System.String"));        
        DataColumn cl5 = new DataColumn("ReportName", System.Type.GetType("System.String"));
        DataColumn cl6 = new DataColumn("FromDate", System.Type.GetType("System.String"));
        DataColumn cl7 = new DataColumn("ToDate", System.Type.GetType("System.String"));

        tbl.Columns.Add(cl);
        tbl.Columns.Add(cl1);        
        tbl.Columns.Add(cl2);
        tbl.Columns.Add(cl3);
        tbl.Columns.Add(cl4);        
        tbl.Columns.Add(cl5);
        tbl.Columns.Add(cl6);
        tbl.Columns.Add(cl7);
        // The table has no rows, so it is returned empty with no pending changes.
        tbl.AcceptChanges();

        return tbl;
    }
}
