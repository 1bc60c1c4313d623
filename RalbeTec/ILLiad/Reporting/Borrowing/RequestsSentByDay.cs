using System.Collections.Generic;
using System.Data;
using DevExpress.XtraCharts;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static RequestsSentByDayReport GenerateRequestsSentByDayReport(RequestsSentByDayRequest request)
        {
            IEnumerable<DataRow> rows = Sent(request.BeginDate, request.EndDate, request.Sites);
            Series articles, loans;
            DataTable table = Daily(request.BeginDate, request.EndDate, request.InludeDuplicates ? rows : First(rows), out articles, out loans);
            return new RequestsSentByDayReport { ResultsTable = table, ArticleSeries = articles, LoanSeries = loans };
        }
    }

    public class RequestsSentByDayRequest : BorrowingRequest
    {
        /// <summary>
        /// Count a request sent again (to another lender) each time; false counts it once, on
        /// its first sending in range.
        /// </summary>
        public bool InludeDuplicates { get; set; }
    }

    /// <summary>
    /// Requests sent to lenders ('Request Sent' Tracking rows) per day.
    /// </summary>
    public class RequestsSentByDayReport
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
