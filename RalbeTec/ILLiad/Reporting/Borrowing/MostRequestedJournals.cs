using System.Collections.Generic;
using System.Data;
using System.Linq;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        private static readonly Dictionary<string, string> JournalFields = new Dictionary<string, string>
        {
            { "ESPNumber", "t.ESPNumber" }, { "ISxN", "t.ISSN" }, { "Title", "t.PhotoJournalTitle" }
        };

        public static MostRequestedJournalsReport GenerateMostRequestedJournalsReport(MostRequestedJournalsRequest request)
        {
            string field = JournalFields[request.GroupResultsBy];
            string columns = request.GroupResultsBy == "Title" ? field : field + ", t.PhotoJournalTitle";
            ReportQuery query = Borrowing("SELECT " + columns + " FROM Transactions t LEFT JOIN Users u ON u.Username = t.Username")
                .Where("t.RequestType = {0}", RequestTypes.Article).Where(field + " IS NOT NULL")
                .Between("t.CreationDate", request.BeginDate, request.EndDate).Sites("t.NVTGC", request.Sites).Groups("t.LendingLibrary", request.Groups);
            if (request.Department != "All")
            {
                query.Where("u.Department = {0}", request.Department);
            }
            string[] names = request.GroupResultsBy == "Title" ? new[] { "Title", "Number of Requests" } : new[] { request.GroupResultsBy, "Title", "Number of Requests" };
            return new MostRequestedJournalsReport { ResultsTable = Tally(query.Rows().Select(r => r.ItemArray), request.NumberOfRequests, names) };
        }
    }

    public class MostRequestedJournalsRequest : BorrowingRequest
    {
        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }

        /// <summary>
        /// The least number of requests a journal is listed with.
        /// </summary>
        public int NumberOfRequests { get; set; }

        /// <summary>
        /// "ESPNumber" (OCLC/system number), "ISxN" (the ISSN column) or "Title" (PhotoJournalTitle).
        /// </summary>
        public string GroupResultsBy { get; set; }

        /// <summary>
        /// The requesting customer's department; "All" means every one.
        /// </summary>
        public string Department { get; set; }
    }

    /// <summary>
    /// Article requests created in range, counted per journal.
    /// </summary>
    public class MostRequestedJournalsReport
    {
        /// <summary>
        /// The GroupResultsBy column ("ESPNumber", "ISxN" or "Title"), "Title" (the first request's
        /// journal title, when not grouped by it), "Number of Requests" (int); most first.
        /// </summary>
        public DataTable ResultsTable { get; internal set; }
    }
}
