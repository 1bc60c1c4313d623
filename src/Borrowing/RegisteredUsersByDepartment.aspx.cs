/*
 * Runs the registered-users-by-department report on a postback. It shows a grid with a footer of
 * column totals, one chart per data series laid out two to a row, and a line of
 * electronic-delivery figures. Three keys kept in view state point at session slots for the result
 * table, the per-column totals and the chart count. Page_Load builds the charts and attaches their
 * series when the report first runs, and LoadViewState builds them again from the stored count on
 * later postbacks. The footer uses custom summaries, which ASPxGridView1_CustomSummaryCalculate
 * fills from the stored totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RalbeTec.ILLiad.Reporting.Borrowing;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts;


namespace WebReports.Borrowing
{
    public partial class RegisteredUsersByDepartment : System.Web.UI.Page
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // When the chart control serves a chart image request for this page, init ends here
            // and the grid is not registered for export.
            if (DevExpress.XtraCharts.Web.WebChartControl.ProcessImageRequest(this))
                return;
            ExportManagerControl1.AddGridView("Results Table", ASPxGridView1);
        }

        /// <summary>
        /// The chart count's session key is kept in view state, which OnInit comes too early to
        /// read: the charts are re-created once it is loaded, in time to load their own state.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            AddCharts();
        }

        /// <summary>
        /// Builds as many chart controls as the stored count and registers each with the options
        /// and export controls. The charts go into ChartsTable two per row, and a short last row is
        /// padded with a blank half-width cell. With 3 charts, row one holds charts 0 and 1, and
        /// row two holds chart 2 and one blank cell.
        /// </summary>
        private void AddCharts()
        {
            // A value of -1 means no count is stored, so nothing is built, as on any request
            // before the report first runs.
            if (RegisteredUsersChartsListCount != -1)
            {
                int numCharts = RegisteredUsersChartsListCount;

                DevExpress.XtraCharts.Web.WebChartControl chartControl;
                TableRow chartRow = new TableRow();
                TableCell dataCell;
                //dynamically add the web charts
                for (int i = 0; i < numCharts; i++)
                {
                    dataCell = new TableCell();

                    chartControl = new DevExpress.XtraCharts.Web.WebChartControl();
                    chartControl.Width = chartWidth;
                    chartControl.Height = chartHeight;


                    dataCell.Controls.Add(chartControl);


                    ChartOptionsControl1.AddChart(chartControl);
                    // Chart i is named after table column i + 1, which skips column 0. The stored
                    // table must therefore exist and have at least one more column than there are
                    // charts.
                    ExportManagerControl1.AddChart(ResultsTableDS.Columns[i + 1].ColumnName + " Chart", chartControl);

                    chartRow.Cells.Add(dataCell);

                    // chartList keeps this request's charts in build order, and Page_Load uses
                    // that order to pair chart i with series i.
                    chartList.Add(chartControl);

                    // Once a row holds two cells, it is added to the table and a fresh row is
                    // started for the next chart.
                    if (chartRow.Cells.Count == 2)
                    {
                        ChartsTable.Rows.Add(chartRow);
                        chartRow = new TableRow();
                    }

                }

                if (chartRow.Cells.Count > 0)
                {
                    // The bound is re-checked as cells are added: a row with one chart cell gets
                    // exactly one blank, which brings it to two.
                    for (int i = 0; i < (2 - chartRow.Cells.Count); i++)
                    {
                        dataCell = new TableCell();
                        dataCell.Width = Unit.Percentage(50);
                        chartRow.Cells.Add(dataCell);
                    }
                    ChartsTable.Rows.Add(chartRow);
                }

            }

        }

        Unit chartWidth = Unit.Pixel(353);
        Unit chartHeight = Unit.Pixel(302);
        /// <summary>
        /// The page object is new on each request, so this list starts empty each time and only
        /// AddCharts fills it.
        /// </summary>
        List<DevExpress.XtraCharts.Web.WebChartControl> chartList = new List<DevExpress.XtraCharts.Web.WebChartControl>();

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
        /// Separate keys give the column totals and the chart count their own session slots beside
        /// the table.
        /// </summary>
        private string UniqueSessionID2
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

        private string UniqueSessionID3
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

        private DataTable ResultsTableDS
        {
            get { return Session[UniqueSessionID] as DataTable; }
            set { Session[UniqueSessionID] = value; }
        }

        /// <summary>
        /// Column totals keyed by column name. They are written when the report runs and read while
        /// the grid computes its footer, and are null before the first run.
        /// </summary>
        private Dictionary<string, int> ColumnTotals
        {
            get { return Session[UniqueSessionID2] as Dictionary<string, int>; }
            set { Session[UniqueSessionID2] = value; }
        }


        /// <summary>
        /// Returns -1 when nothing is stored, which AddCharts reads as no charts to build.
        /// </summary>
        private Int32 RegisteredUsersChartsListCount
        {
            // The value is unboxed as Int32, so only an int may be placed in this slot.
            get { return Session[UniqueSessionID3] == null ? -1 : (Int32)Session[UniqueSessionID3]; }
            set { Session[UniqueSessionID3] = value; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Nothing is built or bound on the first, non-postback load.
            if (Page.IsPostBack)
            {
                // Parameters are read only when the report has not run yet or its table is gone
                // from session; otherwise the stored table and totals are reused.
                if (ViewState["reportCreated"] == null || ResultsTableDS == null)
                {
                    ChartOptionsControl1.Visible = true;
                    RegisteredUsersByDepartmentRequest request = new RegisteredUsersByDepartmentRequest();
                    request.UserStatuses = parametersControl.UserStatuses;
                    request.IncludeDisavowed = parametersControl.IncludeDisavowed;
                    request.Department = parametersControl.Department;
                    RegisteredUsersByDepartmentReport report = BorrowingReports.GenerateRegisteredUsersByDepartmentReport(request);
                    ResultsTableDS = report.ResultsTable;

                    // The status columns follow the data: each gets a Custom total, which
                    // ASPxGridView1_CustomSummaryCalculate takes from ColumnTotals.
                    ColumnTotals = new Dictionary<string, int>();
                    ASPxGridView1.Settings.ShowFooter = true;
                    // The grid keeps its summaries in view state: a rebuild starts them afresh.
                    ASPxGridView1.TotalSummary.Clear();
                    foreach (DataColumn column in report.ResultsTable.Columns)
                    {
                        if (column.ColumnName != "Department")
                            ColumnTotals[column.ColumnName] = report.ResultsTable.Rows.Cast<DataRow>().Sum(r => (int)r[column]);
                        // Department gets a summary item as well, which the handler turns into the
                        // word Total.
                        ASPxSummaryItem item = new ASPxSummaryItem();
                        item.FieldName = column.ColumnName;
                        item.SummaryType = SummaryItemType.Custom;
                        ASPxGridView1.TotalSummary.Add(item);
                    }

                    // A chart per series; later postbacks re-create them from the stored count.
                    RegisteredUsersChartsListCount = report.SeriesList.Count;
                    // The count is stored before AddCharts runs because AddCharts reads it back
                    // from session; AddCharts then fills chartList for the pairing below.
                    AddCharts();
                    // Series i goes to chart i. Both lists have the same length here because the
                    // chart count was taken from SeriesList.
                    for (int i = 0; i < chartList.Count; i++)
                        chartList[i].Series.Add(report.SeriesList[i]);

                    ASPxLabelElecDelStats.Text = string.Format("{0} of {1} users take articles by electronic delivery.", report.ElectronicDeliveryUsers, report.TotalUsers);
                    ASPxLabelReportNotice.Text = "Counts every registered user the parameters select, whenever registered.";
                    ASPxGridView1.Visible = true;
                    // Setting the flag makes later postbacks skip this block while the table stays
                    // in session.
                    ViewState["reportCreated"] = true;
                }

                // Every postback binds the stored table, and the footer totals are computed from
                // ColumnTotals, which must already be in session.
                if (ResultsTableDS != null)
                {
                    ASPxGridView1.DataSource = ResultsTableDS;
                    ASPxGridView1.DataBind();
                }
            }
        }

        protected void ASPxGridView1_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            // Only footer totals are handled here; group summaries are left untouched.
            if (!e.IsTotalSummary)
                return;

            ASPxSummaryItem item = (ASPxSummaryItem)e.Item;
            // The label column shows the word Total in the footer instead of a number.
            if (item.FieldName == "Department")
            {
                e.TotalValue = "Total";
                e.TotalValueReady = true;
                return;
            }

            // A field with no stored total is left without a value set here.
            if (!ColumnTotals.ContainsKey(item.FieldName))
                return;

            e.TotalValue = ColumnTotals[item.FieldName];
            e.TotalValueReady = true;
        }

    }
}
