using System.Data;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    public class MostLoanedMonographsRequest : ItemCountRequest
    {
    }

    /// <summary>
    /// The monographs we lent most: filled loan requests received in the range, counted as
    /// <see cref="ItemCountRequest"/> says. Columns: "OCLC/System Number" (ESPNumber), "ISxN"
    /// (ISSN), "Title" (LoanTitle) of the lowest-numbered one, "Number of Requests" (int).
    /// </summary>
    public class MostLoanedMonographsReport
    {
        internal MostLoanedMonographsReport(MostLoanedMonographsRequest request)
        {
            ResultsTable = LendingReports.CountItems(request, RequestTypes.Loan, "LoanTitle", LendingReports.Filled);
        }

        public DataTable ResultsTable { get; }
    }
}
