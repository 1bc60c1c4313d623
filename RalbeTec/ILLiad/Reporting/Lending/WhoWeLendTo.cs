using System.Data;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    /// <summary>
    /// RequestType: Both, Article or Loan (named as the RequestType values). NumberOfRequests: the
    /// least number of filled requests a library needs to be listed.
    /// </summary>
    public class WhoWeLendToRequest : LendingRequest
    {
        public enum ReportRequestType
        {
            Both,
            Article,
            Loan
        }

        public int NumberOfRequests { get; set; }

        public ReportRequestType RequestType { get; set; }
    }

    /// <summary>
    /// The libraries we lend to: filled requests of the chosen type received in the range, per
    /// requesting library, most first. Columns: "Library" (symbol), "Library Name" (from
    /// LenderAddresses), "Requests Filled" (int).
    /// </summary>
    public class WhoWeLendToReport
    {
        internal WhoWeLendToReport(WhoWeLendToRequest request)
        {
            ReportQuery query = LendingReports.Query("SELECT t.LendingLibrary, a.LibraryName FROM Transactions t LEFT JOIN LenderAddresses a ON a.LenderString = t.LendingLibrary", request)
                .Where(LendingReports.StatusIn, LendingReports.Filled);
            if (request.RequestType != WhoWeLendToRequest.ReportRequestType.Both)
            {
                query.Where("t.RequestType = {0}", request.RequestType.ToString());
            }
            ResultsTable = LendingReports.Count(query.Fill(), 0, request.NumberOfRequests, "Requests Filled", "Library", "Library Name");
        }

        public DataTable ResultsTable { get; }
    }
}
