using System.Data;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    /// <summary>
    /// Its page sets no Groups, so every requesting library counts.
    /// </summary>
    public class RequestsSubmittedFromLendingWebPagesRequest : LendingRequest
    {
    }

    /// <summary>
    /// Lending requests received in the range that libraries submitted through our lending web
    /// pages, i.e. whose SystemID is <see cref="SystemID"/>; one row each, by number. Columns:
    /// "Transaction Number" (int), "Library" (requesting library symbol), "Request Type", "Title"
    /// (journal title of an article, else loan title), "Status", "Creation Date" (DateTime).
    /// </summary>
    public class RequestsSubmittedFromLendingWebPagesReport
    {
        /// <summary>
        /// The SystemID of requests submitted from the lending web pages.
        /// </summary>
        public const string SystemID = "LendingWeb";

        internal RequestsSubmittedFromLendingWebPagesReport(RequestsSubmittedFromLendingWebPagesRequest request)
        {
            ResultsTable = LendingReports.Query(
                    "SELECT t.TransactionNumber AS [Transaction Number], t.LendingLibrary AS Library, t.RequestType AS [Request Type], " +
                    "t.PhotoJournalTitle AS Title, t.LoanTitle, t.TransactionStatus AS Status, t.CreationDate AS [Creation Date] FROM Transactions t",
                    request)
                .Where("t.SystemID = {0}", SystemID)
                .Then("ORDER BY t.TransactionNumber")
                .Fill();
            foreach (DataRow r in ResultsTable.Rows)
            {
                if ((string)r[2] != RequestTypes.Article)
                {
                    r[3] = r[4];
                }
            }
            ResultsTable.Columns.Remove("LoanTitle");
        }

        public DataTable ResultsTable { get; }
    }
}
