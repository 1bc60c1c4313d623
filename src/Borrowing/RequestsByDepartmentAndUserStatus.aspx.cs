/*
 * Runs the requests-by-department-and-user-status report on a postback and shows its table in an
 * exportable grid with a footer of totals. When the report is built, the grid is bound twice: once
 * before the footer summaries are set up and once at the end, as on every postback. The table
 * lives in session under a key kept in view state, and a view-state flag marks that the report has
 * run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RalbeTec.ILLiad.Reporting.Borrowing;
using DevExpress.Web.ASPxGridView;
using DevExpress.Data;
using DevExpress.XtraCharts;


namespace WebReports.Borrowing
{
    public partial class RequestsByDepartmentAndUserStatus : System.Web.UI.Page
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // OnInit runs on every request, so the grid is registered for export before Page_Load
            // binds it.
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
        }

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

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                // The query runs only before the first build or after the session has lost the
                // table; later postbacks reuse the stored table.
                if (this.ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    RequestsByDepartmentAndUserStatusRequest request = new RequestsByDepartmentAndUserStatusRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;


                    RequestsByDepartmentAndUserStatusReport report = BorrowingReports.GenerateRequestsByDepartmentAndUserStatusReport(request);
                    ResultsTableDS = report.ResultsTable;
                    ASPxGridView1.Settings.ShowFooter = true;

                    // The status columns follow the data, so binding first makes them for the loop.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();

                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    // Every column the bind produced must be a GridViewDataTextColumn, or the
                    // foreach cast throws.
                    foreach (GridViewDataTextColumn column in ASPxGridView1.Columns)
                    {
                        if (column.FieldName != "Department")
                        {
                            ASPxSummaryItem item = new ASPxSummaryItem();
                            item.FieldName = column.FieldName;
                            item.SummaryType = SummaryItemType.Sum;
                            // With "n0", each status count is summed and shown with group
                            // separators, so 1234 appears as 1,234 under an English culture.
                            item.DisplayFormat = "n0";
                            ASPxGridView1.TotalSummary.Add(item);
                        }
                        else
                        {
                            ASPxSummaryItem item = new ASPxSummaryItem();
                            item.FieldName = column.FieldName;
                            item.SummaryType = SummaryItemType.Sum;
                            // With no placeholder in the format, the Department footer cell reads
                            // Total instead of a sum.
                            item.DisplayFormat = "Total";
                            ASPxGridView1.TotalSummary.Add(item);
                        }
                    }

                    this.ASPxGridView1.Visible = true;

                    this.ViewState["reportCreated"] = true;
                }

                // On a rebuild this is the second bind, made after the summary items exist; on
                // later postbacks it is the only bind.
                if (ResultsTableDS != null)
                {
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }
    }
}
