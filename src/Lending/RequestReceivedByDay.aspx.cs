using System;
using System.Data;
using RalbeTec.ILLiad.Reporting.Lending;
using DevExpress.Data;
using DevExpress.XtraCharts;

namespace WebReports.Lending
{
  public partial class RequestReceivedByDay : System.Web.UI.Page
  {
    /// <summary>
    /// The unique session ID reference for this objects data on the session state object.
    /// </summary>
    private string UniqueSessionID
    {
      // Created once per page instance and carried in ViewState, so two tabs running this report
      // do not overwrite each other's table.
      get
      {
        if (ViewState["UniqueSessionID"] == null)
          ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();

        return (string)ViewState["UniqueSessionID"];
      }
    }

    /// <summary>
    /// Summary table used to represent the source descriptions and aggregated date below in "ResultsTableDS".
    /// </summary>
    private System.Data.DataTable ResultsTableDS
    {
      // Null when no report exists yet or the session has expired.
      get { return (System.Data.DataTable)Session[UniqueSessionID]; }
      set { Session[UniqueSessionID] = value; }
    }

    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      // Add the charts and grids for this report to the ChartOptionsControl.
      this.ChartOptionsControl1.AddChart(this.WebChartControl1);

      // Add the charts and grids for this report to the ExportManagerControl.
      this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
      this.ExportManagerControl1.AddChart("Chart", this.WebChartControl1);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      // Nothing is generated on first load; the report is built only after the parameters are
      // posted back.
      if (Page.IsPostBack)
      {
        // If a report has not been created then ...
        if (ViewState["reportCreated"] == null || ResultsTableDS == null)
        {
          // Make the charting options visible
          ChartOptionsControl1.Visible = true;

          // Regenerates when either the flag is missing or the session table was lost, so an
          // expired session rebuilds the report instead of showing an empty grid.
          RequestsReceivedByDayRequest request = new RequestsReceivedByDayRequest();
          request.BeginDate = parametersControl.BeginDate;
          request.EndDate = parametersControl.EndDate;
          request.Sites = parametersControl.Sites;
          request.Groups = parametersControl.Groups;


          RequestsReceivedByDayReport report = LendingReports.GenerateRequestsReceivedByDayReport(request);
          
          // Set the chart Series types
          report.ArticleSeries.ChangeView(ViewType.Line);
          report.LoanSeries.ChangeView(ViewType.Line);
          
          
          // Sets the chart value and argument scale types
          report.ArticleSeries.ValueScaleType = ScaleType.Numerical;
          // DateTime arguments let the axis range below be set directly from the requested begin
          // and end dates.
          report.ArticleSeries.ArgumentScaleType = ScaleType.DateTime;
          report.LoanSeries.ValueScaleType = ScaleType.Numerical;
          report.LoanSeries.ArgumentScaleType = ScaleType.DateTime;

          report.ArticleSeries.Label.Visible = false;
          // Labels and markers are hidden because a daily line can have many points and they would
          // crowd the chart.
          report.LoanSeries.Label.Visible = false;
          ((LineSeriesView)report.ArticleSeries.View).LineMarkerOptions.Visible = false;
          ((LineSeriesView)report.LoanSeries.View).LineMarkerOptions.Visible = false;

          // assign all series to the chart
          this.WebChartControl1.Series.Clear();
          this.WebChartControl1.Series.Add(report.ArticleSeries);
          // Series are cleared first so a regenerated report does not stack on top of the previous
          // series.
          this.WebChartControl1.Series.Add(report.LoanSeries);

          // Format the x-axis points
          ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.SideMarginsEnabled = false;
          ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.MinValue = request.BeginDate;
          ((XYDiagram)WebChartControl1.Diagram).AxisX.Range.MaxValue = request.EndDate;

          // Stored in session so later postbacks (paging, sorting, export) can rebind without
          // querying again.
          ResultsTableDS = report.ResultsTable;

          // add totals
          this.ASPxGridView1.Settings.ShowFooter = true;
          // The grid keeps its summaries in view state: a rebuild starts them afresh.
          this.ASPxGridView1.TotalSummary.Clear();
          foreach (DevExpress.Web.ASPxGridView.GridViewDataTextColumn col in this.ASPxGridView1.Columns)
          {
            // Every column except Date is summed in the footer; the Date column instead shows the
            // literal "Total" as its footer caption.
            if (col.FieldName != "Date")
            {
              // this is done differently than regular totals, because the column has no cag.
              DevExpress.Web.ASPxGridView.ASPxSummaryItem totalSummary = new DevExpress.Web.ASPxGridView.ASPxSummaryItem();
              totalSummary.FieldName = col.FieldName;
              totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
              totalSummary.DisplayFormat = "n0";
              ASPxGridView1.TotalSummary.Add(totalSummary);
            }
            else
            {
              // this is done differently than regular totals, because the column has no cag.
              DevExpress.Web.ASPxGridView.ASPxSummaryItem totalSummary = new DevExpress.Web.ASPxGridView.ASPxSummaryItem();
              totalSummary.FieldName = col.FieldName;
              totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
              totalSummary.DisplayFormat = "Total";
              ASPxGridView1.TotalSummary.Add(totalSummary);
            }
          }

          WebChartControl1.Visible = true;
          ASPxGridView1.Visible = true;

          // Set only after the table has been stored, so an exception earlier leaves the report
          // eligible to regenerate.
          ViewState["reportCreated"] = true;
        }
        // Rebinding happens on every postback because the grid does not keep its data source
        // across requests.
        if (ResultsTableDS != null)
        {
          this.ASPxGridView1.DataSource = ResultsTableDS;
          this.ASPxGridView1.DataBind();
        }
      }
    }
  }
}
