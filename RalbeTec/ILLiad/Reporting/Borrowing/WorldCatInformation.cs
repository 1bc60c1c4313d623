using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    public static partial class BorrowingReports
    {
        public static WorldCatInformationReport GenerateWorldCatInformationReport(WorldCatInformationRequest request)
        {
            List<KeyValuePair<string, string>> pairs = request.TypeParameters.ToList();
            StringBuilder select = new StringBuilder("SELECT t.TransactionNumber AS [Transaction Number], t.RequestType AS [Request Type], t.PhotoJournalTitle AS Title, t.LoanTitle");
            StringBuilder from = new StringBuilder(" FROM Transactions t");
            for (int i = 0; i < pairs.Count; i++)
            {
                select.Append(", w" + i + ".Value AS w" + i);
                from.Append(" JOIN WorldCatInformation w" + i + " ON w" + i + ".TransactionNumber = t.TransactionNumber");
            }
            ReportQuery query = Borrowing(select.Append(from).ToString())
                .Between("t.CreationDate", request.BeginDate, request.EndDate).Sites("t.NVTGC", request.Sites).Groups("t.LendingLibrary", request.Groups);
            for (int i = 0; i < pairs.Count; i++)
            {
                query.Where("w" + i + ".Type = {0} AND w" + i + ".Value LIKE {1}", pairs[i].Key, pairs[i].Value);
            }
            DataTable table = query.Then("ORDER BY t.TransactionNumber").Fill();
            foreach (DataRow row in table.Rows)
            {
                if (row["Title"] is System.DBNull)
                {
                    row["Title"] = row["LoanTitle"];
                }
            }
            table.Columns.Remove("LoanTitle");
            for (int i = 0; i < pairs.Count; i++)
            {
                table.Columns["w" + i].ColumnName = pairs[i].Key;
            }
            return new WorldCatInformationReport { ResultsTable = table };
        }
    }

    public class WorldCatInformationRequest : BorrowingRequest
    {
        /// <summary>
        /// Lender groups (GroupNumber); empty means all.
        /// </summary>
        public List<int> Groups { get; set; }

        /// <summary>
        /// WorldCatInformation Type → value matched with LIKE (% is a wildcard); a request must
        /// match every pair. Empty means no WorldCat condition.
        /// </summary>
        public Dictionary<string, string> TypeParameters { get; set; }
    }

    /// <summary>
    /// Requests created in range whose WorldCat details match the given values.
    /// </summary>
    public class WorldCatInformationReport
    {
        /// <summary>
        /// A row per request and matching details: "Transaction Number" (int), "Request Type",
        /// "Title" (journal title, or loan title for loans), then a column per Type asked, named
        /// after it, with the matched value.
        /// </summary>
        public DataTable ResultsTable { get; internal set; }
    }
}
