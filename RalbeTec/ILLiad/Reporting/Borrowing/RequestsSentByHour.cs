using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static RequestsSentByHourReport GenerateRequestsSentByHourReport(RequestsSentByHourRequest request)
        {
            string[] days = Enum.GetNames(typeof(DayOfWeek));
            List<object[]> pairs = Sent(request.BeginDate, request.EndDate, request.Sites)
                .Select(r => (DateTime)r["DateTime"]).Select(d => new object[] { d.Hour, d.DayOfWeek.ToString() }).ToList();
            DataTable table = Pivot("Hour", typeof(int), Enumerable.Range(0, 24).Cast<object>(), days, pairs);
            return new RequestsSentByHourReport
            {
                ResultsTable = table,
                SeriesCollection = days.ToDictionary(d => d, d => Chart(table, d, ViewType.FullStackedArea))
            };
        }
    }

    public class RequestsSentByHourRequest : BorrowingRequest
    {
    }

    /// <summary>
    /// Requests sent to lenders ('Request Sent' Tracking rows, every one) by hour of day and weekday.
    /// </summary>
    public class RequestsSentByHourReport
    {
        /// <summary>
        /// A row per hour: "Hour" (int, 0-23), "Sunday" … "Saturday", "Total" (int).
        /// </summary>
        public DataTable ResultsTable { get; internal set; }

        /// <summary>
        /// A series per weekday, keyed and named by it ("Sunday" … "Saturday"): its count by hour.
        /// </summary>
        public Dictionary<string, Series> SeriesCollection { get; internal set; }
    }
}
