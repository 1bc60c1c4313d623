using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Administrative
{
    /// <summary>
    /// Parameters of the outstanding requests report (no dates: it looks at requests as they are
    /// now).
    /// </summary>
    public class OutstandingRequestsRequest
    {
        /// <summary>Least number of whole days a request has been at 'Request Sent'.</summary>
        public int NumberOfDaysAtRequestSent { get; set; }

        /// <summary>Sites (NVTGC) of the requests; empty means all.</summary>
        public StringCollection Sites { get; set; }
    }

    /// <summary>
    /// Borrowing requests whose status is 'Request Sent' (sent to a lender, not yet received) and
    /// has been so for at least NumberOfDaysAtRequestSent whole days before now, counted from the
    /// latest Tracking entry to that status, else from TransactionDate; by transaction number.
    /// ResultsTable columns: "Transaction Number" (int), "Request Type", "Title" (journal title
    /// of an article, title of a loan), "Lending Library", "Request Sent" (DateTime),
    /// "Days at Request Sent" (int).
    /// </summary>
    public class OutstandingRequestsReport
    {
        private const string RequestSent = "Request Sent";

        internal OutstandingRequestsReport(OutstandingRequestsRequest request)
        {
            DataTable rows = new ReportQuery("SELECT t.TransactionNumber, t.RequestType, t.LoanTitle, t.PhotoJournalTitle, t.LendingLibrary, t.TransactionDate, k.DateTime FROM Transactions t LEFT JOIN Tracking k ON k.TransactionNumber = t.TransactionNumber AND k.ChangedTo = t.TransactionStatus")
                .Where("t.ProcessType = {0} AND t.TransactionStatus = {1}", ProcessTypes.Borrowing, RequestSent)
                .Sites("t.NVTGC", request.Sites)
                .Then("ORDER BY t.TransactionNumber")
                .Fill();

            ResultsTable = new DataTable();
            ResultsTable.Columns.Add("Transaction Number", typeof(int));
            ResultsTable.Columns.Add("Request Type", typeof(string));
            ResultsTable.Columns.Add("Title", typeof(string));
            ResultsTable.Columns.Add("Lending Library", typeof(string));
            ResultsTable.Columns.Add("Request Sent", typeof(DateTime));
            ResultsTable.Columns.Add("Days at Request Sent", typeof(int));

            // One row per request and Tracking entry to its status: keep the latest entry.
            foreach (IGrouping<object, DataRow> entries in rows.Rows.Cast<DataRow>().GroupBy(r => r["TransactionNumber"]))
            {
                DataRow first = entries.First();
                DateTime? sent = entries.Max(r => r["DateTime"] as DateTime?) ?? first["TransactionDate"] as DateTime?;
                if (sent == null)
                {
                    continue;
                }
                int days = (DateTime.Now - sent.Value).Days;
                if (days >= request.NumberOfDaysAtRequestSent)
                {
                    string title = RequestTypes.Loan.Equals(first["RequestType"]) ? "LoanTitle" : "PhotoJournalTitle";
                    ResultsTable.Rows.Add(first["TransactionNumber"], first["RequestType"], first[title], first["LendingLibrary"], sent, days);
                }
            }
        }

        public DataTable ResultsTable { get; private set; }
    }
}
