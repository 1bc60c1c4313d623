using System;
using System.Data;
using RalbeTec.ILLiad.Reporting.Lending;

namespace WebReports.Lending
{
  public partial class RequestsFilledAndUnfilled : System.Web.UI.Page
  {
    /// <summary>
    /// The unique session ID reference for this objects data on the session state object.
    /// </summary>
    private string UniqueSessionID
    {
      // The key is kept in ViewState so each page instance (and each browser tab) gets its own
      // session slot, and stays stable across postbacks.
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
      // Returns null until a report has been generated or after the session expires; callers treat
      // null as "regenerate".
      get { return (System.Data.DataTable)Session[UniqueSessionID]; }
      set { Session[UniqueSessionID] = value; }
    }

    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      // Add the charts and grids for this report to the ChartOptionsControl.
      this.ChartOptionsControl1.AddChart(this.WebChartControlFilled);
      // Both charts are registered in OnInit so the controls know them before any postback events
      // run.
      this.ChartOptionsControl1.AddChart(this.WebChartControlCancelled);


      // Add the charts and grids for this report to the ExportManagerControl.
      this.ExportManagerControl1.AddChart("Requests Filled Chart", this.WebChartControlFilled);
      this.ExportManagerControl1.AddChart("Requests Unfilled Chart", this.WebChartControlCancelled);
      // The grid is exported under this caption; names passed here are what the user sees in the
      // export list.
      this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
    } 

    protected void Page_Load(object sender, EventArgs e)
    {
      if (this.Page.IsPostBack)
      {
        if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
        {
          this.ChartOptionsControl1.Visible = true;
          RequestsFilledAndUnfilledRequest request = new RequestsFilledAndUnfilledRequest();
          request.BeginDate = parametersControl.BeginDate;
          request.EndDate = parametersControl.EndDate;
          request.Sites = parametersControl.Sites;
          request.Groups = parametersControl.Groups;
          // The custom option choice picks what the requests are counted by.
          request.GroupResultsBy = parametersControl.CustomOptionSelection;
          RequestsFilledAndUnfilledReport report = LendingReports.GenerateRequestsFilledAndUnfilledReport(request);

          this.WebChartControlFilled.Series.Clear();
          this.WebChartControlFilled.Series.Add(report.FinishedSeries);
          this.WebChartControlCancelled.Series.Clear();
          this.WebChartControlCancelled.Series.Add(report.CancelledSeries);
          this.ResultsTableDS = report.ResultsTable;

          // The first column follows the chosen grouping, so the table's columns are
          // walked: the first footer shows "Total", the counts their sums.
          Utilities.AddColumnTotals(this.ASPxGridView1, report.ResultsTable);

          this.ASPxLabelTotalFinished.Text = "Total Filled: " + report.TotalFinished;
          this.ASPxLabelTotalCancelled.Text = "Total Unfilled: " + report.TotalCancelled;
          this.ASPxLabelTotalRequests.Text = "Total Requests: " + report.TotalRequests;
          this.WebChartControlFilled.Visible = true;
          this.WebChartControlCancelled.Visible = true;
          this.ASPxGridView1.Visible = true;
          this.ViewState["reportCreated"] = true;
        }

        if (this.ResultsTableDS != null)
        {
          this.ASPxGridView1.DataSource = this.ResultsTableDS;
          this.ASPxGridView1.DataBind();
        }
      }
    }
  }
} 
