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
          WhoWeLendToRequest req = new WhoWeLendToRequest();
          req.BeginDate = parametersControl.BeginDate;
          req.EndDate = parametersControl.EndDate;
          req.Sites = parametersControl.Sites;
          req.Groups = parametersControl.Groups;
          req.NumberOfRequests = parametersControl.NumberOfRequests;
          // Parsing is case-insensitive; a value that names no enum member throws here.
          req.RequestType = (WhoWeLendToRequest.ReportRequestType)Enum.Parse(typeof(WhoWeLendToRequest.ReportRequestType), parametersControl.RequestType, true);

          WhoWeLendToReport resp = LendingReports.GenerateWhoWeLendToReport(req);


          // Saved in session so later postbacks rebind without querying again.
          ResultsTableDS = resp.ResultsTable;

          // add totals
          this.ASPxGridView1.Settings.ShowFooter = true;
          // The grid keeps its summaries in view state: a rebuild starts them afresh.
          this.ASPxGridView1.TotalSummary.Clear();
          this.ASPxGridView1.GroupSummary.Clear();
          // filled summary
          DevExpress.Web.ASPxGridView.ASPxSummaryItem dx = new DevExpress.Web.ASPxGridView.ASPxSummaryItem();
          // Footer total of filled requests across all rows.
          dx.FieldName = "Requests Filled";
          dx.SummaryType = DevExpress.Data.SummaryItemType.Sum;
          dx.DisplayFormat = "Total: {0}";
          ASPxGridView1.TotalSummary.Add(dx);

          // filled group summary
          DevExpress.Web.ASPxGridView.ASPxSummaryItem dxg = new DevExpress.Web.ASPxGridView.ASPxSummaryItem();
          // When the grid is grouped, each group shows both the sum of filled requests and its row
          // count.
          dxg.FieldName = "Requests Filled";
          dxg.SummaryType = DevExpress.Data.SummaryItemType.Sum;
          dxg.DisplayFormat = "Total: {0}";
          ASPxGridView1.GroupSummary.Add(dxg);

          dxg = new DevExpress.Web.ASPxGridView.ASPxSummaryItem();
          dxg.FieldName = "Requests Filled";
          dxg.SummaryType = DevExpress.Data.SummaryItemType.Count;
          dxg.DisplayFormat = "Count: {0}";
          ASPxGridView1.GroupSummary.Add(dxg);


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
