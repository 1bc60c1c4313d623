/*
 * Runs the requests-finished-and-cancelled report on a postback. It fills one chart with finished
 * counts and another with cancelled counts, along with a grid with footer totals and three labels
 * of overall counts. Both charts and the grid are registered with the options and export controls
 * at init on every request. When the report first runs, or the session no longer holds its table,
 * the parameters are read and the charts, labels and footer are rebuilt. Every postback then binds
 * the stored table from session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RalbeTec.ILLiad.Reporting;
using RalbeTec.ILLiad.Reporting.Borrowing;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts;

using DevExpress.XtraCharts.Web;

namespace WebReports.Borrowing
{
    public partial class RequestsFinishedAndCancelled : System.Web.UI.Page
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Registering both charts and the grid in OnInit lets the options and export controls
            // know them on every request, before Page_Load runs.
            this.ChartOptionsControl1.AddChart(this.WebChartControlFinished);
            this.ChartOptionsControl1.AddChart(this.WebChartControlCancelled);

            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
            this.ExportManagerControl1.AddChart("Requests Finished Chart", WebChartControlFinished);
            this.ExportManagerControl1.AddChart("Requests Cancelled Chart", WebChartControlCancelled);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // The report and its charts are rebuilt only before the first run or after the
                // session has lost the table; otherwise the stored table is reused.
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    this.ChartOptionsControl1.Visible = true;
                    RequestsFinishedAndCancelledRequest request = new RequestsFinishedAndCancelledRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    request.Groups = parametersControl.Groups;
                    // The custom option choice picks what the requests are counted by.
                    request.GroupResultsBy = parametersControl.CustomOptionSelection;
                    RequestsFinishedAndCancelledReport report = BorrowingReports.GenerateRequestsFinishedAndCancelledReport(request);

                    // Each chart is cleared before its single series is added, so it shows only
                    // that series.
                    this.WebChartControlFinished.Series.Clear();
                    this.WebChartControlFinished.Series.Add(report.FinishedSeries);
                    this.WebChartControlCancelled.Series.Clear();
                    this.WebChartControlCancelled.Series.Add(report.CancelledSeries);
                    this.ResultsTableDS = report.ResultsTable;

                    // The first column follows the chosen grouping, so the table's columns are
                    // walked: the first footer shows "Total", the counts their sums.
                    Utilities.AddColumnTotals(this.ASPxGridView1, report.ResultsTable);

                    // The labels are set only when the report is built, and string concatenation
                    // writes each total with its default text form.
                    this.ASPxLabelTotalFinished.Text = "Total Finished: " + report.TotalFinished;
                    this.ASPxLabelTotalCancelled.Text = "Total Cancelled: " + report.TotalCancelled;
                    this.ASPxLabelTotalRequests.Text = "Total Requests: " + report.TotalRequests;
                    this.WebChartControlFinished.Visible = true;
                    this.WebChartControlCancelled.Visible = true;
                    this.ASPxGridView1.Visible = true;
                    // Setting this flag makes later postbacks skip the rebuild while the table
                    // stays in session.
                    this.ViewState["reportCreated"] = true;
                }

                // Every postback binds the session copy, whether it was just built or reused.
                if (this.ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = this.ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }

        private string UniqueSessionID
        {
            get
            {
                // The key is made on first use and kept in view state, so each postback of this
                // page reads the same session slot.
                if (this.ViewState["UniqueSessionID"] == null)
                {
                    this.ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();
                }

                return (string)this.ViewState["UniqueSessionID"];
            }
        }

        private DataTable ResultsTableDS
        {
            get { return Session[UniqueSessionID] as DataTable; }
            set { Session[UniqueSessionID] = value; }
        }
    }
}
