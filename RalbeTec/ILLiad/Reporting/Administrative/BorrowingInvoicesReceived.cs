using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Administrative
{
    /// <summary>
    /// Parameters of the borrowing invoices received report.
    /// </summary>
    public class BorrowingInvoicesReceivedRequest
    {
        /// <summary>First invoice date included.</summary>
        public DateTime BeginDate { get; set; }

        /// <summary>Invoices dated on or after this are left out.</summary>
        public DateTime EndDate { get; set; }

        /// <summary>Sites (NVTGC) of the requests; empty means all.</summary>
        public StringCollection Sites { get; set; }

        /// <summary>Groups of the lending libraries; empty means all.</summary>
        public List<int> Groups { get; set; }
    }

    /// <summary>
    /// The invoices lenders sent for borrowing requests, dated in the range, by date.
    /// ResultsTable columns: "Invoice Number" (int), "Transaction Number" (int), "Lending Library"
    /// (the lender's symbol), "Invoice Date" (DateTime), "Item Amount" and "Other Fees" (double).
    /// </summary>
    public class BorrowingInvoicesReceivedReport
    {
        internal BorrowingInvoicesReceivedReport(BorrowingInvoicesReceivedRequest request)
        {
            ResultsTable = new ReportQuery("SELECT i.InvoiceNumber AS [Invoice Number], i.TransactionNumber AS [Transaction Number], t.LendingLibrary AS [Lending Library], i.InvoiceDate AS [Invoice Date], i.ItemAmount AS [Item Amount], i.OtherFees AS [Other Fees] FROM Invoices i JOIN Transactions t ON t.TransactionNumber = i.TransactionNumber")
                .Where("t.ProcessType = {0}", ProcessTypes.Borrowing)
                .Between("i.InvoiceDate", request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites)
                .Groups("t.LendingLibrary", request.Groups)
                .Then("ORDER BY i.InvoiceDate, i.InvoiceNumber")
                .Fill();
        }

        public DataTable ResultsTable { get; private set; }
    }
}
