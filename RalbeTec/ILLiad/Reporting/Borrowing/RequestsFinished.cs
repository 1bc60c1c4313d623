using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        private static readonly Dictionary<string, string> FinishedFields = new Dictionary<string, string>
        {
            { "Request Type", "t.RequestType" }, { "Department", "u.Department" }, { "User Status", "u.Status" },
            { "Lender", "t.LendingLibrary" }, { "Site", "t.NVTGC" }
        };

        public static RequestsFinishedReport GenerateRequestsFinishedReport(RequestsFinishedRequest request)
        {
            IEnumerable<object[]> rows = Borrowing("SELECT " + FinishedFields[request.GroupResultsBy] + " FROM Transactions t LEFT JOIN Users u ON u.Username = t.Username")
                .Where("t.TransactionStatus = {0}", Finished).Between("t.TransactionDate", request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites).Groups("t.LendingLibrary", request.Groups).Rows().Select(r => r.ItemArray);
            return new RequestsFinishedReport { ResultsTable = Tally(rows, 1, request.GroupResultsBy, "Number") };
        }
    }

    public class RequestsFinishedRequest : BorrowingRequest
    {
        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }

        /// <summary>
        /// What to count by: "Request Type", "Department", "User Status" (the customer's),
        /// "Lender" (library symbol) or "Site" (NVTGC); the page's drop-down offers these.
        /// </summary>
        public string GroupResultsBy { get; set; }
    }

    /// <summary>
    /// Requests finished in range (see BorrowingReports), counted by the chosen field.
    /// </summary>
    public class RequestsFinishedReport
    {
        /// <summary>
        /// The GroupResultsBy column (its value; blank when unset), "Number" (int); most first.
        /// </summary>
        public DataTable ResultsTable { get; internal set; }
    }
}
