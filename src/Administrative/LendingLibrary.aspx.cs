/*
 * Builds the lending library report on postback from the dates, sites and library symbol in
 * parametersControl, and puts a space after each comma in the lending strings. It keeps the table
 * in Session under a key stored in view state. The report is regenerated only when the view state
 * flag is missing or the stored table is gone. Every postback binds the stored table to the grid,
 * which carries a per-group row count.
 */
using System;
using System.Data;
using DevExpress.Web.ASPxGridView;

using RalbeTec.ILLiad;
using RalbeTec.ILLiad.Reporting.Administrative;

namespace WebReports.Administrative
{
    public partial class LendingLibrary : System.Web.UI.Page
    {
        /// <summary>
        /// Created once per page and kept in view state, so postbacks reuse the same Session entry.
        /// </summary>
        string UniqueSessionID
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

        DataTable ResultsTableDS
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

        
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    LendingLibraryRequest input = new LendingLibraryRequest();

                    input.BeginDate = parametersControl.BeginDate;
                    input.EndDate = parametersControl.EndDate;
                    input.Sites = parametersControl.Sites;
                    input.Symbol = parametersControl.LibrarySymbol;

                    LendingLibraryReport output = AdministrativeReports.GenerateLendingLibraryReport(input);

                    /*
                    * Insert spaces after commas in the lending string
                    */

                    foreach (DataRow Row in output.ResultsTable.Rows)
                    {
                        // DBNull rows are skipped because casting DBNull to string would throw; a
                        // value like "AAA,BBB,CCC" becomes "AAA, BBB, CCC".
                        if (Row["Lending String"] != DBNull.Value)
                        {
                            Row["Lending String"] = ((string)Row["Lending String"]).Replace(",", ", ");
                        }
                    }

                    // The spacing is done before the table is stored, so later postbacks reuse the
                    // spaced table and never add a second space.
                    this.ResultsTableDS = output.ResultsTable;

                    ASPxSummaryItem item   = new ASPxSummaryItem();
                    // Counting "Transaction Number" gives the rows per group, shown for example as
                    // "Count: 5".
                    item.FieldName         = "Transaction Number";
                    item.SummaryType       = DevExpress.Data.SummaryItemType.Count;
                    item.DisplayFormat     = "Count: {0}";
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.GroupSummary.Clear();
                    ASPxGridView1.GroupSummary.Add(item);
                    ASPxGridView1.Visible  = true;

                    this.ViewState["reportCreated"] = true;
                }

                if (ResultsTableDS != null)
                {
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }
    }
}
