using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    /// <summary>
    /// DetailedArticles and DetailedLoans fill the detailed tables.
    /// </summary>
    public class TurnaroundTimeRequest : DocumentDeliveryRequest
    {
        public bool DetailedArticles { get; set; }

        public bool DetailedLoans { get; set; }
    }

    /// <summary>
    /// Turnaround of the document delivery requests created in range and delivered: one step,
    /// "Created to Delivered", from the CreationDate to the first 'Delivered to Web' or 'Customer
    /// Notified via E-Mail' Tracking row.
    /// </summary>
    public class TurnaroundTimeReport : TurnaroundReport
    {
        internal static readonly string[] Milestones = { "Created", "Delivered" };

        internal TurnaroundTimeReport(List<Timeline> requests, TurnaroundTimeRequest request)
            : base(requests, Milestones, request.DetailedArticles, request.DetailedLoans)
        {
        }
    }

    public static partial class DocumentDeliveryReports
    {
        public static TurnaroundTimeReport GenerateTurnaroundTimeReport(TurnaroundTimeRequest request)
        {
            return new TurnaroundTimeReport(Timelines(request.BeginDate, request.EndDate, request.Sites, "Customer Notified via E-Mail"), request);
        }

        /// <summary>
        /// The requests created in range at the sites that reached 'Delivered to Web' or another of
        /// the statuses given.
        /// </summary>
        private static List<Timeline> Timelines(DateTime begin, DateTime end, StringCollection sites, params string[] delivered)
        {
            string[][] statuses = { delivered.Concat(new[] { "Delivered to Web" }).ToArray() };
            return ArticleTurnaroundReport.Read(Query(ArticleTurnaroundReport.Select, "t.CreationDate", begin, end, sites), type => statuses);
        }
    }
}
