/*
 * Builds a requests filled by day report on postback: a line chart with an article series and a
 * loan series over the chosen dates, and a grid with a totals footer. On the first postback, or
 * when the session table is gone, Page_Load generates the report and turns both series into
 * unlabelled lines without markers on a date axis. It then replaces the chart's series, pins the
 * axis to the requested dates, stores the results table in session under a view-state key, and
 * builds one footer summary per grid column. Every postback that finds the table rebinds the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.XtraCharts;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;
using WebReports.WebCommon;

namespace WebReports.DocumentDelivery
{
    public partial class RequestsFilledByDay : System.Web.UI.Page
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
            this.ChartOptionsControl1.AddChart(this.WebChartControl1);
            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
            this.ExportManagerControl1.AddChart("Chart", this.WebChartControl1);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    this.ChartOptionsControl1.Visible = true;

                    var request = new RalbeTec.ILLiad.Reporting.DocumentDelivery.RequestsFilledByDayRequest();

                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;

                    var report = RalbeTec.ILLiad.Reporting.DocumentDelivery.DocumentDeliveryReports.GenerateRequestsFilledByDayReport(request);

                    // ChangeView must come before the LineSeriesView casts below, because those
                    // casts would throw on any other view type.
                    report.ArticleSeries.ChangeView(ViewType.Line);
                    report.LoanSeries.ChangeView(ViewType.Line);
                    report.ArticleSeries.ValueScaleType = ScaleType.Numerical;
                    // A DateTime argument scale lets the X axis take the begin and end dates as
                    // its range below.
                    report.ArticleSeries.ArgumentScaleType = ScaleType.DateTime;
                    report.LoanSeries.ValueScaleType = ScaleType.Numerical;
                    report.LoanSeries.ArgumentScaleType = ScaleType.DateTime;
                    // Point labels are hidden here and markers just below, so only the lines are
                    // drawn.
                    report.ArticleSeries.Label.Visible = false;
                    report.LoanSeries.Label.Visible = false;
                    ((LineSeriesView)report.ArticleSeries.View).LineMarkerOptions.Visible = false;
                    ((LineSeriesView)report.LoanSeries.View).LineMarkerOptions.Visible = false;

                    //Add completed requests series to chart
                    WebChartControl1.Series.Clear();
                    WebChartControl1.Series.Add(report.ArticleSeries);
                    // Once both series are in, the X axis is fixed to the request's begin and end
                    // dates with no side margins. The line area therefore spans the full requested
                    // range even where data starts later.
                    WebChartControl1.Series.Add(report.LoanSeries);

                    ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.SideMarginsEnabled = false;
                    ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.MinValue = request.BeginDate;
                    ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.MaxValue = request.EndDate;

                    this.ResultsTableDS = report.ResultsTable;

                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();

                    // Every column must be a GridViewDataTextColumn, since the foreach casts each
                    // one and would throw otherwise.
                    foreach (GridViewDataTextColumn col in ASPxGridView1.Columns)
                    {
                        // Date gets the Total label and the other columns get sums. For example,
                        // two count columns with rows (3, 5) and (4, 0) give a footer of Total, 7,
                        // 5.
                        if (col.FieldName != "Date")
                        {
                            ASPxSummaryItem gridSummaryItem = new ASPxSummaryItem();
                            gridSummaryItem.FieldName = col.FieldName;
                            gridSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            // n0 gives whole numbers with group separators, such as 1,234.
                            gridSummaryItem.DisplayFormat = "n0";
                            ASPxGridView1.TotalSummary.Add(gridSummaryItem);
                        }
                        else
                        {
                            ASPxSummaryItem gridSummaryItem = new ASPxSummaryItem();
                            gridSummaryItem.FieldName = col.FieldName;
                            gridSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            gridSummaryItem.DisplayFormat = "Total";
                            ASPxGridView1.TotalSummary.Add(gridSummaryItem);
                        }
                    }

                    // Chart and grid visibility change only in this branch.
                    this.WebChartControl1.Visible = true;
                    this.ASPxGridView1.Visible = true;

                    this.ViewState["reportCreated"] = true;
                }
                // Also runs right after a rebuild, so the grid is bound on each postback that
                // finds a table.
                if (this.ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }
        #endregion
    }
}
