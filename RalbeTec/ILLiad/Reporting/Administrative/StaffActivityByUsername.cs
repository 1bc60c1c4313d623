using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;

namespace RalbeTec.ILLiad.Reporting.Administrative
{
    /// <summary>
    /// Parameters of the staff activity by username report.
    /// </summary>
    public class StaffActivityByUsernameRequest
    {
        /// <summary>The process types the report can be run for (Transactions.ProcessType).</summary>
        public enum RequestProcessType
        {
            Borrowing,
            Lending,
            DocumentDelivery
        }

        /// <summary>First change date included.</summary>
        public DateTime BeginDate { get; set; }

        /// <summary>Changes made on or after this are left out.</summary>
        public DateTime EndDate { get; set; }

        /// <summary>Sites (NVTGC) of the requests; empty means all.</summary>
        public StringCollection Sites { get; set; }

        public RequestProcessType ProcessType { get; set; }
    }

    /// <summary>
    /// How many status changes (Tracking entries) each staff member (a Staff username) made in the
    /// range on requests of the process type. ResultsTable: one row per status changed to, by
    /// name, in column "Status", then one int column per staff username that made any change, by
    /// name, holding the number of changes to that status.
    /// </summary>
    public class StaffActivityByUsernameReport
    {
        internal StaffActivityByUsernameReport(StaffActivityByUsernameRequest request)
        {
            List<DataRow> changes = new ReportQuery("SELECT k.ChangedTo, k.ChangedBy FROM Tracking k JOIN Transactions t ON t.TransactionNumber = k.TransactionNumber JOIN Staff s ON s.Username = k.ChangedBy")
                .Where("t.ProcessType = {0}", request.ProcessType.ToString())
                .Between("k.DateTime", request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites)
                .Fill().Rows.Cast<DataRow>().ToList();

            ResultsTable = new DataTable();
            ResultsTable.Columns.Add("Status", typeof(string));
            foreach (string staff in changes.Select(c => (string)c["ChangedBy"]).Distinct().OrderBy(s => s))
            {
                ResultsTable.Columns.Add(staff, typeof(int));
            }
            foreach (IGrouping<string, DataRow> status in changes.GroupBy(c => (string)c["ChangedTo"]).OrderBy(g => g.Key))
            {
                DataRow row = ResultsTable.Rows.Add(status.Key);
                for (int i = 1; i < ResultsTable.Columns.Count; i++)
                {
                    row[i] = status.Count(c => c["ChangedBy"].Equals(ResultsTable.Columns[i].ColumnName));
                }
            }
        }

        public DataTable ResultsTable { get; private set; }
    }
}
