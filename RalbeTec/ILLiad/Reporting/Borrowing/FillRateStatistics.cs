using System.Collections.Generic;
using System.Data;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static FillRateStatisticsReport GenerateFillRateStatisticsReport(FillRateStatisticsRequest request)
        {
            return new FillRateStatisticsReport(Borrowing("SELECT t.RequestType, t.TransactionStatus FROM Transactions t")
                .Where(FinishedAndCancelledReport.Ended, Finished, "Cancelled%").Between("t.CreationDate", request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites).Groups("t.LendingLibrary", request.Groups).Fill());
        }
    }

    public class FillRateStatisticsRequest : BorrowingRequest
    {
        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }
    }

    /// <summary>
    /// Borrowing requests created in range that were filled ('Request Finished') or not
    /// (cancelled); requests still open are left out. See <see cref="FillRateReport"/>.
    /// </summary>
    public class FillRateStatisticsReport : FillRateReport
    {
        internal FillRateStatisticsReport(DataTable rows)
            : base(rows, "Request Finished")
        {
        }
    }
}
