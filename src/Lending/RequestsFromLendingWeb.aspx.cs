/*
 * Builds the report of requests submitted from the lending web pages on a postback and shows it in
 * a grid. The date range and sites from the parameters control are sent to LendingReports. The
 * resulting DataTable is kept in session under a key held in view state and rebound to the grid on
 * each postback. The report is rebuilt only when the view-state flag is missing or the session has
 * lost the table.
 */
using System;
using System.Data;
using System.Web.UI;

using RalbeTec.ILLiad.Reporting.Lending;

using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using WebReports.CustomControls;

namespace WebReports.Lending
{
    public partial class RequestsFromLendingWeb : Page
    {
        protected ScriptManager ScriptManager1;
        protected ParametersControl parametersControl;
        protected ExportManagerControl ExportManagerControl1;
        protected ASPxGridView ASPxGridView1;

        /// <summary>
        /// Generated once and carried in view state, so this page instance reads and writes one
        /// session entry across its postbacks.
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
            // Registered during init so the export control has the grid before Page_Load runs.
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A first GET shows only the parameters; the report is built only after the form posts
            // back.
            if (Page.IsPostBack)
            {
                //If the report has not been created
                if (ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    RequestsSubmittedFromLendingWebPagesRequest request = new RequestsSubmittedFromLendingWebPagesRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    RequestsSubmittedFromLendingWebPagesReport report = LendingReports.GenerateRequestsSubmittedFromLendingWebPagesReport(request);
                    ResultsTableDS = report.ResultsTable;

                    // Counts transaction numbers per group, shown for example as "Count: 2" for a
                    // group of two rows.
                    ASPxSummaryItem gridSummSummary = new ASPxSummaryItem();
                    gridSummSummary.FieldName = "Transaction Number";
                    gridSummSummary.SummaryType = DevExpress.Data.SummaryItemType.Count;
                    gridSummSummary.DisplayFormat = "Count: {0}";
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.GroupSummary.Clear();
                    ASPxGridView1.GroupSummary.Add(gridSummSummary);

                    ASPxGridView1.Visible = true;
                    ViewState["reportCreated"] = true;
                }

                if (ResultsTableDS != null)
                {
                    // Rebound on every postback because the grid doesn't keep its data source
                    // between requests.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();

                }
            }
        }
    }
}
