/*
 * Builds a requests-filled-by-day report on postback and draws its article and loan series as two
 * lines over the chosen date range, next to a results grid with a totals footer. The results table
 * is kept in Session under a key carried in view state. The chart, its axis range and the grid
 * summaries are set only when the report is rebuilt, while the grid is rebound from Session on
 * every postback. OnInit registers the chart with the chart options control, and the chart and
 * grid with the export control.
 */
using System;
using System.Data;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Reporting.Lending;
using WebReports.CustomControls;

namespace WebReports.Lending
{
    public partial class RequestsFilledByDay : System.Web.UI.Page
    {
        /// <summary>
        /// Created on first read and held in view state, so every postback of this page instance
        /// uses the same Session entry.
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
        /// Null when the Session entry is missing, which makes Page_Load rebuild the chart, the
        /// table and the summaries.
        /// </summary>
        private DataTable ResultsTableDS
        {
            get { return (DataTable)(Session[UniqueSessionID]); }
            set { Session[UniqueSessionID] = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ChartOptionsControl1.AddChart(this.WebChartControl1);

            // Exports
            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
            this.ExportManagerControl1.AddChart("Chart", this.WebChartControl1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // Rebuilds when no report flag is in view state or the Session table is gone.
                if (this.ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    this.ChartOptionsControl1.Visible = true;

                    //
                    // Load data into the report, chart, and grid
                    //
                    RequestsFilledByDayRequest request = new RequestsFilledByDayRequest();
                    request.BeginDate = this.parametersControl.BeginDate;
                    request.EndDate = this.parametersControl.EndDate;
                    request.Sites = this.parametersControl.Sites;
                    request.Groups = this.parametersControl.Groups;

                    RequestsFilledByDayReport report = LendingReports.GenerateRequestsFilledByDayReport(request);

                    // Both series become line series with a numeric value scale and a date-time
                    // argument scale, so points are placed by their actual dates. Labels and point
                    // markers are turned off so a long range draws as two plain lines.
                    report.ArticleSeries.ChangeView(ViewType.Line);
                    report.LoanSeries.ChangeView(ViewType.Line);

                    report.ArticleSeries.ValueScaleType = ScaleType.Numerical;
                    report.ArticleSeries.ArgumentScaleType = ScaleType.DateTime;
                    report.LoanSeries.ValueScaleType = ScaleType.Numerical;
                    report.LoanSeries.ArgumentScaleType = ScaleType.DateTime;

                    report.ArticleSeries.Label.Visible = false;
                    report.LoanSeries.Label.Visible = false;

                    ((LineSeriesView)report.ArticleSeries.View).LineMarkerOptions.Visible = false;
                    ((LineSeriesView)report.LoanSeries.View).LineMarkerOptions.Visible = false;

                    // Cleared first, so a rebuild replaces the two series rather than adding to
                    // any already present.
                    this.WebChartControl1.Series.Clear();
                    this.WebChartControl1.Series.Add(report.ArticleSeries);
                    this.WebChartControl1.Series.Add(report.LoanSeries);

                    // Specify date time axis range
                    ((XYDiagram)this.WebChartControl1.Diagram).AxisX.Range.SideMarginsEnabled = false;
                    ((XYDiagram)this.WebChartControl1.Diagram).AxisX.Range.MinValue = request.BeginDate;
                    ((XYDiagram)this.WebChartControl1.Diagram).AxisX.Range.MaxValue = request.EndDate;

                    // Only the table is stored. The chart series and axis range are set only on
                    // this rebuild path.
                    ResultsTableDS = report.ResultsTable;

                    // Add total summaries
                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();

                    // The loop walks the grid's declared columns rather than the table's columns,
                    // and each column is cast to GridViewDataTextColumn, so every column must be
                    // of that type.
                    foreach (GridViewDataTextColumn item in this.ASPxGridView1.Columns)
                    {
                        // Every column other than Date gets a Sum shown with format n0: a column
                        // of 600 and 634 shows 1,234 under an English culture.
                        if (item.FieldName != "Date")
                        {
                            ASPxSummaryItem totalSummary = new ASPxSummaryItem();
                            totalSummary.FieldName = item.FieldName;
                            totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            totalSummary.DisplayFormat = "n0";
                            ASPxGridView1.TotalSummary.Add(totalSummary);
                        }
                        else
                        {
                            // The Date column also gets a Sum item, but its format has no
                            // placeholder, so the footer cell shows only the word Total and serves
                            // as the row label.
                            ASPxSummaryItem totalSummary = new ASPxSummaryItem();
                            totalSummary.FieldName = item.FieldName;
                            totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            totalSummary.DisplayFormat = "Total";
                            ASPxGridView1.TotalSummary.Add(totalSummary);
                        }
                    }

                    // Make chart and grid visible
                    this.WebChartControl1.Visible = true;
                    // The grid is shown and the flag set only after the chart, the table and the
                    // summaries are all in place.
                    this.ASPxGridView1.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }


                // Bound on every postback from Session, whether or not this request rebuilt the
                // report.
                if (ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }
    }
}
