using System;
using System.Data;
using DevExpress.XtraCharts;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    public class RequestsReceivedByDayRequest : DocumentDeliveryRequest
    {
    }

    /// <summary>
    /// Document delivery requests received (created) per day. ResultsTable: Date (DateTime, days
    /// with requests only, in order), Articles, Loans, Total (int). The series "Articles" and
    /// "Loans" hold the same counts against the Date.
    /// </summary>
    public class RequestsReceivedByDayReport
    {
        public DataTable ResultsTable { get; internal set; }

        public Series ArticleSeries { get; } = new Series("Articles", ViewType.Line);

        public Series LoanSeries { get; } = new Series("Loans", ViewType.Line);
    }

    public static partial class DocumentDeliveryReports
    {
        public static RequestsReceivedByDayReport GenerateRequestsReceivedByDayReport(RequestsReceivedByDayRequest request)
        {
            RequestsReceivedByDayReport report = new RequestsReceivedByDayReport();
            report.ResultsTable = ByDay(
                Query("SELECT t.RequestType, t.CreationDate FROM Transactions t", "t.CreationDate", request.BeginDate, request.EndDate, request.Sites).Fill(),
                report.ArticleSeries, report.LoanSeries);
            return report;
        }
    }
}
