/*
 * Runs the requests-received-by-day report on a postback. It shows a chart with one line for
 * article counts and one for loan counts over the chosen dates, plus a grid with a footer of
 * totals. The chart and the grid are registered with the options and export controls at init on
 * every request, and the result table is kept in session under a key held in view state. The chart
 * is styled and the footer summaries are set up only when the report is built. Later postbacks
 * only bind the stored table again.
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
using DevExpress.Data;

namespace WebReports.Borrowing
{
    public partial class RequestReceivedByDay : System.Web.UI.Page
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Registering in OnInit means these controls know the chart and the grid before
            // Page_Load decides whether to rebuild.
            ChartOptionsControl1.AddChart(WebChartControl1);

            ExportManagerControl1.AddChart("Requests By Day Chart", WebChartControl1);
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
        }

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
            get { return Session[UniqueSessionID] as DataTable; }
            set { Session[UniqueSessionID] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // The report runs only before its first build or after the session has lost the
                // table; later postbacks reuse the stored table and skip the query.
                if (this.ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    ChartOptionsControl1.Visible = true;

                    RequestsReceivedByDayRequest request = new RequestsReceivedByDayRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;

                    RequestsReceivedByDayReport report = BorrowingReports.GenerateRequestsReceivedByDayReport(request);

                    // Each series is switched to a line view before its view is cast to
                    // LineSeriesView below, and that cast would fail for any other view type.
                    report.ArticleSeries.ChangeView(DevExpress.XtraCharts.ViewType.Line);
                    report.LoanSeries.ChangeView(DevExpress.XtraCharts.ViewType.Line);
                    report.ArticleSeries.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                    // DateTime arguments place points by date along the axis, and numerical values
                    // set their height.
                    report.ArticleSeries.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
                    report.LoanSeries.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                    report.LoanSeries.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;

                    // With point labels turned off here, and markers turned off below, the daily
                    // points are drawn as plain lines.
                    report.ArticleSeries.Label.Visible = false;
                    report.LoanSeries.Label.Visible = false;

                    ((LineSeriesView)report.ArticleSeries.View).LineMarkerOptions.Visible = false;
                    ((LineSeriesView)report.LoanSeries.View).LineMarkerOptions.Visible = false;

                    // Clearing first means the chart holds just these two series, article then
                    // loan. The X axis is then set to run exactly from the begin date to the end
                    // date with no side margins, so the lines reach both edges.
                    WebChartControl1.Series.Clear();
                    WebChartControl1.Series.Add(report.ArticleSeries);
                    WebChartControl1.Series.Add(report.LoanSeries);
                    ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.SideMarginsEnabled = false;

                    ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.MinValue = request.BeginDate;
                    ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.MaxValue = request.EndDate;


                    ResultsTableDS = report.ResultsTable;

                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();

                    // The loop walks the columns the grid already has at this point, and each one
                    // must be a GridViewDataTextColumn or the foreach cast throws.
                    foreach (GridViewDataTextColumn column in ASPxGridView1.Columns)
                    {
                        if (column.FieldName != "Date")
                        {
                            ASPxSummaryItem item = new ASPxSummaryItem();
                            item.FieldName = column.FieldName;
                            item.SummaryType = SummaryItemType.Sum;
                            // With "n0", each sum is shown as a whole number with group
                            // separators, so 1234 appears as 1,234 under an English culture.
                            item.DisplayFormat = "n0";
                            ASPxGridView1.TotalSummary.Add(item);
                        }
                        else
                        {
                            ASPxSummaryItem item = new ASPxSummaryItem();
                            item.FieldName = column.FieldName;
                            item.SummaryType = SummaryItemType.Sum;
                            // The format has no placeholder, so the Date footer shows the literal
                            // word Total rather than a sum.
                            item.DisplayFormat = "Total";
                            ASPxGridView1.TotalSummary.Add(item);
                        }
                    }

                    this.WebChartControl1.Visible = true;
                    this.ASPxGridView1.Visible = true;

                    this.ViewState["reportCreated"] = true;
                }

                // Every postback binds the stored table, whether it was just built or reused.
                if (ResultsTableDS != null)
                {
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }
    }
}
