using System;
using System.Collections.Specialized;
using System.Data;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Administrative
{
    /// <summary>
    /// Parameters of the lending library report.
    /// </summary>
    public class LendingLibraryRequest
    {
        /// <summary>First creation date included.</summary>
        public DateTime BeginDate { get; set; }

        /// <summary>Requests created on or after this are left out.</summary>
        public DateTime EndDate { get; set; }

        /// <summary>Sites (NVTGC) of the requests; empty means all.</summary>
        public StringCollection Sites { get; set; }

        /// <summary>The library symbol looked for.</summary>
        public string Symbol { get; set; }
    }

    /// <summary>
    /// Borrowing requests created in the range whose lending string or lending library contains
    /// the symbol, by transaction number. ResultsTable columns: "Transaction Number" (int),
    /// "Creation Date" (DateTime), "Request Type", "Transaction Status", "Lending Library",
    /// "Lending String" (the libraries asked, comma-separated; writable).
    /// </summary>
    public class LendingLibraryReport
    {
        internal LendingLibraryReport(LendingLibraryRequest request)
        {
            ResultsTable = new ReportQuery("SELECT t.TransactionNumber AS [Transaction Number], t.CreationDate AS [Creation Date], t.RequestType AS [Request Type], t.TransactionStatus AS [Transaction Status], t.LendingLibrary AS [Lending Library], t.LendingString AS [Lending String] FROM Transactions t")
                .Where("t.ProcessType = {0}", ProcessTypes.Borrowing)
                .Where("(t.LendingString LIKE {0} OR t.LendingLibrary LIKE {0})", "%" + (request.Symbol ?? string.Empty).Trim() + "%")
                .Between("t.CreationDate", request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites)
                .Then("ORDER BY t.TransactionNumber")
                .Fill();
        }

        public DataTable ResultsTable { get; private set; }
    }
}
