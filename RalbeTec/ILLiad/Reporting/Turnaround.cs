using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting
{
    /// <summary>
    /// A request and the times it reached its milestones: first its CreationDate, then for each
    /// later milestone its first Tracking row changing it to one of that milestone's statuses, at
    /// or after the milestone before.
    /// </summary>
    internal sealed class Timeline
    {
        public int Number;
        public string Type;
        public List<DateTime> Times;
    }

    /// <summary>
    /// Turnaround of the articles among the requests measured, which are those that reached every
    /// milestone of the report. A step is the time from one milestone to the next, named
    /// "A to B" after them, in days (double, rounded to 2 decimals).
    /// </summary>
    public abstract class ArticleTurnaroundReport
    {
        /// <summary>
        /// The rows <see cref="Read"/> takes, of Transactions t (filters to be added).
        /// </summary>
        internal const string Select = "SELECT t.TransactionNumber, t.RequestType, t.CreationDate, k.ChangedTo, k.DateTime FROM Transactions t JOIN Tracking k ON k.TransactionNumber = t.TransactionNumber";

        internal ArticleTurnaroundReport(List<Timeline> requests, string[] milestones, bool detailed)
        {
            List<Timeline> articles = requests.Where(r => r.Type == RequestTypes.Article).ToList();
            ArticlesBasicTable = Summary(articles, milestones);
            ArticlesDetailedTable = Detailed(articles, milestones, detailed);
            ArticleSeries = Chart(ArticlesBasicTable, "Articles");
        }

        /// <summary>
        /// A row per step: "Step" (string), "Requests" (int, the requests measured, the same on
        /// every row) and "Average Days" (double). The averages add up to the average turnaround.
        /// </summary>
        public DataTable ArticlesBasicTable { get; }

        /// <summary>
        /// Rows only when detailed article records were asked for: a row per request, by number,
        /// with "Transaction Number" (int), a DateTime column per milestone named after it, a
        /// double column per step named after it and "Turnaround Days" (double, first milestone
        /// to last).
        /// </summary>
        public DataTable ArticlesDetailedTable { get; }

        /// <summary>
        /// "Articles" (Bar): the average days of each step, the step as argument.
        /// </summary>
        public Series ArticleSeries { get; }

        /// <summary>
        /// The requests of a query on <see cref="Select"/> that reached every milestone;
        /// statuses(RequestType) lists the statuses of each milestone after the CreationDate.
        /// </summary>
        internal static List<Timeline> Read(ReportQuery query, Func<string, string[][]> statuses)
        {
            List<Timeline> requests = new List<Timeline>();
            foreach (IGrouping<object, DataRow> rows in query.Then("ORDER BY t.TransactionNumber, k.DateTime").Fill().Rows.Cast<DataRow>().GroupBy(r => r["TransactionNumber"]))
            {
                DataRow first = rows.First();
                Timeline request = new Timeline { Number = (int)first["TransactionNumber"], Type = (string)first["RequestType"], Times = new List<DateTime> { (DateTime)first["CreationDate"] } };
                string[][] milestones = statuses(request.Type);
                foreach (string[] milestone in milestones)
                {
                    DataRow row = rows.FirstOrDefault(r => milestone.Contains((string)r["ChangedTo"]) && (DateTime)r["DateTime"] >= request.Times.Last());
                    if (row == null)
                    {
                        break;
                    }
                    request.Times.Add((DateTime)row["DateTime"]);
                }
                if (request.Times.Count > milestones.Length)
                {
                    requests.Add(request);
                }
            }
            return requests;
        }

        /// <summary>
        /// A table as ArticlesBasicTable describes over the requests' last milestones (as many as
        /// there are names).
        /// </summary>
        internal static DataTable Summary(List<Timeline> requests, string[] milestones)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Step");
            table.Columns.Add("Requests", typeof(int));
            table.Columns.Add("Average Days", typeof(double));
            for (int i = 1; i < milestones.Length; i++)
            {
                table.Rows.Add(Step(milestones, i), requests.Count, Math.Round(requests.Select(r => Days(r, milestones, i - 1, i)).DefaultIfEmpty().Average(), 2));
            }
            return table;
        }

        /// <summary>
        /// A table as ArticlesDetailedTable describes, with rows when wanted.
        /// </summary>
        internal static DataTable Detailed(List<Timeline> requests, string[] milestones, bool wanted)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Transaction Number", typeof(int));
            foreach (string milestone in milestones)
            {
                table.Columns.Add(milestone, typeof(DateTime));
            }
            for (int i = 1; i < milestones.Length; i++)
            {
                table.Columns.Add(Step(milestones, i), typeof(double));
            }
            table.Columns.Add("Turnaround Days", typeof(double));
            foreach (Timeline request in wanted ? requests : new List<Timeline>())
            {
                List<object> row = new List<object> { request.Number };
                row.AddRange(request.Times.Skip(request.Times.Count - milestones.Length).Cast<object>());
                for (int i = 1; i < milestones.Length; i++)
                {
                    row.Add(Math.Round(Days(request, milestones, i - 1, i), 2));
                }
                row.Add(Math.Round(Days(request, milestones, 0, milestones.Length - 1), 2));
                table.Rows.Add(row.ToArray());
            }
            return table;
        }

        /// <summary>
        /// A bar series of the summary table's average days per step.
        /// </summary>
        internal static Series Chart(DataTable summary, string name)
        {
            Series series = new Series(name, ViewType.Bar);
            foreach (DataRow row in summary.Rows)
            {
                series.Points.Add(new SeriesPoint(row["Step"], (double)row["Average Days"]));
            }
            return series;
        }

        private static string Step(string[] milestones, int i)
        {
            return milestones[i - 1] + " to " + milestones[i];
        }

        /// <summary>
        /// The days from milestone a to b, counted among the request's last milestones.
        /// </summary>
        private static double Days(Timeline request, string[] milestones, int a, int b)
        {
            int skip = request.Times.Count - milestones.Length;
            return (request.Times[skip + b] - request.Times[skip + a]).TotalDays;
        }
    }

    /// <summary>
    /// Turnaround of articles (see <see cref="ArticleTurnaroundReport"/>), loans and both together.
    /// </summary>
    public abstract class TurnaroundReport : ArticleTurnaroundReport
    {
        internal TurnaroundReport(List<Timeline> requests, string[] milestones, bool detailedArticles, bool detailedLoans)
            : base(requests, milestones, detailedArticles)
        {
            List<Timeline> loans = requests.Where(r => r.Type == RequestTypes.Loan).ToList();
            LoansBasicTable = Summary(loans, milestones);
            LoansDetailedTable = Detailed(loans, milestones, detailedLoans);
            LoanSeries = Chart(LoansBasicTable, "Loans");
            OverallBasicTable = Summary(requests, milestones);
            OverallSeries = Chart(OverallBasicTable, "Overall");
        }

        /// <summary>
        /// As ArticlesBasicTable, for loans.
        /// </summary>
        public DataTable LoansBasicTable { get; }

        /// <summary>
        /// As ArticlesDetailedTable, for loans: rows only when detailed loan records were asked for.
        /// </summary>
        public DataTable LoansDetailedTable { get; }

        /// <summary>
        /// "Loans": as ArticleSeries, for loans.
        /// </summary>
        public Series LoanSeries { get; }

        /// <summary>
        /// As ArticlesBasicTable, for articles and loans together.
        /// </summary>
        public DataTable OverallBasicTable { get; }

        /// <summary>
        /// "Overall": as ArticleSeries, for articles and loans together.
        /// </summary>
        public Series OverallSeries { get; }
    }
}
