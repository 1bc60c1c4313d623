using System.Collections.Generic;
using System.Data;
using DevExpress.XtraCharts;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static ElecDelTurnaroundTimeReport GenerateElecDelTurnaroundTimeReport(ElecDelTurnaroundTimeRequest request)
        {
            return new ElecDelTurnaroundTimeReport(Timelines(request, request.Groups, true), request);
        }
    }

    /// <summary>
    /// DetailedArticles fills the detailed tables.
    /// </summary>
    public class ElecDelTurnaroundTimeRequest : BorrowingRequest
    {
        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }

        public bool DetailedArticles { get; set; }
    }

    /// <summary>
    /// Turnaround of the articles delivered electronically: as <see cref="TurnaroundTimeReport"/>'s
    /// articles, delivered meaning 'Delivered to Web' only.
    /// </summary>
    public class ElecDelTurnaroundTimeReport : ArticleTurnaroundReport
    {
        internal ElecDelTurnaroundTimeReport(List<Timeline> requests, ElecDelTurnaroundTimeRequest request)
            : base(requests, TurnaroundTimeReport.FromSent, request.DetailedArticles)
        {
            OverallManualTable = Summary(requests, TurnaroundTimeReport.WithManual);
            OverallArticlesDetailedTable = Detailed(requests, TurnaroundTimeReport.WithManual, request.DetailedArticles);
            OverallManualSeries = Chart(OverallManualTable, "Overall With Manual");
        }

        /// <summary>
        /// As ArticlesBasicTable, from creation: "Created to Sent" comes first.
        /// </summary>
        public DataTable OverallManualTable { get; }

        /// <summary>
        /// As ArticlesDetailedTable, from creation.
        /// </summary>
        public DataTable OverallArticlesDetailedTable { get; }

        /// <summary>
        /// "Overall With Manual": the average days of each step of OverallManualTable.
        /// </summary>
        public Series OverallManualSeries { get; }
    }
}
