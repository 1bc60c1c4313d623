/*
 * Builds an electronic delivery turnaround report on postback and shows it as a chart and two
 * grids inside a tab control. OnInit hides the tabs, registers the chart with the chart options
 * control, and registers the chart and the basic grid with the export control. On the first
 * postback, or when either session table is missing, Page_Load reads the parameters, generates the
 * report, stores its basic and detailed tables in session under two view-state keys, fills the
 * chart, and sets the report flag. Every postback that finds the basic table then shows the tabs
 * and rebinds both grids.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts;
using WebReports.WebCommon;

namespace WebReports.DocumentDelivery
{
    public partial class ElecDelTurnaroundTime : System.Web.UI.Page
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

        /// <summary>
        /// A second key gives the detailed table its own session slot. Like the first key, it is
        /// made on first read and then kept in view state for the page's postbacks.
        /// </summary>
        private string UniqueSessionID2
        {
            get
            {
                if (this.ViewState["UniqueSessionID2"] == null)
                {
                    this.ViewState["UniqueSessionID2"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)this.ViewState["UniqueSessionID2"];
            }
        }

        /// <summary>
        /// Null before the first report or after the session drops the entry, and Page_Load treats
        /// that as a reason to rebuild.
        /// </summary>
        private DataTable ASPxGridViewArticlesBasicDS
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

        private DataTable ASPxGridViewArticlesDetailedDS
        {
            get
            {
                return (DataTable)Session[UniqueSessionID2];
            }
            set
            {
                Session[UniqueSessionID2] = value;
            }
        }

        #endregion

        #region Page Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ASPxPageControl1.ActiveTabStyle.CssClass = "TabPageActiveTab";
            this.ASPxPageControl1.Visible = false;

            // The chart is registered with the options control on every init, before Page_Load has
            // filled it.
            this.ChartOptionsControl1.AddChart(this.WebChartControlArticles);

            if (this.ViewState["reportCreated"] == null)
            {
                this.ExportManagerControl1.AddGridView("Articles Summary Grid", this.ASPxGridViewArticlesBasic);                
                this.ExportManagerControl1.AddChart("Articles Chart", this.WebChartControlArticles);
            }
            else
            {
                this.ExportManagerControl1.AddGridViewWithoutClearingList("Articles Summary Grid", this.ASPxGridViewArticlesBasic);
                this.ExportManagerControl1.AddChartWithoutClearingList("Articles Chart", this.WebChartControlArticles);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // Both tables come from one report, so losing either rebuilds both.
                if (this.ViewState["reportCreated"] == null || this.ASPxGridViewArticlesBasicDS == null || this.ASPxGridViewArticlesDetailedDS == null)
                {
                    var request = new RalbeTec.ILLiad.Reporting.DocumentDelivery.ElecDelTurnaroundTimeRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    // The same option also decides below whether the detailed grid is shown.
                    request.DetailedArticles = parametersControl.DetailedArticles;

                    var report = RalbeTec.ILLiad.Reporting.DocumentDelivery.DocumentDeliveryReports.GenerateElecDelTurnaroundTimeReport(request);
                    this.ASPxGridViewArticlesBasicDS = report.ArticlesBasicTable;
                    this.ASPxGridViewArticlesDetailedDS = report.ArticlesDetailedTable;

                    // Clearing first leaves only this report's series on the chart.
                    this.WebChartControlArticles.Series.Clear();
                    this.WebChartControlArticles.Series.Add(report.ArticleSeries);

                    // The step averages add up to the average turnaround, shown in the footer.
                    Utilities.AddTurnaroundTotals(this.ASPxGridViewArticlesBasic);
                    // Visibility is set only on a rebuild. The detailed grid is still bound below
                    // whenever the basic table exists.
                    this.ASPxGridViewArticlesDetailed.Visible = request.DetailedArticles;
                    this.ChartOptionsControl1.Visible = true;

                    this.ViewState["reportCreated"] = true;
                }

                // OnInit hides the tabs on every request; the grids keep no data of their own.
                if (this.ASPxGridViewArticlesBasicDS != null)
                {
                    this.ASPxPageControl1.Visible = true;
                    this.ASPxGridViewArticlesBasic.DataSource = this.ASPxGridViewArticlesBasicDS;
                    this.ASPxGridViewArticlesBasic.DataBind();
                    // The detailed table is bound under the basic table's check, since both tables
                    // were saved by the same rebuild.
                    this.ASPxGridViewArticlesDetailed.DataSource = this.ASPxGridViewArticlesDetailedDS;
                    this.ASPxGridViewArticlesDetailed.DataBind();
                }
            }
        }

        #endregion
    }
}
