using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;
using DevExpress.Web.ASPxGridView.Export;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;
using DevExpress.Data;

namespace WebReports.CustomControls
{
    #region Marker Helper Classes

    /// <summary>
    /// Pairs a display text with a chart marker kind. ToString returns the text, so list controls
    /// show it.
    /// </summary>
    public class MarkerKindItem
    {
        string text;
        MarkerKind markerKind;
        public string Text { get { return text; } }
        public MarkerKind MarkerKind { get { return markerKind; } }

        public MarkerKindItem(string text, MarkerKind markerKind)
        {
            this.text = text;
            this.markerKind = markerKind;
        }
        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// A star marker item with its kind fixed to Star. It also carries the number of star points.
    /// </summary>
    public class StarMarkerKindItem : MarkerKindItem
    {
        int pointCount;
        public int PointCount { get { return pointCount; } }
        public StarMarkerKindItem(string text, int pointCount)
            : base(text, MarkerKind.Star)
        {
            this.pointCount = pointCount;
        }
    }

    /// <summary>
    /// The marker choices offered for line charts: one item per name in MarkerKindStrings.
    /// </summary>
    public class MarkerKindItemCollection : List<MarkerKindItem>
    {
        public static MarkerKindItemCollection CreateCollection()
        {
            MarkerKindItemCollection items = new MarkerKindItemCollection();
            items.Add(new MarkerKindItem(MarkerKindStrings.square, MarkerKind.Square));
            items.Add(new MarkerKindItem(MarkerKindStrings.diamond, MarkerKind.Diamond));
            items.Add(new MarkerKindItem(MarkerKindStrings.triangle, MarkerKind.Triangle));
            items.Add(new MarkerKindItem(MarkerKindStrings.invertedTriangle, MarkerKind.InvertedTriangle));
            items.Add(new MarkerKindItem(MarkerKindStrings.circle, MarkerKind.Circle));
            items.Add(new MarkerKindItem(MarkerKindStrings.plus, MarkerKind.Plus));
            items.Add(new MarkerKindItem(MarkerKindStrings.cross, MarkerKind.Cross));
            items.Add(new StarMarkerKindItem(MarkerKindStrings.star3, 3));
            items.Add(new StarMarkerKindItem(MarkerKindStrings.star4, 4));
            items.Add(new StarMarkerKindItem(MarkerKindStrings.star5, 5));
            items.Add(new StarMarkerKindItem(MarkerKindStrings.star6, 6));
            items.Add(new StarMarkerKindItem(MarkerKindStrings.star10, 10));
            items.Add(new MarkerKindItem(MarkerKindStrings.pentagon, MarkerKind.Pentagon));
            items.Add(new MarkerKindItem(MarkerKindStrings.hexagon, MarkerKind.Hexagon));
            return items;
        }

        /// <summary>
        /// The item whose text is the name; null when there is none (as for "None").
        /// </summary>
        public MarkerKindItem Find(string name)
        {
            return Find(item => item.Text == name);
        }
    }
    #endregion
    public partial class ExportManagerControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// These lists are instance fields and are not kept across requests. The page must add its
        /// items again on each request, before the click handlers run, or the exports find nothing.
        /// </summary>
        Dictionary<string, WebChartControl> chartList = new Dictionary<string, WebChartControl>();
        Dictionary<string, ASPxGridView> gridList = new Dictionary<string, ASPxGridView>();
        private string fileNamePrefix = "ExportedReport";
        public string FileNamePrefix
        {
            get
            {
                return fileNamePrefix;
            }
            set
            {
                // Spaces become underscores, so "Sales Report" becomes "Sales_Report". The value
                // must not be null.
                fileNamePrefix = value.Replace(' ', '_');
            }
        }

        /// <summary>
        /// The method to be used to add a {@linkcode DevExpress.XtraCharts.Web.WebChartControl} to the export list.
        /// </summary>
        /// <param name="workSheetName">a {@linkcode System.String} describing the name of the worksheet.</param>
        /// <param name="chartToAdd">a {@linkcode DevExpress.XtraCharts.Web.WebChartControl} to add to the export list.</param>
        public void AddChart(string workSheetName, WebChartControl chartToAdd)
        {
            // A repeated name gets the first free numbered suffix, so adding "Sales" three times
            // gives "Sales", "Sales(1)" and "Sales(2)". Names only need to be unique within this
            // list, so a chart and a grid can share one.
            if (chartList.ContainsKey(workSheetName))
            {
                int c = 1;
                // The base name is kept so that each try formats from it. This gives "Sales(2)"
                // and not "Sales(1)(2)".
                string tempWorkSheetName = workSheetName;
                while (chartList.ContainsKey(workSheetName))
                {
                    workSheetName = string.Format("{0}({1})", tempWorkSheetName, c);
                    c++;
                }
            }
            chartList.Add(workSheetName, chartToAdd);
            UpdateVisibleOptions(true);
        }

