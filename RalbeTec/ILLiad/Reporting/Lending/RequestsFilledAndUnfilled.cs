using System.Collections.Generic;
using System.Data;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    public static partial class LendingReports
    {
        private static readonly Dictionary<string, string> EndedFields = new Dictionary<string, string>
        {
            { "Request Type", "t.RequestType" }, { "Library", "t.LendingLibrary" }, { "Site", "t.NVTGC" }
        };

        public static RequestsFilledAndUnfilledReport GenerateRequestsFilledAndUnfilledReport(RequestsFilledAndUnfilledRequest request)
        {
            return new RequestsFilledAndUnfilledReport(Query("SELECT " + EndedFields[request.GroupResultsBy] + ", t.TransactionStatus FROM Transactions t", request, "t.TransactionDate")
                .Where("t.TransactionStatus IN ({0}, {1}, {2}, {3})", Ended).Fill(), request.GroupResultsBy);
        }
    }

    public class RequestsFilledAndUnfilledRequest : LendingRequest
    {
        /// <summary>
        /// What to count by: "Request Type", "Library" (the requesting library's symbol) or
        /// "Site" (NVTGC); the page's drop-down offers these.
        /// </summary>
        public string GroupResultsBy { get; set; }
    }

    /// <summary>
    /// Lending requests that ended in range (by TransactionDate) filled or unfilled (see
    /// <see cref="LendingReports"/>), counted by the GroupResultsBy field. ResultsTable: that
    /// field, "Filled", "Unfilled", "Total"; the Finished members of
    /// <see cref="FinishedAndCancelledReport"/> hold the filled, the Cancelled ones the unfilled.
    /// </summary>
    public class RequestsFilledAndUnfilledReport : FinishedAndCancelledReport
    {
        internal RequestsFilledAndUnfilledReport(DataTable rows, string label)
            : base(rows, label, "Filled", "Unfilled", LendingReports.Filled)
        {
        }
    }
}
