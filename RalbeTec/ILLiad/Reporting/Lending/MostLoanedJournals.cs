using System.Data;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    public class MostLoanedJournalsRequest : ItemCountRequest
    {
    }

    /// <summary>
    /// The journals we lent most: filled article requests received in the range, counted as
    /// <see cref="ItemCountRequest"/> says. Columns: "OCLC/System Number" (ESPNumber), "ISxN"
    /// (ISSN), "Title" (PhotoJournalTitle) of the lowest-numbered one, "Number of Requests" (int).
    /// </summary>
    public class MostLoanedJournalsReport
    {
        internal MostLoanedJournalsReport(MostLoanedJournalsRequest request)
        {
            ResultsTable = LendingReports.CountItems(request, RequestTypes.Article, "PhotoJournalTitle", LendingReports.Filled);
        }

        public DataTable ResultsTable { get; }
    }
}
