using System.Data;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    public class RequestsReceivedBySystemIDRequest : LendingRequest
    {
    }

    /// <summary>
    /// Lending requests received in the range per Transactions.SystemID (the system the request
    /// came through, e.g. OCLC, DOCLINE, LendingWeb; "None" when empty), ordered by it: "System ID"
    /// (string), then <see cref="ArticleLoanReport"/>'s counts and series.
    /// </summary>
    public class RequestsReceivedBySystemIDReport : ArticleLoanReport
    {
        internal RequestsReceivedBySystemIDReport(RequestsReceivedBySystemIDRequest request)
            : base(LendingReports.CountByType(Read(request), "System ID", new object[0]))
        {
        }

        private static DataTable Read(RequestsReceivedBySystemIDRequest request)
        {
            DataTable rows = LendingReports.Query("SELECT t.RequestType, t.SystemID FROM Transactions t", request).Then("ORDER BY t.SystemID").Fill();
            foreach (DataRow r in rows.Rows)
            {
                if (string.IsNullOrEmpty(r[1] as string))
                {
                    r[1] = "None";
                }
            }
            return rows;
        }
    }
}
