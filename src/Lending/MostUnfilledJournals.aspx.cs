/*
 * Builds a most-unfilled-journals table on postback and shows it in one grid, with a footer total
 * and per-group sum and count of Number of Requests. The table is stored in Session under a key
 * carried in view state. The summaries are cleared and re-added only when the report is rebuilt.
 * Page_Load rebuilds when the flag or the table is missing, then binds the grid on every postback.
 */
using System;
using System.Data;
using DevExpress.Web.ASPxGridView;
using RalbeTec.ILLiad.Reporting.Lending;
using WebReports.CustomControls;

namespace WebReports.Lending
{
    public partial class MostUnfilledJournals : System.Web.UI.Page
    {
        /// <summary>
        /// Generated on first read and kept in view state, so the Session entry stays the same
        /// across postbacks of this page instance.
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
        /// Null when the Session entry is absent, which makes Page_Load rebuild both the table and
        /// the summaries.
        /// </summary>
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
                // A fresh page instance has no flag and a lost session has no table; either case
                // leads to a full rebuild.
                if (this.ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    //
                    // Load data into the report and grid
                    //
                    MostUnfilledJournalsRequest request = new MostUnfilledJournalsRequest();
                    request.BeginDate = this.parametersControl.BeginDate;
                    request.EndDate = this.parametersControl.EndDate;
                    request.Sites = this.parametersControl.Sites;
                    request.Groups = this.parametersControl.Groups;
                    request.GroupResultsBy = this.parametersControl.GroupBy;
                    request.NumberOfRequests = this.parametersControl.NumberOfRequests;

                    MostUnfilledJournalsReport report = LendingReports.GenerateMostUnfilledJournalsReport(request);

                    ResultsTableDS = report.ResultsTable;

                    // Add group and total summaries
                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    ASPxGridView1.GroupSummary.Clear();

                    // The total footer sums Number of Requests over all rows: rows of 4, 3 and 1
                    // give Total: 8.
                    ASPxSummaryItem totalSummary = new ASPxSummaryItem();
                    totalSummary.FieldName = "Number of Requests";
                    totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    totalSummary.DisplayFormat = "Total: {0}";
                    ASPxGridView1.TotalSummary.Add(totalSummary);

                    // Each group gets the same sum plus a Count of its rows. Neither has a footer
                    // column set, so both show in the group row; the three rows above in one group
                    // show Total: 8 and Count: 3.
                    ASPxSummaryItem groupSummary = new ASPxSummaryItem();
                    groupSummary.FieldName = "Number of Requests";
                    groupSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    groupSummary.DisplayFormat = "Total: {0}";
                    ASPxGridView1.GroupSummary.Add(groupSummary);

                    groupSummary = new ASPxSummaryItem();
                    groupSummary.FieldName = "Number of Requests";
                    groupSummary.SummaryType = DevExpress.Data.SummaryItemType.Count;
                    groupSummary.DisplayFormat = "Count: {0}";
                    ASPxGridView1.GroupSummary.Add(groupSummary);

                    // Make grid visible
                    this.ASPxGridView1.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }


                // Bound on every postback from Session, including postbacks that did not rebuild.
                if (ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }        
    }
}
