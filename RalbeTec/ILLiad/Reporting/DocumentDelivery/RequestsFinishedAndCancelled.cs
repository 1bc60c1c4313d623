using System.Collections.Generic;
using System.Data;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    public static partial class DocumentDeliveryReports
    {
        private static readonly Dictionary<string, string> EndedFields = new Dictionary<string, string>
        {
            { "Request Type", "t.RequestType" }, { "Department", "u.Department" }, { "User Status", "u.Status" }, { "Site", "t.NVTGC" }
        };

        public static RequestsFinishedAndCancelledReport GenerateRequestsFinishedAndCancelledReport(RequestsFinishedAndCancelledRequest request)
        {
            return new RequestsFinishedAndCancelledReport(Query("SELECT " + EndedFields[request.GroupResultsBy] + ", t.TransactionStatus FROM Transactions t LEFT JOIN Users u ON u.Username = t.Username",
                "t.TransactionDate", request.BeginDate, request.EndDate, request.Sites).Where(FinishedAndCancelledReport.Ended, Finished, "Cancelled%").Fill(), request.GroupResultsBy);
        }
    }

    public class RequestsFinishedAndCancelledRequest : DocumentDeliveryRequest
    {
        /// <summary>
        /// What to count by: "Request Type", "Department", "User Status" (the customer's) or
        /// "Site" (NVTGC); the page's drop-down offers these.
        /// </summary>
        public string GroupResultsBy { get; set; }
    }

    /// <summary>
    /// Document delivery requests that ended in range (by TransactionDate): finished ('Request
    /// Finished') or cancelled, counted by the GroupResultsBy field. ResultsTable: that field,
    /// "Finished", "Cancelled", "Total"; see <see cref="FinishedAndCancelledReport"/>.
    /// </summary>
    public class RequestsFinishedAndCancelledReport : FinishedAndCancelledReport
    {
        internal RequestsFinishedAndCancelledReport(DataTable rows, string label)
            : base(rows, label, "Finished", "Cancelled", "Request Finished")
        {
        }
    }
}
