// Stand-in for DevExpress ASPxGridView (see README): an HTML table of the bound DataTable with groups and summaries.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxGridView
{
    /// <summary>
    /// Client-side column resizing; accepted and without effect here.
    /// </summary>
    public enum ColumnResizeMode
    {
        Disabled, Control, NextColumn
    }

    /// <summary>
    /// A grid column showing the field FieldName under Caption (FieldName when empty). A column with
    /// GroupIndex 0, 1, … groups the rows at that level and is not shown as a data column.
    /// </summary>
    public class GridViewDataTextColumn
    {
        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int GroupIndex { get; set; } = -1;

        public bool Visible { get; set; } = true;

        public Unit Width { get; set; }

        public AppearanceStyle HeaderStyle { get; } = new AppearanceStyle();

        internal string Header
        {
            get { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        }
    }

    /// <summary>
    /// A summary of field FieldName. DisplayFormat is a composite format ("Count: {0}") or a format
    /// for the value alone ("n0", "c"; "Total" has no placeholders and shows as written).
    /// In GroupSummary an item with ShowInGroupFooterColumn shows in the group footer under that
    /// column, others in the group row.
    /// </summary>
    public class ASPxSummaryItem
    {
        public string FieldName { get; set; }

        public SummaryItemType SummaryType { get; set; }

        public string DisplayFormat { get; set; }

        public string ShowInGroupFooterColumn { get; set; }
    }

    public class ASPxSummaryItemCollection : List<ASPxSummaryItem>
    {
    }

    public class ASPxGridViewSettings
    {
        /// <summary>Shows the TotalSummary items in a footer row.</summary>
        public bool ShowFooter { get; set; }
    }

    public class ASPxGridViewBehaviorSettings
    {
        public ColumnResizeMode ColumnResizeMode { get; set; }
    }

    /// <summary>
    /// Raised for each shown value; the handler may replace DisplayText.
    /// </summary>
    public class ASPxGridViewColumnDisplayTextEventArgs : EventArgs
    {
        public GridViewDataTextColumn Column { get; internal set; }

        /// <summary>The raw field value (null for DBNull).</summary>
        public object Value { get; internal set; }

        public string DisplayText { get; set; }
    }

    /// <summary>
    /// Argument type of a page's (unwired) detail-row handler; there are no detail rows here.
    /// </summary>
    public class ASPxGridViewDetailRowButtonEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Renders the DataTable given as DataSource (on DataBind) as a table: a header row, group rows
    /// (sorted by value) with their summaries, the data rows and, with Settings.ShowFooter, a
    /// footer of total summaries. Without markup columns DataBind adds one per table column.
    /// Columns (not their HeaderStyle), summaries and ShowFooter persist in view state, so pages
    /// set them once.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class ASPxGridView : WebControl
    {
        private static readonly Comparer<object> Order = Comparer<object>.Create(Compare);
        private DataTable data;

        public ASPxGridView() : base(HtmlTextWriterTag.Table)
        {
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<GridViewDataTextColumn> Columns { get; } = new List<GridViewDataTextColumn>();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxSummaryItemCollection TotalSummary { get; } = new ASPxSummaryItemCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxSummaryItemCollection GroupSummary { get; } = new ASPxSummaryItemCollection();

        public ASPxGridViewSettings Settings { get; } = new ASPxGridViewSettings();

        public ASPxGridViewBehaviorSettings SettingsBehavior { get; } = new ASPxGridViewBehaviorSettings();

        /// <summary>A DataTable; read by DataBind.</summary>
        public object DataSource { get; set; }

        public event EventHandler<ASPxGridViewColumnDisplayTextEventArgs> CustomColumnDisplayText;

        /// <summary>Raised once per Custom summary item (per group for GroupSummary).</summary>
        public event EventHandler<CustomSummaryEventArgs> CustomSummaryCalculate;

        /// <summary>The bound rows, in table order.</summary>
        internal List<DataRow> Rows
        {
            get { return data == null ? new List<DataRow>() : data.Rows.Cast<DataRow>().ToList(); }
        }

        public override void DataBind()
        {
            base.DataBind();
            data = DataSource as DataTable;
            if (Columns.Count == 0 && data != null)
            {
                foreach (DataColumn column in data.Columns)
                {
                    Columns.Add(new GridViewDataTextColumn { FieldName = column.ColumnName });
                }
            }
        }

        /// <summary>The field's value in the row; null for DBNull or a field the table lacks.</summary>
        internal static object Value(DataRow row, string field)
        {
            object value = field != null && row.Table.Columns.Contains(field) ? row[field] : null;
            return value == DBNull.Value ? null : value;
        }

        /// <summary>The text shown for a value, after CustomColumnDisplayText.</summary>
        internal string DisplayText(GridViewDataTextColumn column, object value)
        {
            ASPxGridViewColumnDisplayTextEventArgs e = new ASPxGridViewColumnDisplayTextEventArgs { Column = column, Value = value, DisplayText = Convert.ToString(value) };
            CustomColumnDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        /// <summary>
        /// The summary texts (one a line) of the rows shown under the column: TotalSummary items of
        /// its field for the footer, GroupSummary items placed in it for a group footer.
        /// </summary>
        internal string SummaryText(List<DataRow> rows, GridViewDataTextColumn column, bool total)
        {
            IEnumerable<ASPxSummaryItem> items = total
                ? TotalSummary.Where(i => i.FieldName == column.FieldName)
                : GroupSummary.Where(i => i.ShowInGroupFooterColumn == column.FieldName);
            return string.Join("\n", items.Select(i => Summary(i, rows, total)));
        }

        private string Summary(ASPxSummaryItem item, List<DataRow> rows, bool total)
        {
            List<object> values = rows.Select(r => Value(r, item.FieldName)).Where(v => v != null).ToList();
            List<decimal> numbers = values.Select(Number).Where(n => n != null).Select(n => n.Value).ToList();
            object value = null;
            switch (item.SummaryType)
            {
                case SummaryItemType.Count:
                    value = rows.Count;
                    break;
                case SummaryItemType.Sum:
                    value = numbers.Sum();
                    break;
                case SummaryItemType.Average:
                    value = numbers.Count > 0 ? (object)numbers.Average() : null;
                    break;
                case SummaryItemType.Min:
                    value = values.OrderBy(v => v, Order).FirstOrDefault();
                    break;
                case SummaryItemType.Max:
                    value = values.OrderBy(v => v, Order).LastOrDefault();
                    break;
                case SummaryItemType.Custom:
                    CustomSummaryEventArgs e = new CustomSummaryEventArgs { Item = item, IsTotalSummary = total };
                    CustomSummaryCalculate?.Invoke(this, e);
                    value = e.TotalValue;
                    break;
            }
            if (value == null)
            {
                return "";
            }
            string format = item.DisplayFormat;
            return string.IsNullOrEmpty(format) ? Convert.ToString(value)
                : string.Format(format.Contains("{") ? format : "{0:" + format + "}", value);
        }

        /// <summary>A number, or a string that parses as one in the current culture; else null.</summary>
        private static decimal? Number(object value)
        {
            decimal number;
            if (value is string)
            {
                return decimal.TryParse((string)value, NumberStyles.Any, CultureInfo.CurrentCulture, out number) ? number : (decimal?)null;
            }
            TypeCode code = Convert.GetTypeCode(value);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal ? Convert.ToDecimal(value) : (decimal?)null;
        }

        /// <summary>Nulls first; values of one comparable type by value; others by text.</summary>
        private static int Compare(object a, object b)
        {
            if (a == null || b == null)
            {
                return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            }
            return a.GetType() == b.GetType() && a is IComparable ? ((IComparable)a).CompareTo(b)
                : string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        protected override object SaveViewState()
        {
            return new object[]
            {
                base.SaveViewState(), Settings.ShowFooter,
                Columns.Select(c => (object)new object[] { c.FieldName, c.Caption, c.GroupIndex, c.Visible, c.Width }).ToArray(),
                SaveSummaries(TotalSummary), SaveSummaries(GroupSummary)
            };
        }

        private static object[] SaveSummaries(ASPxSummaryItemCollection items)
        {
            return items.Select(i => (object)new object[] { i.FieldName, (int)i.SummaryType, i.DisplayFormat, i.ShowInGroupFooterColumn }).ToArray();
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = (object[])savedState;
            base.LoadViewState(state[0]);
            Settings.ShowFooter = (bool)state[1];
            Columns.Clear();
            foreach (object[] c in (object[])state[2])
            {
                Columns.Add(new GridViewDataTextColumn { FieldName = (string)c[0], Caption = (string)c[1], GroupIndex = (int)c[2], Visible = (bool)c[3], Width = (Unit)c[4] });
            }
            LoadSummaries(TotalSummary, (object[])state[3]);
            LoadSummaries(GroupSummary, (object[])state[4]);
        }

        private static void LoadSummaries(ASPxSummaryItemCollection items, object[] state)
        {
            items.Clear();
            foreach (object[] i in state)
            {
                items.Add(new ASPxSummaryItem { FieldName = (string)i[0], SummaryType = (SummaryItemType)(int)i[1], DisplayFormat = (string)i[2], ShowInGroupFooterColumn = (string)i[3] });
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            List<GridViewDataTextColumn> groups = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList();
            List<GridViewDataTextColumn> columns = Columns.Where(c => c.Visible && c.GroupIndex < 0).ToList();
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (GridViewDataTextColumn column in columns)
            {
                if (!column.Width.IsEmpty)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Width, column.Width.ToString(CultureInfo.InvariantCulture));
                }
                if (column.HeaderStyle.Wrap == DefaultBoolean.False)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(column.Header ?? "");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            List<DataRow> rows = Rows;
            if (rows.Count == 0)
            {
                RenderSpanRow(writer, null, "No data to display", columns.Count);
            }
            RenderRows(writer, rows, groups, 0, columns);
            if (Settings.ShowFooter)
            {
                RenderSummaryRow(writer, "footer", rows, columns, true);
            }
        }

        private void RenderRows(HtmlTextWriter writer, List<DataRow> rows, List<GridViewDataTextColumn> groups, int level, List<GridViewDataTextColumn> columns)
        {
            if (level == groups.Count)
            {
                foreach (DataRow row in rows)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    foreach (GridViewDataTextColumn column in columns)
                    {
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.WriteEncodedText(DisplayText(column, Value(row, column.FieldName)) ?? "");
                        writer.RenderEndTag();
                    }
                    writer.RenderEndTag();
                }
                return;
            }
            GridViewDataTextColumn group = groups[level];
            bool footer = GroupSummary.Any(i => !string.IsNullOrEmpty(i.ShowInGroupFooterColumn));
            foreach (IGrouping<object, DataRow> values in rows.GroupBy(r => Value(r, group.FieldName)).OrderBy(g => g.Key, Order))
            {
                List<DataRow> groupRows = values.ToList();
                string text = group.Header + ": " + DisplayText(group, values.Key);
                List<string> inRow = GroupSummary.Where(i => string.IsNullOrEmpty(i.ShowInGroupFooterColumn)).Select(i => Summary(i, groupRows, false)).ToList();
                if (inRow.Count > 0)
                {
                    text += " (" + string.Join(", ", inRow) + ")";
                }
                RenderSpanRow(writer, "group", text, columns.Count);
                RenderRows(writer, groupRows, groups, level + 1, columns);
                if (footer)
                {
                    RenderSummaryRow(writer, "groupFooter", groupRows, columns, false);
                }
            }
        }

        private static void RenderSpanRow(HtmlTextWriter writer, string cssClass, string text, int span)
        {
            if (cssClass != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Math.Max(span, 1).ToString(CultureInfo.InvariantCulture));
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.WriteEncodedText(text);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private void RenderSummaryRow(HtmlTextWriter writer, string cssClass, List<DataRow> rows, List<GridViewDataTextColumn> columns, bool total)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (GridViewDataTextColumn column in columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write(HttpUtility.HtmlEncode(SummaryText(rows, column, total)).Replace("\n", "<br />"));
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
