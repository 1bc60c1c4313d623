using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Issue 8: the Borrowing report pages over HTTP, on Data/20-borrowing.sql (March 2021).
    /// </summary>
    [Collection("WebApp")]
    public class BorrowingPagesTests
    {
        private const string March = "Begin Date=2021-03-01,End Date=2021-04-01";
        private readonly WebAppFixture app;

        public BorrowingPagesTests(WebAppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Logs in, opens the page and posts Generate with the fields, "label=value,…": a label
        /// names the input after it (a parameter row's label, a WorldCat type) or every check box
        /// it labels ("All", a site, a group), which it unchecks when given no "=value". Returns
        /// the page as text: cells joined by ";", rows ended by "|", charts as "[chart]".
        /// </summary>
        internal static string Generate(WebClientSession web, string page, string fields)
        {
            web.LogIn();
            string html = web.Get(page);
            web.Post("Generate Report", fields.Split(',').Select(f => f.Split('=')).SelectMany(f => Regex.Matches(html,
                ">" + f[0] + "</(?:b|span)>.*?name=\"([^\"]+)\"|name=\"([^\"]+)\"[^>]*/><label[^>]*>" + f[0] + "<", RegexOptions.Singleline)
                .Cast<Match>().SelectMany(m => new[] { m.Groups[1].Value + m.Groups[2].Value, f.ElementAtOrDefault(1) })).ToArray());
            string text = Regex.Replace(Regex.Replace(web.Html, "<img[^>]+base64,[^\"]+[^>]*>", "[chart]"), @"</t[dh]>\s*(?=<t[dh])", ";");
            return WebUtility.HtmlDecode(Regex.Replace(text.Replace("</tr>", "|"), @"<[^>]*>|\s*\n\s*", ""));
        }

        [Theory]
        [InlineData("DeliveryTimeDistribution", "Month=March,Year=2021", "[chart]", "|Month;March|Year;2021|Sites;All|Groups;All|")]
        [InlineData("JournalsReceivedReport", March + ",Number of Requests=1", "Title;Number of Requests|Cell;2|Nature;1|", "|Number of Requests;1|")]
        [InlineData("MostRequestedJournals", March + ",Group By=ISxN,Number of Requests=1", "ISxN;Title;Number of Requests|1111;Cell;3|2222;Nature;1|", "|Group By;ISxN|")]
        [InlineData("MostRequestedLoans", March + ",Number of Requests=1", "Title;Author;Number of Requests|Dune;Herbert;2|Emma;Austen;1|")]
        [InlineData("RequestReceivedByDay", "Begin Date=2021-03-01,End Date=2021-03-13", "[chart]", "Date;Article;Loan;Total|", "|Total;2;1;3|")]
        [InlineData("RequestsByDepartment", March, "Department;Article;Loan;Total|Biology;2;1;3|History;2;2;4|Total;4;3;7|", "|Sites;All|")]
        [InlineData("RequestsByDepartmentAndUserStatus", March, "Department;Faculty;Graduate;Undergraduate;Total|Biology;2;1;0;3|History;2;0;2;4|Total;4;1;2;7|")]
        [InlineData("RequestsFinished", March + ",Group Results By=Lender", "Lender;Number|LIBA;2|LIBC;1|LIBD;1|;Total: 4|", "|Group Results By;Lender|")]
        [InlineData("RequestsSentByDay", "Begin Date=2021-03-01,End Date=2021-03-04,Include Duplicate Transactions=No", "[chart]", "Date;Article;Loan;Total|3/1/2021 12:00:00 AM;2;0;2|3/2/2021 12:00:00 AM;1;1;2|3/3/2021 12:00:00 AM;0;0;0|Total;3;1;4|", "|Include Duplicate Transactions;No|")]
        [InlineData("RequestsSentByHour", "Begin Date=2021-03-01,End Date=2021-03-04", "[chart]", "|9;0;1;0;0;0;0;0;1|", "|Total;0;2;3;0;0;0;0;5|")]
        [InlineData("WhoWeBorrowFrom", March + ",Number of Requests=1,Request Type=Loan", "Lender;Library Name;Requests Filled|LIBD;Delta Medical Library;1|;;Total: 1|", "|Request Type;Loan|")]
        [InlineData("WorldCatInformation", March + ",Publisher=%Press", "Transaction Number;Request Type;Title;Publisher|2001;Article;Cell;Cell Press|")]
        public void PageShowsItsReport(string page, string fields, params string[] expected)
        {
            using (WebClientSession web = new WebClientSession(app.Url))
            {
                string text = Generate(web, "Borrowing/" + page + ".aspx", fields);
                Assert.All(expected, e => Assert.Contains(e, text));
            }
        }

        /// <summary>
        /// A chosen site or group narrows the rows, and the dates generated with come back on the
        /// next page of the session and are used there.
        /// </summary>
        [Fact]
        public void ChosenSitesGroupsAndDatesAreUsed()
        {
            using (WebClientSession web = new WebClientSession(app.Url))
            {
                string text = Generate(web, "Borrowing/RequestsByDepartment.aspx", March + ",All,EAST=on");
                Assert.Contains("|Sites;EAST|", text);
                Assert.Contains("Department;Article;Loan;Total|History;2;2;4|Total;2;2;4|", text);
                Assert.Contains("value=\"2021-03-01\"", web.Get("Borrowing/WhoWeBorrowFrom.aspx"));
                text = Generate(web, "Borrowing/WhoWeBorrowFrom.aspx", "Number of Requests=1,All,State Consortium=on");
                Assert.Contains("|Begin Date;3/1/2021|End Date;4/1/2021|", text);
                Assert.Contains("|Groups;State Consortium|", text);
                Assert.Contains("Lender;Library Name;Requests Filled|LIBC;Gamma State Library;1|;;Total: 1|", text);
            }
        }
    }
}
