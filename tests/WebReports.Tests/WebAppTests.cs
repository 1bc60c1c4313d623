/*
 * Tests drive the running web application over HTTP, using a shared fixture for its address and
 * source root and a cookie-keeping client session. A good log-in must land on Default.aspx with a
 * menu matching the pages found in the source tree. Three bad log-ins must stay on Login.aspx with
 * their message, and an anonymous request must be redirected to log in. Each test opens and
 * disposes its own session.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Issue 7: the running application's log-in, access rule and menu.
    /// </summary>
    [Collection("WebApp")]
    public class WebAppTests
    {
        private readonly WebAppFixture app;

        public WebAppTests(WebAppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Returns the session on whatever page the log-in post ends on, so refused log-ins come
        /// back too and the caller disposes it.
        /// </summary>
        private WebClientSession LogIn(string user, string password)
        {
            WebClientSession web = new WebClientSession(app.Url);
            web.LogIn(user, password);
            return web;
        }

        /// <summary>The landing page's menu links each area's Default.aspx and every report page.</summary>
        [Fact]
        public void LogInLandsOnDefaultWhoseMenuLinksEveryPage()
        {
            using (WebClientSession web = LogIn("reporter", "secret"))
            {
                Assert.Equal("/Default.aspx", web.Url.AbsolutePath);
                // The lazy match stops at the first closing div, and Singleline lets it span
                // lines; if nothing matches, the menu is empty.
                string menu = Regex.Match(web.Html, "id=\"ctl00_ASPxMenu1\">(.*?)</div>", RegexOptions.Singleline).Groups[1].Value;
                string src = Path.Combine(app.Root, "src");
                // The expected list comes from area folders that hold a Default.aspx.cs, trimming
                // the src prefix and ".cs", so src/Borrowing/Default.aspx.cs gives
                // /Borrowing/Default.aspx; both sides are sorted.
                Assert.Equal(
                    Directory.GetDirectories(src).Where(d => File.Exists(Path.Combine(d, "Default.aspx.cs")))
                        .SelectMany(d => Directory.GetFiles(d, "*.aspx.cs")).Select(f => f.Substring(src.Length, f.Length - src.Length - 3)).OrderBy(u => u),
                    Regex.Matches(menu, "href=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(u => u));
            }
        }

        [Theory]
        [InlineData("reporter", "wrong", "Incorrect password. Please try again.")]
        [InlineData("clerk", "secret", "Incorrect user permissions. Please try again.")]
        [InlineData("nobody", "secret", "Invalid username. Please try again.")]
        public void LogInIsRefused(string user, string password, string failure)
        {
            using (WebClientSession web = LogIn(user, password))
            {
                // A refusal is a success status, so Send does not throw.
                Assert.Equal("/Login.aspx", web.Url.AbsolutePath);
                Assert.Contains(failure, web.Html);
            }
        }

        [Fact]
        public void PagesSendAnonymousUsersToLogIn()
        {
            using (WebClientSession web = new WebClientSession(app.Url))
            {
                web.Get("Borrowing/Default.aspx");
                Assert.Equal("/Login.aspx", web.Url.AbsolutePath);
                // The ReturnUrl check is literal, so it depends on the lowercase escapes.
                Assert.Contains("ReturnUrl=%2fBorrowing%2fDefault.aspx", web.Url.Query);
            }
        }
    }
}
