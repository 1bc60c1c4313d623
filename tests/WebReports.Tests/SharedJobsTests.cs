using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.Util;
using Xunit;

namespace WebReports.Tests
{
    /// <summary>
    /// Issue 12: the jobs every report page shares (chart options, export to Excel, error log),
    /// over HTTP.
    /// </summary>
    [Collection("WebApp")]
    public class SharedJobsTests
    {
        private const string Body = "ctl00$BodyPlaceholder$";
        private readonly WebAppFixture app;

        public SharedJobsTests(WebAppFixture app)
        {
            this.app = app;
        }

        private WebClientSession LogIn()
        {
            WebClientSession web = new WebClientSession(app.Url);
            web.LogIn();
            return web;
        }

        /// <summary>Logs in and posts Generate on the page for the three days from begin.</summary>
        private WebClientSession Generate(string page, string begin)
        {
            WebClientSession web = LogIn();
            web.Get(page);
            web.Post("Generate Report", Body + "parametersControl$dateEditBegin", begin,
                Body + "parametersControl$dateEditEnd", DateTime.Parse(begin).AddDays(3).ToString("yyyy-MM-dd"));
            return web;
        }

        /// <summary>
        /// Posts a chart option ("name=value") or clicks a link ("name"), if any; returns the
        /// charts' PNG data the page shows.
        /// </summary>
        private static string Set(WebClientSession web, string option)
        {
            if (option != null)
            {
                string[] pair = option.Split('=');
                string name = Body + "ChartOptionsControl1$" + pair[0];
                web.Post(name, name, pair.ElementAtOrDefault(1));
            }
            return string.Join(",", Regex.Matches(web.Html, "data:image/png;base64,([^\"]+)").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        /// <summary>
        /// An option redraws the chart; on the other view (whose panel the switch shows) another
        /// option does; switching back shows the first view as the user had set it. A first round
        /// trip lets the views' diagram replace the page's own (with its axis range).
        /// </summary>
        [Theory]
        [InlineData("Borrowing/RequestsSentByDay.aspx", "2021-03-01", "LineSeriesDropDownMarkerKind=Square", "LinkButtonChangeToLine3D", "Line3DZoomDropDown=50", "LinkButtonChangeToLine")]
        [InlineData("Borrowing/RequestsSentByHour.aspx", "2021-03-01", "StackedAreaASPxCheckBoxShowLabels=on", "LinkButton1", "StackedArea3DPerspectiveDropDown=60", "LinkButtonChangeToStackedArea")]
        [InlineData("Borrowing/FillRateStatistics.aspx", "2025-05-01", "Pie3DDropDownLabelPosition=Inside", "ChangeToDoughnutLinkButton", "DoughnutChartHoleRadiusDropDownList=30", "ChangeToPie3DLinkButton")]
        public void ChartOptionsRedrawTheChartAndSwitchingBackRestoresTheView(string page, string begin, string option, string view, string viewOption, string back)
        {
            using (WebClientSession web = Generate(page, begin))
            {
                Set(web, view);
                string generated = Set(web, back), chosen = Set(web, option);
                Assert.NotEqual(generated, chosen);
                Assert.NotEqual(Set(web, view), Set(web, viewOption));
                Assert.Equal(chosen, Set(web, back));
            }
        }

        /// <summary>
        /// Each export button streams just an .xls whose sheets, named as the page registered
        /// them, hold the grid's rows and totals, the chart's PNG or the parameter summary.
        /// </summary>
        [Theory]
        [InlineData("ButtonExportAll", null, "Report Parameters,Chart,Results Table")]
        [InlineData("ButtonExportGrids", null, "Results Table")]
        [InlineData("ButtonExportCharts", null, "Chart")]
        [InlineData("ButtonSingle", "grid:Results Table", "Results Table")]
        [InlineData("ButtonSingle", "chart:Chart", "Chart")]
        public void ExportStreamsTheRegisteredGridsAndCharts(string button, string selected, string sheets)
        {
            using (WebClientSession web = Generate("Borrowing/RequestsSentByDay.aspx", "2021-03-01"))
            {
                string export = Body + "ExportManagerControl1$";
                web.Post(export + button, export + "DropDownListExportObjects", selected);
                Assert.DoesNotContain("</html>", web.Html);
                HSSFWorkbook book = new HSSFWorkbook(new MemoryStream(web.Body));
                // Excel finds each sheet by its BOUNDSHEET record's offset of the sheet's BOF record.
                byte[] stream = IOUtils.ToByteArray(new POIFSFileSystem(new MemoryStream(web.Body)).CreateDocumentInputStream("Workbook"));
                Assert.All(RecordFactory.CreateRecords(new MemoryStream(stream)).OfType<BoundSheetRecord>(),
                    sheet => Assert.Equal(BOFRecord.sid, BitConverter.ToInt16(stream, sheet.PositionOfBof)));
                Assert.Equal(sheets, string.Join(",", Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName)));
                foreach (ISheet sheet in book)
                {
                    if (sheet.SheetName == "Chart")
                        Assert.Equal("PNG", string.Concat(((HSSFPatriarch)sheet.DrawingPatriarch).Children.OfType<HSSFPicture>().Single().PictureData.Data.Skip(1).Take(3).Select(b => (char)b)));
                    else
                        Assert.EndsWith(sheet.SheetName == "Results Table" ? "3/2/2021 12:00:00 AM,2,1,3;3/3/2021 12:00:00 AM,0,0,0;Total,4,1,5" : "Begin Date,3/1/2021;End Date,3/4/2021;Include Duplicate Transactions,Yes;Sites,All",
                            string.Join(";", Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => string.Join(",", sheet.GetRow(r).Cells))));
                }
            }
        }

        /// <summary>An unhandled error reaches App_Data/WebReports.log as Fatal; an ArgumentException (a forged postback) does not.</summary>
        [Fact]
        public void UnhandledErrorsAreLoggedExceptArgumentExceptions()
        {
            string missing = "Missing" + Guid.NewGuid().ToString("N") + ".aspx";
            using (WebClientSession web = LogIn())
            {
                Assert.Throws<HttpRequestException>(() => web.Get(missing));
                web.Get("Login.aspx");
                Assert.Throws<HttpRequestException>(() => web.Post("", "__EVENTTARGET", "Login1$LoginButton", "__EVENTARGUMENT", "forged"));
            }
            string log = File.ReadAllText(Path.Combine(app.folder, "app", "App_Data", "WebReports.log"));
            Assert.Matches("FATAL WebReports.Global - An unhandled exception has been caught at the application level.\\s+.*" + missing, log);
            Assert.DoesNotContain("ArgumentException", log);
        }
    }
}
