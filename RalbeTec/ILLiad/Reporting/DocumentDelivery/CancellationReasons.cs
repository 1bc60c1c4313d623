using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    public class CancellationReasonsRequest : DocumentDeliveryRequest
    {
    }

    /// <summary>
    /// Document delivery requests cancelled (by staff or customer) in the range, per
    /// ReasonForCancellation. ResultsTable: Reason (string, "(none)" when not given), Articles,
    /// Loans, Total (int); most cancellations first, then by reason.
    /// </summary>
    public class CancellationReasonsReport
    {
        public DataTable ResultsTable { get; internal set; }
    }

    public static partial class DocumentDeliveryReports
    {
        public static CancellationReasonsReport GenerateCancellationReasonsReport(CancellationReasonsRequest request)
        {
            DataTable rows = Query("SELECT t.RequestType, t.ReasonForCancellation FROM Transactions t", "t.TransactionDate", request.BeginDate, request.EndDate, request.Sites)
                .Where("t.TransactionStatus LIKE {0}", "Cancelled%").Fill();
            DataTable table = Table("Reason", typeof(string), "Articles", "Loans", "Total");
            foreach (KeyValuePair<string, int[]> reason in CountByType(rows, Label).OrderByDescending(c => c.Value[0] + c.Value[1]))
            {
                table.Rows.Add(reason.Key, reason.Value[0], reason.Value[1], reason.Value[0] + reason.Value[1]);
            }
            return new CancellationReasonsReport { ResultsTable = table };
        }
    }
}
