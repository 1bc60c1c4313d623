using System;
using System.Data;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    public class IFMChargesRequest : LendingRequest
    {
    }

    /// <summary>
    /// IFM charges billed to requesting libraries: one row per filled lending request received in
    /// the range with an IFMCost above 0, by library then number. Columns: "Library" (requesting
    /// library symbol), "Transaction Number" (int), "Request Type", "IFM Cost" (the cost as a
    /// string in the current culture, which the page parses to show as currency). Grouping the grid
    /// by "Library" totals each library's charges.
    /// </summary>
    public class IFMChargesReport
    {
        internal IFMChargesReport(IFMChargesRequest request)
        {
            DataTable rows = LendingReports.Query("SELECT t.LendingLibrary, t.TransactionNumber, t.RequestType, t.IFMCost FROM Transactions t", request)
                .Where(LendingReports.StatusIn, LendingReports.Filled)
                .Where("t.IFMCost > {0}", 0.0)
                .Then("ORDER BY t.LendingLibrary, t.TransactionNumber")
                .Fill();
            ResultsTable = new DataTable();
            ResultsTable.Columns.Add("Library");
            ResultsTable.Columns.Add("Transaction Number", typeof(int));
            ResultsTable.Columns.Add("Request Type");
            ResultsTable.Columns.Add("IFM Cost");
            foreach (DataRow r in rows.Rows)
            {
                ResultsTable.Rows.Add(r[0], r[1], r[2], Convert.ToDouble(r[3]).ToString());
            }
        }

        public DataTable ResultsTable { get; }
    }
}
