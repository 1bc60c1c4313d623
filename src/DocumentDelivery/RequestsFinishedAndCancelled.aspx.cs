using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebReports.WebCommon;

namespace WebReports.DocumentDelivery
{
    public partial class RequestsFinishedAndCancelled : System.Web.UI.Page
    {
        #region Properties

        private string UniqueSessionID
        {
            get
            {
                if (this.ViewState["UniqueSessionID"] == null)
                {
                    // Kept in ViewState so each open copy of the page has its own Session slot.
                    this.ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)this.ViewState["UniqueSessionID"];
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
        #endregion

        #region Page Methods
        protected override void OnInit(EventArgs e)
        {
            // Both charts are registered so chart options apply to each of them.
            this.ChartOptionsControl1.AddChart(this.WebChartControlFinished);
            this.ChartOptionsControl1.AddChart(this.WebChartControlCancelled);
            // The grid and both charts are registered in OnInit so they can be exported on later
            // postbacks.
            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
            this.ExportManagerControl1.AddChart("Requests Finished Chart", this.WebChartControlFinished);
            this.ExportManagerControl1.AddChart("Requests Cancelled Chart", this.WebChartControlCancelled);
        }
        #endregion
    }
}
