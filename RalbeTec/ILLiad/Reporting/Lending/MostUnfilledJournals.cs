using System.Data;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    public class MostUnfilledJournalsRequest : ItemCountRequest
    {
    }

    /// <summary>
    /// The journals we most often could not lend: unfilled article requests received in the range,
    /// counted as <see cref="ItemCountRequest"/> says. Columns: "OCLC/System Number" (ESPNumber),
    /// "ISxN" (ISSN), "Title" (PhotoJournalTitle) of the lowest-numbered one,
    /// "Number of Requests" (int).
    /// </summary>
    public class MostUnfilledJournalsReport
    {
        internal MostUnfilledJournalsReport(MostUnfilledJournalsRequest request)
        {
            ResultsTable = LendingReports.CountItems(request, RequestTypes.Article, "PhotoJournalTitle", LendingReports.Unfilled);
        }

        public DataTable ResultsTable { get; }
    }
}
