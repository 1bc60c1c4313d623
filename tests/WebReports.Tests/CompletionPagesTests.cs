/*
 * Drives the completion report pages through a logged-in HTTP session and checks the rendered
 * grids, total labels, echoed parameters and inline chart images against the seeded completion
 * data. Generate opens a page and resolves any "=X" placeholder to the name of the select that
 * offers option X. It then posts Generate Report with the fixed date range placed before the
 * caller's fields. Grid and Charts scrape the HTML that comes back. Each test owns its session and
 * disposes it, and the registered users test posts again on the same session to check that charts
 * and grid survive a postback.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Issue 11: the fill rate, finished/cancelled and registered users pages on
    /// Data/60-completion.sql, range 2025-05-01 to 2025-05-04.
    /// </summary>
    [Collection("WebApp")]
    public class CompletionPagesTests
    {
        /// <summary>
        /// Prefix of the posted names of the parameter control's inputs; dateEditBegin and
        /// dateEditEnd appended to it give the date field names.
        /// </summary>
        private const string Parameters = "ctl00$BodyPlaceholder$parametersControl$";
        private readonly WebAppFixture app;

        public CompletionPagesTests(WebAppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Logs in, opens the page and generates it for the range with the given name, value pairs
        /// (a name of the form "=X" becomes the select offering option X).
        /// </summary>
        private WebClientSession Generate(string page, params string[] fields)
        {
            WebClientSession web = new WebClientSession(app.Url);
            web.LogIn();
            string html = web.Get(page);
            // Fields come as name, value pairs, so only even indexes are names; placeholders are
            // replaced in the caller's own array before posting.
            for (int i = 0; i < fields.Length; i += 2)
            {
                if (fields[i].StartsWith("="))
                {
                    // Starting at a select's name, the pattern runs forward without crossing a
                    // </select> until it reaches an option whose value is X, so group 1 is the
                    // name of the select that offers X; "=Physics" becomes the department select's
                    // name. If no select offers X, the name becomes an empty string.
                    fields[i] = Regex.Match(html, "<select name=\"([^\"]+)\"(?:(?!</select>).)*value=\"" + fields[i].Substring(1) + "\"", RegexOptions.Singleline).Groups[1].Value;
                }
            }
            // The date range goes first, then the caller's pairs; the session keeps the response,
            // which the tests read through Html.
            web.Post("Generate Report", new[] { Parameters + "dateEditBegin", "2025-05-01", Parameters + "dateEditEnd", "2025-05-04" }.Concat(fields).ToArray());
            return web;
        }

        /// <summary>The grid's rows (header and footer included) as "a,b|c,d".</summary>
        private static string Grid(string html, string id)
        {
            // Takes the inner HTML of the table whose id is the control prefix plus id; a missing
            // table yields an empty string and so an empty result.
            string table = Regex.Match(html, "<table id=\"ctl00_BodyPlaceholder_" + id + "\">(.*?)</table>", RegexOptions.Singleline).Groups[1].Value;
            // Rows are joined with '|' and cells with ','. Cell text is HTML-decoded, but inner
            // tags are kept, so this only suits cells holding plain text, giving for example
            // "Request Type,Filled,...|Article,1,2,3,33.3".
            return string.Join("|", Regex.Matches(table, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().Select(r =>
                string.Join(",", Regex.Matches(r.Groups[1].Value, "<t[dh][^>]*>(.*?)</t[dh]>").Cast<Match>().Select(c => WebUtility.HtmlDecode(c.Groups[1].Value)))));
        }

        /// <summary>
        /// Counts images embedded as base64 PNG data URIs, which is the form in which the pages
        /// draw their charts.
        /// </summary>
        private static int Charts(string html) => Regex.Matches(html, "<img [^>]*src=\"data:image/png;base64,").Count;

        [Theory]
        [InlineData("Borrowing", "Article,1,2,3,33.3|Loan,2,0,2,100|Total,3,2,5,60")]
        [InlineData("DocumentDelivery", "Article,1,1,2,50|Loan,1,1,2,50|Total,2,2,4,50")]
        [InlineData("Lending", "Article,1,1,2,50|Loan,1,1,2,50|Total,2,2,4,50")]
        public void FillRatePageShowsFillRatesAndTwoPies(string area, string rows)
        {
            // The fill rate is filled over total, rounded to one decimal: Borrowing's Article row
            // has 1 of 3, giving 33.3, and its total has 3 of 5, giving 60.
            using (WebClientSession web = Generate(area + "/FillRateStatistics.aspx"))
            {
                Assert.Equal("Request Type,Filled,Not Filled,Total,Fill Rate|" + rows, Grid(web.Html, "ASPxGridViewResults"));
                Assert.Equal(2, Charts(web.Html));
                // The parameter summary echoes the begin date in US short form.
                Assert.Contains("<td class=\"field\">5/1/2025</td>", web.Html);
            }
        }

        [Theory]
        [InlineData("Borrowing/RequestsFinishedAndCancelled.aspx", "Lender", "Lender,Finished,Cancelled,Total|(none),0,1,1|LIBA,2,0,2|LIBC,0,1,1|LIBD,1,0,1|Total,3,2,5", "Total Finished: 3,Total Cancelled: 2,Total Requests: 5")]
        [InlineData("DocumentDelivery/RequestsFinishedAndCancelled.aspx", "User Status", "User Status,Finished,Cancelled,Total|Faculty,1,1,2|Graduate,0,1,1|Total,1,2,3", "Total Finished: 1,Total Cancelled: 2,Total Requests: 3")]
        [InlineData("Lending/RequestsFilledAndUnfilled.aspx", "Library", "Library,Filled,Unfilled,Total|LIBA,1,0,1|LIBB,0,1,1|LIBC,0,1,1|LIBD,1,0,1|Total,2,2,4", "Total Filled: 2,Total Unfilled: 2,Total Requests: 4")]
        public void FinishedPageCountsEndedRequestsByTheChosenField(string page, string by, string rows, string labels)
        {
            // The select that offers the option named by 'by' is posted with 'by' as its value, so
            // the chosen field drives the grouping.
            using (WebClientSession web = Generate(page, "=" + by, by))
            {
                Assert.Equal(rows, Grid(web.Html, "ASPxGridView1"));
                // Collects, in page order, the text of every element whose id ends in
                // ASPxLabelTotal plus a word; the three labels read finished (or filled),
                // cancelled (or unfilled) and total.
                Assert.Equal(labels, string.Join(",", Regex.Matches(web.Html, "ASPxLabelTotal\\w+\">([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value)));
                Assert.Equal(2, Charts(web.Html));
                // The summary echoes the chosen grouping field in its "Group Results By" row.
                Assert.Contains("<b>Group Results By</b></span></span></td><td class=\"field\">" + by + "</td>", web.Html);
            }
        }

        [Fact]
        public void RegisteredUsersPageCountsTheDepartmentsUsersWithAChartPerColumn()
        {
            // Two selects are resolved: the one offering Physics gets Physics and the one offering
            // No gets No.
            using (WebClientSession web = Generate("Borrowing/RegisteredUsersByDepartment.aspx", "=Physics", "Physics", "=No", "No"))
            {
                Assert.Equal("Department,(none),Graduate,Total|Physics,1,1,2|Total,1,1,2", Grid(web.Html, "ASPxGridView1"));
                Assert.Contains("1 of 2 users take articles by electronic delivery.", web.Html);
                // Three charts, matching the grid's (none), Graduate and Total columns.
                Assert.Equal(3, Charts(web.Html));
                // The charts come back on the next postback, here a chart option.
                web.Post("ctl00$BodyPlaceholder$ChartOptionsControl1$Pie3DCheckEditShowLabel", "ctl00$BodyPlaceholder$ChartOptionsControl1$Pie3DCheckEditShowLabel", null);
                // After the postback, both the chart count and the grid match the first response.
                Assert.Equal(3, Charts(web.Html));
                Assert.Equal("Department,(none),Graduate,Total|Physics,1,1,2|Total,1,1,2", Grid(web.Html, "ASPxGridView1"));
            }
        }
    }
}
