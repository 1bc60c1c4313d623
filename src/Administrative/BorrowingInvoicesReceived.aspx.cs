/*
 * Builds the borrowing invoices received report on postback and shows it in one grid with money
 * sums. Page_Load reads dates, sites and groups from parametersControl, asks AdministrativeReports
 * for the report, and keeps its ResultsTable in Session under a key held in this page's view
 * state. The report is rebuilt only when the view state flag is missing or the stored table is
 * gone; other postbacks just rebind the stored table. OnInit registers the grid with the export
 * control, and the display-text handler formats the two money columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DevExpress.Web.ASPxGridView;
using RalbeTec.ILLiad.Reporting.Administrative;

namespace WebReports.Administrative
{
    public partial class BorrowingInvoicesReceived : System.Web.UI.Page
    {
        /// <summary>
        /// The key is created once and kept in view state, so every postback of this page reads and
        /// writes the same Session slot.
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

        /// <summary>
        /// Reads null until a report has been stored, or once the session entry is gone, and that
        /// makes Page_Load regenerate the report.
        /// </summary>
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
            // Registered in OnInit, so the export control has the grid before Page_Load runs.
            ExportManagerControl1.AddGridView("Results Grid", ASPxGridView1);
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only postbacks build or bind the report; a first request leaves the grid untouched.
            if (Page.IsPostBack)
            {
                if (this.ViewState["reportCreated"] == null || this.ResultsTableDS == null)
                {
                    BorrowingInvoicesReceivedRequest input = new BorrowingInvoicesReceivedRequest();

                    input.BeginDate = parametersControl.BeginDate;
                    input.EndDate = parametersControl.EndDate;
                    input.Sites = parametersControl.Sites;
                    input.Groups = parametersControl.Groups;

                    BorrowingInvoicesReceivedReport output = AdministrativeReports.GenerateBorrowingInvoicesReceivedReport(input);
                    this.ResultsTableDS = output.ResultsTable;

                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    ASPxGridView1.GroupSummary.Clear();

                    List<ASPxSummaryItemCollection> collections = new List<ASPxSummaryItemCollection>() { ASPxGridView1.TotalSummary, ASPxGridView1.GroupSummary };

                    // Each of the two collections gets a sum for both money columns; in the group
                    // summary these sit in the group footer under their own columns.
                    collections.ForEach(delegate(ASPxSummaryItemCollection collection)
                    {
                        collection.Add(new ASPxSummaryItem
                            {
                                FieldName      = "Item Amount",
                                SummaryType    = DevExpress.Data.SummaryItemType.Sum,
                                DisplayFormat  = "c",
                                ShowInGroupFooterColumn = "Item Amount"
                            });

                        collection.Add(new ASPxSummaryItem
                            {
                                FieldName      = "Other Fees",
                                SummaryType    = DevExpress.Data.SummaryItemType.Sum,
                                DisplayFormat  = "c",
                                ShowInGroupFooterColumn = "Other Fees"
                            });
                    });

                    List<ASPxSummaryItemCollection> groupCollection = new List<ASPxSummaryItemCollection>();
                    
                    groupCollection.Add(ASPxGridView1.GroupSummary);
                    // The group summary also gets labelled sums and a row count, on top of the
                    // footer sums added above; a group of three rows reads "Count: 3".
                    groupCollection.ForEach(delegate(ASPxSummaryItemCollection collection)
                    {
                        collection.Add(new ASPxSummaryItem
                            {
                                FieldName      = "Item Amount",
                                SummaryType    = DevExpress.Data.SummaryItemType.Sum,
                                DisplayFormat  = "Total Item Amount: {0:C}"
                            });

                        collection.Add(new ASPxSummaryItem
                            {
                                FieldName      = "Other Fees",
                                SummaryType    = DevExpress.Data.SummaryItemType.Sum,
                                DisplayFormat  = "Total Other Fees: {0:C}"
                            });

                        collection.Add(new ASPxSummaryItem
                            {
                                FieldName      = "Item Amount",
                                SummaryType    = DevExpress.Data.SummaryItemType.Count,
                                DisplayFormat  = "Count: {0}"
                            });
                    });

                    ASPxGridView1.Visible = true;
                    this.ViewState["reportCreated"] = true;
                }

                // The DataSource does not survive between requests, so the stored table is bound
                // on every postback that reaches here.
                if (ResultsTableDS != null)
                {
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }

        protected void ASPxGridView1_CustomColumnDisplayText(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
        {
            // Both money columns are parsed and shown as currency in the current culture, so 12.5
            // shows as "$12.50" under en-US; null or empty values keep their default text.
            if (e.Column.FieldName == "Item Amount" || e.Column.FieldName == "Other Fees")
            {
                if (e.Value != null && e.Value.ToString() != "")
                {
                    e.DisplayText = double.Parse(e.Value.ToString()).ToString("C");
                }
            }
        }
    }
}
