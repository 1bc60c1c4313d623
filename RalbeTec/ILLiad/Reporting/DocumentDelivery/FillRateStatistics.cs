using System.Data;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    public static partial class DocumentDeliveryReports
    {
        public static FillRateStatisticsReport GenerateFillRateStatisticsReport(FillRateStatisticsRequest request)
        {
            return new FillRateStatisticsReport(Query("SELECT t.RequestType, t.TransactionStatus FROM Transactions t", "t.CreationDate", request.BeginDate, request.EndDate, request.Sites)
                .Where(FinishedAndCancelledReport.Ended, Finished, "Cancelled%").Fill());
        }
    }

    public class FillRateStatisticsRequest : DocumentDeliveryRequest
    {
    }

    /// <summary>
    /// Document delivery requests received in range that were filled ('Request Finished') or not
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
