/*
 * Builds the lending turnaround-time report on postback and keeps its five result tables in
 * session state between requests. Each table sits under its own generated key, which is kept in
 * view state so later postbacks of the same page find the same session entries. OnInit hides the
 * tab control and registers the three charts and three summary grids with the chart options and
 * export controls. Page_Load then regenerates the report only when the report flag or any of the
 * five tables is missing, and otherwise rebinds all five grids from session on each postback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RalbeTec.ILLiad.Reporting.Lending;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts;

namespace WebReports.Lending
{
  public partial class TurnaroundTime : System.Web.UI.Page
  {
    private Dictionary<string, DataTable> gridDataSources = new Dictionary<string, DataTable>();

    #region Session Variables

    /// <summary>
    /// The unique session ID reference for this objects data on the session state object.
    /// </summary>
    private string UniqueSessionID
    {
      // Creates the key on first read and stores it in view state, so it stays the same across
      // postbacks of this page, while a second open copy of the page gets a different key.
      get
      {
        if (ViewState["UniqueSessionID"] == null)
          ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();

        return (string)ViewState["UniqueSessionID"];
      }
    }
    /// <summary>
    /// Each table gets its own key because they share one Session; the five getters repeat the same
    /// lazy pattern with a different view state name.
    /// </summary>
    private string UniqueSessionID2
    {
      get
      {
        if (ViewState["UniqueSessionID2"] == null)
          ViewState["UniqueSessionID2"] = Utilities.GenerateUniqueSessionID();

        return (string)ViewState["UniqueSessionID2"];
      }
    }
    private string UniqueSessionID3
    {
      get
      {
        if (ViewState["UniqueSessionID3"] == null)
          ViewState["UniqueSessionID3"] = Utilities.GenerateUniqueSessionID();

        return (string)ViewState["UniqueSessionID3"];
      }
    }
    private string UniqueSessionID4
    {
      get
      {
        if (ViewState["UniqueSessionID4"] == null)
          ViewState["UniqueSessionID4"] = Utilities.GenerateUniqueSessionID();

        return (string)ViewState["UniqueSessionID4"];
      }
    }
    private string UniqueSessionID5
    {
      get
      {
        if (ViewState["UniqueSessionID5"] == null)
          ViewState["UniqueSessionID5"] = Utilities.GenerateUniqueSessionID();

        return (string)ViewState["UniqueSessionID5"];
      }
    }

    /// <summary>
    /// Summary table used to represent the source descriptions and aggregated date below in "ASPxGridViewArticlesBasicDS".
    /// </summary>
    private System.Data.DataTable ASPxGridViewArticlesBasicDS
    {
      // Reads return null when no table was stored under this key or the session entry is gone,
      // which Page_Load treats as a reason to rebuild the report.
      get { return (System.Data.DataTable)Session[UniqueSessionID]; }
      set { Session[UniqueSessionID] = value; }
    }
    private System.Data.DataTable ASPxGridViewLoansBasicDS
    {
      get { return (System.Data.DataTable)Session[UniqueSessionID2]; }
      set { Session[UniqueSessionID2] = value; }
    }
    private System.Data.DataTable ASPxGridViewOverallBasicDS
    {
      get { return (System.Data.DataTable)Session[UniqueSessionID3]; }
      set { Session[UniqueSessionID3] = value; }
    }
    private System.Data.DataTable ASPxGridViewArticlesDetailedDS
    {
      get { return (System.Data.DataTable)Session[UniqueSessionID4]; }
      set { Session[UniqueSessionID4] = value; }
    }
    private System.Data.DataTable ASPxGridViewLoansDetailedDS
    {
      get { return (System.Data.DataTable)Session[UniqueSessionID5]; }
      set { Session[UniqueSessionID5] = value; }
    }
    #endregion
    
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      this.ASPxPageControl1.ActiveTabStyle.CssClass = "TabPageActiveTab";
      this.ASPxPageControl1.Visible = false;

      // Add the charts and grids for this report to the ChartOptionsControl.
      this.ChartOptionsControl1.AddChart(this.WebChartControlArticles);
      this.ChartOptionsControl1.AddChart(this.WebChartControlLoans);
      this.ChartOptionsControl1.AddChart(this.WebChartControlOverall);

      // Add the charts and grids for this report to the ExportManagerControl.
      if (ViewState["reportCreated"] == null)
      {        
        // With no report flag in view state, the plain Add methods register the three summary
        // grids and three charts; the detailed grids are not registered for export.
        this.ExportManagerControl1.AddGridView("Articles Summary Grid", this.ASPxGridViewArticlesBasic);
        this.ExportManagerControl1.AddGridView("Loans Summary Grid", this.ASPxGridViewLoansBasic);
        this.ExportManagerControl1.AddGridView("Overall Summary Grid", this.ASPxGridViewOverallBasic);
        this.ExportManagerControl1.AddChart("Articles Chart", this.WebChartControlArticles);
        this.ExportManagerControl1.AddChart("Loans Chart", this.WebChartControlLoans);
        this.ExportManagerControl1.AddChart("Overall Chart", this.WebChartControlOverall);
      }
      else
      {
        // When the flag is set, the same six items go through the WithoutClearingList variants
        // instead.
        this.ExportManagerControl1.AddGridViewWithoutClearingList("Articles Summary Grid", this.ASPxGridViewArticlesBasic);
        this.ExportManagerControl1.AddGridViewWithoutClearingList("Loans Summary Grid", this.ASPxGridViewLoansBasic);
        this.ExportManagerControl1.AddGridViewWithoutClearingList("Overall Summary Grid", this.ASPxGridViewOverallBasic);
        this.ExportManagerControl1.AddChartWithoutClearingList("Articles Chart", this.WebChartControlArticles);
        this.ExportManagerControl1.AddChartWithoutClearingList("Loans Chart", this.WebChartControlLoans);
        this.ExportManagerControl1.AddChartWithoutClearingList("Overall Chart", this.WebChartControlOverall);

      }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      // Only postbacks build or bind anything, so a first visit binds no data.
      if (this.Page.IsPostBack)
      {
        // All five tables come from one report, so losing any of them rebuilds them all.
        if (ViewState["reportCreated"] == null || ASPxGridViewArticlesBasicDS == null || ASPxGridViewLoansBasicDS == null
          || ASPxGridViewOverallBasicDS == null || ASPxGridViewArticlesDetailedDS == null || ASPxGridViewLoansDetailedDS == null)
        {
          // The request copies dates, sites, groups and the two detailed flags from the parameters
          // control; the detailed flags also decide which detailed grids are shown below.
          TurnaroundTimeRequest request = new TurnaroundTimeRequest();
          request.BeginDate = parametersControl.BeginDate;
          request.EndDate = parametersControl.EndDate;
          request.Sites = parametersControl.Sites;
          request.Groups = parametersControl.Groups;
          request.DetailedArticles = parametersControl.DetailedArticles;
          request.DetailedLoans = parametersControl.DetailedLoans;

          TurnaroundTimeReport report = LendingReports.GenerateTurnaroundTimeReport(request);
          // Stored in session before binding, so later postbacks can rebind without regenerating
          // the report.
          ASPxGridViewArticlesBasicDS = report.ArticlesBasicTable;
          ASPxGridViewLoansBasicDS = report.LoansBasicTable;
          ASPxGridViewOverallBasicDS = report.OverallBasicTable;
          ASPxGridViewArticlesDetailedDS = report.ArticlesDetailedTable;
          ASPxGridViewLoansDetailedDS = report.LoansDetailedTable;

          // Clearing first keeps a rebuild from adding a second copy of a series to a chart.
          this.WebChartControlArticles.Series.Clear();
          this.WebChartControlArticles.Series.Add(report.ArticleSeries);
          this.WebChartControlLoans.Series.Clear();
          this.WebChartControlLoans.Series.Add(report.LoanSeries);
          this.WebChartControlOverall.Series.Clear();
          this.WebChartControlOverall.Series.Add(report.OverallSeries);

          // The step averages add up to the average turnaround, shown in the footer.
          Utilities.AddTurnaroundTotals(this.ASPxGridViewArticlesBasic, this.ASPxGridViewLoansBasic, this.ASPxGridViewOverallBasic);
          // The detailed grids are bound below either way; only their visibility follows the
          // chosen flags.
          this.ASPxGridViewArticlesDetailed.Visible = request.DetailedArticles;
          this.ASPxGridViewLoansDetailed.Visible = request.DetailedLoans;
          this.ChartOptionsControl1.Visible = true;

          // Together with the five session tables, this flag lets the next postback skip
          // regeneration.
          ViewState["reportCreated"] = true;
        }

        // OnInit hides the tabs on every request; the grids keep no data of their own.
        if (ASPxGridViewArticlesBasicDS != null)
        {
          // Keyed on the articles table only; the other four are stored in the same rebuild step.
          this.ASPxPageControl1.Visible = true;
          this.ASPxGridViewArticlesBasic.DataSource = ASPxGridViewArticlesBasicDS;
          this.ASPxGridViewArticlesBasic.DataBind();
          this.ASPxGridViewLoansBasic.DataSource = ASPxGridViewLoansBasicDS;
          this.ASPxGridViewLoansBasic.DataBind();
          this.ASPxGridViewOverallBasic.DataSource = ASPxGridViewOverallBasicDS;
          this.ASPxGridViewOverallBasic.DataBind();
          this.ASPxGridViewArticlesDetailed.DataSource = ASPxGridViewArticlesDetailedDS;
          this.ASPxGridViewArticlesDetailed.DataBind();
          this.ASPxGridViewLoansDetailed.DataSource = ASPxGridViewLoansDetailedDS;
          this.ASPxGridViewLoansDetailed.DataBind();
        }
      }
    }
  }
}
