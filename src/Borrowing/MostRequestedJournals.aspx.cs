using System;
using RalbeTec.ILLiad.Reporting.Borrowing;
using System.Data;
using DevExpress.Data;

namespace WebReports.Borrowing
{
    public partial class MostRequestedJournals : System.Web.UI.Page
    {
        #region Session Properties

        /// <summary>
        /// Identifier on the session
        /// </summary>
        private string UniqueSessionID
        {
            get
            {
                // Each page instance gets its own key, so two open report tabs do not share a
                // table.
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
                // Returns null until a report has been generated, or once the session expires.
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
            // The grid is registered with the exporter on every request, because the control's
            // list is rebuilt each time.
            ExportManagerControl1.AddGridView("Most Requested Journals", ASPxGridView1);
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
                // A missing session table forces a new query rather than leaving the grid empty.
                if (ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    MostRequestedJournalsRequest request = new MostRequestedJournalsRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    // The GroupBy choice is passed to the report query; this page adds no grouping
                    // to the grid itself.
                    request.GroupResultsBy = parametersControl.GroupBy;
                    request.Groups = parametersControl.Groups;
                    request.Sites = parametersControl.Sites;
                    request.NumberOfRequests = parametersControl.NumberOfRequests;
                    request.Department = parametersControl.Department;
                    MostRequestedJournalsReport report = BorrowingReports.GenerateMostRequestedJournalsReport(request);

                    ResultsTableDS = report.ResultsTable;

                    ASPxGridView1.Visible = true;

                    // The flag lets later export postbacks reuse the stored table without querying
                    // again.
                    ViewState["reportCreated"] = true;
                }
                //On the export, reapply the data we have.
                if (ResultsTableDS != null)
                {
                    // Rebinding the table from the session lets exports and paging work without
                    // running the report again.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }

        #region Initialize Control

        protected global::WebReports.CustomControls.ParametersControl parametersControl;
        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
        protected DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;

        #endregion
    }
}
