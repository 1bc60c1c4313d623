using System;
using System.Data;
using DevExpress.XtraCharts;
using RalbeTec.ILLiad.Reporting.Lending;
using WebReports.CustomControls;

namespace WebReports.Lending
{
    public partial class FillRateStatistics : System.Web.UI.Page
    {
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

        /// <summary>
        /// FillRateStatistics registers its two charts for chart options and its charts and grid
        /// for export on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.ChartOptionsControl1.AddChart(this.WebChartControlArticles);
            this.ChartOptionsControl1.AddChart(this.WebChartControlLoans);

            this.ExportManagerControl1.AddChart("Articles Fill Rate Chart", this.WebChartControlArticles);
            this.ExportManagerControl1.AddChart("Loans Fill Rate Chart", this.WebChartControlLoans);            
            this.ExportManagerControl1.AddGridView("Results Summary", this.ASPxGridViewResults);            
        }
    }
}
