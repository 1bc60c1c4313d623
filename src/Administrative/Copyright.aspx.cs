using System;
using System.Data;
using System.Web.UI;
using System.Collections.Generic;
using DevExpress.Web.ASPxGridView;

using RalbeTec.ILLiad;
using RalbeTec.ILLiad.Reporting.Administrative;

namespace WebReports.Administrative
{
    public partial class Copyright : System.Web.UI.Page
    {
        /// <summary>
        /// Each grid's table needs its own key; if two keys held the same value, the tables would
        /// overwrite one another in Session.
        /// </summary>
        string UniqueSessionID1
        {
            get
            {
                if (this.ViewState["UniqueSessionID1"] == null)
                {
                    this.ViewState["UniqueSessionID1"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)this.ViewState["UniqueSessionID1"];
            }
        }

        string UniqueSessionID2
        {
            get
            {
                if (this.ViewState["UniqueSessionID2"] == null)
                {
                    this.ViewState["UniqueSessionID2"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)this.ViewState["UniqueSessionID2"];
            }
        }

        string UniqueSessionID3
        {
            get
            {
                if (this.ViewState["UniqueSessionID3"] == null)
                {
                    this.ViewState["UniqueSessionID3"] = Utilities.GenerateUniqueSessionID();
                }
                return (string)this.ViewState["UniqueSessionID3"];
            }
        }

        /// <summary>
        /// Backs the finished grid; null means no report has been made yet or the session entry is
        /// gone.
        /// </summary>
        DataTable ASPxGridViewFinishedDS
        {
            get
            {
                return (DataTable)Session[UniqueSessionID1];
            }
            set
            {
                Session[UniqueSessionID1] = value;
            }
        }

        DataTable ASPxGridViewOutstandingDS
        {
            get
            {
                return (DataTable)Session[UniqueSessionID2];
            }
            set
            {
                Session[UniqueSessionID2] = value;;
            }
        }

        DataTable ASPxGridViewCompletedDS
        {
            get
            {
                return (DataTable)Session[UniqueSessionID3];
            }
            set
            {
                Session[UniqueSessionID3] = value;;
            }
        }
        
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Each grid is registered under its own name, in OnInit, so the registrations exist
            // before Page_Load.
            ExportManagerControl1.AddGridView("Finished Requests Table", ASPxGridViewFinished);
            ExportManagerControl1.AddGridView("Outstanding Requests Table", ASPxGridViewOutstanding);
            ExportManagerControl1.AddGridView("Completed Orders Table", ASPxGridViewCompleted);
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                // One missing table is enough to rebuild all three, since a single report call
                // produces them together.
                if (this.ViewState["reportCreated"] == null || 
                   (this.ASPxGridViewFinishedDS == null || 
                    this.ASPxGridViewOutstandingDS == null || 
                    this.ASPxGridViewCompletedDS == null))
                {
                    CopyrightRequest input = new CopyrightRequest();

                    input.BeginDate = parametersControl.BeginDate;
                    input.EndDate = parametersControl.EndDate;
                    input.Sites = parametersControl.Sites;
                    input.Groups = parametersControl.Groups;

                    CopyrightReport output = AdministrativeReports.GenerateCopyrightReport(input);

                    ASPxGridViewFinishedDS = output.FinishedRequestsWithFeesTable;
                    ASPxGridViewOutstandingDS = output.OutstandingRequestsWithFeesTable;
                    ASPxGridViewCompletedDS = output.CompletedCopyrightOrdersTable;

                    // Each of these loops casts every column to GridViewDataTextColumn, so the
                    // grids must hold only columns of that type; a "Journal Name" column, where
                    // present, is set to 20% of the width.
                    foreach (GridViewDataTextColumn column in ASPxGridViewFinished.Columns)
                    {
                        if (column.FieldName == "Journal Name")
                        {
                            column.Width = System.Web.UI.WebControls.Unit.Percentage(20);
                        }
                    }
                    foreach (GridViewDataTextColumn column in ASPxGridViewOutstanding.Columns)
                    {
                        if (column.FieldName == "Journal Name")
                        {
                            column.Width = System.Web.UI.WebControls.Unit.Percentage(20);
                        }
                    }
                    foreach (GridViewDataTextColumn column in ASPxGridViewCompleted.Columns)
                    {
                        if (column.FieldName == "Journal Name")
                        {
                            column.Width = System.Web.UI.WebControls.Unit.Percentage(20);
                        }
                    }

                    // The footers are turned on so the total summaries added below have a place to
                    // show.
                    ASPxGridViewFinished.Settings.ShowFooter = true;
                    ASPxGridViewOutstanding.Settings.ShowFooter = true;
                    ASPxGridViewCompleted.Settings.ShowFooter = true;
                    // The grids keep their summaries in view state: a rebuild starts them afresh.
                    ASPxGridViewFinished.TotalSummary.Clear();
                    ASPxGridViewFinished.GroupSummary.Clear();
                    ASPxGridViewOutstanding.TotalSummary.Clear();
                    ASPxGridViewOutstanding.GroupSummary.Clear();
                    ASPxGridViewCompleted.TotalSummary.Clear();
                    ASPxGridViewCompleted.GroupSummary.Clear();

                    List<ASPxSummaryItemCollection> collections = new List<ASPxSummaryItemCollection>() { ASPxGridViewFinished.TotalSummary, ASPxGridViewFinished.GroupSummary, ASPxGridViewOutstanding.TotalSummary, ASPxGridViewOutstanding.GroupSummary, ASPxGridViewCompleted.TotalSummary, ASPxGridViewCompleted.GroupSummary};

                    // All six collections get a currency sum of "Total Fees"; in the group
                    // summaries it sits in the group footer under that column, so 10.00 and 5.50
                    // in one group show $15.50 there under en-US.
                    collections.ForEach(delegate(ASPxSummaryItemCollection collection)
                    {
                        collection.Add(new ASPxSummaryItem
                            {
                                FieldName              = "Total Fees",
                                SummaryType            = DevExpress.Data.SummaryItemType.Sum,
                                ShowInGroupFooterColumn = "Total Fees",
                                DisplayFormat          = "{0:C}"
                            });

                    });

                    
                    List<ASPxSummaryItemCollection> groupCollections = new List<ASPxSummaryItemCollection>() { ASPxGridViewFinished.GroupSummary, ASPxGridViewOutstanding.GroupSummary, ASPxGridViewCompleted.GroupSummary };

                    // Only the group summaries also count rows by "Transaction Number", for
                    // example "Count: 4" for a group of four rows.
                    groupCollections.ForEach(delegate(ASPxSummaryItemCollection collection)
                    {
                        collection.Add(new ASPxSummaryItem
                            {
                                FieldName              = "Transaction Number",
                                SummaryType            = DevExpress.Data.SummaryItemType.Count,
                                DisplayFormat          = "Count: {0}"
                            });

                    });
                    // The grids are made visible only once the tables exist.
                    ASPxGridViewFinished.Visible    = true;
                    ASPxGridViewOutstanding.Visible = true;
                    ASPxGridViewCompleted.Visible   = true;

                    this.ViewState["reportCreated"] = true;
                }

                // Any one non-null table makes all three grids bind; a grid whose table is null is
                // bound with no data source.
                if (ASPxGridViewFinishedDS != null || ASPxGridViewOutstandingDS != null || ASPxGridViewCompletedDS != null)
                {
                    ASPxGridViewFinished.DataSource = ASPxGridViewFinishedDS;
                    ASPxGridViewFinished.DataBind();

                    ASPxGridViewOutstanding.DataSource = ASPxGridViewOutstandingDS;
                    ASPxGridViewOutstanding.DataBind();

                    ASPxGridViewCompleted.DataSource = ASPxGridViewCompletedDS;
                    ASPxGridViewCompleted.DataBind();
                }
            }
        }

        protected void CustomColumnDisplayTextEvent_Triggered(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
        {
            // Only "Total Fees" is reformatted; parsing and the "C" format both follow the current
            // culture, so 7 shows as "$7.00" under en-US, and null or empty values keep their
            // default text.
            if(e.Column.FieldName == "Total Fees" && e.Value != null && e.Value.ToString() != "")
            {
                e.DisplayText = (double.Parse(e.Value.ToString())).ToString("C");
            }
        }
    }
}
