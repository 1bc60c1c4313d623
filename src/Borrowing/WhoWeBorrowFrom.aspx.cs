/*
 * Builds the who-we-borrow-from page. On a postback it turns the parameters control's dates,
 * sites, groups, request count and request type into a WhoWeBorrowFromRequest and runs the report.
 * Its one results table is shown in a single grid, with total and group summaries of Requests
 * Filled. The table is kept in Session under a key held in ViewState, so later postbacks rebind
 * from Session. The report is rerun only when ViewState lacks reportCreated or the Session entry
 * is gone.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraPrinting;
using DevExpress.Web.ASPxGridView;
using DevExpress.Data;
using System.Data;

using WebReports.CustomControls;
using RalbeTec.ILLiad.Reporting;
using RalbeTec.ILLiad.Reporting.Borrowing;

namespace WebReports.Borrowing
{
    public class WhoWeBorrowFrom : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager1;
        protected ParametersControl parametersControl;
        protected ExportManagerControl ExportManagerControl1;
        protected ASPxGridView ASPxGridView1;

        /// <summary>
        /// Created once per page and kept in ViewState. A new key has no Session entry, so
        /// ResultsTableDS reads null until the report stores its table.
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

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            
            // The results grid is the only item registered for export.
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack == true)
            {
                if (this.ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    WhoWeBorrowFromRequest request = new WhoWeBorrowFromRequest();
                    request.BeginDate = this.parametersControl.BeginDate;
                    request.EndDate = this.parametersControl.EndDate;
                    request.Sites = this.parametersControl.Sites;
                    request.Groups = this.parametersControl.Groups;
                    request.NumberOfRequests = this.parametersControl.NumberOfRequests;
                    // The request type text is matched to an enum member name ignoring letter
                    // case. Text that matches no member makes Enum.Parse throw an
                    // ArgumentException, and the report is not run.
                    request.RequestType = (WhoWeBorrowFromRequest.ReportRequestType)Enum.Parse(typeof(WhoWeBorrowFromRequest.ReportRequestType), this.parametersControl.RequestType, true);

                    WhoWeBorrowFromReport report = BorrowingReports.GenerateWhoWeBorrowFromReport(request);
                    ResultsTableDS = report.ResultsTable;

                    ASPxGridView1.Settings.ShowFooter = true;

                    // The summary items are added only when the report is rebuilt. A rebuild while
                    // ViewState still holds reportCreated would append another copy of each
                    // summary, so both collections are cleared first.
                    ASPxGridView1.TotalSummary.Clear();
                    ASPxGridView1.GroupSummary.Clear();
                    ASPxSummaryItem totalSummary = new ASPxSummaryItem();
                    totalSummary.FieldName = "Requests Filled";
                    totalSummary.SummaryType = SummaryItemType.Sum;
                    totalSummary.DisplayFormat = "Total: {0}";

                    ASPxGridView1.TotalSummary.Add(totalSummary);

                    ASPxSummaryItem groupSummary = new ASPxSummaryItem();
                    groupSummary.FieldName = "Requests Filled";
                    groupSummary.SummaryType = SummaryItemType.Sum;
                    groupSummary.DisplayFormat = "Total: {0}";

                    ASPxGridView1.GroupSummary.Add(groupSummary);

                    // A second group summary counts the rows in each group. A group whose two rows
                    // have Requests Filled 3 and 5 shows Total: 8 and Count: 2, while the footer
                    // total adds up every row in the grid.
                    groupSummary = new ASPxSummaryItem();
                    groupSummary.FieldName = "Requests Filled";
                    groupSummary.SummaryType = SummaryItemType.Count;
                    groupSummary.DisplayFormat = "Count: {0}";

                    ASPxGridView1.GroupSummary.Add(groupSummary);

                    this.ASPxGridView1.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }

                // Runs on every postback that has a stored table, because the grid is given its
                // data source afresh each time rather than keeping it.
                if (ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }
    }
}
