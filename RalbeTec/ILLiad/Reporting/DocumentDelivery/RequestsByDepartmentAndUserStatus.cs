using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    public class RequestsByDepartmentAndUserStatusRequest : DocumentDeliveryRequest
    {
    }

    /// <summary>
    /// Document delivery requests received in the range, per customer Department and Status.
    /// ResultsTable: Department (string), then one int column per customer Status found, in
    /// order, then Total (int); departments in order. A missing department or status (or
    /// customer) counts as "(none)".
    /// </summary>
    public class RequestsByDepartmentAndUserStatusReport
    {
        public DataTable ResultsTable { get; internal set; }
    }

    public static partial class DocumentDeliveryReports
    {
        public static RequestsByDepartmentAndUserStatusReport GenerateRequestsByDepartmentAndUserStatusReport(RequestsByDepartmentAndUserStatusRequest request)
        {
            DataTable rows = Query("SELECT u.Department, u.Status FROM Transactions t LEFT JOIN Users u ON u.Username = t.Username", "t.CreationDate", request.BeginDate, request.EndDate, request.Sites).Fill();
            SortedSet<string> departments = new SortedSet<string>();
            SortedSet<string> statuses = new SortedSet<string>();
            foreach (DataRow row in rows.Rows)
            {
                departments.Add(Label(row[0]));
                statuses.Add(Label(row[1]));
            }
            DataTable table = Table("Department", typeof(string), statuses.Concat(new[] { "Total" }).ToArray());
            Dictionary<string, DataRow> lines = new Dictionary<string, DataRow>();
            foreach (string department in departments)
            {
                lines[department] = table.Rows.Add(department);
            }
            foreach (DataRow row in rows.Rows)
            {
                DataRow line = lines[Label(row[0])];
                string status = Label(row[1]);
                line[status] = (int)line[status] + 1;
                line["Total"] = (int)line["Total"] + 1;
            }
            return new RequestsByDepartmentAndUserStatusReport { ResultsTable = table };
        }
    }
}
