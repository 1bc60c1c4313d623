using System;
using System.Collections.Specialized;
using System.Data;

namespace RalbeTec.ILLiad.Reporting.Administrative
{
    /// <summary>
    /// Parameters of the customers cleared report.
    /// </summary>
    public class CustomersClearedRequest
    {
        /// <summary>First registration date included.</summary>
        public DateTime BeginDate { get; set; }

        /// <summary>Customers registered on or after this are left out.</summary>
        public DateTime EndDate { get; set; }

        /// <summary>Customers' sites (NVTGC); empty means all.</summary>
        public StringCollection Sites { get; set; }
    }

    /// <summary>
    /// The customers registered in the range with their clearance, by registration date.
    /// ResultsTable columns: "Username", "Last Name", "First Name", "Status", "Department", "Site",
    /// "Creation Date" (DateTime), "Cleared" (Users.Cleared: Yes, No, B = blocked, DIS = disavowed).
    /// </summary>
    public class CustomersClearedReport
    {
        internal CustomersClearedReport(CustomersClearedRequest request)
        {
            ResultsTable = new ReportQuery("SELECT u.Username, u.LastName AS [Last Name], u.FirstName AS [First Name], u.Status, u.Department, u.NVTGC AS Site, u.CreationDate AS [Creation Date], u.Cleared FROM Users u")
                .Between("u.CreationDate", request.BeginDate, request.EndDate)
                .Sites("u.NVTGC", request.Sites)
                .Then("ORDER BY u.CreationDate, u.Username")
                .Fill();
        }

        public DataTable ResultsTable { get; private set; }
    }
}
