using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static RequestsByDepartmentReport GenerateRequestsByDepartmentReport(RequestsByDepartmentRequest request)
        {
            List<object[]> pairs = Borrowing("SELECT u.Department, t.RequestType FROM Transactions t LEFT JOIN Users u ON u.Username = t.Username")
                .Between("t.CreationDate", request.BeginDate, request.EndDate).Sites("t.NVTGC", request.Sites)
                .Rows().Select(r => new[] { Label(r[0]), r[1] }).ToList();
            return new RequestsByDepartmentReport { ResultsTable = Pivot("Department", typeof(string), null, Types, pairs) };
        }
    }

    public class RequestsByDepartmentRequest : BorrowingRequest
    {
    }

    /// <summary>
    /// Requests created in range per department of the requesting customer.
    /// </summary>
    public class RequestsByDepartmentReport
    {
        /// <summary>
        /// A row per department, sorted: "Department" ("(none)" when blank), "Article", "Loan",
        /// "Total" (int).
        /// </summary>
        public DataTable ResultsTable { get; internal set; }
    }
}
