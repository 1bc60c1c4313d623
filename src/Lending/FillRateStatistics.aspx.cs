/*
 * Builds a fill-rate report on postback and shows it as an articles chart, a loans chart and a
 * results grid. The results table is kept in Session under a key carried in view state, so later
 * postbacks rebind the grid without calling the report again. The charts are refilled only when
 * the report is rebuilt. OnInit registers both charts and the grid with the chart options and
 * export controls before Page_Load runs.
 */
using System;
using System.Data;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Reporting.Lending;
using WebReports.CustomControls;

namespace WebReports.Lending
{
    public partial class FillRateStatistics : System.Web.UI.Page
    {
        /// <summary>
        /// Created on first read and held in view state, so each postback of this page instance
        /// finds the same Session entry.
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

        /// <summary>
        /// Returns null when the Session entry is missing or has ended, which makes Page_Load
        /// rebuild the whole report.
        /// </summary>
        private DataTable ResultsTableDS
        {
            get { return (DataTable)(Session[UniqueSessionID]); }
            set { Session[UniqueSessionID] = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ChartOptionsControl1.AddChart(this.WebChartControlArticles);
            this.ChartOptionsControl1.AddChart(this.WebChartControlLoans);

            this.ExportManagerControl1.AddChart("Articles Fill Rate Chart", this.WebChartControlArticles);
            this.ExportManagerControl1.AddChart("Loans Fill Rate Chart", this.WebChartControlLoans);            
            this.ExportManagerControl1.AddGridView("Results Summary", this.ASPxGridViewResults);            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // Rebuilds when this page's view state records no report or the Session table is
                // gone. Chart series and control visibility are set only on this path.
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    this.ChartOptionsControl1.Visible = true;
                    FillRateStatisticsRequest request = new FillRateStatisticsRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    request.Groups = parametersControl.Groups;
                    FillRateStatisticsReport report = LendingReports.GenerateFillRateStatisticsReport(request);

                    // One pie per chart: filled against not filled.
                    this.WebChartControlArticles.Series.Clear();
                    this.WebChartControlArticles.Series.Add(report.ArticleSeries);
                    this.WebChartControlLoans.Series.Clear();
                    this.WebChartControlLoans.Series.Add(report.LoanSeries);

                    // The table carries its own Total row, so the grid needs no footer.
                    this.ResultsTableDS = report.ResultsTable;
                    this.WebChartControlArticles.Visible = true;
                    this.WebChartControlLoans.Visible = true;
                    this.ASPxGridViewResults.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }

                // Runs on every postback, including those that did not rebuild, so the grid is
                // always bound from the stored table.
                if (this.ResultsTableDS != null)
                {
                    this.ASPxGridViewResults.DataSource = this.ResultsTableDS;
                    this.ASPxGridViewResults.DataBind();
                }
            }
        }
    }
}
