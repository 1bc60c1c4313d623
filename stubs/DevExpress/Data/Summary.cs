// Stand-in for DevExpress Data summaries (see README): the summary kinds and the custom summary event.
using System;

namespace DevExpress.Data
{
    /// <summary>
    /// How a grid summary item computes its value.
    /// </summary>
    public enum SummaryItemType
    {
        Sum, Min, Max, Count, Custom, Average, None
    }

    /// <summary>
    /// Raised once per Custom summary item and group; the handler sets TotalValue.
    /// </summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        /// <summary>The summary item being calculated (an ASPxSummaryItem).</summary>
        public object Item { get; internal set; }

        /// <summary>True for the grid footer, false for a group.</summary>
        public bool IsTotalSummary { get; internal set; }

        public object TotalValue { get; set; }

        public bool TotalValueReady { get; set; }
    }
}
