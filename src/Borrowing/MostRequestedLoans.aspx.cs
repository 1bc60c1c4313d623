/*
 * Runs the most-requested-loans report on a postback and shows its result table in a grid that can
 * be exported. The table is kept in session state under a key that is itself held in view state,
 * so the page finds its table again on later postbacks. A view-state flag records that the report
 * has run. The report is rebuilt only when that flag is missing or the session no longer holds the
 * table; otherwise the stored table is bound to the grid again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RalbeTec.ILLiad.Reporting;
using RalbeTec.ILLiad.Reporting.Borrowing;
using DevExpress.Data.Filtering;
using DevExpress.Web.ASPxGridView;

namespace WebReports.Borrowing
{
    public partial class MostRequestedLoans : System.Web.UI.Page
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // OnInit runs on every request, so the grid is registered with the export control each
            // time, before Page_Load binds it.
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
        }

        private string UniqueSessionID
        {
            get
            {
                // The key is made on first use and then read back from view state, so every
                // postback of this page reads the same session slot.
                if (this.ViewState["UniqueSessionID"] == null)
                {
                    this.ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();
                }

                return (string)this.ViewState["UniqueSessionID"];
            }
        }

        private DataTable ResultsTableDS
        {
            get { return Session[UniqueSessionID] as DataTable; }
            set { Session[UniqueSessionID] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A first, non-postback load builds and binds nothing; the report waits for a
            // postback.
            if (!this.Page.IsPostBack)
            {
                return;
            }

            // The parameters are read only inside this block. Once the flag is set and the table
            // is stored, later postbacks reuse that table as it is. A null table, such as after
            // the session drops it, is rebuilt from the current parameter values.
            if (this.ViewState["reportCreated"] == null || ResultsTableDS == null)
            {
                MostRequestLoansRequest request = new MostRequestLoansRequest();
                request.BeginDate = parametersControl.BeginDate;
                request.EndDate = parametersControl.EndDate;
                request.Groups = parametersControl.Groups;
                request.Sites = parametersControl.Sites;
                request.NumberOfRequests = parametersControl.NumberOfRequests;

                MostRequestLoansReport report = BorrowingReports.GenerateMostRequestLoansReport(request);
                ResultsTableDS = report.ResultsTable;
                this.ASPxGridView1.Visible = true;
                this.ViewState["reportCreated"] = true;
            }

            // The session copy is set as the data source and bound on each postback, whether it
            // was just built or reused.
            if (ResultsTableDS != null)
            {
                ASPxGridView1.DataSource = ResultsTableDS;
                ASPxGridView1.DataBind();
            }
        }
    }
}
