using System;
using System.Data;
using System.Web;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;

namespace WebReports
{
    public class Utilities
    {

        /// <summary>
        /// Depth-first search that returns the first control whose ID matches, checking the root
        /// before its children; null when nothing matches.
        /// </summary>
        public static Control FindControlRecursive(Control root, string id)
        {
            if (root.ID == id)
            {
                return root;
            }

            foreach (Control ctl in root.Controls)
            {
                Control foundCtl = FindControlRecursive(ctl, id);
                if (foundCtl != null)
                {
                    return foundCtl;
                }
            }

            return null;
        }

        /// <summary>
        /// Generates a unique file name that gets used
        /// as the key when storing session data, as well
        /// as the unique identifier when exporting the
        /// grid to excel.
        /// </summary>
        /// <returns></returns>
        static Random randomGenerator = new Random();
        /// <summary>
        /// Tick count plus a random int, so two calls within one tick still tend to differ;
        /// uniqueness is likely, not guaranteed. The generator is shared by all requests, so it is
        /// used by one at a time.
        /// </summary>
        public static string GenerateUniqueSessionID()
        {
            lock (randomGenerator)
            {
                return (DateTime.Now.Ticks + randomGenerator.Next()).ToString();
            }
        }

        /// <summary>
        /// Shows the grid's footer with the sum of each of the table's columns; the first
        /// column's footer shows "Total".
        /// </summary>
        public static void AddColumnTotals(ASPxGridView grid, DataTable table)
        {
            grid.Settings.ShowFooter = true;
            // The grid keeps its summaries in view state: a rebuild starts them afresh.
            grid.TotalSummary.Clear();
            foreach (DataColumn column in table.Columns)
            {
                ASPxSummaryItem item = new ASPxSummaryItem();
                item.FieldName = column.ColumnName;
                item.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                item.DisplayFormat = column.Ordinal == 0 ? "Total" : "n0";
                grid.TotalSummary.Add(item);
            }
        }

        /// <summary>
        /// Shows each turnaround grid's footer: "Total" under Step and, under Average Days, the sum
        /// of the step averages, which is the average turnaround.
        /// </summary>
        public static void AddTurnaroundTotals(params ASPxGridView[] grids)
        {
            foreach (ASPxGridView grid in grids)
            {
                grid.Settings.ShowFooter = true;
                // The grid keeps its summaries in view state: a rebuild starts them afresh.
                grid.TotalSummary.Clear();
                grid.TotalSummary.Add(new ASPxSummaryItem { FieldName = "Step", SummaryType = DevExpress.Data.SummaryItemType.Sum, DisplayFormat = "Total" });
                grid.TotalSummary.Add(new ASPxSummaryItem { FieldName = "Average Days", SummaryType = DevExpress.Data.SummaryItemType.Sum, DisplayFormat = "n2" });
            }
        }

    }
}

namespace WebReports.WebCommon
{
    // Imported by the Document Delivery pages; nothing in it is used yet.
}
