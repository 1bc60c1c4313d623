using System.Collections.Generic;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    public static partial class LendingReports
    {
        public static TurnaroundTimeReport GenerateTurnaroundTimeReport(TurnaroundTimeRequest request)
        {
            return new TurnaroundTimeReport(request);
        }
    }

    /// <summary>
    /// DetailedArticles and DetailedLoans fill the detailed tables.
    /// </summary>
    public class TurnaroundTimeRequest : LendingRequest
    {
        public bool DetailedArticles { get; set; }

        public bool DetailedLoans { get; set; }
    }

    /// <summary>
    /// Turnaround of the Lending requests received in range and filled: one step, "Received to
    /// Shipped", from the CreationDate to the first 'Shipped' Tracking row.
    /// </summary>
    public class TurnaroundTimeReport : TurnaroundReport
    {
        private static readonly string[] Milestones = { "Received", "Shipped" };
        private static readonly string[][] Statuses = { new[] { "Shipped" } };

        internal TurnaroundTimeReport(TurnaroundTimeRequest request)
            : base(Read(LendingReports.Query(Select, request), type => Statuses), Milestones, request.DetailedArticles, request.DetailedLoans)
        {
        }
    }
}