        /// <summary>
        /// The method to be used to add a {@linkcode DevExpress.XtraCharts.Web.WebChartControl} to the export list without clearing the Export list.
        /// </summary>
        /// <param name="workSheetName">a {@linkcode System.String} describing the name of the worksheet.</param>
        /// <param name="chartToAdd">a {@linkcode DevExpress.XtraCharts.Web.WebChartControl} to add to the export list.</param>
        public void AddChartWithoutClearingList(string workSheetName, WebChartControl chartToAdd)
        {
            if (chartList.ContainsKey(workSheetName))
            {
                int c = 1;
                string tempWorkSheetName = workSheetName;
                while (chartList.ContainsKey(workSheetName))
                {
                    workSheetName = string.Format("{0}({1})", tempWorkSheetName, c);
                    c++;
                }
            }
            chartList.Add(workSheetName, chartToAdd);
            UpdateVisibleOptions(false);
        }

        /// <summary>
        /// The method to be used to remove a {@linkcode DevExpress.XtraCharts.Web.WebChartControl} using its work sheet name. 
        /// 
        /// This method is for removing already added charts from the export list.
        /// </summary>
        /// <param name="workSheetName">a {@linkcode System.String} describing the name of the worksheet.</param>
        public void RemoveChart(string workSheetName)
        {
            chartList.Remove(workSheetName);
            UpdateVisibleOptions(true);
        }

        /// <summary>
        /// The method to be used to remove a {@linkcode DevExpress.XtraCharts.Web.WebChartControl} using a {@linkcode DevExpress.XtraCharts.Web.WebChartControl}. 
        /// 
        /// This method is for removing already added charts from the export list.
        /// </summary>
        /// <param name="chartToRemove">a {@linkcode DevExpress.XtraCharts.Web.WebChartControl} to remove from the export list.</param>
        public void RemoveChart(WebChartControl chartToRemove)
        {
            // Items are matched by reference. If one control was added under several names, only
            // the first match found is removed.
            string removeChartKey = string.Empty;
            foreach (string key in chartList.Keys)
            {
                if (chartList[key] == chartToRemove)
                {
                    removeChartKey = key;
                    break;
                }

            }
            // If no entry matches, Remove is called with a key that is not present. It returns
            // false and nothing changes.
            chartList.Remove(removeChartKey);
            UpdateVisibleOptions(true);
        }

        /// <summary>
        /// The method to be used to add a {@linkcode DevExpress.Web.ASPxGridView.ASPxGridView} to the export list.
        /// </summary>
        /// <param name="workSheetName">a {@linkcode System.String} describing the name of the worksheet.</param>
        /// <param name="gridToAdd">a {@linkcode DevExpress.Web.ASPxGridView.ASPxGridView} to add to the export list.</param>
        public void AddGridView(string workSheetName, ASPxGridView gridToAdd)
        {
            if (gridList.ContainsKey(workSheetName))
            {
                int c = 1;
                string tempWorkSheetName = workSheetName;
                while (gridList.ContainsKey(workSheetName))
                {
                    workSheetName = string.Format("{0}({1})", tempWorkSheetName, c);
                    c++;
                }
            }
            gridList.Add(workSheetName, gridToAdd);
            UpdateVisibleOptions(true);
        }

        /// <summary>
        /// The method to be used to add a {@linkcode DevExpress.Web.ASPxGridView.ASPxGridView} to the export list without clearing the Export list.
        /// </summary>
        /// <param name="workSheetName">a {@linkcode System.String} describing the name of the worksheet.</param>
        /// <param name="gridToAdd">a {@linkcode DevExpress.Web.ASPxGridView.ASPxGridView} to add to the export list.</param>
        public void AddGridViewWithoutClearingList(string workSheetName, ASPxGridView gridToAdd)
        {
            if (gridList.ContainsKey(workSheetName))
            {
                int c = 1;
                string tempWorkSheetName = workSheetName;
                while (gridList.ContainsKey(workSheetName))
                {
                    workSheetName = string.Format("{0}({1})", tempWorkSheetName, c);
                    c++;
                }
            }
            gridList.Add(workSheetName, gridToAdd);
            UpdateVisibleOptions(false);
        }

        /// <summary>
        /// The method to be used to remove an already added {@linkcode DevExpress.Web.ASPxGridView.ASPxGridView} using the workSheetName.
        /// </summary>
        /// <param name="workSheetName">a {@linkcode System.String} describing the name of the worksheet.</param>
        public void RemoveGridView(string workSheetName)
        {
            gridList.Remove(workSheetName);
            UpdateVisibleOptions(true);
        }


