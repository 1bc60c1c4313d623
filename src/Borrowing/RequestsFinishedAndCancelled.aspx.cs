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
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts;

using DevExpress.XtraCharts.Web;

namespace WebReports.Borrowing
{
    public partial class RequestsFinishedAndCancelled : System.Web.UI.Page
    {
        /// <summary>
        /// Both charts are given to the chart options control and, with the grid, to the export
        /// control, on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.ChartOptionsControl1.AddChart(this.WebChartControlFinished);
            this.ChartOptionsControl1.AddChart(this.WebChartControlCancelled);

            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
            this.ExportManagerControl1.AddChart("Requests Finished Chart", WebChartControlFinished);
            this.ExportManagerControl1.AddChart("Requests Cancelled Chart", WebChartControlCancelled);
        }

        /// <summary>
        /// Session key for this page instance's result table, kept in ViewState so parallel tabs do
        /// not overwrite each other.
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
            get { return Session[UniqueSessionID] as DataTable; }
            set { Session[UniqueSessionID] = value; }
        }
    }
}
