using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static WhoWeBorrowFromReport GenerateWhoWeBorrowFromReport(WhoWeBorrowFromRequest request)
        {
            ReportQuery query = Borrowing("SELECT t.LendingLibrary, l.LibraryName FROM Transactions t LEFT JOIN LenderAddresses l ON l.LenderString = t.LendingLibrary")
                .Where("t.TransactionStatus = {0}", Finished).Where("t.LendingLibrary IS NOT NULL")
                .Between("t.TransactionDate", request.BeginDate, request.EndDate).Sites("t.NVTGC", request.Sites).Groups("t.LendingLibrary", request.Groups);
            if (request.RequestType != WhoWeBorrowFromRequest.ReportRequestType.Both)
            {
                query.Where("t.RequestType = {0}", request.RequestType.ToString());
            }
            return new WhoWeBorrowFromReport { ResultsTable = Tally(query.Rows().Select(r => r.ItemArray), request.NumberOfRequests, "Lender", "Library Name", "Requests Filled") };
        }
    }

    public class WhoWeBorrowFromRequest : BorrowingRequest
    {
        public enum ReportRequestType
        {
            Both, Article, Loan
        }

        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }

        /// <summary>
        /// The least number of filled requests a lender is listed with.
        /// </summary>
        public int NumberOfRequests { get; set; }

        public ReportRequestType RequestType { get; set; }
    }

    /// <summary>
    /// Lenders by the requests they filled (finished, see BorrowingReports) in range.
    /// </summary>
    public class WhoWeBorrowFromReport
    {
        /// <summary>
        /// "Lender" (symbol), "Library Name", "Requests Filled" (int); most first.
        /// </summary>
        public DataTable ResultsTable { get; internal set; }
    }
}
