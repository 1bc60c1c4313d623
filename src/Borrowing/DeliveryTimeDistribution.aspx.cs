/*
 * Builds a delivery time report for a chosen month, year, sites and groups and draws it as two 3D
 * area charts: one holds the total, loan and article series, and the other holds the cumulative
 * percentage series. OnInit registers both charts with their option controls and with the export
 * manager before any data exists. Page_Load works only on postbacks, and only while the
 * reportCreated flag is absent from this page's view state. The report itself comes from
 * BorrowingReports; this page only restyles its series and fixes each diagram's view and axis.
 */
using System;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Reporting.Borrowing;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxGridView.Export;

namespace WebReports.Borrowing
{
    public partial class DeliveryTimeDistribution : System.Web.UI.Page
    {
        #region Chart Methods
        /// <summary>
        /// Registration runs on every request, including the first non-postback load, so the option
        /// and export controls know both charts whether or not a report has been drawn yet.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ChartOptionsControl1.AddChart(WebChartControlDistribution);
            ChartOptionsControl2.AddChart(WebChartControlCumulativePercentage);
            ExportManagerControl1.AddChart("Distribution Chart", WebChartControlDistribution);
            ExportManagerControl1.AddChart("Cumulative Percentage Chart", WebChartControlCumulativePercentage);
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
                // The flag lives in this page's view state. The first postback after the form
                // loads builds the report, and later postbacks from the same page, such as
                // exports, skip this block and do not touch the charts.
                if (ViewState["reportCreated"] == null)
                {
                    // The option controls are switched on here, together with the first report.
                    ChartOptionsControl1.Visible = true;
                    ChartOptionsControl2.Visible = true;

                    //Build the Request
                    DeliveryTimeDistributionRequest request = new DeliveryTimeDistributionRequest();
                    request.Groups = parametersControl.Groups;
                    // Month arrives as text and is parsed case-insensitively into MonthEnum. Text
                    // that names no member makes Enum.Parse throw, and nothing here catches it.
                    request.Month = (DeliveryTimeDistributionRequest.MonthEnum)Enum.Parse(typeof(DeliveryTimeDistributionRequest.MonthEnum), parametersControl.Month, true);
                    request.Sites = parametersControl.Sites;
                    request.Year = parametersControl.Year;

                    //Generate the Report
                    DeliveryTimeDistributionReport report = BorrowingReports.GenerateDeliveryTimeDistributionReport(request);

                    // Clearing first keeps the charts from holding an earlier report's series next
                    // to the new ones.
                    WebChartControlDistribution.Series.Clear();
                    WebChartControlCumulativePercentage.Series.Clear();

                    // ChangeView gives each series a 3D area view, and the LineWidth casts further
                    // down act on the views set here, so these calls must come before those casts.
                    report.ArticleDeliveryTimeDistributionSeries.ChangeView(ViewType.Area3D);
                    report.LoanDeliveryTimeDistributionSeries.ChangeView(ViewType.Area3D);
                    report.TotalDeliveryTimeDistributionSeries.ChangeView(ViewType.Area3D);

                    // Numerical scales make the charts treat both arguments and values as numbers,
                    // which matches the numeric 0 to 31 axis range set further down.
                    report.TotalDeliveryTimeDistributionSeries.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                    report.TotalDeliveryTimeDistributionSeries.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;

                    report.LoanDeliveryTimeDistributionSeries.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                    report.LoanDeliveryTimeDistributionSeries.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;

                    report.ArticleDeliveryTimeDistributionSeries.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                    report.ArticleDeliveryTimeDistributionSeries.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;

                    report.CumulativePercentageofItemsDelivered.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                    report.CumulativePercentageofItemsDelivered.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;

                    // Point labels are hidden on all four series, so only the areas are drawn.
                    report.ArticleDeliveryTimeDistributionSeries.Label.Visible = false;
                    report.LoanDeliveryTimeDistributionSeries.Label.Visible = false;
                    report.TotalDeliveryTimeDistributionSeries.Label.Visible = false;
                    report.CumulativePercentageofItemsDelivered.Label.Visible = false;

                    //Add series to chart always in this order to get a logical color scheme
                    WebChartControlDistribution.Series.Add(report.TotalDeliveryTimeDistributionSeries);
                    WebChartControlDistribution.Series.Add(report.LoanDeliveryTimeDistributionSeries);
                    WebChartControlDistribution.Series.Add(report.ArticleDeliveryTimeDistributionSeries);

                    //Adding a separate chart for the Cumulative.
                    report.CumulativePercentageofItemsDelivered.ChangeView(ViewType.Area3D);
                    WebChartControlCumulativePercentage.Series.Add(report.CumulativePercentageofItemsDelivered);

                    //Format the lines            
                    ((Line3DSeriesView)report.ArticleDeliveryTimeDistributionSeries.View).LineWidth = 3;
                    ((Line3DSeriesView)report.LoanDeliveryTimeDistributionSeries.View).LineWidth = 3;
                    ((Line3DSeriesView)report.TotalDeliveryTimeDistributionSeries.View).LineWidth = 3; 
                    ((Line3DSeriesView)report.CumulativePercentageofItemsDelivered.View).LineWidth = 3; 

                    ((XYDiagram3D)(WebChartControlDistribution.Diagram)).ZoomPercent = 140;
                    ((XYDiagram3D)(WebChartControlCumulativePercentage.Diagram)).ZoomPercent = 140;
                    ((XYDiagram3D)(WebChartControlDistribution.Diagram)).PerspectiveAngle = 50;
                    ((XYDiagram3D)(WebChartControlCumulativePercentage.Diagram)).PerspectiveAngle = 50;

                    ((XYDiagram3D)(WebChartControlDistribution.Diagram)).AxisX.Range.SideMarginsEnabled = false;
                    ((XYDiagram3D)(WebChartControlDistribution.Diagram)).AxisX.Range.MinValue = 0;
                    ((XYDiagram3D)(WebChartControlDistribution.Diagram)).AxisX.Range.MaxValue = 31;

                    ((XYDiagram3D)(WebChartControlCumulativePercentage.Diagram)).AxisX.Range.SideMarginsEnabled = false;
                    ((XYDiagram3D)(WebChartControlCumulativePercentage.Diagram)).AxisX.Range.MinValue = 0;
                    ((XYDiagram3D)(WebChartControlCumulativePercentage.Diagram)).AxisX.Range.MaxValue = 31;


                    // The charts are made visible only after they hold the new series.
                    WebChartControlDistribution.Visible = true;
                    WebChartControlCumulativePercentage.Visible = true;

                    // The flag is set last, so a report that throws before this point leaves it
                    // unset and the next postback tries again.
                    ViewState["reportCreated"] = true;
                }
            }
        }
        #endregion

        #region Initialize Control

        /// <summary>
        /// These control fields match the IDs in the page markup, and ASP.NET assigns them when it
        /// builds the control tree, before OnInit runs.
        /// </summary>
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::WebReports.CustomControls.ParametersControl parametersControl;
        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::WebReports.CustomControls.ChartOptionsControl ChartOptionsControl1;
        protected DevExpress.XtraCharts.Web.WebChartControl WebChartControlDistribution;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::WebReports.CustomControls.ChartOptionsControl ChartOptionsControl2;
        protected DevExpress.XtraCharts.Web.WebChartControl WebChartControlCumulativePercentage;

        #endregion
    }
}
