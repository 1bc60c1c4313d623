/*
 * Builds a most-loaned-monographs table on postback from the parameters control, including GroupBy
 * and NumberOfRequests, and shows it in one grid with no summaries. The result is held in Session
 * under a key that view state carries between postbacks. Later postbacks therefore rebind the grid
 * from Session unless the flag or the table is missing. OnInit registers the grid with the export
 * control.
 */
using System;
using System.Data;
using DevExpress.Web.ASPxGridView;
using RalbeTec.ILLiad.Reporting.Lending;
using WebReports.CustomControls;

namespace WebReports.Lending
{
    public partial class MostLoanedMonographs : System.Web.UI.Page
    {
        /// <summary>
        /// The key is made on first use and kept in view state, giving this page instance one fixed
        /// Session entry.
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
                // Rebuilds on the first postback of a page instance and again whenever the session
                // no longer holds the table.
                if (this.ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    //
                    // Load data into the report and grid
                    //
                    MostLoanedMonographsRequest request = new MostLoanedMonographsRequest();
                    request.BeginDate = this.parametersControl.BeginDate;
                    request.EndDate = this.parametersControl.EndDate;
                    request.Sites = this.parametersControl.Sites;
                    request.Groups = this.parametersControl.Groups;
                    request.GroupResultsBy = this.parametersControl.GroupBy;
                    request.NumberOfRequests = this.parametersControl.NumberOfRequests;

                    MostLoanedMonographsReport report = LendingReports.GenerateMostLoanedMonographsReport(request);

                    // The stored table is what every later postback binds, until the session loses
                    // it.
                    ResultsTableDS = report.ResultsTable;

                    this.ASPxGridView1.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }


                // Binding happens on every postback, whether or not this request rebuilt the
                // table.
                if (ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }        
    }
}
