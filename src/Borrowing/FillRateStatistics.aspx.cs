/*
 * Builds a fill rate report for a date range, sites and groups and shows it as an article chart, a
 * loan chart and a summary grid. The result table is kept in Session under a random key held in
 * this page's view state, so it outlives postbacks and is rebound to the grid on each one. OnInit
 * registers the charts and the grid with the option and export controls. Page_Load rebuilds the
 * report only when the reportCreated flag or the stored table is absent.
 */
using System;
using System.Data;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Reporting.Borrowing;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView.Export;

namespace WebReports.Borrowing
{
    public partial class FillRateStatistics : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET creates a new page object for each request, so this field holds the report only
        /// during the request that generated it and is null on later postbacks.
        /// </summary>
        private FillRateStatisticsReport report;
        #region Session Properties

        /// <summary>
        /// Identifier for the session
        /// </summary>
        private string UniqueSessionID
        {
            get
            {
                // The key is created on first read and kept in view state, which fixes this page's
                // Session slot across its postbacks.
                if (ViewState["UniqueSessionID"] == null)
                    ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();
                return (string)ViewState["UniqueSessionID"];
            }
        }

        /// <summary>
        /// Dataset for the grid
        /// </summary>
        private DataTable ResultsTableDS
        {
            get
            {
                // This is null before the first report or after the session loses the table, which
                // sends Page_Load down the rebuild path.
                return (DataTable)Session[UniqueSessionID];
            }
            set
            {
                Session[UniqueSessionID] = value;
            }
        }

        #endregion

        #region Set Up Chart and Grid

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ChartOptionsControl1.AddChart(WebChartControlArticles);
            ChartOptionsControl1.AddChart(WebChartControlLoans);
            ExportManagerControl1.AddChart("Article Fill Rates", WebChartControlArticles);
            ExportManagerControl1.AddChart("Loan Fill Rates", WebChartControlLoans);
            ExportManagerControl1.AddGridView("Fill Rate Summary", ASPxGridViewResults);
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                if (ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    // The option control is switched on together with the first report.
                    ChartOptionsControl1.Visible = true;
                    FillRateStatisticsRequest request = new FillRateStatisticsRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    request.Groups = parametersControl.Groups;
                    // The report is generated from the parameter control's current values, so a
                    // rebuild after the table is lost uses whatever the form now holds.
                    report = BorrowingReports.GenerateFillRateStatisticsReport(request);

                    // One pie per chart: filled against not filled.
                    WebChartControlArticles.Series.Clear();
                    WebChartControlArticles.Series.Add(report.ArticleSeries);
                    WebChartControlLoans.Series.Clear();
                    WebChartControlLoans.Series.Add(report.LoanSeries);

                    // The table carries its own Total row, so the grid needs no footer.
                    ResultsTableDS = report.ResultsTable;
                    // The charts and the grid become visible only after they are filled.
                    WebChartControlArticles.Visible = true;
                    WebChartControlLoans.Visible = true;
                    ASPxGridViewResults.Visible = true;
                    ViewState["reportCreated"] = true;
                }

                // Binding runs on every postback, including those that skip the rebuild, so the
                // grid gets its data source again each time.
                if (ResultsTableDS != null)
                {
                    ASPxGridViewResults.DataSource = ResultsTableDS;
                    ASPxGridViewResults.DataBind();
                }
            }
        }
        

        #region Initialize Control

        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::WebReports.CustomControls.ParametersControl parametersControl;
        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::WebReports.CustomControls.ChartOptionsControl ChartOptionsControl1;
        protected DevExpress.XtraCharts.Web.WebChartControl WebChartControlArticles;
        protected DevExpress.XtraCharts.Web.WebChartControl WebChartControlLoans;
        protected ASPxGridView ASPxGridViewResults;
        protected ASPxGridViewExporter ASPxGridViewExporter1;

        #endregion
    }
}
