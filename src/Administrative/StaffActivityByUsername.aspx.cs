/*
 * Builds the staff activity by username report on postback and shows it in one grid with a totals
 * footer. Page_Load reads dates, sites and a process type from parametersControl and stores the
 * report's table in Session under a key kept in view state. It rebuilds only when the view state
 * flag is missing or the table is gone. On a rebuild the grid is bound first, then each column
 * gets a total, and every postback binds the stored table again.
 */
using System;
using System.Data;
using DevExpress.Web.ASPxGridView;
using RalbeTec.ILLiad.Reporting.Administrative;

namespace WebReports.Administrative
{
    public partial class StaffActivityByUsername : System.Web.UI.Page
    {
        /// <summary>
        /// Made once and kept in view state, so this page's postbacks share one Session entry.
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
            if(Page.IsPostBack)
            {
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    StaffActivityByUsernameRequest input = new StaffActivityByUsernameRequest();

                    input.BeginDate = parametersControl.BeginDate;
                    input.EndDate = parametersControl.EndDate;
                    input.Sites = parametersControl.Sites;
                    // Enum.Parse needs the text to name a RequestProcessType member in matching
                    // case, or to hold a number; other text throws ArgumentException.
                    input.ProcessType = (StaffActivityByUsernameRequest.RequestProcessType)Enum.Parse(typeof(StaffActivityByUsernameRequest.RequestProcessType), parametersControl.ProcessTypeAll);
                    StaffActivityByUsernameReport output = AdministrativeReports.GenerateStaffActivityByUsernameReport(input);
                    this.ResultsTableDS = output.ResultsTable;

                    ASPxGridView1.Settings.ShowFooter = true;
                    // The staff columns follow the data, so binding first makes them for the loop.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    // The loop casts every column to GridViewDataTextColumn, so the grid must hold
                    // only columns of that type.
                    foreach (GridViewDataTextColumn column in ASPxGridView1.Columns)
                    {
                        if (column.FieldName != "Status")
                        {
                            // Columns other than "Status" show their sum with group separators and
                            // no decimals, so 1234 reads "1,234" under en-US.
                            ASPxSummaryItem item   = new ASPxSummaryItem();
                            item.FieldName         = column.FieldName;
                            item.SummaryType       = DevExpress.Data.SummaryItemType.Sum;
                            item.DisplayFormat     = "n0";
                            ASPxGridView1.TotalSummary.Add(item);
                        }
                        else
                        {
                            // The "Status" footer shows the word "Total" as a label, since that
                            // format has no digit placeholder.
                            ASPxSummaryItem item   = new ASPxSummaryItem();
                            item.FieldName         = column.FieldName;
                            item.SummaryType       = DevExpress.Data.SummaryItemType.Sum;
                            item.DisplayFormat     = "Total";
                            ASPxGridView1.TotalSummary.Add(item);
                        }
                    }

                    ASPxGridView1.Visible = true;

                    this.ViewState["reportCreated"] = true;
                }

                // On a rebuild the table is bound a second time here; on other postbacks this is
                // the only bind.
                if (ResultsTableDS != null)
                {
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }
    }
}
