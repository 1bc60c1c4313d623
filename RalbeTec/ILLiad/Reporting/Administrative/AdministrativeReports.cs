/*
 * Each method passes its request to the matching report's internal constructor, which runs that
 * report's queries at once, so the returned report already holds filled tables and code outside
 * this assembly gets reports only through these methods.
 */
namespace RalbeTec.ILLiad.Reporting.Administrative
{
    /// <summary>
    /// Generators of the administrative reports. Dates are begin-inclusive and end-exclusive; an
    /// empty Sites or Groups means no filter.
    /// </summary>
    public static class AdministrativeReports
    {
        public static BorrowingInvoicesReceivedReport GenerateBorrowingInvoicesReceivedReport(BorrowingInvoicesReceivedRequest request)
        {
            return new BorrowingInvoicesReceivedReport(request);
        }

        public static CopyrightReport GenerateCopyrightReport(CopyrightRequest request)
        {
            return new CopyrightReport(request);
        }

        public static CustomersClearedReport GenerateCustomersClearedReport(CustomersClearedRequest request)
        {
            return new CustomersClearedReport(request);
        }

        public static LendingLibraryReport GenerateLendingLibraryReport(LendingLibraryRequest request)
        {
            return new LendingLibraryReport(request);
        }

        /// <summary>
        /// Takes no dates: each request's age is measured against DateTime.Now, so the same data
        /// can give different rows on different days.
        /// </summary>
        public static OutstandingRequestsReport GenerateOutstandingRequestsReport(OutstandingRequestsRequest request)
        {
            return new OutstandingRequestsReport(request);
        }

        /// <summary>
        /// The ProcessType enum is sent as its member name, so those names must match
        /// Transactions.ProcessType values.
        /// </summary>
        public static RequestsByUsernameReport GenerateRequestsByUsernameReport(RequestsByUsernameRequest request)
        {
            return new RequestsByUsernameReport(request);
        }

        /// <summary>
        /// The result's columns are the staff usernames found in the range, so they change from run
        /// to run.
        /// </summary>
        public static StaffActivityByUsernameReport GenerateStaffActivityByUsernameReport(StaffActivityByUsernameRequest request)
        {
            return new StaffActivityByUsernameReport(request);
        }
    }
}
