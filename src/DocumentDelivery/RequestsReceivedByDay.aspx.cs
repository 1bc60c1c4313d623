/*
 * Builds a requests received by day report on postback: a line chart with an article series and a
 * loan series over the chosen dates, and a grid with a totals footer. On the first postback, or
 * when the session table is gone, Page_Load generates the report and restyles both series as
 * unlabelled lines without markers on a date scale. It then swaps the series into the chart, pins
 * the X axis to the request dates, saves the results table in session under a view-state key, and
 * adds one footer summary per column. Any postback that finds the table rebinds the grid from it.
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
    public partial class RequestReceivedByDay : System.Web.UI.Page
    {
        #region Properties
        /// <summary>
        /// The key is made on first read and then held in view state, so every postback of this
        /// page reads the same session slot.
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
                // A dropped session entry forces a rebuild even though the view-state flag is
                // still set.
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    this.ChartOptionsControl1.Visible = true;

                    var request = new RalbeTec.ILLiad.Reporting.DocumentDelivery.RequestsReceivedByDayRequest();

                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;

                    var report = RalbeTec.ILLiad.Reporting.DocumentDelivery.DocumentDeliveryReports.GenerateRequestsReceivedByDayReport(request);

                    // The view changes to line before the casts below, which would throw on any
                    // other view type.
                    report.ArticleSeries.ChangeView(ViewType.Line);
                    report.LoanSeries.ChangeView(ViewType.Line);
                    report.ArticleSeries.ValueScaleType = ScaleType.Numerical;
                    // The DateTime argument scale is what lets the axis range below take the
                    // request's dates.
                    report.ArticleSeries.ArgumentScaleType = ScaleType.DateTime;
                    report.LoanSeries.ValueScaleType = ScaleType.Numerical;
                    report.LoanSeries.ArgumentScaleType = ScaleType.DateTime;
                    report.ArticleSeries.Label.Visible = false;
                    report.LoanSeries.Label.Visible = false;
                    ((LineSeriesView)report.ArticleSeries.View).LineMarkerOptions.Visible = false;
                    ((LineSeriesView)report.LoanSeries.View).LineMarkerOptions.Visible = false;

                    //Add received requests series to chart
                    WebChartControl1.Series.Clear();
                    WebChartControl1.Series.Add(report.ArticleSeries);
                    // After both series are added, the X axis is set to run from the begin date to
                    // the end date with no side margins.
                    WebChartControl1.Series.Add(report.LoanSeries);

                    ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.SideMarginsEnabled = false;
                    ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.MinValue = request.BeginDate;
                    ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.MaxValue = request.EndDate;

                    this.ResultsTableDS = report.ResultsTable;

                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();

                    // The foreach casts each column, so every grid column must be a
                    // GridViewDataTextColumn.
                    foreach (GridViewDataTextColumn col in ASPxGridView1.Columns)
                    {
                        // Date carries the Total label and every other column gets a sum. For
                        // example, rows (2, 6) and (1, 1) in two count columns give Total, 3, 7.
                        if(col.FieldName != "Date")
                        {
                            ASPxSummaryItem gridSummaryItem = new ASPxSummaryItem();
                            gridSummaryItem.FieldName = col.FieldName;
                            gridSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            // n0 prints whole numbers with group separators, for example 1,234.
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

                    this.WebChartControl1.Visible = true;
                    this.ASPxGridView1.Visible = true;

                    // Set only after a successful build. If report generation throws, the flag
                    // stays unset and the next postback tries again.
                    this.ViewState["reportCreated"] = true;
                }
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
