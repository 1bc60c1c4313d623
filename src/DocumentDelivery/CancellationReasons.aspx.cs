/*
 * Builds a cancellation reasons report on postback and shows its results table in one grid that is
 * registered for export. A request that is not a postback does nothing here. On the first
 * postback, or when the stored table has gone from session state, Page_Load reads dates and sites
 * from the parameters control, calls the report library, and saves the table in session under a
 * key that lives in view state. Later postbacks rebind the grid from that saved table.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebReports.WebCommon;

namespace WebReports.DocumentDelivery
{
    public partial class CancellationReasons : System.Web.UI.Page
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
                // Either check alone is not enough, because the flag survives in view state even
                // after the session entry has been dropped.
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    var request = new RalbeTec.ILLiad.Reporting.DocumentDelivery.CancellationReasonsRequest();

                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;

                    var report = RalbeTec.ILLiad.Reporting.DocumentDelivery.DocumentDeliveryReports.GenerateCancellationReasonsReport(request);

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
