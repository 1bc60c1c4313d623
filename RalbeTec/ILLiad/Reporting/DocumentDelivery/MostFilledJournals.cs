using System.Collections.Generic;
using System.Data;
using System.Linq;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    public class MostFilledJournalsRequest : DocumentDeliveryRequest
    {
        /// <summary>
        /// The fewest filled requests a journal needs to be listed.
        /// </summary>
        public int NumberOfRequests { get; set; }
    }

    /// <summary>
    /// Journals (PhotoJournalTitle) of the article requests filled in the range, with at least
    /// NumberOfRequests each. ResultsTable: Journal Title (string), Number of Requests (int);
    /// most requests first, then by title.
    /// </summary>
    public class MostFilledJournalsReport
    {
        public DataTable ResultsTable { get; internal set; }
    }

    public static partial class DocumentDeliveryReports
    {
        public static MostFilledJournalsReport GenerateMostFilledJournalsReport(MostFilledJournalsRequest request)
        {
            DataTable rows = Query("SELECT t.RequestType, t.PhotoJournalTitle FROM Transactions t", "t.TransactionDate", request.BeginDate, request.EndDate, request.Sites)
                .Where("t.RequestType = {0} AND t.TransactionStatus = {1}", RequestTypes.Article, Finished).Fill();
            DataTable table = Table("Journal Title", typeof(string), "Number of Requests");
            foreach (KeyValuePair<string, int[]> journal in CountByType(rows, Label).OrderByDescending(c => c.Value[0]))
            {
                if (journal.Value[0] >= request.NumberOfRequests)
                {
                    table.Rows.Add(journal.Key, journal.Value[0]);
                }
            }
            return new MostFilledJournalsReport { ResultsTable = table };
        }
    }
}
