/*
 * Builds a fill rate report on postback with a results grid and two charts, one for articles and
 * one for loans. OnInit registers both charts with the chart options control, and registers the
 * grid and both charts with the export control. On the first postback, or when the session table
 * is gone, Page_Load generates the report from the parameters, loads each chart with its series,
 * stores the results table in session under a view-state key, and sets the report flag. Every
 * postback that finds the table rebinds the grid.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraCharts;
using WebReports.WebCommon;
using RalbeTec.ILLiad.Reporting;
using RalbeTec.ILLiad.Reporting.DocumentDelivery;

namespace WebReports.DocumentDelivery
{
    public partial class FillRateStatistics : System.Web.UI.Page
    {
        /// <summary>
        /// Lives only for the current request, since each request gets a new page object. Later
        /// postbacks work from the session table, not from this field.
        /// </summary>
        private FillRateStatisticsReport report;

        #region Properties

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

        private DataTable ResultsTableDS
        {
            get
            {
                return (DataTable)Session[UniqueSessionID];
            }
            set
            {
                Session[UniqueSessionID] = value;
            }
        }
        #endregion


        #region Page Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ChartOptionsControl1.AddChart(this.WebChartControlArticles);
            this.ChartOptionsControl1.AddChart(this.WebChartControlLoans);
            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridViewResults);
            this.ExportManagerControl1.AddChart("Articles Fill Rate Chart", this.WebChartControlArticles);
            this.ExportManagerControl1.AddChart("Loans Fill Rate Chart", this.WebChartControlLoans);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // The view-state flag outlives the session entry, so a dropped table also triggers
                // a rebuild.
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    this.ChartOptionsControl1.Visible = true;
                    FillRateStatisticsRequest request = new FillRateStatisticsRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    report = DocumentDeliveryReports.GenerateFillRateStatisticsReport(request);

                    // One pie per chart: filled against not filled.
                    this.WebChartControlArticles.Series.Clear();
                    this.WebChartControlArticles.Series.Add(report.ArticleSeries);
                    this.WebChartControlLoans.Series.Clear();
                    this.WebChartControlLoans.Series.Add(report.LoanSeries);

                    // The table carries its own Total row, so the grid needs no footer.
                    this.ResultsTableDS = report.ResultsTable;
                    // Visibility is changed only in this branch.
                    this.WebChartControlArticles.Visible = true;
                    this.WebChartControlLoans.Visible = true;
                    this.ASPxGridViewResults.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }

                // Runs after a rebuild too, so the grid is bound on every postback that has a
                // table.
                if (this.ResultsTableDS != null)
                {
                    this.ASPxGridViewResults.DataSource = this.ResultsTableDS;
                    this.ASPxGridViewResults.DataBind();
                }
            }
        }
        #endregion
    }
}
