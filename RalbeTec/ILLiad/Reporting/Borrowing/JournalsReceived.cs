using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static JournalsReceivedReport GenerateJournalsReceivedReport(JournalsReceivedRequest request)
        {
            IEnumerable<object[]> titles = Received(request.BeginDate, request.EndDate, request.Sites, request.Groups)
                .Where(r => (string)r["RequestType"] == RequestTypes.Article && !(r["PhotoJournalTitle"] is DBNull))
                .Select(r => new[] { r["PhotoJournalTitle"] });
            return new JournalsReceivedReport { ResultsTable = Tally(titles, request.NumberOfRequests, "Title", "Number of Requests") };
        }
    }

    public class JournalsReceivedRequest : BorrowingRequest
    {
        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }

        /// <summary>
        /// The least number of received articles a journal is listed with.
        /// </summary>
        public int NumberOfRequests { get; set; }
    }

    /// <summary>
    /// Journals whose articles were received in range (see BorrowingReports).
    /// </summary>
    public class JournalsReceivedReport
    {
        /// <summary>
        /// "Title" (PhotoJournalTitle), "Number of Requests" (int: articles received); most first.
        /// </summary>
        public DataTable ResultsTable { get; internal set; }
    }
}
