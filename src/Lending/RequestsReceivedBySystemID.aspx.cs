using System;
using System.Data;
using RalbeTec.ILLiad.Reporting.Lending;
using DevExpress.XtraCharts;

namespace WebReports.Lending
{
  public partial class RequestsReceivedBySystemID : System.Web.UI.Page
  {
    /// <summary>
    /// The unique session ID reference for this objects data on the session state object.
    /// </summary>
    private string UniqueSessionID
    {
      // Stored in ViewState so each page instance keeps its own session slot across postbacks.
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
      // Null until generated or after session expiry, which triggers regeneration in Page_Load.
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
      // The report is only built on postback, once the parameters have been submitted.
      if (Page.IsPostBack)
      {
        // If a report has not been created then ...
        if (ViewState["reportCreated"] == null || ResultsTableDS == null)
        {
          // Make the charting options visible
          ChartOptionsControl1.Visible = true;

          RequestsReceivedBySystemIDRequest request = new RequestsReceivedBySystemIDRequest();
          request.BeginDate = parametersControl.BeginDate;
          request.EndDate = parametersControl.EndDate;
          request.Groups = parametersControl.Groups;
          request.Sites = parametersControl.Sites;

          // Regenerated when the flag is absent or the session table has been lost.
          RequestsReceivedBySystemIDReport report = LendingReports.GenerateRequestsReceivedBySystemIDReport(request);
          
          // Set the chart Series types
          report.ArticleSeries.ChangeView(ViewType.StackedBar);
          report.LoanSeries.ChangeView(ViewType.StackedBar);
         

          // Sets the chart value and argument scale types
          report.ArticleSeries.ValueScaleType = ScaleType.Numerical;
          // Qualitative arguments treat each system ID as a category label rather than a number or
          // date.
          report.ArticleSeries.ArgumentScaleType = ScaleType.Qualitative;
          report.LoanSeries.ValueScaleType = ScaleType.Numerical;
          report.LoanSeries.ArgumentScaleType = ScaleType.Qualitative;
          report.ArticleSeries.Label.Visible = true;
          report.LoanSeries.Label.Visible = true;


          // assign all series to the chart
          this.WebChartControl1.Series.Clear();
          this.WebChartControl1.Series.Add(report.ArticleSeries);
          // Clearing first keeps series from accumulating if the report is rebuilt.
          this.WebChartControl1.Series.Add(report.LoanSeries);
         

          // Kept in session so later postbacks rebind the grid without rerunning the query.
          ResultsTableDS = report.ResultsTable;

          // add totals
          this.ASPxGridView1.Settings.ShowFooter = true;
          // The grid keeps its summaries in view state: a rebuild starts them afresh.
          this.ASPxGridView1.TotalSummary.Clear();
          foreach (DevExpress.Web.ASPxGridView.GridViewDataTextColumn col in this.ASPxGridView1.Columns)
          {
            // All columns except System ID are summed; the System ID footer shows the caption
            // "Total".
            if (col.FieldName != "System ID")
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

          // Marked created only after the table is stored, so a failure leaves the report able to
          // regenerate.
          ViewState["reportCreated"] = true;
        }
        // The grid needs its data source on every postback to page, sort or export.
        if (ResultsTableDS != null)
        {
          this.ASPxGridView1.DataSource = ResultsTableDS;
          this.ASPxGridView1.DataBind();
        }
      }
    }
  }
}
