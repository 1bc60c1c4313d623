/*
 * Builds the outstanding-requests report on a postback and shows it in a grid that the export
 * control can also write out. Page_Load sends the day count and sites from the parameters control
 * to AdministrativeReports. It keeps the resulting DataTable in session under a key held in view
 * state and rebinds the grid to that table on every later postback. The report is rebuilt only
 * when the view-state flag is missing or the session no longer holds the table.
 */
using System;
using System.Data;
using System.Web.UI;

using RalbeTec.ILLiad.Reporting.Administrative;

using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using WebReports.CustomControls;

namespace WebReports.Administrative
{
    public partial class OutstandingRequests : Page
    {
        protected ScriptManager ScriptManager1;
        protected ParametersControl parametersControl;
        protected ExportManagerControl ExportManagerControl1;
        protected ASPxGridView ASPxGridView1;

        /// <summary>
        /// Created on first read and carried in view state, so one page instance keeps the same
        /// session key across its postbacks while another page instance gets its own.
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
            {
                // Registered during init, so the export control already knows this grid before
                // Page_Load or any later event runs.
                ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A first GET shows only the parameters; nothing is queried until the form posts back.
            if (Page.IsPostBack)
            {
                //If the report has not been created
                if (ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    OutstandingRequestsRequest request = new OutstandingRequestsRequest();
                    request.NumberOfDaysAtRequestSent = parametersControl.NumberOfDays;
                    request.Sites = parametersControl.Sites;
                    OutstandingRequestsReport report = AdministrativeReports.GenerateOutstandingRequestsReport(request);
                    ResultsTableDS = report.ResultsTable;



                    // Counts the transaction numbers in each group, shown for example as "Count:
                    // 3" for a group of three rows.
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
                    // The grid doesn't keep its data source between requests, so it is rebound
                    // from the session copy on every postback.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }
    }

}
