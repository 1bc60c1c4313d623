using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static TurnaroundTimeReport GenerateTurnaroundTimeReport(TurnaroundTimeRequest request)
        {
            return new TurnaroundTimeReport(Timelines(request, request.Groups, false), request);
        }

        /// <summary>
        /// The requests created in range at the sites, from the groups' lenders (articles only when
        /// electronic), that reached every milestone of <see cref="TurnaroundTimeReport.WithManual"/>.
        /// </summary>
        private static List<Timeline> Timelines(BorrowingRequest request, List<int> groups, bool electronic)
        {
            ReportQuery query = Borrowing(ArticleTurnaroundReport.Select).Between("t.CreationDate", request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites).Groups("t.LendingLibrary", groups);
            if (electronic)
            {
                query.Where("t.RequestType = {0}", RequestTypes.Article);
            }
            return ArticleTurnaroundReport.Read(query, type => new[]
            {
                new[] { "Request Sent" },
                new[] { "Customer Notified via E-Mail", "Delivered to Web", "In Transit to Pickup Location" },
                type == RequestTypes.Loan ? new[] { "Checked Out to Customer" }
                    : electronic ? new[] { "Delivered to Web" } : new[] { "Delivered to Web", "Customer Notified via E-Mail" }
            });
        }
    }

    /// <summary>
    /// DetailedArticles and DetailedLoans fill the detailed tables.
    /// </summary>
    public class TurnaroundTimeRequest : BorrowingRequest
    {
        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }

        public bool DetailedArticles { get; set; }

        public bool DetailedLoans { get; set; }
    }

    /// <summary>
    /// Turnaround of the Borrowing requests created in range, measured when they reached every
    /// milestone: created (CreationDate), sent (first 'Request Sent'), received (first 'Customer
    /// Notified via E-Mail', 'Delivered to Web' or 'In Transit to Pickup Location') and delivered
    /// (articles: 'Delivered to Web' or 'Customer Notified via E-Mail'; loans: 'Checked Out to
    /// Customer'). The tables of <see cref="TurnaroundReport"/> count from sending; the manual
    /// table adds the staff's processing from creation to sending.
    /// </summary>
    public class TurnaroundTimeReport : TurnaroundReport
    {
        internal static readonly string[] WithManual = { "Created", "Sent", "Received", "Delivered" };
        internal static readonly string[] FromSent = WithManual.Skip(1).ToArray();

        internal TurnaroundTimeReport(List<Timeline> requests, TurnaroundTimeRequest request)
            : base(requests, FromSent, request.DetailedArticles, request.DetailedLoans)
        {
            OverallManualTable = Summary(requests, WithManual);
            OverallManualSeries = Chart(OverallManualTable, "Overall With Manual");
        }

        /// <summary>
        /// As OverallBasicTable, from creation: "Created to Sent" comes first.
        /// </summary>
        public DataTable OverallManualTable { get; }

        /// <summary>
        /// "Overall With Manual": the average days of each step of OverallManualTable.
        /// </summary>
        public Series OverallManualSeries { get; }
    }
}
