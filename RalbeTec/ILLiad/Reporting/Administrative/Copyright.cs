using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Administrative
{
    /// <summary>
    /// Parameters of the copyright report.
    /// </summary>
    public class CopyrightRequest
    {
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>Sites (NVTGC) of the requests; empty means all.</summary>
        public StringCollection Sites { get; set; }

        /// <summary>Groups of the lending libraries; empty means all.</summary>
        public List<int> Groups { get; set; }
    }

    /// <summary>
    /// Copyright fees of borrowing article requests. A request is finished when its status is
    /// 'Request Finished' and cancelled when its status starts with 'Cancelled'.
    /// FinishedRequestsWithFeesTable: finished requests with a copyright fee, finished
    /// (TransactionDate) in the range. OutstandingRequestsWithFeesTable: requests neither finished
    /// nor cancelled with a copyright fee, created in the range. CompletedCopyrightOrdersTable:
    /// finished requests cleared through a copyright order (a CCC number), finished in the range.
    /// Each table, ordered by journal: "Transaction Number" (int), "Journal Name", "Article Title",
    /// "Lending Library", "CCC Number", "Total Fees" (double: the copyright fee).
    /// </summary>
    public class CopyrightReport
    {
        private const string Finished = "Request Finished";

        internal CopyrightReport(CopyrightRequest request)
        {
            FinishedRequestsWithFeesTable = Read(request, "t.TransactionDate", "t.TransactionStatus = {0} AND t.CopyrightFee > 0", Finished);
            OutstandingRequestsWithFeesTable = Read(request, "t.CreationDate", "t.TransactionStatus <> {0} AND t.TransactionStatus NOT LIKE {1} AND t.CopyrightFee > 0", Finished, "Cancelled%");
            CompletedCopyrightOrdersTable = Read(request, "t.TransactionDate", "t.TransactionStatus = {0} AND t.CCCNumber <> ''", Finished);
        }

        public DataTable FinishedRequestsWithFeesTable { get; private set; }

        public DataTable OutstandingRequestsWithFeesTable { get; private set; }

        public DataTable CompletedCopyrightOrdersTable { get; private set; }

        private static DataTable Read(CopyrightRequest request, string dateColumn, string condition, params object[] values)
        {
            return new ReportQuery("SELECT t.TransactionNumber AS [Transaction Number], t.PhotoJournalTitle AS [Journal Name], t.PhotoArticleTitle AS [Article Title], t.LendingLibrary AS [Lending Library], t.CCCNumber AS [CCC Number], t.CopyrightFee AS [Total Fees] FROM Transactions t")
                .Where("t.ProcessType = {0} AND t.RequestType = {1}", ProcessTypes.Borrowing, RequestTypes.Article)
                .Where(condition, values)
                .Between(dateColumn, request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites)
                .Groups("t.LendingLibrary", request.Groups)
                .Then("ORDER BY t.PhotoJournalTitle, t.TransactionNumber")
                .Fill();
        }
    }
}
