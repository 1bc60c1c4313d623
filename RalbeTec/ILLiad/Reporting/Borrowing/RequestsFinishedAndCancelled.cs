using System.Data;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static RequestsFinishedAndCancelledReport GenerateRequestsFinishedAndCancelledReport(RequestsFinishedAndCancelledRequest request)
        {
            return new RequestsFinishedAndCancelledReport(Borrowing("SELECT " + FinishedFields[request.GroupResultsBy] + ", t.TransactionStatus FROM Transactions t LEFT JOIN Users u ON u.Username = t.Username")
                .Where(FinishedAndCancelledReport.Ended, Finished, "Cancelled%").Between("t.TransactionDate", request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites).Groups("t.LendingLibrary", request.Groups).Fill(), request.GroupResultsBy);
        }
    }

    /// <summary>
    /// Groups and GroupResultsBy as for <see cref="RequestsFinishedRequest"/>.
    /// </summary>
    public class RequestsFinishedAndCancelledRequest : RequestsFinishedRequest
    {
    }

    /// <summary>
    /// Borrowing requests that ended in range (by TransactionDate): finished ('Request Finished')
    /// or cancelled, counted by the GroupResultsBy field. ResultsTable: that field, "Finished",
    /// "Cancelled", "Total"; see <see cref="FinishedAndCancelledReport"/>.
    /// </summary>
    public class RequestsFinishedAndCancelledReport : FinishedAndCancelledReport
    {
        internal RequestsFinishedAndCancelledReport(DataTable rows, string label)
            : base(rows, label, "Finished", "Cancelled", "Request Finished")
        {
        }
    }
}
