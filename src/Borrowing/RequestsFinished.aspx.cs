/*
 * Builds the finished-requests borrowing report on a postback and shows it in a grid with totals
 * of its Number column. The date range, sites, groups and grouping choice come from the parameters
 * control and go to BorrowingReports. The resulting DataTable is kept in session under a key held
 * in view state and rebound to the grid on each postback. Totals are set up only when the report
 * is rebuilt.
 */
using System;
using System.Data;
using System.Web.UI;

using RalbeTec.ILLiad.Reporting.Borrowing;

using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using WebReports.CustomControls;

namespace WebReports.Borrowing
{
    public partial class RequestsFinished : Page
    {
        protected ScriptManager ScriptManager1;
        protected ParametersControl parametersControl;
        protected ExportManagerControl ExportManagerControl1;
        protected ASPxGridView ASPxGridView1;

        /// <summary>
        /// Generated on first read and kept in view state, so this page instance keeps one session
        /// key across its postbacks.
        /// </summary>
        private string UniqueSessionID
        {
            get
            {
                if (ViewState["UniqueSessionID"] == null)
                {
                    ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)ViewState["UniqueSessionID"];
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
            // Registered during init so the export control knows the grid before Page_Load runs.
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                //If the report has not been created
                if (ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    RequestsFinishedRequest request = new RequestsFinishedRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    request.Groups = parametersControl.Groups;
                    // The custom option selected on the parameters control is passed through
                    // unchanged as the grouping choice.
                    request.GroupResultsBy = parametersControl.CustomOptionSelection;
                    RequestsFinishedReport report = BorrowingReports.GenerateRequestsFinishedReport(request);
                    ResultsTableDS = report.ResultsTable;

                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    ASPxGridView1.GroupSummary.Clear();
                    // Sums Number over all rows into the grid footer, for example rows of 4 and 6
                    // show "Total: 10".
                    ASPxSummaryItem gridSumSummary = new ASPxSummaryItem();
                    gridSumSummary.FieldName = "Number";
                    gridSumSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gridSumSummary.DisplayFormat = "Total: {0}";
                    ASPxGridView1.TotalSummary.Add(gridSumSummary);

                    // A separate item gives each group its own sum of Number in the same "Total:
                    // {0}" form.
                    ASPxSummaryItem gridSummSummary = new ASPxSummaryItem();
                    gridSummSummary.FieldName = "Number";
                    gridSummSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gridSummSummary.DisplayFormat = "Total: {0}";
                    ASPxGridView1.GroupSummary.Add(gridSummSummary);

                    ASPxGridView1.Visible = true;
                    ViewState["reportCreated"] = true;
                }

                if (ResultsTableDS != null)
                {
                    // The grid doesn't keep its data source between requests, so it is rebound
                    // from the session copy each time.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }
    }
}
