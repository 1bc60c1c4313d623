using System;
using RalbeTec.ILLiad.Reporting.Borrowing;
using System.Data;
using DevExpress.Data;

namespace WebReports.Borrowing
{
    public partial class JournalsReceived : System.Web.UI.Page
    {
        #region Session Properties

        /// <summary>
        /// Identifier on the session
        /// </summary>
        private string UniqueSessionID
        {
            get
            {
                // The key lives in ViewState, so this page's table stays apart from other pages
                // open in the same session.
                if (ViewState["UniqueSessionID"] == null)
                    ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();
                return (string)ViewState["UniqueSessionID"];
            }
        }

        /// <summary>
        /// DataSource to contain grid data
        /// </summary>
        private DataTable ResultsTableDS
        {
            get
            {
                // Returns null until a report runs or once the session ends; Page_Load checks
                // this.
                return (DataTable)Session[UniqueSessionID];
            }
            set
            {
                Session[UniqueSessionID] = value;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The grid is registered on every request so the export control always has it.
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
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
                // The report is rebuilt if it was never created or if its stored table has been
                // lost from the session.
                if (ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    JournalsReceivedRequest request = new JournalsReceivedRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    request.Groups = parametersControl.Groups;
                    // NumberOfRequests is passed through as entered; this page does not check its
                    // range.
                    request.NumberOfRequests = parametersControl.NumberOfRequests;
                    JournalsReceivedReport report = BorrowingReports.GenerateJournalsReceivedReport(request);

                    ResultsTableDS = report.ResultsTable;

                    ASPxGridView1.Visible = true;

                    //Add the group footer
                    DevExpress.Web.ASPxGridView.ASPxSummaryItem summaryItem = new DevExpress.Web.ASPxGridView.ASPxSummaryItem();
                    // This counts the rows in each group, not the sum of their request numbers.
                    summaryItem.FieldName = "Number of Requests";
                    summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                    summaryItem.DisplayFormat = "Count: {0}";
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.GroupSummary.Clear();
                    ASPxGridView1.GroupSummary.Add(summaryItem);

                    // Marks the report as built so export postbacks only rebind the stored table.
                    ViewState["reportCreated"] = true;
                }
                //On the export, reapply the data we have.
                if (ResultsTableDS != null)
                {
                    // The grid is rebound on every postback, including exports, since it keeps no
                    // data between requests.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }

        #region Initialize Control

        protected System.Web.UI.ScriptManager ScriptManager1;
        protected global::WebReports.CustomControls.ParametersControl parametersControl;
        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
        protected DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;

        #endregion
    }
}
