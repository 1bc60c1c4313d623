/*
 * Builds a report of requests by department and user status on postback and shows it in one grid
 * with a totals footer. On the first postback, or when the session table is gone, Page_Load
 * generates the report from dates and sites and saves the table in session under a view-state key.
 * It then binds the table so the grid has its columns, and adds one footer summary per column.
 * Every postback that finds the table binds the grid again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using DevExpress.Web.ASPxGridView;
using WebReports.WebCommon;

namespace WebReports.DocumentDelivery
{
    public partial class RequestsByDepartmentAndUserStatus : System.Web.UI.Page
    {
        #region Properties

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

        private System.Data.DataTable ResultsTableDS
        {
            get
            {
                return (System.Data.DataTable)Session[UniqueSessionID];
            }
            set
            {
                Session[UniqueSessionID] = value;
            }
        }
        #endregion


        #region Page Methods
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ExportManagerControl1.AddGridView("Results Table", this.ASPxGridView1);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    var request = new RalbeTec.ILLiad.Reporting.DocumentDelivery.RequestsByDepartmentAndUserStatusRequest();

                    request.BeginDate = parametersControl.BeginDate;
                    request.EndDate = parametersControl.EndDate;
                    request.Sites = parametersControl.Sites;

                    var report = RalbeTec.ILLiad.Reporting.DocumentDelivery.DocumentDeliveryReports.GenerateRequestsByDepartmentAndUserStatusReport(request);

                    this.ResultsTableDS = report.ResultsTable;

                    ASPxGridView1.Settings.ShowFooter = true;

                    // The status columns follow the data, so binding first makes them for the loop.
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();

                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    // The foreach casts each item, so every grid column must be a
                    // GridViewDataTextColumn or the loop throws InvalidCastException.
                    foreach (GridViewDataTextColumn col in ASPxGridView1.Columns)
                    {
                        // Each column except Department gets a sum. For example, Department plus
                        // two status columns whose rows hold (2, 3) and (5, 1) yield a footer of
                        // Total, 7, 4.
                        if (col.FieldName != "Department")
                        {
                            ASPxSummaryItem gridSummaryItem = new ASPxSummaryItem();
                            gridSummaryItem.FieldName = col.FieldName;
                            gridSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            // n0 shows the sum as a whole number with group separators, for
                            // example 1234 as 1,234 in an English culture.
                            gridSummaryItem.DisplayFormat = "n0";
                            ASPxGridView1.TotalSummary.Add(gridSummaryItem);
                        }
                        else
                        {
                            ASPxSummaryItem gridSummaryItem = new ASPxSummaryItem();
                            gridSummaryItem.FieldName = col.FieldName;
                            gridSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            // The Department footer cell carries the label Total rather than a
                            // number.
                            gridSummaryItem.DisplayFormat = "Total";
                            ASPxGridView1.TotalSummary.Add(gridSummaryItem);
                        }
                    }

                    this.ASPxGridView1.Visible = true;

                    this.ViewState["reportCreated"] = true;
                }
                // On a rebuild the grid is bound a second time here, and later postbacks reach
                // only this binding.
                if (this.ResultsTableDS != null)
                {
                    this.ASPxGridView1.DataSource = ResultsTableDS;
                    this.ASPxGridView1.DataBind();
                }
            }
        }
        #endregion
    }
}
