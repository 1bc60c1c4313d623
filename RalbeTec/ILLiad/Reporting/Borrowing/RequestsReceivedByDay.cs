using System.Data;
using DevExpress.XtraCharts;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static RequestsReceivedByDayReport GenerateRequestsReceivedByDayReport(RequestsReceivedByDayRequest request)
        {
            Series articles, loans;
            DataTable table = Daily(request.BeginDate, request.EndDate, Received(request.BeginDate, request.EndDate, request.Sites, null), out articles, out loans);
            return new RequestsReceivedByDayReport { ResultsTable = table, ArticleSeries = articles, LoanSeries = loans };
        }
    }

    public class RequestsReceivedByDayRequest : BorrowingRequest
    {
    }

    /// <summary>
    /// Items received from lenders per day (each request on its first receipt, see BorrowingReports).
    /// </summary>
    public class RequestsReceivedByDayReport
    {
        /// <summary>
        /// A row per day of the range: "Date" (DateTime), "Article", "Loan", "Total" (int).
        /// </summary>
        public DataTable ResultsTable { get; internal set; }

        /// <summary>
        /// The Article column by date.
        /// </summary>
        public Series ArticleSeries { get; internal set; }

        /// <summary>
        /// The Loan column by date.
        /// </summary>
        public Series LoanSeries { get; internal set; }
    }
}
