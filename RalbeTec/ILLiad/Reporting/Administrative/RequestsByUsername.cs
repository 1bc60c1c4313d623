using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using RalbeTec.ILLiad.Entities;

namespace RalbeTec.ILLiad.Reporting.Administrative
{
    /// <summary>
    /// Parameters of the requests by username report.
    /// </summary>
    public class RequestsByUsernameRequest
    {
        /// <summary>The process types the report can be run for (Transactions.ProcessType).</summary>
        public enum ReportProcessType
        {
            Borrowing,
            DocumentDelivery
        }

        /// <summary>First creation date included.</summary>
        public DateTime BeginDate { get; set; }

        /// <summary>Requests created on or after this are left out.</summary>
        public DateTime EndDate { get; set; }

        /// <summary>Sites (NVTGC) of the requests; empty means all.</summary>
        public StringCollection Sites { get; set; }

        public ReportProcessType ProcessType { get; set; }
    }

    /// <summary>
    /// For each customer, the requests of the process type created (received) in the range, by
    /// username. ResultsTable columns: "Username", "Status", "Department" (the customer's),
    /// "Article Requests Received", "Loan Requests Received", "Total Requests Received" (int).
    /// </summary>
    public class RequestsByUsernameReport
    {
        private const string Articles = "Article Requests Received";
        private const string Loans = "Loan Requests Received";
        private const string Total = "Total Requests Received";

        internal RequestsByUsernameReport(RequestsByUsernameRequest request)
        {
            DataTable rows = new ReportQuery("SELECT t.Username, u.Status, u.Department, t.RequestType FROM Transactions t LEFT JOIN Users u ON u.Username = t.Username")
                .Where("t.ProcessType = {0}", request.ProcessType.ToString())
                .Between("t.CreationDate", request.BeginDate, request.EndDate)
                .Sites("t.NVTGC", request.Sites)
                .Then("ORDER BY t.Username")
                .Fill();

            ResultsTable = new DataTable();
            ResultsTable.Columns.Add("Username", typeof(string));
            ResultsTable.Columns.Add("Status", typeof(string));
            ResultsTable.Columns.Add("Department", typeof(string));
            ResultsTable.Columns.Add(Articles, typeof(int)).DefaultValue = 0;
            ResultsTable.Columns.Add(Loans, typeof(int)).DefaultValue = 0;
            ResultsTable.Columns.Add(Total, typeof(int)).DefaultValue = 0;

            Dictionary<string, DataRow> users = new Dictionary<string, DataRow>();
            foreach (DataRow row in rows.Rows)
            {
                DataRow user;
                if (!users.TryGetValue(row["Username"].ToString(), out user))
                {
                    user = users[row["Username"].ToString()] = ResultsTable.Rows.Add(row["Username"], row["Status"], row["Department"]);
                }
                string column = RequestTypes.Article.Equals(row["RequestType"]) ? Articles : Loans;
                user[column] = (int)user[column] + 1;
                user[Total] = (int)user[Total] + 1;
            }
        }

        public DataTable ResultsTable { get; private set; }
    }
}
