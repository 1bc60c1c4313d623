/*
 * Builds a most filled journals report on postback and shows it in one grid registered for export.
 * A request that is not a postback does nothing here. On the first postback, or when the stored
 * table is missing from session, Page_Load passes dates, sites and a request count from the
 * parameters control to the report library. It saves the results table in session under a
 * view-state key, and any postback that finds the table rebinds the grid from it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebReports.WebCommon;

namespace WebReports.DocumentDelivery
{
    public partial class MostFilledJournals : System.Web.UI.Page
    {
        #region Properties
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

        private System.Data.DataTable ResultsTableDS
        {
            get
            {
                return (System.Data.DataTable)Session[UniqueSessionID];
            }
            set
            {
                Session[UniqueSessionID] = value;
            }
        }
        #endregion


        #region Page Methods
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    var request = new RalbeTec.ILLiad.Reporting.DocumentDelivery.MostFilledJournalsRequest();

                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    // Like the dates and sites, the count is read only when the report is rebuilt;
                    // while the session table survives, later postbacks reuse the stored table.
                    request.NumberOfRequests = parametersControl.NumberOfRequests;

                    var report = RalbeTec.ILLiad.Reporting.DocumentDelivery.DocumentDeliveryReports.GenerateMostFilledJournalsReport(request);

                    this.ResultsTableDS = report.ResultsTable;

                    this.ASPxGridView1.Visible = true;

                    this.ViewState["reportCreated"] = true;
                }
                if (this.ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }
        #endregion
    }
}
