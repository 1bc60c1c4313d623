/*
 * Builds the borrowing turnaround-time report page. On a postback it reads the dates, sites,
 * groups and detail flags from the parameters control, asks BorrowingReports for one
 * TurnaroundTimeReport, and spreads it over four charts and six grids on tab panels. The six
 * result tables are kept in Session, each under its own key that is made on first use and carried
 * in ViewState. Later postbacks rebind from Session instead of rerunning the report. OnInit must
 * run first to hide the tabs and register the charts and grids; Page_Load then rebuilds the report
 * if needed and binds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraPrinting;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts.Web;
using System.Data;
using WebReports.CustomControls;
using RalbeTec.ILLiad.Reporting;
using DevExpress.Data;
using RalbeTec.ILLiad.Reporting.Borrowing;
using DevExpress.XtraCharts;
using DevExpress.Web.ASPxTabControl;

namespace WebReports.Borrowing
{
    public class TurnaroundTime : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected ParametersControl parametersControl;
        protected ExportManagerControl ExportManagerControl1;
        protected UpdatePanel UpdatePanel1;
        protected ChartOptionsControl ChartOptionsControl1;
        protected ASPxPageControl ASPxPageControl1;
        protected Panel Panel1;
        protected WebChartControl WebChartControlArticles;
        protected ASPxGridView ASPxGridViewArticlesBasic;
        protected ASPxGridView ASPxGridViewArticlesDetailed;
        protected Panel Panel2;
        protected WebChartControl WebChartControlLoans;
        protected ASPxGridView ASPxGridViewLoansBasic;
        protected ASPxGridView ASPxGridViewLoansDetailed;
        protected Panel Panel3;
        protected WebChartControl WebChartControlOverall;
        protected ASPxGridView ASPxGridViewOverallBasic;
        protected Panel Panel4;
        protected WebChartControl WebChartControlOverallManual;
        protected ASPxGridView ASPxGridViewOverallManual;

        /// <summary>
        /// Makes a key from Utilities.GenerateUniqueSessionID the first time it is read and stores
        /// it in ViewState, so the same key comes back on each postback of this page while its
        /// ViewState is kept. The five properties below repeat the pattern under their own
        /// ViewState names, giving one key per stored table.
        /// </summary>
        private string UniqueSessionID
        {
            get
            {
                if (this.ViewState["UniqueSessionID"] == null)
                {
                    this.ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();
                }

                return (string)this.ViewState["UniqueSessionID"];
            }
        }
        private string UniqueSessionID2
        {
            get
            {
                if (this.ViewState["UniqueSessionID2"] == null)
                {
                    this.ViewState["UniqueSessionID2"] = Utilities.GenerateUniqueSessionID();
                }

                return (string)this.ViewState["UniqueSessionID2"];
            }
        }
        private string UniqueSessionID3
        {
            get
            {
                if (this.ViewState["UniqueSessionID3"] == null)
                {
                    this.ViewState["UniqueSessionID3"] = Utilities.GenerateUniqueSessionID();
                }

                return (string)this.ViewState["UniqueSessionID3"];
            }
        }
        private string UniqueSessionID4
        {
            get
            {
                if (this.ViewState["UniqueSessionID4"] == null)
                {
                    this.ViewState["UniqueSessionID4"] = Utilities.GenerateUniqueSessionID();
                }

                return (string)this.ViewState["UniqueSessionID4"];
            }
        }
        private string UniqueSessionID5
        {
            get
            {
                if (this.ViewState["UniqueSessionID5"] == null)
                {
                    this.ViewState["UniqueSessionID5"] = Utilities.GenerateUniqueSessionID();
                }

                return (string)this.ViewState["UniqueSessionID5"];
            }
        }
        private string UniqueSessionID6
        {
            get
            {
                if (this.ViewState["UniqueSessionID6"] == null)
                {
                    this.ViewState["UniqueSessionID6"] = Utilities.GenerateUniqueSessionID();
                }

                return (string)this.ViewState["UniqueSessionID6"];
            }
        }
        /// <summary>
        /// Each of the six DS properties reads or writes one DataTable in Session under its
        /// matching key: ArticlesBasic uses key 1, LoansBasic 2, OverallBasic 3, OverallManual 4,
        /// ArticlesDetailed 5 and LoansDetailed 6. A fresh key has no Session entry, so a read
        /// before any write returns null, and that null is what makes Page_Load rebuild.
        /// </summary>
        private DataTable ASPxGridViewArticlesBasicDS
        {
            get
            {
                return (DataTable)this.Session[UniqueSessionID];
            }
            set
            {
                this.Session[UniqueSessionID] = value;
            }
        }
        private DataTable ASPxGridViewLoansBasicDS
        {
            get
            {
                return (DataTable)this.Session[UniqueSessionID2];
            }
            set
            {
                this.Session[UniqueSessionID2] = value;
            }
        }
        private DataTable ASPxGridViewOverallBasicDS
        {
            get
            {
                return (DataTable)this.Session[UniqueSessionID3];
            }
            set
            {
                this.Session[UniqueSessionID3] = value;
            }
        }
        private DataTable ASPxGridViewOverallManualDS
        {
            get
            {
                return (DataTable)this.Session[UniqueSessionID4];
            }
            set
            {
                this.Session[UniqueSessionID4] = value;
            }
        }
        private DataTable ASPxGridViewArticlesDetailedDS
        {
            get
            {
                return (DataTable)this.Session[UniqueSessionID5];
            }
            set
            {
                this.Session[UniqueSessionID5] = value;
            }
        }
        private DataTable ASPxGridViewLoansDetailedDS
        {
            get
            {
                return (DataTable)this.Session[UniqueSessionID6];
            }
            set
            {
                this.Session[UniqueSessionID6] = value;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ASPxPageControl1.ActiveTabStyle.CssClass = "TabPageActiveTab";
            // Tab 0 is selected as the starting tab whenever the page initialises.
            this.ASPxPageControl1.ActiveTabIndex = 0;
            this.ASPxPageControl1.Visible = false;

            // All four charts are registered with the chart options control so its settings reach
            // each of them; the control itself is made visible only once a report has been built.
            ChartOptionsControl1.AddChart(WebChartControlArticles);
            ChartOptionsControl1.AddChart(WebChartControlLoans);
            ChartOptionsControl1.AddChart(WebChartControlOverall);
            ChartOptionsControl1.AddChart(WebChartControlOverallManual);




            // Registers the four summary grids and four charts for export under the display names
            // given; the two detailed grids are not registered. The else branch makes the same
            // registrations through the WithoutClearingList variants.
            if (this.ViewState["reportCreated"] == null)
            {
                ExportManagerControl1.AddGridView("Articles Summary Grid", this.ASPxGridViewArticlesBasic);
                ExportManagerControl1.AddGridView("Loans Summary Grid", this.ASPxGridViewLoansBasic);
                ExportManagerControl1.AddGridView("Overall Summary Grid", this.ASPxGridViewOverallBasic);
                ExportManagerControl1.AddGridView("Overall With Manual Summary Grid", this.ASPxGridViewOverallManual);

                ExportManagerControl1.AddChart("Articles Chart", this.WebChartControlArticles);
                ExportManagerControl1.AddChart("Loans Chart", this.WebChartControlLoans);
                ExportManagerControl1.AddChart("Overall Chart", this.WebChartControlOverall);
                ExportManagerControl1.AddChart("Overall With Manual Chart", this.WebChartControlOverallManual);
            }
            else
            {
                ExportManagerControl1.AddGridViewWithoutClearingList("Articles Summary Grid", this.ASPxGridViewArticlesBasic);
                ExportManagerControl1.AddGridViewWithoutClearingList("Loans Summary Grid", this.ASPxGridViewLoansBasic);
                ExportManagerControl1.AddGridViewWithoutClearingList("Overall Summary Grid", this.ASPxGridViewOverallBasic);
                ExportManagerControl1.AddGridViewWithoutClearingList("Overall With Manual Summary Grid", this.ASPxGridViewOverallManual);

                ExportManagerControl1.AddChartWithoutClearingList("Articles Chart", this.WebChartControlArticles);
                ExportManagerControl1.AddChartWithoutClearingList("Loans Chart", this.WebChartControlLoans);
                ExportManagerControl1.AddChartWithoutClearingList("Overall Chart", this.WebChartControlOverall);
                ExportManagerControl1.AddChartWithoutClearingList("Overall With Manual Chart", this.WebChartControlOverallManual);
            }

        }

        /// <summary>
        /// Does nothing on the first, non-postback request, so that page renders with no report
        /// data and the tab control hidden. On a postback it builds the report when needed and then
        /// binds all six grids.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // All six tables come from one report, so losing any of them rebuilds them all.
                if (this.ViewState["reportCreated"] == null || ASPxGridViewArticlesBasicDS == null || ASPxGridViewLoansBasicDS == null || ASPxGridViewOverallBasicDS == null
                    || ASPxGridViewOverallManualDS == null || ASPxGridViewArticlesDetailedDS == null || ASPxGridViewLoansDetailedDS == null)
                {
                    // The request copies every filter from the parameters control as it stands on
                    // this postback; the two detail flags are reused below to show or hide the
                    // detailed grids.
                    TurnaroundTimeRequest request = new TurnaroundTimeRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    request.Groups = parametersControl.Groups;
                    request.DetailedArticles = parametersControl.DetailedArticles;
                    request.DetailedLoans = parametersControl.DetailedLoans;

                    // One call yields all six tables and all four chart series. They are all
                    // stored in Session together, so the next postback finds every table and skips
                    // this block unless ViewState or Session has lost them.
                    TurnaroundTimeReport report = BorrowingReports.GenerateTurnaroundTimeReport(request);
                    ASPxGridViewArticlesBasicDS = report.ArticlesBasicTable;
                    ASPxGridViewLoansBasicDS = report.LoansBasicTable;
                    ASPxGridViewOverallBasicDS = report.OverallBasicTable;
                    ASPxGridViewOverallManualDS = report.OverallManualTable;
                    ASPxGridViewArticlesDetailedDS = report.ArticlesDetailedTable;
                    ASPxGridViewLoansDetailedDS = report.LoansDetailedTable;

                    // Each chart is cleared before its series is added so that it holds only the
                    // series from this report, not one left over from an earlier build.
                    WebChartControlArticles.Series.Clear();
                    WebChartControlArticles.Series.Add(report.ArticleSeries);
                    WebChartControlLoans.Series.Clear();
                    WebChartControlLoans.Series.Add(report.LoanSeries);
                    WebChartControlOverall.Series.Clear();
                    WebChartControlOverall.Series.Add(report.OverallSeries);
                    WebChartControlOverallManual.Series.Clear();
                    WebChartControlOverallManual.Series.Add(report.OverallManualSeries);

                    // The step averages add up to the average turnaround, shown in the footer.
                    Utilities.AddTurnaroundTotals(ASPxGridViewArticlesBasic, ASPxGridViewLoansBasic, ASPxGridViewOverallBasic, ASPxGridViewOverallManual);
                    // A detailed grid is shown only when its flag was set in the parameters; it is
                    // still bound below either way.
                    ASPxGridViewArticlesDetailed.Visible = request.DetailedArticles;
                    ASPxGridViewLoansDetailed.Visible = request.DetailedLoans;
                    ChartOptionsControl1.Visible = true;

                    // Set last, after the tables are stored. On later postbacks this flag and the
                    // Session tables together let the rebuild be skipped.
                    this.ViewState["reportCreated"] = true;
                }

                // OnInit hides the tabs on every request; the grids keep no data of their own.
                if (ASPxGridViewArticlesBasicDS != null)
                {
                    // Binding repeats on every postback that has data, including the one that just
                    // built the report. For example, a postback after a build finds reportCreated
                    // true and all six tables in Session, skips the rebuild and reaches only this
                    // block.
                    this.ASPxPageControl1.Visible = true;
                    ASPxGridViewArticlesBasic.DataSource = ASPxGridViewArticlesBasicDS;
                    ASPxGridViewArticlesBasic.DataBind();
                    ASPxGridViewLoansBasic.DataSource = ASPxGridViewLoansBasicDS;
                    ASPxGridViewLoansBasic.DataBind();
                    ASPxGridViewOverallBasic.DataSource = ASPxGridViewOverallBasicDS;
                    ASPxGridViewOverallBasic.DataBind();
                    ASPxGridViewOverallManual.DataSource = ASPxGridViewOverallManualDS;
                    ASPxGridViewOverallManual.DataBind();
                    ASPxGridViewArticlesDetailed.DataSource = ASPxGridViewArticlesDetailedDS;
                    ASPxGridViewArticlesDetailed.DataBind();
                    ASPxGridViewLoansDetailed.DataSource = ASPxGridViewLoansDetailedDS;
                    ASPxGridViewLoansDetailed.DataBind();
                }
            }
        }
    }
}
