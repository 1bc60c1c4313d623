using System;
using System.Data;
using DevExpress.XtraCharts;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    public class RequestsFilledByDayRequest : DocumentDeliveryRequest
    {
    }

    /// <summary>
    /// Document delivery requests filled ('Request Finished') per day of their TransactionDate,
    /// whenever they were received. ResultsTable: Date (DateTime, days with requests only, in
    /// order), Articles, Loans, Total (int). The series "Articles" and "Loans" hold the same
    /// counts against the Date.
    /// </summary>
    public class RequestsFilledByDayReport
    {
        public DataTable ResultsTable { get; internal set; }

        public Series ArticleSeries { get; } = new Series("Articles", ViewType.Line);

        public Series LoanSeries { get; } = new Series("Loans", ViewType.Line);
    }

    public static partial class DocumentDeliveryReports
    {
        public static RequestsFilledByDayReport GenerateRequestsFilledByDayReport(RequestsFilledByDayRequest request)
        {
            RequestsFilledByDayReport report = new RequestsFilledByDayReport();
            report.ResultsTable = ByDay(
                Query("SELECT t.RequestType, t.TransactionDate FROM Transactions t", "t.TransactionDate", request.BeginDate, request.EndDate, request.Sites)
                    .Where("t.TransactionStatus = {0}", Finished).Fill(),
                report.ArticleSeries, report.LoanSeries);
            return report;
        }
    }
}
