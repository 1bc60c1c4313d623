/*
 * Opens each administrative report page in a logged-in HTTP session and checks that the flattened
 * page text contains the expected fragments. Each case names a page under Administrative/, its
 * input fields as comma-separated "label=value" pairs, and the fragments to look for. The shared
 * Generate helper in BorrowingPagesTests fills in and posts the form, then returns the page with
 * cells joined by ";" and rows ended by "|".
 */
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Issue 8: the Administrative report pages over HTTP, on Data/10-administrative.sql (2020,
    /// a month per report).
    /// </summary>
    [Collection("WebApp")]
    public class AdministrativePagesTests
    {
        /// <summary>
        /// Injected by xUnit from the WebApp collection; only its Url is read, once per case.
        /// </summary>
        private readonly WebAppFixture app;

        public AdministrativePagesTests(WebAppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Fragments are matched as substrings, so one fragment may span the end of one row and the
        /// start of the next. "|Groups;All|" matches the summary row that appears when no group was
        /// chosen.
        /// </summary>
        [Theory]
        [InlineData("BorrowingInvoicesReceived", "Begin Date=2020-01-01,End Date=2020-02-01", "Invoice Number;Transaction Number;Invoice Date;Item Amount;Other Fees|Lending Library: LIBA (Total Item Amount: $10.50, Total Other Fees: $2.00, Count: 1)|1001;1001;", "|;;;$37.50;$3.50|", "|Groups;All|")]
        [InlineData("Copyright", "Begin Date=2020-02-01,End Date=2020-03-01", "|1101;Journal A;;;$5.00|;;;;$5.00|Lending Library: LIBB (Count: 1)|1102;Journal B;;C-1;$3.25|;;;;$3.25|;;;;$8.25|", "|1105;Journal E;;;$1.50|;;;;$1.50|;;;;$5.50|", "|1103;Journal C;;C-2;$0.00|;;;;$0.00|;;;;$3.25|")]
        [InlineData("CustomersCleared", "Begin Date=2020-03-01,End Date=2020-04-01", "|Cleared: B (Count: 1)|adm3;;;Staff;Library;MAIN;", "|Cleared: No (Count: 1)|adm2;;;Graduate;History;EAST;", "|Cleared: Yes (Count: 1)|adm1;")]
        [InlineData("LendingLibrary", "Begin Date=2020-04-01,End Date=2020-05-01,Library Symbol=LIBA", "|Transaction Status: Request Finished (Count: 2)|1301;", ";Article;LIBB;LIBA, LIBB|1303;", "|Library Symbol;LIBA|")]
        [InlineData("OutstandingRequests", "Number of Days at Request Sent=30", "|Lending Library: LIBA (Count: 1)|1701;Article;Journal Q;", "|1702;Loan;Book R;", "|Number of Days at Request Sent;30|")]
        [InlineData("RequestsByUsername", "Begin Date=2020-05-01,End Date=2020-06-01", "|Status: Faculty (Count: 1)|adm1;Biology;2;1;3|;;2;1;3|Status: Graduate (Count: 1)|adm2;History;0;1;1|;;0;1;1|;;2;2;4|", "|Process Type;Borrowing|")]
        [InlineData("StaffActivityByUsername", "Begin Date=2020-06-01,End Date=2020-07-01", "Status;clerk;reporter|Request Finished;1;0|Request Sent;1;2|Total;2;2|")]
        public void PageShowsItsReport(string page, string fields, params string[] expected)
        {
            // Each case gets a fresh session, which is disposed after its assertions.
            using (WebClientSession web = new WebClientSession(app.Url))
            {
                string text = BorrowingPagesTests.Generate(web, "Administrative/" + page + ".aspx", fields);
                // Assert.All checks every fragment, so one run lists all the missing fragments
                // rather than only the first.
                Assert.All(expected, e => Assert.Contains(e, text));
            }
        }
    }
}
