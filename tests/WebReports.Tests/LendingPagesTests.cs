/*
 * Drives the lending pages over HTTP and supplies the shared Generate helper that the document
 * delivery page tests also use. Generate logs in with a fresh session, finds each posted input's
 * name by matching its label text in the page HTML, and posts Generate Report. It then checks for
 * a chart image and the echoed date summary, and flattens every table row on the page into one
 * string. Each test posts a few parameter pairs and checks that the flattened rows contain the
 * expected summary and grid, with dates and amounts written in the US culture through Us and C.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Issue 9: the Lending pages over HTTP on Data/30-lending.sql, 2022-03-01 to 2022-03-04; the
    /// expected rows are LendingReportsTests' tables as the grids show them.
    /// </summary>
    [Collection("WebApp")]
    public class LendingPagesTests
    {
        /// <summary>The culture web.config sets, in which the pages show dates and amounts.</summary>
        internal static readonly CultureInfo Us = CultureInfo.GetCultureInfo("en-US");

        private readonly WebAppFixture app;

        public LendingPagesTests(WebAppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Logs in, opens the page and posts Generate for the three days from begin with the given
        /// parameters: pairs of a label and the value to post (null unchecks), the label naming the
        /// input after it (a row's label) or the check box before it (a site or group); a label met
        /// again names its next match (the second "All" is the groups'). Checks the date summary and
        /// whether a chart is drawn; returns the page's table rows ("cell,cell;row").
        /// </summary>
        internal static string Generate(WebAppFixture app, string page, DateTime begin, bool chart, params string[] fields)
        {
            // The session is disposed when the helper returns, so only the flattened rows leave
            // it.
            using (WebClientSession web = new WebClientSession(app.Url))
            {
                web.LogIn();
                string html = web.Get(page);
                // The dates are typed as yyyy-MM-dd, with the end three days after the begin, and
                // are placed first as ordinary label, value pairs.
                string[] labels = new[] { "Begin Date", begin.ToString("yyyy-MM-dd"), "End Date", begin.AddDays(3).ToString("yyyy-MM-dd") }.Concat(fields).ToArray();
                // labels keeps the label texts for matching, while fields receives the resolved
                // input names at even indexes; the values at odd indexes are posted as given.
                fields = (string[])labels.Clone();
                for (int i = 0; i < fields.Length; i += 2)
                {
                    string label = Regex.Escape(labels[i]);
                    // The first alternative finds an input directly followed by a label with this
                    // text (a check box), with the name in group 1. The second finds a bold label
                    // and the nearest name after it, in group 2. The index counts earlier labels
                    // with the same text, so a repeated label takes a later match, and a label
                    // with too few matches throws.
                    Match input = Regex.Matches(html, "name=\"([^\"]+)\"[^>]*/><label[^>]*>" + label + "<|<b>" + label + "</b>.*?name=\"([^\"]+)\"", RegexOptions.Singleline)
                        [labels.Where((f, j) => j < i && j % 2 == 0 && f == labels[i]).Count()];
                    // Whichever alternative matched supplies the name.
                    fields[i] = input.Groups[1].Success ? input.Groups[1].Value : input.Groups[2].Value;
                }
                html = web.Post("Generate Report", fields);
                // A chart counts as drawn when any base64 PNG image appears in the response.
                Assert.Equal(chart, html.Contains("src=\"data:image/png;base64,"));
                // Takes every table row on the page, including the parameter summary rows before
                // the grid; cells have inner tags stripped, entities decoded and whitespace
                // trimmed, then are joined with ',' and rows with ';'.
                string rows = string.Join(";", Regex.Matches(html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().Select(r => string.Join(",",
                    Regex.Matches(r.Value, "<t[dh][^>]*>(.*?)</t[dh]>", RegexOptions.Singleline).Cast<Match>().Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]+>", "")).Trim()))));
                // ToString("d", Us) gives the US short date form the summary shows.
                Assert.Contains("Begin Date," + begin.ToString("d", Us) + ";End Date," + begin.AddDays(3).ToString("d", Us), rows);
                return rows;
            }
        }

        private string Generate(string page, bool chart, params string[] fields)
        {
            return Generate(app, "Lending/" + page, new DateTime(2022, 3, 1), chart, fields);
        }

        /// <summary>
        /// Formats an amount as US currency, the way the cost column and its totals show it.
        /// </summary>
        private static string C(decimal cost)
        {
            return cost.ToString("C", Us);
        }

        [Fact]
        public void IFMChargesShowsCostsAsCurrencyGroupedByLibraryWithTotals()
        {
            // Each library has a header with its total and count, its rows and a subtotal row with
            // two empty cells; the final row is the grand total, 40 plus 3 giving 43.
            Assert.Contains(string.Format(Us, "Transaction Number,Request Type,IFM Cost;Library: LIBA (Total: {0}, Count: 3);3001,Article,{1};3002,Article,{2};3006,Loan,{3};,,{0};" +
                "Library: LIBD (Total: {4}, Count: 1);3008,Article,{4};,,{4};,,{5}", C(40), C(12.5m), C(7.5m), C(20), C(3), C(43)), Generate("IFMCharges.aspx", false));
        }

        [Fact]
        public void MostLoanedJournalsShowsJournalsCountedByTheChosenField()
        {
            // Group By chooses the field journals are counted by, here Title.
            string page = Generate("MostLoanedJournals.aspx", false, "Group By", "Title", "Number of Requests", "1");
            Assert.Contains("Group By,Title;Number of Requests,1;Sites,All;Groups,All;OCLC/System Number,ISxN,Title,Number of Requests;100,0028-0836,Nature,3;200,0036-8075,Science,1", page);
        }

        [Fact]
        public void MostLoanedMonographsShowsMonographsWithTheLeastNumberOfLoans()
        {
            Assert.Contains("Number of Requests;400,0441013597,Dune,2", Generate("MostLoanedMonographs.aspx", false, "Number of Requests", "2"));
        }

        [Fact]
        public void MostUnfilledJournalsShowsUnfilledArticlesGroupedByTitleWithTotals()
        {
            // Grouped by title, each group's header carries its total, and a grand total row
            // closes the grid.
            Assert.Contains("OCLC/System Number,ISxN,Number of Requests;Title: Cell (Total: 1, Count: 1);300,0092-8674,1;Title: Science (Total: 2, Count: 1);200,0036-8075,2;,,Total: 3",
                Generate("MostUnfilledJournals.aspx", false, "Number of Requests", "1"));
        }

        [Fact]
        public void RequestsReceivedByDayShowsTheGroupsRequestsPerDayWithChartAndTotals()
        {
            // The first All (sites) stays checked, the second All (groups) is unchecked, and Local
            // Libraries is checked.
            string page = Generate("RequestReceivedByDay.aspx", true, "All", "on", "All", null, "Local Libraries", "on");
            Assert.Contains(string.Format(Us, "Sites,All;Groups,Local Libraries;Date,Articles,Loans,Total;{0},2,0,2;{1},1,0,1;{2},0,1,1;Total,3,1,4",
                new DateTime(2022, 3, 1), new DateTime(2022, 3, 2), new DateTime(2022, 3, 3)), page);
        }

        [Fact]
        public void RequestsFilledByDayShowsTheSitesShipmentsPerDayWithChartAndTotals()
        {
            string page = Generate("RequestsFilledByDay.aspx", true, "All", null, "MAIN", "on");
            // The first day shows zeros, so a day without shipments still gets a row.
            Assert.Contains(string.Format(Us, "Sites,MAIN;Groups,All;Date,Articles,Loans,Total;{0},0,0,0;{1},2,0,2;{2},1,1,2;Total,3,1,4",
                new DateTime(2022, 3, 1), new DateTime(2022, 3, 2), new DateTime(2022, 3, 3)), page);
        }

        [Fact]
        public void RequestsFromLendingWebShowsLendingWebRequestsGroupedByLibrary()
        {
            // Creation dates appear with their time, formatted in the US culture by string.Format.
            Assert.Contains(string.Format(Us, "Transaction Number,Request Type,Title,Status,Creation Date;Library: LIBD (Count: 1);3007,Loan,Dune,Shipped,{0};Library: LIBE (Count: 1);3005,Article,Cell,Conditionalized,{1}",
                new DateTime(2022, 3, 1, 11, 0, 0), new DateTime(2022, 3, 3, 9, 0, 0)), Generate("RequestsFromLendingWeb.aspx", false));
        }

        [Fact]
        public void RequestsReceivedBySystemIDShowsRequestsPerSystemWithChartAndTotals()
        {
            // Requests with no system ID are listed as None.
            Assert.Contains("System ID,Articles,Loans,Total;None,1,0,1;DOCLINE,1,0,1;LendingWeb,1,1,2;OCLC,4,1,5;Total,7,2,9",
                Generate("RequestsReceivedBySystemID.aspx", true));
        }

        [Fact]
        public void WhoWeLendToShowsFilledRequestsOfTheTypeGroupedByLibraryWithTotal()
        {
            // Only Article requests count, and a library needs at least one filled request to be
            // listed.
            string page = Generate("WhoWeLendTo.aspx", false, "Request Type", "Article", "Number of Requests", "1");
            Assert.Contains("Request Type,Article;Number of Requests,1;Sites,All;Groups,All;Library Name,Requests Filled;Library: LIBA (Total: 2, Count: 1);Alpha University Library,2;" +
                "Library: LIBC (Total: 1, Count: 1);Gamma State Library,1;Library: LIBD (Total: 1, Count: 1);Delta Medical Library,1;,Total: 4", page);
        }
    }
}
