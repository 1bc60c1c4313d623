/*
 * Builds a turnaround-time report for articles, loans and both together, but only when the
 * parameters form posts back, and shows it on tabs as three charts, three summary grids and two
 * optional detailed grids. The five result tables are kept in Session under keys generated once
 * and carried in view state. Later postbacks therefore rebind the grids from Session without
 * running the report again. OnInit registers the charts and grids with the chart options and
 * export controls and hides the tabs. Page_Load rebuilds the report when the view-state flag or
 * any stored table is missing, then rebinds all five grids on every postback.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;
using WebReports.CustomControls;

namespace WebReports.DocumentDelivery
{
    public partial class TurnaroundTime : System.Web.UI.Page
    {
        /// <summary>
        /// Session key for the articles summary table. It is generated on first read and stored in
        /// view state, so every postback of this page instance reads the same Session entry.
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

        /// <summary>
        /// The second to fifth keys follow the same lazy pattern, one per table, so the five tables
        /// are held under separate Session entries.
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

        private string UniqueSessionID3
        {
            get
            {
                if (this.ViewState["UniqueSessionID3"] == null)
                {
                    this.ViewState["UniqueSessionID3"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)this.ViewState["UniqueSessionID3"];
            }
        }

        private string UniqueSessionID4
        {
            get
            {
                if (this.ViewState["UniqueSessionID4"] == null)
                {
                    this.ViewState["UniqueSessionID4"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)this.ViewState["UniqueSessionID4"];
            }
        }

        private string UniqueSessionID5
        {
            get
            {
                if (this.ViewState["UniqueSessionID5"] == null)
                {
                    this.ViewState["UniqueSessionID5"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)this.ViewState["UniqueSessionID5"];
            }
        }

        /// <summary>
        /// Reads and writes go straight to Session. The getter yields null when the entry is
        /// absent, for example after the session ends, and Page_Load treats that as a cue to
        /// rebuild.
        /// </summary>
        private DataTable ASPxGridViewArticlesBasicDS
        {
            get { return (DataTable)(Session[UniqueSessionID]); }
            set { Session[UniqueSessionID] = value; }
        }

        private DataTable ASPxGridViewLoansBasicDS
        {
            get { return (DataTable)(Session[UniqueSessionID2]); }
            set { Session[UniqueSessionID2] = value; }
        }

        private DataTable ASPxGridViewOverallBasicDS
        {
            get { return (DataTable)(Session[UniqueSessionID3]); }
            set { Session[UniqueSessionID3] = value; }
        }

        private DataTable ASPxGridViewArticlesDetailedDS
        {
            get { return (DataTable)(Session[UniqueSessionID4]); }
            set { Session[UniqueSessionID4] = value; }
        }

        private DataTable ASPxGridViewLoansDetailedDS
        {
            get { return (DataTable)(Session[UniqueSessionID5]); }
            set { Session[UniqueSessionID5] = value; }
        }

        /// <summary>
        /// Runs on every request before Page_Load, so the three charts and the grids are registered
        /// with the helper controls before any report is built.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ASPxPageControl1.ActiveTabStyle.CssClass = "TabPageActiveTab";
            // The tabs start hidden and are shown again only once the articles summary table is
            // available, so a first visit shows just the parameters.
            this.ASPxPageControl1.Visible = false;
            this.ASPxPageControl1.Height = Unit.Percentage(100);

            this.ChartOptionsControl1.AddChart(this.WebChartControlArticles);
            this.ChartOptionsControl1.AddChart(this.WebChartControlLoans);
            this.ChartOptionsControl1.AddChart(this.WebChartControlOverall);

            // Exports
            if (this.ViewState["reportCreated"] == null)
            {
                // The titles given here label the three grids and three charts in the export
                // control. Both branches register the same six items and differ only in the method
                // used, which is chosen by the reportCreated flag.
                this.ExportManagerControl1.AddGridView("Articles Summary Grid", this.ASPxGridViewArticlesBasic);
                this.ExportManagerControl1.AddGridView("Loans Summary Grid", this.ASPxGridViewLoansBasic);
                this.ExportManagerControl1.AddGridView("Overall Summary Grid", this.ASPxGridViewOverallBasic);
                this.ExportManagerControl1.AddChart("Articles Chart", this.WebChartControlArticles);
                this.ExportManagerControl1.AddChart("Loans Chart", this.WebChartControlLoans);
                this.ExportManagerControl1.AddChart("Overall Chart", this.WebChartControlOverall);
            }
            else
            {
                this.ExportManagerControl1.AddGridViewWithoutClearingList("Articles Summary Grid", this.ASPxGridViewArticlesBasic);
                this.ExportManagerControl1.AddGridViewWithoutClearingList("Loans Summary Grid", this.ASPxGridViewLoansBasic);
                this.ExportManagerControl1.AddGridViewWithoutClearingList("Overall Summary Grid", this.ASPxGridViewOverallBasic);
                this.ExportManagerControl1.AddChartWithoutClearingList("Articles Chart", this.WebChartControlArticles);
                this.ExportManagerControl1.AddChartWithoutClearingList("Loans Chart", this.WebChartControlLoans);
                this.ExportManagerControl1.AddChartWithoutClearingList("Overall Chart", this.WebChartControlOverall);
            }
        }

        /// <summary>
        /// Does nothing on the first GET, so a report appears only after the parameters form posts
        /// back.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // All five tables come from one report, so losing any of them rebuilds them all.
                if (this.ViewState["reportCreated"] == null || this.ASPxGridViewArticlesBasicDS == null || this.ASPxGridViewLoansBasicDS == null
                    || this.ASPxGridViewOverallBasicDS == null || this.ASPxGridViewArticlesDetailedDS == null || this.ASPxGridViewLoansDetailedDS == null)
                {
                    // The request fields are copied from the parameters control as submitted. The
                    // two Detailed flags also decide, further down, whether the detailed grids are
                    // shown.
                    var request = new RalbeTec.ILLiad.Reporting.DocumentDelivery.TurnaroundTimeRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    request.DetailedArticles = parametersControl.DetailedArticles;
                    request.DetailedLoans = parametersControl.DetailedLoans;

                    var report = RalbeTec.ILLiad.Reporting.DocumentDelivery.DocumentDeliveryReports.GenerateTurnaroundTimeReport(request);
                    this.ASPxGridViewArticlesBasicDS = report.ArticlesBasicTable;
                    this.ASPxGridViewLoansBasicDS = report.LoansBasicTable;
                    this.ASPxGridViewOverallBasicDS = report.OverallBasicTable;
                    this.ASPxGridViewArticlesDetailedDS = report.ArticlesDetailedTable;
                    this.ASPxGridViewLoansDetailedDS = report.LoansDetailedTable;

                    // Each chart is cleared before its series is added, so a rebuild replaces any
                    // series already on the chart rather than adding another beside it.
                    this.WebChartControlArticles.Series.Clear();
                    this.WebChartControlArticles.Series.Add(report.ArticleSeries);
                    this.WebChartControlLoans.Series.Clear();
                    this.WebChartControlLoans.Series.Add(report.LoanSeries);
                    this.WebChartControlOverall.Series.Clear();
                    this.WebChartControlOverall.Series.Add(report.OverallSeries);

                    // The step averages add up to the average turnaround, shown in the footer.
                    Utilities.AddTurnaroundTotals(this.ASPxGridViewArticlesBasic, this.ASPxGridViewLoansBasic, this.ASPxGridViewOverallBasic);
                    // The detailed grids are still bound in the block below even when hidden here;
                    // their visibility only follows the submitted flags.
                    this.ASPxGridViewArticlesDetailed.Visible = request.DetailedArticles;
                    this.ASPxGridViewLoansDetailed.Visible = request.DetailedLoans;
                    this.ChartOptionsControl1.Visible = true;

                    // The flag is set only after every table and series is in place, so a later
                    // postback with the flag and all tables present skips straight to binding.
                    this.ViewState["reportCreated"] = true;
                }

                // OnInit hides the tabs on every request; the grids keep no data of their own.
                if (this.ASPxGridViewArticlesBasicDS != null)
                {
                    // The articles summary table is tested on behalf of all five, since they are
                    // assigned together. Each grid then gets its DataSource and a DataBind in
                    // turn.
                    this.ASPxPageControl1.Visible = true;
                    this.ASPxGridViewArticlesBasic.DataSource = this.ASPxGridViewArticlesBasicDS;
                    this.ASPxGridViewArticlesBasic.DataBind();
                    this.ASPxGridViewLoansBasic.DataSource = this.ASPxGridViewLoansBasicDS;
                    this.ASPxGridViewLoansBasic.DataBind();
                    this.ASPxGridViewOverallBasic.DataSource = this.ASPxGridViewOverallBasicDS;
                    this.ASPxGridViewOverallBasic.DataBind();
                    this.ASPxGridViewArticlesDetailed.DataSource = this.ASPxGridViewArticlesDetailedDS;
                    this.ASPxGridViewArticlesDetailed.DataBind();
                    this.ASPxGridViewLoansDetailed.DataSource = this.ASPxGridViewLoansDetailedDS;
                    this.ASPxGridViewLoansDetailed.DataBind();
                }
            }
        }
    }
}