        /// <summary>
        /// The method to be used to remove an already added {@linkcode DevExpress.Web.ASPxGridView.ASPxGridView} using a {@linkcode DevExpress.Web.ASPxGridView.ASPxGridView}.
        /// </summary>
        /// <param name="gridToRemove">a {@linkcode DevExpress.Web.ASPxGridView.ASPxGridView} to remove from the export list.</param>
        public void RemoveGridView(ASPxGridView gridToRemove)
        {
            string removeGridKey = string.Empty;
            foreach (string key in gridList.Keys)
            {
                if (gridList[key] == gridToRemove)
                {
                    removeGridKey = key;
                    break;
                }

            }
            gridList.Remove(removeGridKey);
            UpdateVisibleOptions(true);
        }

        /// <summary>
        /// Updates the visible drop down items.
        /// </summary>
        /// <param name="shouldClearDropDownItems">whether the existing drop down items are cleared first.</param>
        private void UpdateVisibleOptions(bool shouldClearDropDownItems)
        {
            // Without clearing, every current grid and chart is appended again after the items
            // already in the list.
            if (shouldClearDropDownItems)
            {
                DropDownListExportObjects.Items.Clear();
            }

            // Grid entries always come before chart entries in the list. The "grid:" and "chart:"
            // prefixes keep same-named items apart.
            foreach (string key in gridList.Keys)
            {
                ListItem tempGridItem = new ListItem(key, "grid:" + key);
                DropDownListExportObjects.Items.Add(tempGridItem);
            }
            foreach (string key in chartList.Keys)
            {
                ListItem tempChartItem = new ListItem(key, "chart:" + key);
                DropDownListExportObjects.Items.Add(tempChartItem);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The control stays hidden on the first request and is shown on every postback.
            if (IsPostBack)
            {
                Visible = true;
            }
            else
            {
                Visible = false;
            }
        }
       
        protected void ButtonSingle_Click(object sender, EventArgs e)
        {
            string selectedText = DropDownListExportObjects.SelectedItem.Text;
            string selectedValue = DropDownListExportObjects.SelectedItem.Value;
            // Values are built as "type:key", so the type is the text before the first colon. The
            // key is read from the item's text, which matches the dictionary key.
            string selectedType = selectedValue.Substring(0, selectedValue.IndexOf(":", 0));
            switch (selectedType)
            {
                case "grid":
                    // Grids go through the grid exporter directly, while a single chart gets a
                    // workbook built for it.
                    ReportExporter.ExportSingleGridToXLS(fileNamePrefix, selectedText, gridList[selectedText], ExportManagerASPxGridViewExporter);
                    return;
                case "chart":
                    ReportExporter tempReportExporter = new ReportExporter(fileNamePrefix);
                    tempReportExporter.AddChartToWorkbook(selectedText, chartList[selectedText]);
                    tempReportExporter.SendWorkbookToClient(Response);
                    return;
                default:
                    return;
            }
        }

        protected void ButtonExportGrids_Click(object sender, EventArgs e)
        {
            // With no grids registered, nothing is exported.
            if (gridList.Count > 0)
            {
                ReportExporter.ExportGridsToXLS(fileNamePrefix, gridList, ExportManagerASPxGridViewExporter);
            }
        }

        protected void ButtonExportAll_Click(object sender, EventArgs e)
        {
            // At least one grid or chart must be registered, or no response is sent.
            if (gridList.Count > 0 || chartList.Count > 0)
            {
                ReportExporter tempReportExporter = new ReportExporter(fileNamePrefix, ExportManagerASPxGridViewExporter);
                // The page must contain a ParametersControl with the ID "parametersControl",
                // because its result table is put into the workbook.
                tempReportExporter.ReportParameters = ((ParametersControl)Utilities.FindControlRecursive(Page, "parametersControl")).ResultsParameterTableAsDataTable;
                foreach (string key in chartList.Keys)
                {
                    tempReportExporter.AddChartToWorkbook(key, chartList[key]);
                }
                foreach (string key in gridList.Keys)
                {
                    tempReportExporter.AddGridToWorkbook(key, gridList[key]);
                }
                tempReportExporter.SendWorkbookToClient();
            }
        }

        protected void ButtonExportCharts_Click(object sender, EventArgs e)
        {
            // With no charts registered, nothing is exported.
            if (chartList.Count > 0)
            {
                ReportExporter tempReportExporter = new ReportExporter(fileNamePrefix);
                foreach (string key in chartList.Keys)
                {
                    tempReportExporter.AddChartToWorkbook(key, chartList[key]);
                }
                tempReportExporter.SendWorkbookToClient(Response);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
        }
    }
}
