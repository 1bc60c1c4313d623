using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static RequestsByDepartmentAndUserStatusReport GenerateRequestsByDepartmentAndUserStatusReport(RequestsByDepartmentAndUserStatusRequest request)
        {
            List<object[]> pairs = Borrowing("SELECT u.Department, u.Status FROM Transactions t LEFT JOIN Users u ON u.Username = t.Username")
                .Between("t.CreationDate", request.BeginDate, request.EndDate).Sites("t.NVTGC", request.Sites)
                .Rows().Select(r => new object[] { Label(r[0]), Label(r[1]) }).ToList();
            IEnumerable<string> statuses = pairs.Select(p => (string)p[1]).Distinct().OrderBy(s => s);
            return new RequestsByDepartmentAndUserStatusReport { ResultsTable = Pivot("Department", typeof(string), null, statuses, pairs) };
        }
    }

    public class RequestsByDepartmentAndUserStatusRequest : BorrowingRequest
    {
    }

    /// <summary>
    /// Requests created in range per department and status of the requesting customer.
    /// </summary>
    public class RequestsByDepartmentAndUserStatusReport
    {
        /// <summary>
        /// A row per department, sorted: "Department", then an int column per user status found
        /// (sorted; blank ones as "(none)"), then "Total" (int).
        /// </summary>
        public DataTable ResultsTable { get; internal set; }
    }
}
