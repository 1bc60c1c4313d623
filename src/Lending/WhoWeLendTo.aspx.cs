using System;
using System.Data;
using RalbeTec.ILLiad.Reporting.Lending;

namespace WebReports.Lending
{
  public partial class WhoWeLendTo : System.Web.UI.Page
  {
    /// <summary>
    /// The unique session ID reference for this objects data on the session state object.
    /// </summary>
    private string UniqueSessionID
    {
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
      get { return (System.Data.DataTable)Session[UniqueSessionID]; }
      set { Session[UniqueSessionID] = value; }
    }

    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      // Add the charts and grids for this report to the ExportManagerControl.
      this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
    }

    /// <summary>
    /// The report is generated only on postback, after parameters are submitted.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
      if (Page.IsPostBack)
      {
        // If a report has not been created then ...
        if (ViewState["reportCreated"] == null || ResultsTableDS == null)
        {
          WhoWeLendToRequest request = new WhoWeLendToRequest();
          request.BeginDate = parametersControl.BeginDate;
          request.EndDate = parametersControl.EndDate;
          request.Sites = parametersControl.Sites;
          request.Groups = parametersControl.Groups;
          request.NumberOfRequests = parametersControl.NumberOfRequests;
          // Parsing is case-insensitive; a value that names no enum member throws here.
          request.RequestType = (WhoWeLendToRequest.ReportRequestType)Enum.Parse(typeof(WhoWeLendToRequest.ReportRequestType), parametersControl.RequestType, true);

          WhoWeLendToReport report = LendingReports.GenerateWhoWeLendToReport(request);


          // Saved in session so later postbacks rebind without querying again.
          ResultsTableDS = report.ResultsTable;

          // add totals
          this.ASPxGridView1.Settings.ShowFooter = true;
          // The grid keeps its summaries in view state: a rebuild starts them afresh.
          this.ASPxGridView1.TotalSummary.Clear();
          this.ASPxGridView1.GroupSummary.Clear();
          // filled summary
          DevExpress.Web.ASPxGridView.ASPxSummaryItem totalSummary = new DevExpress.Web.ASPxGridView.ASPxSummaryItem();
          // Footer total of filled requests across all rows.
          totalSummary.FieldName = "Requests Filled";
          totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
          totalSummary.DisplayFormat = "Total: {0}";
          ASPxGridView1.TotalSummary.Add(totalSummary);

          // filled group summary
          DevExpress.Web.ASPxGridView.ASPxSummaryItem groupSummary = new DevExpress.Web.ASPxGridView.ASPxSummaryItem();
          // When the grid is grouped, each group shows both the sum of filled requests and its row
          // count.
          groupSummary.FieldName = "Requests Filled";
          groupSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
          groupSummary.DisplayFormat = "Total: {0}";
          ASPxGridView1.GroupSummary.Add(groupSummary);

          groupSummary = new DevExpress.Web.ASPxGridView.ASPxSummaryItem();
          groupSummary.FieldName = "Requests Filled";
          groupSummary.SummaryType = DevExpress.Data.SummaryItemType.Count;
          groupSummary.DisplayFormat = "Count: {0}";
          ASPxGridView1.GroupSummary.Add(groupSummary);


          ASPxGridView1.Visible = true;

          // Flag set only after the table is stored, so an earlier failure allows regeneration.
          ViewState["reportCreated"] = true;
        }
        // The grid must be rebound on every postback since it does not keep its data source.
        if (ResultsTableDS != null)
        {
          this.ASPxGridView1.DataSource = ResultsTableDS;
          this.ASPxGridView1.DataBind();
        }
      }
    }
  }
}
