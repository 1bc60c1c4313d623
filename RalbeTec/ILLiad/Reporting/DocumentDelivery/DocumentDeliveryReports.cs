using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    /// <summary>
    /// The Document Delivery report generators: requests (ProcessType DocumentDelivery) that the
    /// library fills from its own collection for its own customers. Each generator is in its
    /// report's file. A request is filled when its TransactionStatus is 'Request Finished' and
    /// cancelled when that starts with 'Cancelled'; it is received on its CreationDate and
    /// filled or cancelled on its TransactionDate (the date of its last status change).
    /// </summary>
    public static partial class DocumentDeliveryReports
    {
        private const string Finished = "Request Finished";

        /// <summary>
        /// Document delivery requests whose date column is in [begin, end) at the given sites.
        /// </summary>
        private static ReportQuery Query(string select, string dateColumn, DateTime begin, DateTime end, StringCollection sites)
        {
            return new ReportQuery(select)
                .Where("t.ProcessType = {0}", ProcessTypes.DocumentDelivery)
                .Between(dateColumn, begin, end)
                .Sites("t.NVTGC", sites);
        }

        /// <summary>
        /// Counts the rows (RequestType, value) per key(value) as { articles, loans }.
        /// </summary>
        private static SortedDictionary<T, int[]> CountByType<T>(DataTable rows, Func<object, T> key)
        {
            SortedDictionary<T, int[]> counts = new SortedDictionary<T, int[]>();
            foreach (DataRow row in rows.Rows)
            {
                T k = key(row[1]);
                int[] count;
                if (!counts.TryGetValue(k, out count))
                {
                    counts[k] = count = new int[2];
                }
                count[(string)row[0] == RequestTypes.Article ? 0 : 1]++;
            }
            return counts;
        }

        /// <summary>
        /// A table with a label column and int columns that start at 0.
        /// </summary>
        private static DataTable Table(string label, Type labelType, params string[] counts)
        {
            DataTable table = new DataTable();
            table.Columns.Add(label, labelType);
            foreach (string name in counts)
            {
                table.Columns.Add(name, typeof(int)).DefaultValue = 0;
            }
            return table;
        }

        /// <summary>
        /// The rows (RequestType, date) counted per day into Date, Articles, Loans, Total, and into
        /// one point per day on each series.
        /// </summary>
        private static DataTable ByDay(DataTable rows, Series articles, Series loans)
        {
            DataTable table = Table("Date", typeof(DateTime), "Articles", "Loans", "Total");
            foreach (KeyValuePair<DateTime, int[]> day in CountByType(rows, v => Convert.ToDateTime(v).Date))
            {
                table.Rows.Add(day.Key, day.Value[0], day.Value[1], day.Value[0] + day.Value[1]);
                articles.Points.Add(new SeriesPoint(day.Key, day.Value[0]));
                loans.Points.Add(new SeriesPoint(day.Key, day.Value[1]));
            }
            return table;
        }

        /// <summary>
        /// The text of a value, or "(none)" when it is null or empty.
        /// </summary>
        private static string Label(object value)
        {
            string text = value as string;
            return string.IsNullOrEmpty(text) ? "(none)" : text;
        }
    }

    /// <summary>
    /// What every Document Delivery request carries: the range (begin inclusive, end exclusive)
    /// and the sites (NVTGC codes; empty means all).
    /// </summary>
    public abstract class DocumentDeliveryRequest
    {
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public StringCollection Sites { get; set; }
    }
}
