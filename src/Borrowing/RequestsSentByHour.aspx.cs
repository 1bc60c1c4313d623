/*
 * Builds a report of requests sent per hour for a date range and sites and shows it as a grid with
 * total and group footers plus a 3D full-stacked area chart. The result table is kept in Session
 * under a random key held in this page's view state and is rebound to the grid on every postback.
 * OnInit registers the chart with the option control and both the grid and the chart with the
 * export manager. Page_Load rebuilds when the reportCreated flag or the stored table is absent: it
 * sets up the grid summaries, replaces the chart's diagram, and then adds one restyled series for
 * each entry in the report's series collection.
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
    public partial class RequestsSentByHour : System.Web.UI.Page
    {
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
                // makes Page_Load rebuild.
                return (DataTable)Session[UniqueSessionID];
            }
            set
            {
                Session[UniqueSessionID] = value;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ChartOptionsControl1.AddChart(WebChartControl1);
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
            ExportManagerControl1.AddChart("Chart", WebChartControl1);
        }

        /// <summary>
        /// Returns live events for controls in response to this page loading. 
        /// Serves as the Controller layer in MVC.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)   //All entry-related events should only be triggered when a user clicks, etc. the submit button, not the export buttons (similar to if button1.isclicked)
            {
                if (ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    // The option control is switched on together with the first report.
                    ChartOptionsControl1.Visible = true;

                    //Build the Request
                    RequestsSentByHourRequest request = new RequestsSentByHourRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    // Only dates and sites go into this request; no groups are passed.
                    request.Sites = parametersControl.Sites;

                    //Generate the Report
                    RequestsSentByHourReport report = BorrowingReports.GenerateRequestsSentByHourReport(request);

                    //Setups for displaying the report
                    ASPxGridView1.Settings.ShowFooter = true;
                    // The table is stored before the footers are built, and it is bound to the
                    // grid only at the end of Page_Load.
                    ResultsTableDS = report.ResultsTable;

                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    ASPxGridView1.GroupSummary.Clear();
                    //Add the footers
                    foreach (GridViewDataTextColumn column in ASPxGridView1.Columns)
                    {
                        // The foreach casts every grid column to GridViewDataTextColumn, so a
                        // column of any other type would throw InvalidCastException. Every
                        // non-Hour column gets a summed footer formatted n0; for example, 12345
                        // shows as 12,345 under an English culture.
                        if (column.FieldName != "Hour")
                        {
                            ASPxSummaryItem summaryItem = new ASPxSummaryItem();
                            summaryItem.FieldName = column.FieldName;
                            summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            summaryItem.DisplayFormat = "n0";
                            ASPxGridView1.TotalSummary.Add(summaryItem);
                        }
                        else
                        {
                            ASPxSummaryItem summaryItem = new ASPxSummaryItem();
                            summaryItem.FieldName = column.FieldName;
                            summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            // This format has no placeholder, so the Hour column's footer shows
                            // the word Total instead of a sum.
                            summaryItem.DisplayFormat = "Total";
                            ASPxGridView1.TotalSummary.Add(summaryItem);
                        }
                    }

                    //Add the group footer
                    ASPxSummaryItem summaryItemGroup1 = new ASPxSummaryItem();
                    // For each group, this item sums the Total column and the next counts rows. A
                    // group of three rows with totals 2, 5 and 4 shows Total: 11 and Count: 3.
                    summaryItemGroup1.FieldName = "Total";
                    summaryItemGroup1.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    summaryItemGroup1.DisplayFormat = "Total: {0}";
                    ASPxGridView1.GroupSummary.Add(summaryItemGroup1);

                    ASPxSummaryItem summaryItemGroup2 = new ASPxSummaryItem();
                    summaryItemGroup2.FieldName = "Total";
                    summaryItemGroup2.SummaryType = DevExpress.Data.SummaryItemType.Count;
                    summaryItemGroup2.DisplayFormat = "Count: {0}";
                    ASPxGridView1.GroupSummary.Add(summaryItemGroup2);

                    // Clearing the series and assigning a fresh XYDiagram3D drop every series and
                    // diagram setting from an earlier report. The diagram changes sit between
                    // BeginInit and EndInit, so the chart takes them as one batch.
                    WebChartControl1.Series.Clear();
                    ((System.ComponentModel.ISupportInitialize)(this.WebChartControl1)).BeginInit();
                    WebChartControl1.Diagram = new DevExpress.XtraCharts.XYDiagram3D();

                    DevExpress.XtraCharts.XYDiagram3D myXYDiagram = (DevExpress.XtraCharts.XYDiagram3D)this.WebChartControl1.Diagram;
                    myXYDiagram.ZoomPercent = 170;
                    myXYDiagram.PerspectiveAngle = 45;
                    myXYDiagram.AxisX.Range.SideMarginsEnabled = false;
                    // Automatic ranging is turned off so that the fixed 0 to 24 range holds. With
                    // the ":00" end text, an argument of 13 is labelled 13:00.
                    myXYDiagram.AxisX.Range.Auto = false;
                    myXYDiagram.AxisX.Range.AlwaysShowZeroLevel = false;
                    myXYDiagram.AxisX.Range.MinValue = 0;
                    myXYDiagram.AxisX.Label.EndText = ":00";
                    myXYDiagram.AxisX.Range.MaxValue = 24;
                    myXYDiagram.AxisX.Label.Angle = -45;

                    // These settings let the viewer rotate, scroll and zoom the 3D diagram.
                    myXYDiagram.RuntimeRotation = true;
                    myXYDiagram.RuntimeScrolling = true;
                    myXYDiagram.RuntimeZooming = true;

                    ((DevExpress.XtraCharts.XYDiagram3D)WebChartControl1.Diagram).PlaneDepthFixed = 20;

                   ((System.ComponentModel.ISupportInitialize)(this.WebChartControl1)).EndInit();

                    foreach (Series series in report.SeriesCollection.Values)
                    {
                        // A full-stacked area view scales the series' values at each argument to
                        // fill 100 percent, so the chart shows each series' share of every
                        // argument rather than its count.
                        series.ChangeView(DevExpress.XtraCharts.ViewType.FullStackedArea);
                        series.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                        series.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                        series.Label.Visible = false;
                        WebChartControl1.Series.Add(series);
                    }

                    WebChartControl1.Visible = true;
                    ASPxGridView1.Visible = true;

                    // The flag is set last, so a failure earlier leaves it unset and the next
                    // postback retries.
                    ViewState["reportCreated"] = true;
                }

                //On the export, reapply the data we have.
                if (ResultsTableDS != null)
                {
                    // The grid is given its data source again on every postback, including those
                    // that skip the rebuild.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }

        protected void ASPxGridView1_DetailRowGetButtonVisibility(object sender, ASPxGridViewDetailRowButtonEventArgs e)
        {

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
        protected DevExpress.XtraCharts.Web.WebChartControl WebChartControl1;
        protected ASPxGridView ASPxGridView1;

        #endregion
    }
}
