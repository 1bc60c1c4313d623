/*
 * Builds a finished and cancelled requests report on postback with two charts, a grid with column
 * totals, and three total labels. OnInit registers both charts with the chart options control and
 * all three views with the export control. On the first postback, or when the session table is
 * gone, Page_Load reads dates, sites and a grouping choice, then generates the report and fills
 * each chart with its series. It saves the results table in session under a view-state key, adds
 * footer totals, and writes the label texts. Any postback that finds the table rebinds the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebReports.WebCommon;
using RalbeTec.ILLiad.Reporting.DocumentDelivery;

namespace WebReports.DocumentDelivery
{
    public partial class RequestsFinishedAndCancelled : System.Web.UI.Page
    {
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
            this.ChartOptionsControl1.AddChart(this.WebChartControlFinished);
            this.ChartOptionsControl1.AddChart(this.WebChartControlCancelled);
            // The grid and both charts are added for export on every init, before Page_Load fills
            // them.
            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
            this.ExportManagerControl1.AddChart("Requests Finished Chart", this.WebChartControlFinished);
            this.ExportManagerControl1.AddChart("Requests Cancelled Chart", this.WebChartControlCancelled);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // The view-state flag can outlive the session entry, so a missing table also
                // forces a rebuild.
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    this.ChartOptionsControl1.Visible = true;
                    RequestsFinishedAndCancelledRequest request = new RequestsFinishedAndCancelledRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    // The custom option choice picks what the requests are counted by.
                    request.GroupResultsBy = parametersControl.CustomOptionSelection;
                    RequestsFinishedAndCancelledReport report = DocumentDeliveryReports.GenerateRequestsFinishedAndCancelledReport(request);

                    // Each chart is cleared first so it holds only this report's series.
                    this.WebChartControlFinished.Series.Clear();
                    this.WebChartControlFinished.Series.Add(report.FinishedSeries);
                    this.WebChartControlCancelled.Series.Clear();
                    this.WebChartControlCancelled.Series.Add(report.CancelledSeries);
                    this.ResultsTableDS = report.ResultsTable;

                    // The first column follows the chosen grouping, so the table's columns are
                    // walked: the first footer shows "Total", the counts their sums.
                    Utilities.AddColumnTotals(this.ASPxGridView1, report.ResultsTable);

                    // Labels are set only on a rebuild. A TotalFinished of 40, for instance, reads
                    // Total Finished: 40.
                    this.ASPxLabelTotalFinished.Text = "Total Finished: " + report.TotalFinished;
                    this.ASPxLabelTotalCancelled.Text = "Total Cancelled: " + report.TotalCancelled;
                    this.ASPxLabelTotalRequests.Text = "Total Requests: " + report.TotalRequests;
                    this.WebChartControlFinished.Visible = true;
                    this.WebChartControlCancelled.Visible = true;
                    this.ASPxGridView1.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }

                // Binding runs after a rebuild as well, so the grid gets its data on every
                // postback that finds the table.
                if (this.ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = this.ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }
        #endregion
    }
}
