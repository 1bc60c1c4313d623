/*
 * Builds a most-loaned-journals table on postback from the parameters control, including its
 * GroupBy and NumberOfRequests values, and shows it in a single grid. The table is kept in Session
 * under a key carried in view state, so later postbacks rebind the grid without calling the report
 * again. OnInit registers the grid for export, and no summaries are added.
 */
using System;
using System.Data;
using DevExpress.Web.ASPxGridView;
using RalbeTec.ILLiad.Reporting.Lending;
using WebReports.CustomControls;

namespace WebReports.Lending
{
    public partial class MostLoanedJournals : System.Web.UI.Page
    {
        /// <summary>
        /// Created once and stored in view state, so this page instance always reads and writes the
        /// same Session entry.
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
            get { return (DataTable)(Session[UniqueSessionID]); }
            set { Session[UniqueSessionID] = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Exports
            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // A missing flag or a missing Session table both lead to a new report built from
                // the current parameter values.
                if (this.ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    //
                    // Load data into the report and grid
                    //
                    MostLoanedJournalsRequest request = new MostLoanedJournalsRequest();
                    request.BeginDate = this.parametersControl.BeginDate;
                    request.EndDate = this.parametersControl.EndDate;
                    request.Sites = this.parametersControl.Sites;
                    request.Groups = this.parametersControl.Groups;
                    request.GroupResultsBy = this.parametersControl.GroupBy;
                    request.NumberOfRequests = this.parametersControl.NumberOfRequests;

                    MostLoanedJournalsReport report = LendingReports.GenerateMostLoanedJournalsReport(request);

                    // The grid is made visible only once a table exists, and the flag marks the
                    // report as built for later postbacks.
                    ResultsTableDS = report.ResultsTable;

                    this.ASPxGridView1.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }


                // Binding runs on every postback, so the grid always shows the stored table.
                if (ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }        
    }
}
