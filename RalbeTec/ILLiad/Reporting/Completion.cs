using System;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting
{
    /// <summary>
    /// Requests that ended one way (finished, or filled) or the other (cancelled, or unfilled),
    /// read as rows (key, TransactionStatus) and counted per key: the base of every area's
    /// finished-and-cancelled (Lending: filled-and-unfilled) report.
    /// </summary>
    public abstract class FinishedAndCancelledReport
    {
        /// <summary>
        /// Borrowing and Document Delivery requests that ended: {0} 'Request Finished', {1} 'Cancelled%'.
        /// </summary>
        internal const string Ended = "(t.TransactionStatus = {0} OR t.TransactionStatus LIKE {1})";

        /// <param name="finished">The statuses counted as finished; other rows count as cancelled.</param>
        internal FinishedAndCancelledReport(DataTable rows, string label, string finishedColumn, string cancelledColumn, params object[] finished)
        {
            ResultsTable = Count(rows, label, finishedColumn, cancelledColumn, finished);
            FinishedSeries = Pie(finishedColumn);
            CancelledSeries = Pie(cancelledColumn);
            TotalFinished = (int)FinishedSeries.Points.Sum(p => p.Values[0]);
            TotalCancelled = (int)CancelledSeries.Points.Sum(p => p.Values[0]);
        }

        /// <summary>
        /// A row per key, by key: the key column (string, "(none)" when blank), the finished and
        /// the cancelled column (int) and "Total" (int).
        /// </summary>
        public DataTable ResultsTable { get; }

        /// <summary>
        /// Named after the finished column (Pie3D): a point per row, the key as argument.
        /// </summary>
        public Series FinishedSeries { get; }

        /// <summary>
        /// Named after the cancelled column (Pie3D): a point per row, the key as argument.
        /// </summary>
        public Series CancelledSeries { get; }

        public int TotalFinished { get; }

        public int TotalCancelled { get; }

        public int TotalRequests => TotalFinished + TotalCancelled;

        /// <summary>
        /// Counts rows (key, status) into a table as ResultsTable describes, with a row for each
        /// given key even when it has no rows.
        /// </summary>
        internal static DataTable Count(DataTable rows, string label, string finishedColumn, string cancelledColumn, object[] finished, params string[] keys)
        {
            DataTable table = new DataTable();
            table.PrimaryKey = new[] { table.Columns.Add(label) };
            foreach (string column in new[] { finishedColumn, cancelledColumn, "Total" })
            {
                table.Columns.Add(column, typeof(int)).DefaultValue = 0;
            }
            foreach (string key in keys)
            {
                table.Rows.Add(key);
            }
            foreach (DataRow r in rows.Rows)
            {
                string key = Convert.ToString(r[0]);
                key = key.Length == 0 ? "(none)" : key;
                DataRow row = table.Rows.Find(key) ?? table.Rows.Add(key);
                string column = Array.IndexOf(finished, r[1]) >= 0 ? finishedColumn : cancelledColumn;
                row[column] = (int)row[column] + 1;
                row["Total"] = (int)row["Total"] + 1;
            }
            return new DataView(table, "", "[" + label + "]", DataViewRowState.CurrentRows).ToTable();
        }

        private Series Pie(string column)
        {
            Series series = new Series(column, ViewType.Pie3D);
            foreach (DataRow row in ResultsTable.Rows)
            {
                series.Points.Add(new SeriesPoint(row[0], (int)row[column]));
            }
            return series;
        }
    }

    /// <summary>
    /// Fill rates of requests read as rows (RequestType, TransactionStatus): filled when the
    /// status is one of the filled statuses, else not filled. The base of every area's
    /// FillRateStatisticsReport.
    /// </summary>
    public abstract class FillRateReport
    {
        internal FillRateReport(DataTable rows, params object[] filled)
        {
            DataTable table = FinishedAndCancelledReport.Count(rows, "Request Type", "Filled", "Not Filled", filled, RequestTypes.Article, RequestTypes.Loan);
            object[] total = { "Total", 0, 0, 0 };
            foreach (DataRow row in table.Rows)
            {
                for (int i = 1; i < 4; i++)
                {
                    total[i] = (int)total[i] + (int)row[i];
                }
            }
            table.Rows.Add(total);
            table.Columns.Add("Fill Rate", typeof(double));
            foreach (DataRow row in table.Rows)
            {
                row["Fill Rate"] = (int)row["Total"] == 0 ? 0 : Math.Round(100.0 * (int)row["Filled"] / (int)row["Total"], 1);
            }
            ResultsTable = table;
            ArticleSeries = Pie("Articles", table.Rows[0]);
            LoanSeries = Pie("Loans", table.Rows[1]);
        }

        /// <summary>
        /// Rows "Article", "Loan" and "Total": "Request Type" (string), "Filled", "Not Filled",
        /// "Total" (int), "Fill Rate" (double: percent filled, to one decimal; 0 when none).
        /// </summary>
        public DataTable ResultsTable { get; }

        /// <summary>
        /// "Articles" (Pie3D): points "Filled" and "Not Filled" of the Article row.
        /// </summary>
        public Series ArticleSeries { get; }

        /// <summary>
        /// "Loans" (Pie3D): points "Filled" and "Not Filled" of the Loan row.
        /// </summary>
        public Series LoanSeries { get; }

        private static Series Pie(string name, DataRow row)
        {
            Series series = new Series(name, ViewType.Pie3D);
            series.Points.Add(new SeriesPoint("Filled", (int)row["Filled"]));
            series.Points.Add(new SeriesPoint("Not Filled", (int)row["Not Filled"]));
            return series;
        }
    }
}
