using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static DeliveryTimeDistributionReport GenerateDeliveryTimeDistributionReport(DeliveryTimeDistributionRequest request)
        {
            DateTime begin = new DateTime(request.Year, (int)request.Month, 1);
            List<object[]> pairs = Received(begin, begin.AddMonths(1), request.Sites, request.Groups)
                .Select(r => new object[] { Math.Min((((DateTime)r["DateTime"]).Date - ((DateTime)r["CreationDate"]).Date).Days, 31), r["RequestType"] }).ToList();
            DataTable table = Pivot("Days", typeof(int), Enumerable.Range(0, 32).Cast<object>(), Types, pairs);
            Series cumulative = new Series("Cumulative Percentage", ViewType.Area3D);
            int delivered = 0;
            foreach (DataRow row in table.Rows)
            {
                delivered += (int)row["Total"];
                cumulative.Points.Add(new SeriesPoint(row[0], pairs.Count == 0 ? 0 : 100.0 * delivered / pairs.Count));
            }
            return new DeliveryTimeDistributionReport
            {
                ArticleDeliveryTimeDistributionSeries = Chart(table, RequestTypes.Article, ViewType.Area3D),
                LoanDeliveryTimeDistributionSeries = Chart(table, RequestTypes.Loan, ViewType.Area3D),
                TotalDeliveryTimeDistributionSeries = Chart(table, "Total", ViewType.Area3D),
                CumulativePercentageofItemsDelivered = cumulative
            };
        }
    }

    public class DeliveryTimeDistributionRequest
    {
        public enum MonthEnum
        {
            January = 1, February, March, April, May, June, July, August, September, October, November, December
        }

        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }

        public MonthEnum Month { get; set; }

        /// <summary>
        /// Sites (NVTGC codes); empty means all.
        /// </summary>
        public StringCollection Sites { get; set; }

        public int Year { get; set; }
    }

    /// <summary>
    /// For the requests received in the month (see BorrowingReports), how many calendar days each
    /// took from creation to receipt. Every series has a point per day count 0-31 (int argument;
    /// 31 stands for 31 or more).
    /// </summary>
    public class DeliveryTimeDistributionReport
    {
        /// <summary>
        /// "Article": articles received after that many days.
        /// </summary>
        public Series ArticleDeliveryTimeDistributionSeries { get; internal set; }

        /// <summary>
        /// "Loan": loans received after that many days.
        /// </summary>
        public Series LoanDeliveryTimeDistributionSeries { get; internal set; }

        /// <summary>
        /// "Total": items received after that many days.
        /// </summary>
        public Series TotalDeliveryTimeDistributionSeries { get; internal set; }

        /// <summary>
        /// "Cumulative Percentage": percent (0-100) of the month's items received within that many days.
        /// </summary>
        public Series CumulativePercentageofItemsDelivered { get; internal set; }
    }
}
