using System;
using System.Configuration;
using System.Data;

/// <summary>
/// One place that supports Payroll being hidden in the UI without taking the
/// feature out of the codebase.
///
/// Re-enable everything by setting the <c>Payroll_Hidden</c> appSetting to
/// <c>false</c>.
/// </summary>
public static class PayrollVisibility
{
    private static readonly string[] PageFragments =
    {
        "payroll",
        "payslip",
        "taxpolicy",
        "pf_esi",
        "pfesi",
        "loanapplication",
        "loanentry",
        "conveyanceallowance",
        "nodaysdeduction",
        "bonusleave",
        "dailywagesdeduction"
    };

    /// <summary>True while Payroll must stay hidden.</summary>
    public static bool Hidden
    {
        get
        {
            string raw = (ConfigurationManager.AppSettings["Payroll_Hidden"] ?? "").Trim();
            return !string.Equals(raw, "false", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>True when <paramref name="path"/> points at a Payroll page.</summary>
    public static bool IsPayrollPath(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
            return false;

        string file = path.Replace('\\', '/');
        file = file.Substring(file.LastIndexOf('/') + 1).ToLowerInvariant();

        foreach (string fragment in PageFragments)
            if (file.Contains(fragment))
                return true;

        return false;
    }

    /// <summary>
    /// Removes Payroll rows from the menu dataset.
    ///
    /// A row is removed when its <b>path</b> (if the column exists) points at a
    /// Payroll page, or its <b>displayName</b> (if the column exists) contains
    /// "payroll".
    ///
    /// The DataSet is edited in place.
    /// </summary>
    public static DataSet FilterMenu(DataSet menu)
    {
        if (!Hidden || menu == null || menu.Tables.Count == 0)
            return menu;

        DataTable t = menu.Tables[0];
        bool hasPath = t.Columns.Contains("path");
        bool hasName = t.Columns.Contains("displayName");

        if (!hasPath && !hasName)
            return menu;

        for (int i = t.Rows.Count - 1; i >= 0; i--)
        {
            DataRow row = t.Rows[i];
            string path = hasPath ? Convert.ToString(row["path"]) : "";
            string name = hasName ? Convert.ToString(row["displayName"]) : "";

            if (IsPayrollPath(path) ||
                name.IndexOf("payroll", StringComparison.OrdinalIgnoreCase) >= 0)
                t.Rows.RemoveAt(i);
        }

        return menu;
    }
}
