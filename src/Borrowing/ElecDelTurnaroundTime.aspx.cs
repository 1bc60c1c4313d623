/*
 * Builds an electronic delivery turnaround report for a date range, sites and groups and shows it
 * on a tab control as two charts and four grids. The four result tables are kept in Session, each
 * under its own random key that the page stores in its view state, so they outlive postbacks. The
 * grids themselves are rebound on every postback. OnInit sets up the tabs, registers both charts
 * with one option control, and registers both charts and two of the grids with the export manager.
 * Page_Load rebuilds the report when the reportCreated flag or any stored table is absent, then
 * rebinds all four grids.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.XtraCharts;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using RalbeTec.ILLiad.Reporting.Borrowing;
using RalbeTec.ILLiad.Reporting;
using DevExpress.Data;

namespace WebReports.Borrowing
{
    public partial class ElecDelTurnaroundTime : System.Web.UI.Page
    {
        #region Session Properties

        /// <summary>
        /// Identifier for the session
        /// </summary>
        private string UniqueSessionID
        {
            // The key is created on first read and stored in view state, so it stays fixed for
            // this rendered page across its postbacks. A freshly loaded copy of the page gets a
            // new key and its own tables.
            get
            {
                if (ViewState["UniqueSessionID"] == null)
                    ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();
                return (string)ViewState["UniqueSessionID"];
            }
        }

        /// <summary>
        /// Dataset for the grid
        /// </summary>
        private DataTable ASPxGridViewArticlesBasicDS
        {
            get
            {
                // Reads the table from Session under this page's key. Before the first report, or
                // after the session drops the entry, this returns null, which sends Page_Load down
                // the rebuild path.
                return (DataTable)Session[UniqueSessionID];
            }
            set
            {
                Session[UniqueSessionID] = value;
            }
        }

        /// <summary>
        /// Identifier for the session
        /// </summary>
        private string UniqueSessionID2
        {
            // This follows the same pattern as UniqueSessionID but uses a separate view state
            // entry, so each of the four tables has its own Session slot.
            get
            {
                if (ViewState["UniqueSessionID2"] == null)
                    ViewState["UniqueSessionID2"] = Utilities.GenerateUniqueSessionID();
                return (string)ViewState["UniqueSessionID2"];
            }
        }

        /// <summary>
        /// Dataset for the grid
        /// </summary>
        private DataTable ASPxGridViewOverallManualDS
        {
            get
            {
                return (DataTable)Session[UniqueSessionID2];
            }
            set
            {
                Session[UniqueSessionID2] = value;
            }
        }

        /// <summary>
        /// Identifier for the session
        /// </summary>
        private string UniqueSessionID3
        {
            get
            {
                if (ViewState["UniqueSessionID3"] == null)
                    ViewState["UniqueSessionID3"] = Utilities.GenerateUniqueSessionID();
                return (string)ViewState["UniqueSessionID3"];
            }
        }

        /// <summary>
        /// Dataset for the grid
        /// </summary>
        private DataTable ASPxGridViewArticlesDetailedDS
        {
            get
            {
                return (DataTable)Session[UniqueSessionID3];
            }
            set
            {
                Session[UniqueSessionID3] = value;
            }
        }
        /// <summary>
        /// Identifier for the session
        /// </summary>
        private string UniqueSessionID4
        {
            get
            {
                if (ViewState["UniqueSessionID4"] == null)
                    ViewState["UniqueSessionID4"] = Utilities.GenerateUniqueSessionID();
                return (string)ViewState["UniqueSessionID4"];
            }
        }

        /// <summary>
        /// Dataset for the grid
        /// </summary>
        private DataTable ASPxGridViewOverallArticlesDetailedDS
        {
            get
            {
                return (DataTable)Session[UniqueSessionID4];
            }
            set
            {
                Session[UniqueSessionID4] = value;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The tab control starts hidden with the first tab active on every request. Page_Load
            // shows it only when there is a stored table to bind.
            ASPxPageControl1.ActiveTabStyle.CssClass = "TabPageActiveTab";
            ASPxPageControl1.ActiveTabIndex = 0;
            ASPxPageControl1.Visible = false;

            // Both charts share a single option control.
            ChartOptionsControl1.AddChart(WebChartControlArticles);
            ChartOptionsControl1.AddChart(WebChartControlOverallManual);

            // The reportCreated flag decides which pair of ExportManagerControl1 registration
            // methods is called. The two detailed grids are not registered for export in either
            // branch.
            if (ViewState["reportCreated"] == null)
            {
                ExportManagerControl1.AddChart("Articles Chart", WebChartControlArticles);
                ExportManagerControl1.AddChart("Overall Chart", WebChartControlOverallManual);

                ExportManagerControl1.AddGridView("Articles Basic Summary", ASPxGridViewArticlesBasic);
                ExportManagerControl1.AddGridView("Overall Summary", ASPxGridViewOverallManual);
            }
            else
            {
                ExportManagerControl1.AddChartWithoutClearingList("Articles Chart", WebChartControlArticles);
                ExportManagerControl1.AddChartWithoutClearingList("Overall Chart", WebChartControlOverallManual);

                ExportManagerControl1.AddGridViewWithoutClearingList("Articles Basic Summary", ASPxGridViewArticlesBasic);
                ExportManagerControl1.AddGridViewWithoutClearingList("Overall Summary", ASPxGridViewOverallManual);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                // All four tables come from one report, so losing any of them rebuilds them all.
                if (ViewState["reportCreated"] == null || ASPxGridViewArticlesBasicDS == null || ASPxGridViewOverallManualDS == null
                    || ASPxGridViewArticlesDetailedDS == null || ASPxGridViewOverallArticlesDetailedDS == null)
                {
                    // The request is built from the parameter control's current values. A rebuild
                    // caused by a lost session table therefore uses whatever the form holds now.
                    ElecDelTurnaroundTimeRequest request = new ElecDelTurnaroundTimeRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    request.Groups = parametersControl.Groups;
                    // DetailedArticles also decides further down whether the two detailed grids
                    // are shown.
                    request.DetailedArticles = parametersControl.DetailedArticles;

                    ElecDelTurnaroundTimeReport report = BorrowingReports.GenerateElecDelTurnaroundTimeReport(request);
                    // Each table goes into its own Session slot and replaces any table this page
                    // stored there before.
                    ASPxGridViewArticlesBasicDS = report.ArticlesBasicTable;
                    ASPxGridViewOverallManualDS = report.OverallManualTable;
                    ASPxGridViewArticlesDetailedDS = report.ArticlesDetailedTable;
                    ASPxGridViewOverallArticlesDetailedDS = report.OverallArticlesDetailedTable;

                    // Each chart is cleared and then given one series, so it ends up holding
                    // exactly one series from this report.
                    WebChartControlArticles.Series.Clear();
                    WebChartControlArticles.Series.Add(report.ArticleSeries);
                    WebChartControlOverallManual.Series.Clear();
                    WebChartControlOverallManual.Series.Add(report.OverallManualSeries);

                    // The step averages add up to the average turnaround, shown in the footer.
                    Utilities.AddTurnaroundTotals(ASPxGridViewArticlesBasic, ASPxGridViewOverallManual);
                    // These Visible settings run only on a rebuild; on later postbacks these lines
                    // are skipped.
                    ASPxGridViewArticlesDetailed.Visible = request.DetailedArticles;
                    ASPxGridViewOverallArticlesDetailed.Visible = request.DetailedArticles;
                    ChartOptionsControl1.Visible = true;

                    // The flag is set only after every table is stored and both charts are filled,
                    // so an earlier failure leaves it unset for the next postback.
                    ViewState["reportCreated"] = true;
                }

                // OnInit hides the tabs on every request; the grids keep no data of their own.
                if (ASPxGridViewArticlesBasicDS != null)
                {
                    // Only the first table is tested before all four are bound.
                    ASPxPageControl1.Visible = true;
                    ASPxGridViewArticlesBasic.DataSource = ASPxGridViewArticlesBasicDS;
                    ASPxGridViewArticlesBasic.DataBind();
                    ASPxGridViewOverallManual.DataSource = ASPxGridViewOverallManualDS;
                    ASPxGridViewOverallManual.DataBind();
                    // The detailed grids are bound whether or not DetailedArticles made them
                    // visible.
                    ASPxGridViewArticlesDetailed.DataSource = ASPxGridViewArticlesDetailedDS;
                    ASPxGridViewArticlesDetailed.DataBind();
                    ASPxGridViewOverallArticlesDetailed.DataSource = ASPxGridViewOverallArticlesDetailedDS;
                    ASPxGridViewOverallArticlesDetailed.DataBind();
                }
            }
        }


        #region Initialize Control

        /// <summary>
        /// These control fields match the IDs in the page markup, and ASP.NET assigns them before
        /// OnInit runs.
        /// </summary>
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::WebReports.CustomControls.ParametersControl parametersControl;
        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::WebReports.CustomControls.ChartOptionsControl ChartOptionsControl1;
        protected ASPxPageControl ASPxPageControl1;
        protected Panel Panel1;
        protected DevExpress.XtraCharts.Web.WebChartControl WebChartControlArticles;
        protected ASPxGridView ASPxGridViewArticlesBasic;
        protected ASPxGridView ASPxGridViewArticlesDetailed;
        protected Panel Panel4;
        protected DevExpress.XtraCharts.Web.WebChartControl WebChartControlOverallManual;
        protected ASPxGridView ASPxGridViewOverallManual;
        protected ASPxGridView ASPxGridViewOverallArticlesDetailed;



        #endregion
    }
}
