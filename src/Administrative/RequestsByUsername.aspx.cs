/*
 * Builds the requests-by-username report on a postback and shows it in a grid with request totals.
 * The date range, sites and process type come from the parameters control and are sent to
 * AdministrativeReports. The resulting DataTable is stored in session under a key kept in view
 * state, and the grid is rebound to it on each postback. Summaries are set up only when the report
 * is rebuilt. Each of the three request columns is summed both in the grid footer and in each
 * group footer, and each group also counts its usernames.
 */
using System;
using System.Data;
using System.Web.UI;

using RalbeTec.ILLiad.Reporting.Administrative;
using DevExpress.Data;

using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using WebReports.CustomControls;

using System.Collections.Generic; 

namespace WebReports.Administrative
{
    public partial class RequestsByUsername : Page
    {
        protected ScriptManager ScriptManager1;
        protected ParametersControl parametersControl;
        protected ExportManagerControl ExportManagerControl1;
        protected ASPxGridView ASPxGridView1;

        /// <summary>
        /// Generated once and kept in view state, so this page instance reads and writes the same
        /// session entry on every postback.
        /// </summary>
        private string UniqueSessionID
        {
            get
            {
                if (ViewState["UniqueSessionID"] == null)
                {
                    ViewState["UniqueSessionID"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)ViewState["UniqueSessionID"];
            }
        }

        private DataTable ResultsTableDS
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
            // Registered during init so the export control has the grid before Page_Load runs.
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                //If the report has not been created
                if (ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    RequestsByUsernameRequest request = new RequestsByUsernameRequest();
                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;
                    // The parse ignores case, so text that differs from an enum member name only
                    // in letter case still matches. Text that matches no member throws
                    // ArgumentException, and a null value throws ArgumentNullException, so a bad
                    // parameter stops the report here.
                    request.ProcessType = ((RequestsByUsernameRequest.ReportProcessType)Enum.Parse(typeof(RequestsByUsernameRequest.ReportProcessType), parametersControl.ProcessType, true));
                    RequestsByUsernameReport report = AdministrativeReports.GenerateRequestsByUsernameReport(request);
                    ResultsTableDS = report.ResultsTable;

                    // Without the footer the total summaries below would have nowhere to appear.
                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    ASPxGridView1.GroupSummary.Clear();

                    // The delegate runs once per collection and creates new items each time, so
                    // the total and group summaries never share an item object. For example, two
                    // rows in a group with 3 and 5 article requests show 8 in that group's footer,
                    // and the grand footer sums every row. The "n0" format shows the sums with
                    // digit grouping and no decimals.
                    List<ASPxSummaryItemCollection> summaryCollections = new List<ASPxSummaryItemCollection>{ASPxGridView1.TotalSummary, ASPxGridView1.GroupSummary};
                    summaryCollections.ForEach(delegate(ASPxSummaryItemCollection collection)
                    { 
                        collection.Add(new ASPxSummaryItem
                        {
                            FieldName = "Article Requests Received",
                            ShowInGroupFooterColumn = "Article Requests Received",
                            SummaryType = SummaryItemType.Sum,
                            DisplayFormat = "n0"
                        });
                        collection.Add(new ASPxSummaryItem
                        {
                            FieldName = "Loan Requests Received",
                            ShowInGroupFooterColumn = "Loan Requests Received",
                            SummaryType = SummaryItemType.Sum,
                            DisplayFormat = "n0"
                        });
                        collection.Add(new ASPxSummaryItem
                        {
                            FieldName = "Total Requests Received",
                            ShowInGroupFooterColumn = "Total Requests Received",
                            SummaryType = SummaryItemType.Sum,
                            DisplayFormat = "n0"
                        });
                    });

                    // Added only to the group summaries, so each group row shows how many username
                    // rows it holds, such as "Count: 4", while the grand footer has no count.
                    ASPxSummaryItem gridSummSummary = new ASPxSummaryItem();
                    gridSummSummary.FieldName = "Username";
                    gridSummSummary.SummaryType = DevExpress.Data.SummaryItemType.Count;
                    gridSummSummary.DisplayFormat = "Count: {0}";
                    ASPxGridView1.GroupSummary.Add(gridSummSummary);

                    ASPxGridView1.Visible = true;
                    ViewState["reportCreated"] = true;
                }

                if (ResultsTableDS != null)
                {
                    // Rebound every postback because the grid doesn't keep its data source between
                    // requests.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }
    }
}
