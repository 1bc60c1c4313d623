using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static RegisteredUsersByDepartmentReport GenerateRegisteredUsersByDepartmentReport(RegisteredUsersByDepartmentRequest request)
        {
            // Sites is a plain IN over the strings, here the statuses.
            ReportQuery query = new ReportQuery("SELECT u.Department, u.Status, u.ElectronicDelivery FROM Users u").Sites("u.Status", request.UserStatuses);
            if (!request.IncludeDisavowed)
            {
                query.Where("(u.Cleared IS NULL OR u.Cleared <> {0})", "DIS");
            }
            if (request.Department != "All")
            {
                query.Where("u.Department = {0}", request.Department);
            }
            List<DataRow> rows = query.Rows();
            List<object[]> pairs = rows.Select(r => new object[] { Label(r[0]), Label(r[1]) }).ToList();
            DataTable table = Pivot("Department", typeof(string), null, pairs.Select(p => (string)p[1]).Distinct().OrderBy(s => s), pairs);
            return new RegisteredUsersByDepartmentReport
            {
                ResultsTable = table,
                SeriesList = table.Columns.Cast<DataColumn>().Skip(1).Select(c => Chart(table, c.ColumnName, ViewType.Pie3D)).ToList(),
                ElectronicDeliveryUsers = rows.Count(r => "Yes".Equals(r[2])),
                TotalUsers = rows.Count
            };
        }
    }

    /// <summary>
    /// Which customers to count; registered users are not dated.
    /// </summary>
    public class RegisteredUsersByDepartmentRequest
    {
        /// <summary>
        /// Users.Status values; empty means all.
        /// </summary>
        public StringCollection UserStatuses { get; set; }

        /// <summary>
        /// Whether users with Cleared 'DIS' (disavowed) are counted.
        /// </summary>
        public bool IncludeDisavowed { get; set; }

        /// <summary>
        /// A Users.Department value; "All" means every department.
        /// </summary>
        public string Department { get; set; } = "All";
    }

    /// <summary>
    /// Registered customers (Users) per department and status.
    /// </summary>
    public class RegisteredUsersByDepartmentReport
    {
        /// <summary>
        /// A row per department, sorted: "Department", then an int column per status found
        /// (sorted; blank ones as "(none)"), then "Total" (int).
        /// </summary>
        public DataTable ResultsTable { get; internal set; }

        /// <summary>
        /// A Pie3D series per status column and "Total", named after it: a point per department.
        /// </summary>
        public List<Series> SeriesList { get; internal set; }

        /// <summary>
        /// The users counted who take articles electronically (ElectronicDelivery 'Yes').
        /// </summary>
        public int ElectronicDeliveryUsers { get; internal set; }

        public int TotalUsers { get; internal set; }
    }
}
