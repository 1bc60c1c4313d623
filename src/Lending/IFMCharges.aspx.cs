/*
 * Builds an IFM charges table on postback and shows it in one grid with a currency total footer
 * and per-group summaries. The table is stored in Session under a key kept in view state.
 * Page_Load rebuilds the table and the summary items when no report flag exists or the Session
 * table is gone, then binds the grid on every postback. The display-text handler formats the IFM
 * Cost column as currency cell by cell.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DevExpress.Web.ASPxGridView;
using RalbeTec.ILLiad.Reporting.Lending;
using WebReports.CustomControls;

namespace WebReports.Lending
{
    public partial class IFMCharges : System.Web.UI.Page
    {
        /// <summary>
        /// Generated on first read and kept in view state, so later postbacks of this page reach
        /// the same Session entry.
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
        /// Null when the Session entry is absent, which forces a rebuild in Page_Load.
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
                // Either condition triggers a full rebuild: a fresh page instance has no flag, and
                // a lost session has no table.
                if (this.ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    //
                    // Load data into the report and grid
                    //
                    IFMChargesRequest request = new IFMChargesRequest();
                    request.BeginDate = this.parametersControl.BeginDate;
                    request.EndDate = this.parametersControl.EndDate;
                    request.Sites = this.parametersControl.Sites;
                    request.Groups = this.parametersControl.Groups;

                    IFMChargesReport report = LendingReports.GenerateIFMChargesReport(request);

                    ResultsTableDS = report.ResultsTable;

                    // Add group and total summaries
                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    ASPxGridView1.GroupSummary.Clear();

                    // The same kind of Sum item goes into both collections. The total copy sums
                    // every row in the footer, and ShowInGroupFooterColumn places the group copy
                    // in each group's footer under IFM Cost. With format c, costs of 10 and 2.5
                    // show as 12.5 in currency form.
                    new List<ASPxSummaryItemCollection>() { ASPxGridView1.TotalSummary, ASPxGridView1.GroupSummary }.ForEach(collection =>
                        collection.Add(new ASPxSummaryItem()
                        {
                            FieldName = "IFM Cost",
                            SummaryType = DevExpress.Data.SummaryItemType.Sum,
                            DisplayFormat = "c",
                            ShowInGroupFooterColumn = "IFM Cost"
                        })
                    );

                    // Two more group items are added without a footer column: a currency sum
                    // labelled Total and a Count of rows, both shown in the group row. A group
                    // with rows of 10, 2.5 and 7.5 shows Total 20 and Count 3.
                    ASPxSummaryItem totalSummary = new ASPxSummaryItem();
                    totalSummary.FieldName = "IFM Cost";
                    totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    totalSummary.DisplayFormat = "Total: {0:C}";
                    ASPxGridView1.GroupSummary.Add(totalSummary);

                    totalSummary = new ASPxSummaryItem();
                    totalSummary.FieldName = "IFM Cost";
                    totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Count;
                    totalSummary.DisplayFormat = "Count: {0}";
                    ASPxGridView1.GroupSummary.Add(totalSummary);

                    // Make grid visible
                    this.ASPxGridView1.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }

                // Bound on every postback from Session, whether or not this request rebuilt the
                // table.
                if (ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }

        /// <summary>
        /// Only IFM Cost cells holding a non-empty value are rewritten. The value is taken as a
        /// string, parsed to a double and formatted with C, so 12.5 shows in the current culture's
        /// currency format. Other columns keep the grid's default text.
        /// </summary>
        protected void ASPxGridView1_CustomColumnDisplayText(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "IFM Cost" && e.Value != null && e.Value.ToString() != "")
            {
                e.DisplayText = double.Parse(e.Value as string).ToString("C");
            }
        }
    }
}
