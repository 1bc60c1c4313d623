using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    /// <summary>
    /// The Lending report generators. They read requests with ProcessType 'Lending', whose
    /// LendingLibrary is the requesting (borrowing) library. Sites filter Transactions.NVTGC and
    /// Groups filter LendingLibrary through GroupsLink; empty means all. Unless a report says
    /// otherwise, a request falls in the range by its CreationDate (the day it was received).
    /// Filled means TransactionStatus 'Shipped' or 'Request Finished'; unfilled means 'Unfilled'
    /// or 'Conditionalized'.
    /// </summary>
    public static partial class LendingReports
    {
        internal const string StatusIn = "t.TransactionStatus IN ({0}, {1})";
        internal static readonly object[] Filled = { "Shipped", "Request Finished" };
        internal static readonly object[] Unfilled = { "Unfilled", "Conditionalized" };

        public static IFMChargesReport GenerateIFMChargesReport(IFMChargesRequest request)
        {
            return new IFMChargesReport(request);
        }

        public static MostLoanedJournalsReport GenerateMostLoanedJournalsReport(MostLoanedJournalsRequest request)
        {
            return new MostLoanedJournalsReport(request);
        }

        public static MostLoanedMonographsReport GenerateMostLoanedMonographsReport(MostLoanedMonographsRequest request)
        {
            return new MostLoanedMonographsReport(request);
        }

        public static MostUnfilledJournalsReport GenerateMostUnfilledJournalsReport(MostUnfilledJournalsRequest request)
        {
            return new MostUnfilledJournalsReport(request);
        }

        public static RequestsReceivedByDayReport GenerateRequestsReceivedByDayReport(RequestsReceivedByDayRequest request)
        {
            return new RequestsReceivedByDayReport(request);
        }

        public static RequestsFilledByDayReport GenerateRequestsFilledByDayReport(RequestsFilledByDayRequest request)
        {
            return new RequestsFilledByDayReport(request);
        }

        public static RequestsSubmittedFromLendingWebPagesReport GenerateRequestsSubmittedFromLendingWebPagesReport(RequestsSubmittedFromLendingWebPagesRequest request)
        {
            return new RequestsSubmittedFromLendingWebPagesReport(request);
        }

        public static RequestsReceivedBySystemIDReport GenerateRequestsReceivedBySystemIDReport(RequestsReceivedBySystemIDRequest request)
        {
            return new RequestsReceivedBySystemIDReport(request);
        }

        public static WhoWeLendToReport GenerateWhoWeLendToReport(WhoWeLendToRequest request)
        {
            return new WhoWeLendToReport(request);
        }

        /// <summary>
        /// A query on the lending requests (alias t) of the request's sites and groups whose date
        /// column lies in its range.
        /// </summary>
        internal static ReportQuery Query(string select, LendingRequest request, string dateColumn = "t.CreationDate")
        {
            return new ReportQuery(select)
                .Where("t.ProcessType = {0}", ProcessTypes.Lending)
                .Between(dateColumn, request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites)
                .Groups("t.LendingLibrary", request.Groups);
        }

        /// <summary>
        /// Counts the rows per value of column key, leaving out empty values: each result row holds
        /// the first such row's values under the given names, then the count (int) in countColumn.
        /// Keeps counts of at least minimum, most first, then by value.
        /// </summary>
        internal static DataTable Count(DataTable rows, int key, int minimum, string countColumn, params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            table.Columns.Add(countColumn, typeof(int)).DefaultValue = 0;
            table.PrimaryKey = new[] { table.Columns[key] };
            foreach (DataRow r in rows.Rows)
            {
                string value = r[key] as string;
                if (!string.IsNullOrEmpty(value))
                {
                    DataRow row = table.Rows.Find(value) ?? table.Rows.Add(r.ItemArray);
                    row[countColumn] = (int)row[countColumn] + 1;
                }
            }
            string count = "[" + countColumn + "]";
            return new DataView(table, count + " >= " + minimum, count + " DESC, [" + columns[key] + "]", DataViewRowState.CurrentRows).ToTable();
        }

        /// <summary>
        /// Counts the requests of one type and status pair per GroupResultsBy value: ESPNumber,
        /// ISxN (the ISSN column) or Title (titleColumn); other values come from the lowest-numbered
        /// request counted. See <see cref="ItemCountRequest"/>.
        /// </summary>
        internal static DataTable CountItems(ItemCountRequest request, string requestType, string titleColumn, object[] statuses)
        {
            DataTable rows = Query("SELECT t.ESPNumber, t.ISSN, t." + titleColumn + " FROM Transactions t", request)
                .Where("t.RequestType = {0}", requestType)
                .Where(StatusIn, statuses)
                .Then("ORDER BY t.TransactionNumber")
                .Fill();
            int key = request.GroupResultsBy == "ESPNumber" ? 0 : request.GroupResultsBy == "ISxN" ? 1 : 2;
            return Count(rows, key, request.NumberOfRequests, "Number of Requests", "OCLC/System Number", "ISxN", "Title");
        }

        /// <summary>
        /// Counts rows of (RequestType, key) per key into keyColumn (typed as the rows' key),
        /// "Articles", "Loans" and "Total" (int): first one row per given key, then per other key
        /// in the order met.
        /// </summary>
        internal static DataTable CountByType(DataTable rows, string keyColumn, IEnumerable<object> keys)
        {
            DataTable table = new DataTable();
            table.Columns.Add(keyColumn, rows.Columns[1].DataType);
            foreach (string column in new[] { "Articles", "Loans", "Total" })
            {
                table.Columns.Add(column, typeof(int)).DefaultValue = 0;
            }
            table.PrimaryKey = new[] { table.Columns[0] };
            foreach (object key in keys)
            {
                table.Rows.Add(key);
            }
            foreach (DataRow r in rows.Rows)
            {
                DataRow row = table.Rows.Find(r[1]) ?? table.Rows.Add(r[1]);
                string column = (string)r[0] == RequestTypes.Article ? "Articles" : "Loans";
                row[column] = (int)row[column] + 1;
                row["Total"] = (int)row["Total"] + 1;
            }
            return table;
        }

        /// <summary>
        /// <see cref="CountByType"/> per day ("Date") of the rows' date, with a row for every day
        /// of the range, days without requests included.
        /// </summary>
        internal static DataTable CountByDay(DataTable rows, LendingRequest request)
        {
            List<object> days = new List<object>();
            for (DateTime day = request.BeginDate.Date; day < request.EndDate; day = day.AddDays(1))
            {
                days.Add(day);
            }
            foreach (DataRow r in rows.Rows)
            {
                r[1] = ((DateTime)r[1]).Date;
            }
            return CountByType(rows, "Date", days);
        }
    }

    /// <summary>
    /// The parameters every Lending report takes: dates (begin inclusive, end exclusive), sites
    /// (NVTGC) and groups of requesting libraries; empty Sites or Groups mean all.
    /// </summary>
    public abstract class LendingRequest
    {
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public StringCollection Sites { get; set; }

        public List<int> Groups { get; set; }
    }

    /// <summary>
    /// Asks for the items requested at least NumberOfRequests times, counted per GroupResultsBy:
    /// "ESPNumber" (OCLC/system number), "ISxN" or "Title". Requests with an empty value there are
    /// left out.
    /// </summary>
    public abstract class ItemCountRequest : LendingRequest
    {
        public string GroupResultsBy { get; set; }

        public int NumberOfRequests { get; set; }
    }

    /// <summary>
    /// A table of counts per key: the key column, then "Articles", "Loans" and "Total" (int); and
    /// chart series "Articles" and "Loans" with one point per row (argument the key).
    /// </summary>
    public abstract class ArticleLoanReport
    {
        internal ArticleLoanReport(DataTable table)
        {
            ResultsTable = table;
            ArticleSeries = Series(table, "Articles");
            LoanSeries = Series(table, "Loans");
        }

        public DataTable ResultsTable { get; }

        public Series ArticleSeries { get; }

        public Series LoanSeries { get; }

        private static Series Series(DataTable table, string column)
        {
            Series series = new Series(column, ViewType.Line);
            foreach (DataRow row in table.Rows)
            {
                series.Points.Add(new SeriesPoint(row[0], (int)row[column]));
            }
            return series;
        }
    }
}
