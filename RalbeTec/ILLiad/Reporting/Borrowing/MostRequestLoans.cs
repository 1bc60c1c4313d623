using System.Collections.Generic;
using System.Data;
using System.Linq;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static MostRequestLoansReport GenerateMostRequestLoansReport(MostRequestLoansRequest request)
        {
            IEnumerable<object[]> rows = Borrowing("SELECT t.LoanTitle, t.LoanAuthor FROM Transactions t")
                .Where("t.RequestType = {0}", RequestTypes.Loan).Where("t.LoanTitle IS NOT NULL")
                .Between("t.CreationDate", request.BeginDate, request.EndDate).Sites("t.NVTGC", request.Sites).Groups("t.LendingLibrary", request.Groups)
                .Rows().Select(r => r.ItemArray);
            return new MostRequestLoansReport { ResultsTable = Tally(rows, request.NumberOfRequests, "Title", "Author", "Number of Requests") };
        }
    }

    public class MostRequestLoansRequest : BorrowingRequest
    {
        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }

        /// <summary>
        /// The least number of requests a title is listed with.
        /// </summary>
        public int NumberOfRequests { get; set; }
    }

    /// <summary>
    /// Loan requests created in range, counted per title.
    /// </summary>
    public class MostRequestLoansReport
    {
        /// <summary>
        /// "Title" (LoanTitle), "Author" (of its first request), "Number of Requests" (int); most first.
        /// </summary>
        public DataTable ResultsTable { get; internal set; }
    }
}
