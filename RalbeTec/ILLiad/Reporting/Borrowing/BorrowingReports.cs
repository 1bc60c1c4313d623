using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    /// <summary>
    /// The Borrowing report generators (one Generate…Report per report file) and what they share.
    /// A request is sent when Tracking records 'Request Sent' for it, received on its first
    /// 'Customer Notified via E-Mail' or 'Delivered to Web' Tracking row, and finished (filled by
    /// its lender, Transactions.LendingLibrary) when its TransactionStatus is 'Request Finished',
    /// on its TransactionDate.
    /// </summary>
    public static partial class BorrowingReports
    {
        private const string Finished = "Request Finished";
        private static readonly string[] Types = { RequestTypes.Article, RequestTypes.Loan };

        /// <summary>
        /// A query over Borrowing transactions (alias t).
        /// </summary>
        private static ReportQuery Borrowing(string select)
        {
            return new ReportQuery(select).Where("t.ProcessType = {0}", ProcessTypes.Borrowing);
        }

        private static List<DataRow> Rows(this ReportQuery query)
        {
            return query.Fill().Rows.Cast<DataRow>().ToList();
        }

        /// <summary>
        /// The first row of each TransactionNumber.
        /// </summary>
        private static IEnumerable<DataRow> First(IEnumerable<DataRow> rows)
        {
            return rows.GroupBy(r => r["TransactionNumber"]).Select(g => g.First());
        }

        /// <summary>
        /// 'Request Sent' Tracking rows in range: TransactionNumber, RequestType, DateTime; oldest first.
        /// </summary>
        private static List<DataRow> Sent(DateTime begin, DateTime end, StringCollection sites)
        {
            return Borrowing("SELECT t.TransactionNumber, t.RequestType, k.DateTime FROM Transactions t JOIN Tracking k ON k.TransactionNumber = t.TransactionNumber")
                .Where("k.ChangedTo = {0}", "Request Sent").Between("k.DateTime", begin, end).Sites("t.NVTGC", sites)
                .Then("ORDER BY k.DateTime").Rows();
        }

        /// <summary>
        /// Requests received in range, once each: TransactionNumber, RequestType, CreationDate,
        /// PhotoJournalTitle and DateTime (the receipt).
        /// </summary>
        private static List<DataRow> Received(DateTime begin, DateTime end, StringCollection sites, List<int> groups)
        {
            List<DataRow> rows = Borrowing("SELECT t.TransactionNumber, t.RequestType, t.CreationDate, t.PhotoJournalTitle, k.DateTime FROM Transactions t JOIN Tracking k ON k.TransactionNumber = t.TransactionNumber")
                .Where("k.ChangedTo IN ({0}, {1})", "Customer Notified via E-Mail", "Delivered to Web").Where("k.DateTime < {0}", end)
                .Sites("t.NVTGC", sites).Groups("t.LendingLibrary", groups).Then("ORDER BY k.DateTime").Rows();
            return First(rows).Where(r => (DateTime)r["DateTime"] >= begin).ToList();
        }

        /// <summary>
        /// Counts pairs (row label, column name): a row per label (the given labels, else those of
        /// the pairs, sorted), an int column per given column name and "Total".
        /// </summary>
        private static DataTable Pivot(string label, Type labelType, IEnumerable<object> labels, IEnumerable<string> columns, List<object[]> pairs)
        {
            DataTable table = new DataTable();
            table.PrimaryKey = new[] { table.Columns.Add(label, labelType) };
            foreach (string column in columns.Concat(new[] { "Total" }))
            {
                table.Columns.Add(column, typeof(int)).DefaultValue = 0;
            }
            foreach (object value in labels ?? pairs.Select(p => p[0]).Distinct().OrderBy(v => v))
            {
                table.Rows.Add(value);
            }
            foreach (object[] pair in pairs)
            {
                DataRow row = table.Rows.Find(pair[0]);
                row[(string)pair[1]] = (int)row[(string)pair[1]] + 1;
                row["Total"] = (int)row["Total"] + 1;
            }
            return table;
        }

        /// <summary>
        /// A row per value of the rows' first item counted at least min times, most first: the
        /// first row's items under the given column names, then the count under the last name.
        /// </summary>
        private static DataTable Tally(IEnumerable<object[]> rows, int min, params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            table.Columns[columns.Length - 1].DataType = typeof(int);
            foreach (var g in rows.GroupBy(r => Convert.ToString(r[0])).Where(g => g.Count() >= min).OrderByDescending(g => g.Count()).ThenBy(g => g.Key))
            {
                table.Rows.Add(g.First().Concat(new object[] { g.Count() }).ToArray());
            }
            return table;
        }

        /// <summary>
        /// A table per day from begin to end (Date, Article, Loan, Total) of the rows' DateTime
        /// and RequestType, and its Article and Loan columns as series.
        /// </summary>
        private static DataTable Daily(DateTime begin, DateTime end, IEnumerable<DataRow> rows, out Series articles, out Series loans)
        {
            List<object> days = new List<object>();
            for (DateTime day = begin.Date; day < end; day = day.AddDays(1))
            {
                days.Add(day);
            }
            DataTable table = Pivot("Date", typeof(DateTime), days, Types, rows.Select(r => new object[] { ((DateTime)r["DateTime"]).Date, r["RequestType"] }).ToList());
            articles = Chart(table, RequestTypes.Article, ViewType.Line);
            loans = Chart(table, RequestTypes.Loan, ViewType.Line);
            return table;
        }

        /// <summary>
        /// A series named after the column: a point per row, the first column as argument.
        /// </summary>
        private static Series Chart(DataTable table, string column, ViewType view)
        {
            Series series = new Series(column, view);
            foreach (DataRow row in table.Rows)
            {
                series.Points.Add(new SeriesPoint(row[0], (int)row[column]));
            }
            return series;
        }

        /// <summary>
        /// The text of a department or status; "(none)" when blank.
        /// </summary>
        private static string Label(object value)
        {
            string text = Convert.ToString(value);
            return text.Length == 0 ? "(none)" : text;
        }
    }

    /// <summary>
    /// What every dated Borrowing request carries: the range (begin inclusive, end exclusive) and
    /// the sites (NVTGC codes; empty means all).
    /// </summary>
    public abstract class BorrowingRequest
    {
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public StringCollection Sites { get; set; }
    }
}
