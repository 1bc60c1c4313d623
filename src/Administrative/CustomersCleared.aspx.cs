/*
 * Builds the customers cleared report on postback from the date range and sites in
 * parametersControl, keeps its table in Session under a key stored in view state, and binds it to
 * one grid on every postback. The report is regenerated only when the view state flag is missing
 * or the stored table is gone, and the grid then gets a per-group row count.
 */
using System;
using System.Data;
using DevExpress.Web.ASPxGridView;

using RalbeTec.ILLiad;
using RalbeTec.ILLiad.Reporting.Administrative;

namespace WebReports.Administrative
{
    public partial class CustomersCleared : System.Web.UI.Page
    {
        /// <summary>
        /// Generated once and kept in view state, so the same Session slot is used across this
        /// page's postbacks.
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
                    // This report takes only dates and sites; no groups are passed.
                    CustomersClearedRequest input = new CustomersClearedRequest();
                    
                    input.BeginDate = parametersControl.BeginDate;
                    input.EndDate = parametersControl.EndDate;
                    input.Sites = parametersControl.Sites;

                    CustomersClearedReport output   = AdministrativeReports.GenerateCustomersClearedReport(input);

                    this.ResultsTableDS = output.ResultsTable;


                    //Add GridView GroupSummary
                    ASPxSummaryItem item            = new ASPxSummaryItem();
                    // Counting the "Cleared" field gives the number of rows in each group, for
                    // example "Count: 12".
                    item.FieldName                  = "Cleared";
                    item.SummaryType                = DevExpress.Data.SummaryItemType.Count;
                    item.DisplayFormat              = "Count: {0}";
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.GroupSummary.Clear();
                    ASPxGridView1.GroupSummary.Add(item);
                    ASPxGridView1.Visible           = true;

                    this.ViewState["reportCreated"] = true;
                }

                // Bound on each postback because the DataSource does not survive between requests.
                if (ResultsTableDS != null)
                {
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }
    }
}
