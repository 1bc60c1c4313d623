/*
 * Builds the WorldCat information borrowing report on postback and shows it in one grid with a
 * per-group row count. Page_Load passes the dates, sites, groups and WorldCat parameters from
 * parametersControl to BorrowingReports. It keeps the table in Session under a key held in view
 * state and rebuilds only when the view state flag is missing or the table is gone. After binding,
 * it sizes the columns on every postback.
 */
using System;
using System.Data;
using DevExpress.Web.ASPxGridView;

using RalbeTec.ILLiad;
using RalbeTec.ILLiad.Reporting.Borrowing;
using RalbeTec.ILLiad.Entities;

namespace WebReports.Borrowing
{
    public partial class WorldCatInformation : System.Web.UI.Page
    {
        /// <summary>
        /// Created once and kept in view state, so all postbacks of this page use one Session
        /// entry.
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
                    WorldCatInformationRequest input = new WorldCatInformationRequest();
                    
                    input.BeginDate = parametersControl.BeginDate;
                    input.EndDate = parametersControl.EndDate;
                    input.Sites = parametersControl.Sites;
                    input.Groups = parametersControl.Groups;
                    input.TypeParameters = parametersControl.WorldCatParameters;

                    WorldCatInformationReport output = BorrowingReports.GenerateWorldCatInformationReport(input);
                    this.ResultsTableDS = output.ResultsTable;

                    ASPxSummaryItem item   = new ASPxSummaryItem();
                    // Counting "Transaction Number" gives the rows per group, for example "Count:
                    // 3".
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
                // Column sizing runs after binding and outside the rebuild branch, so the columns
                // present after the bind are sized, and the widths are set again on every
                // postback.
                ASPxGridView1.SettingsBehavior.ColumnResizeMode = ColumnResizeMode.Control;
                // Every column is cast to GridViewDataTextColumn; headers wrap, "Title" gets 200pt
                // and all other columns 75pt.
                foreach (GridViewDataTextColumn column in ASPxGridView1.Columns)
                {
                    column.HeaderStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
                    if (column.FieldName == "Title")
                    {
                        column.Width = System.Web.UI.WebControls.Unit.Point(200);
                    }
                    else
                    {
                        column.Width = System.Web.UI.WebControls.Unit.Point(75);
                    }
                }
            }
        }
    }
}
