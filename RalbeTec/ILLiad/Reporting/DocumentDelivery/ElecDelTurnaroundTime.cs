using System.Collections.Generic;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    /// <summary>
    /// DetailedArticles fills the detailed table.
    /// </summary>
    public class ElecDelTurnaroundTimeRequest : DocumentDeliveryRequest
    {
        public bool DetailedArticles { get; set; }
    }

    /// <summary>
    /// Turnaround of the document delivery articles created in range and delivered electronically:
    /// one step, "Created to Delivered", from the CreationDate to the first 'Delivered to Web'.
    /// </summary>
    public class ElecDelTurnaroundTimeReport : ArticleTurnaroundReport
    {
        internal ElecDelTurnaroundTimeReport(List<Timeline> requests, ElecDelTurnaroundTimeRequest request)
            : base(requests, TurnaroundTimeReport.Milestones, request.DetailedArticles)
        {
        }
    }

    public static partial class DocumentDeliveryReports
    {
        public static ElecDelTurnaroundTimeReport GenerateElecDelTurnaroundTimeReport(ElecDelTurnaroundTimeRequest request)
        {
            return new ElecDelTurnaroundTimeReport(Timelines(request.BeginDate, request.EndDate, request.Sites), request);
        }
    }
}
