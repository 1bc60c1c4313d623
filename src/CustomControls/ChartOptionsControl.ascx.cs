/*
 * Drives every WebChartControl registered through AddChart from one panel of chart options: each
 * postback handler reads one option control and writes its value into every series, label or
 * diagram of each registered chart. ChartType shows the panel for a chart kind. Link-button
 * handlers swap series between paired views and copy label and option choices across, so the newly
 * shown panel matches the chart. The line, stacked-area and stacked-bar swaps keep a clone of the
 * outgoing series in Session and restore the incoming view's earlier clone. Handler casts assume
 * the charts already show the matching view type.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;
using DevExpress.XtraCharts.Services;
using DevExpress.Data;
using DevExpress.XtraPrinting;
using DevExpress.XtraCharts.Native;
using System.Drawing;
using DevExpress.Utils;
using System.Reflection;
using DevExpress.XtraCharts.Designer.Native;

namespace WebReports.CustomControls
{
    public partial class ChartOptionsControl : UserControl
    {
        /// <summary>
        /// Each of the nine values makes its own options panel visible when it is assigned to
        /// ChartType.
        /// </summary>
        public enum ChartOptionsType
        {
            Pie3D,
            Doughtnut3D,
            Line3D,
            Line,
            Bar,
            StackedArea,
            StackedArea3D,
            StackedBar,
            StackedBar3D
        }

        /// <summary>
        /// Charts that every handler edits. The control instance is rebuilt on each request, so
        /// this list starts empty each time and holds only the charts added with AddChart during
        /// the current request. A handler that fires while the list is empty changes nothing.
        /// </summary>
        private List<WebChartControl> chartsList = new List<WebChartControl>();
        /// <summary>
        /// One logger shared by all instances, named after this class through reflection on the
        /// declaring type.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Remembers the last value given to ChartType; only the setter decides which panels are
        /// shown.
        /// </summary>
        private ChartOptionsType chartType;
        /// <summary>
        /// Starting checked state for the show-labels checkboxes; OnInit copies it into all nine of
        /// them.
        /// </summary>
        private bool defaultLabelSetting = true;

        public bool DefaultLabelSetting
        {
            get
            {
                return this.defaultLabelSetting;
            }
            // Pushes the value into all nine show-labels checkboxes at once. Setting it after
            // posted values are loaded therefore overwrites whatever the user had ticked.
            set
            {
                this.Pie3DCheckEditShowLabel.Checked = value;
                this.LineCheckEditShowLabels.Checked = value;
                this.Line3DCheckEditShowLabels.Checked = value;
                this.BarCheckEditShowLabels.Checked = value;
                this.StackedAreaASPxCheckBoxShowLabels.Checked = value;
                this.StackedArea3DShowLabels.Checked = value;
                this.DoughnutCheckEditShowLabels.Checked = value;
                this.StackedBarASPxCheckBoxShowLabels.Checked = value;
                this.StackedBar3DASPxCheckBoxShowLabels.Checked = value;


                this.defaultLabelSetting = value;
            }
        }

        public ChartOptionsType ChartType
        {
            get
            {
                return this.chartType;
            }
            // Turns on only the panel that matches the value; panels made visible earlier keep
            // their state.
            set
            {
                chartType = value;
                if (value == ChartOptionsType.Pie3D)
                {
                    this.ChartOptionsPanel3DPieChart.Visible = true;
                }
                else if (value == ChartOptionsType.Line)
                {
                    this.ChartOptionsPanelLineGraph.Visible = true;
                }
                else if (value == ChartOptionsType.Bar)
                {
                    this.ChartOptionsPanelBarGraph.Visible = true;
                }
                else if (value == ChartOptionsType.Line3D)
                {
                    this.ChartOptionsPanel3DLine.Visible = true;
                }
                else if (value == ChartOptionsType.StackedArea)
                {
                    this.ChartOptionsPanelStackedArea.Visible = true;
                }
                else if (value == ChartOptionsType.StackedArea3D)
                {
                    this.ChartOptionsPanel3DStackedArea.Visible = true;
                }
                else if (value == ChartOptionsType.Doughtnut3D)
                {
                    this.ChartOptionsPanel3DDoughnut.Visible = true;
                }
                else if (value == ChartOptionsType.StackedBar)
                {
                    this.ChartOptionsPanelStackedbar.Visible = true;
                }
                else if (value == ChartOptionsType.StackedBar3D)
                {
                    this.ChartOptionsPanel3DStackedbar.Visible = true;
                }
                else
                {
                    // Reached only for a number outside the nine named values, for example
                    // (ChartOptionsType)42. The type is still stored, no panel changes and an
                    // error is logged.
                    log.Error("Tried to set ChartOptions to unsupported type - " + value);
                }
            }
        }

        /// <summary>
        /// Runs before view state and posted values are loaded, so the default set here is only the
        /// first-render state; on a postback the user's restored ticks replace it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Pie3DCheckEditShowLabel.Checked = this.defaultLabelSetting;
            LineCheckEditShowLabels.Checked = this.defaultLabelSetting;
            BarCheckEditShowLabels.Checked = this.defaultLabelSetting;
            Line3DCheckEditShowLabels.Checked = this.defaultLabelSetting;
            StackedAreaASPxCheckBoxShowLabels.Checked = this.defaultLabelSetting;
            StackedArea3DShowLabels.Checked = this.defaultLabelSetting;
            DoughnutCheckEditShowLabels.Checked = this.defaultLabelSetting;
            StackedBarASPxCheckBoxShowLabels.Checked = this.defaultLabelSetting;
            StackedBar3DASPxCheckBoxShowLabels.Checked = this.defaultLabelSetting;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Must be called on each request, before the postback event handlers run, for that chart
        /// to be affected. Adding the same chart twice makes every handler apply its change to it
        /// twice.
        /// </summary>
        public void AddChart(WebChartControl chart)
        {
            // A null chart fails here on chart.ID before anything is added to the list.
            log.Debug(string.Format("Added {0} chart to ChartOptionsHandler", chart.ID));
            chartsList.Add(chart);
        }

        /// <summary>
        /// Removes the first matching reference; a chart that is not in the list is ignored.
        /// </summary>
        public void RemoveChart(WebChartControl chart)
        {
            chartsList.Remove(chart);
        }

        /// <summary>
        /// Switches every series of every chart to a 3D doughnut view. It then copies the pie
        /// panel's choices into the doughnut panel, so the chart and the newly shown panel agree.
        /// </summary>
        protected void ChangeToDoughnutLinkButton_Click(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    // ChangeView gives the series a view of the new type, which is why the
                    // view-level explode and label settings are set again further down from the
                    // copied choices.
                    series.ChangeView(ViewType.Doughnut3D);

                    Doughnut3DSeriesView myView = (Doughnut3DSeriesView)series.View;

                    // A fixed 60 percent hole is applied on every switch, whatever the hole-radius
                    // list shows.
                    myView.HoleRadiusPercent = 60;
                }
            }

            //Synchronize changes between the doughnut chart and pie chart
            this.DoughnutCheckEditShowLabels.Checked = this.Pie3DCheckEditShowLabel.Checked;
            this.DoughnutCheckEditShowPercentage.Checked = this.CheckEditValuePercent.Checked;

            // The selected values must be copied before the handlers below run, because each
            // handler reads its value back from its own drop-down. Both lists need the same item
            // values, or the SelectedValue assignment throws.
            this.Doughnut3DExplodeDistDropDown.SelectedValue = this.Pie3DSeriesDropDownExplodeDist.SelectedValue;
            this.Doughnut3DLabelPositionDropDown.SelectedValue = this.Pie3DDropDownLabelPosition.SelectedValue;
            this.Dougnut3DExplodePointsDropDown.SelectedValue = this.Pie3DSeriesDropDownExplodedPoints.SelectedValue;
            // The fresh views take the copied choices too.
            Doughnut3DExplodeDistDropDown_SelectedIndexChanged(sender, e);
            Doughnut3DLabelPositionDropDown_SelectedIndexChanged(sender, e);
            Dougnut3DExplodePointsDropDown_SelectedIndexChanged(sender, e);

            //Panels
            this.ChartOptionsPanel3DPieChart.Visible = false;
            this.ChartOptionsPanel3DDoughnut.Visible = true;

            
        }

        /// <summary>
        /// Parses the selection case-insensitively into a PieSeriesLabelPosition and applies it to
        /// every series label. A value that names no member makes Enum.Parse throw, and a series
        /// whose label is not a pie label fails the cast.
        /// </summary>
        protected void Pie3DDropDownLabelPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            PieSeriesLabelPosition pieSeriesLabelPosition = (PieSeriesLabelPosition)Enum.Parse(
            typeof(PieSeriesLabelPosition), this.Pie3DDropDownLabelPosition.SelectedValue, true);
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    ((PieSeriesLabel)series.Label).Position = pieSeriesLabelPosition;
                }
            }
        }

        /// <summary>
        /// Same pattern for the explode mode. The cast to PieSeriesViewBase is the same one the
        /// doughnut handlers use, so it serves both views.
        /// </summary>
        protected void Pie3DSeriesDropDownExplodedPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            PieExplodeMode pieExplodeMode = (PieExplodeMode)Enum.Parse(
            typeof(PieExplodeMode), this.Pie3DSeriesDropDownExplodedPoints.SelectedValue, true);

            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    ((PieSeriesViewBase)series.View).ExplodeMode = pieExplodeMode;
                }
            }
        }

        protected void Pie3DSeriesDropDownExplodeDist_SelectedIndexChanged(object sender, EventArgs e)
        {
            double explodedDistancePercentage = Convert.ToDouble(this.Pie3DSeriesDropDownExplodeDist.SelectedValue);
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    ((PieSeriesViewBase)series.View).ExplodedDistancePercentage = explodedDistancePercentage;
                }
            }
        }

        /// <summary>
        /// Label visibility follows the checkbox for every series of every registered chart.
        /// </summary>
        protected void Pie3DCheckEditShowLabel_CheckedChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.Label.Visible = this.Pie3DCheckEditShowLabel.Checked;
                }
            }
        }

        /// <summary>
        /// Reverse of the doughnut switch. The pie view has no hole, so only the label, percentage,
        /// explode and position choices are copied back.
        /// </summary>
        protected void ChangeToPie3DLinkButton_Click(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.ChangeView(ViewType.Pie3D);
                }
            }

            //Synchronize changes between the doughnut chart and pie chart
            this.Pie3DCheckEditShowLabel.Checked = this.DoughnutCheckEditShowLabels.Checked;
            // The percentage checkboxes are copied for display; no handler is rerun for them here.
            this.CheckEditValuePercent.Checked = this.DoughnutCheckEditShowPercentage.Checked;

            this.Pie3DSeriesDropDownExplodeDist.SelectedValue = this.Doughnut3DExplodeDistDropDown.SelectedValue;
            this.Pie3DDropDownLabelPosition.SelectedValue = this.Doughnut3DLabelPositionDropDown.SelectedValue;
            this.Pie3DSeriesDropDownExplodedPoints.SelectedValue = this.Dougnut3DExplodePointsDropDown.SelectedValue;
            // Reapplied in the same order as the doughnut switch (distance, label position, then
            // explode mode), each reading the drop-down value set just above.
            Pie3DSeriesDropDownExplodeDist_SelectedIndexChanged(sender, e);
            Pie3DDropDownLabelPosition_SelectedIndexChanged(sender, e);
            Pie3DSeriesDropDownExplodedPoints_SelectedIndexChanged(sender, e);

            //Panels
            this.ChartOptionsPanel3DDoughnut.Visible = false;
            this.ChartOptionsPanel3DPieChart.Visible = true;
        }

        /// <summary>
        /// Same as the pie distance handler, but it reads the doughnut panel's list.
        /// </summary>
        protected void Doughnut3DExplodeDistDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            double explodedDistancePercentage = Convert.ToDouble(this.Doughnut3DExplodeDistDropDown.SelectedValue);
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    ((PieSeriesViewBase)series.View).ExplodedDistancePercentage = explodedDistancePercentage;
                }
            }
        }

        /// <summary>
        /// Same as the pie label-position handler, reading the doughnut panel's list; an unknown
        /// name makes Enum.Parse throw.
        /// </summary>
        protected void Doughnut3DLabelPositionDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            PieSeriesLabelPosition pieSeriesLabelPosition = (PieSeriesLabelPosition)Enum.Parse(
            typeof(PieSeriesLabelPosition), this.Doughnut3DLabelPositionDropDown.SelectedValue, true);
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    ((PieSeriesLabel)series.Label).Position = pieSeriesLabelPosition;
                }
            }
        }

        /// <summary>
        /// The Doughnut3DSeriesView cast fails unless the charts are in doughnut view, and
        /// Int32.Parse throws on a null or non-numeric selection.
        /// </summary>
        protected void Doughnut3DSeriesHoleRadiusChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    Doughnut3DSeriesView seriesView = (Doughnut3DSeriesView)series.View;

                    seriesView.HoleRadiusPercent = Int32.Parse(this.DoughnutChartHoleRadiusDropDownList.SelectedValue);
                }
            }
        }

        /// <summary>
        /// Label visibility follows the doughnut checkbox for every series.
        /// </summary>
        protected void DoughnutCheckEditShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.Label.Visible = this.DoughnutCheckEditShowLabels.Checked;
                }
            }
        }

        /// <summary>
        /// Explode mode from the doughnut panel, parsed case-insensitively like the pie version.
        /// </summary>
        protected void Dougnut3DExplodePointsDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            PieExplodeMode pieExplodeMode = (PieExplodeMode)Enum.Parse(
            typeof(PieExplodeMode), this.Dougnut3DExplodePointsDropDown.SelectedValue, true);

            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    ((PieSeriesViewBase)series.View).ExplodeMode = pieExplodeMode;
                }
            }
        }

        /// <summary>
        /// Label visibility follows the 2D line checkbox for every series.
        /// </summary>
        protected void LineCheckEditShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.Label.Visible = this.LineCheckEditShowLabels.Checked;
                }
            }
        }

        /// <summary>
        /// Applies the chosen angle to each point label, with the sign flipped from the fourth
        /// series on. For a selection of 45, series 0, 1 and 2 get 45 and series 3 and later get
        /// -45.
        /// </summary>
        protected void LineSeriesDropDownLabelAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 angle = Convert.ToInt32(this.LineSeriesDropDownLabelAngle.SelectedValue);
            foreach (WebChartControl chart in chartsList)
            {
                // Obtain the XY-series
                for (int i = 0; i < chart.Series.Count; i++)
                {
                    // Index-based access is needed because the sign depends on the series
                    // position; the cast requires point-style labels.
                    PointSeriesLabel label = (PointSeriesLabel)chart.Series[i].Label;
                    label.Angle = i > 2 ? -angle : angle;
                }  // for 
            }
        }

        protected void LineSeriesDropDownMarkerKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Find the specified marker kind among the available ones.
            MarkerKindItem item = MarkerKindItemCollection.CreateCollection().Find(this.LineSeriesDropDownMarkerKind.SelectedValue);
            // Write down the amount of points, if the name of the marker is "Star".
            int pointCount = 0;
            // The star check comes before the loop, so the point count is read once. For any other
            // kind, pointCount stays 0 and StarPointCount below is left as it was.
            if (item is StarMarkerKindItem)
                pointCount = ((StarMarkerKindItem)item).PointCount;
            // Change the markers' kind.
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    if (item != null)
                    {
                        LineSeriesView seriesView = (LineSeriesView)series.View;
                        seriesView.LineMarkerOptions.Visible = true;
                        // Obtain the selected marker's kind and apply it.
                        seriesView.LineMarkerOptions.Kind = item.MarkerKind;
                        // If the "Star" marker is applied, assign to it the specified amount of points.
                        if (pointCount != 0)
                            seriesView.LineMarkerOptions.StarPointCount = pointCount;
                    }
                    else // i.e., 'None' is selected as a marker's name.
                        ((LineSeriesView)series.View).LineMarkerOptions.Visible = false;
                }
            }
        }

        protected void LineSeriesDropDownMarkerSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a null selection into 0 instead of throwing; the size goes to
            // every series through the point marker options.
            Int32 markerSize = Convert.ToInt32(LineSeriesDropDownMarkerSize.SelectedValue);
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                    ((PointSeriesView)series.View).PointMarkerOptions.Size = markerSize;
            }
        }

        /// <summary>
        /// Switches each series to a 3D line view, keeping 2D and 3D settings apart in Session
        /// under keys built from the chart ID, the series name and a suffix. For chart "ChartA" and
        /// series "North", the keys are "ChartANorthLine2DSave" and "ChartANorthLine3DSave".
        /// </summary>
        protected void LinkButtonChangeToLine3D_Click(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    // The clone is taken before ChangeView, so the saved copy still holds the 2D
                    // view and its settings.
                    Session[chart.ID + series.Name + "Line2DSave"] = series.Clone();
                    series.ChangeView(ViewType.Line3D);

                    // Null on the first switch to 3D, so the series keeps its fresh 3D view. On
                    // later switches, the 3D clone saved by the line switch is assigned back over
                    // it.
                    if (Session[chart.ID + series.Name + "Line3DSave"] != null)
                    {
                        series.Assign((Series)Session[chart.ID + series.Name + "Line3DSave"]);
                    }
                    // Set after Assign, because the restored clone carries whatever label
                    // visibility it had when it was saved.
                    series.Label.Visible = LineCheckEditShowLabels.Checked;
                }
            }

            // Mirrors the checkbox so the 3D panel shows the state just applied.
            this.Line3DCheckEditShowLabels.Checked = this.LineCheckEditShowLabels.Checked;

            this.ChartOptionsPanelLineGraph.Visible = false;
            this.ChartOptionsPanel3DLine.Visible = true;
        }

        /// <summary>
        /// Label visibility follows the bar checkbox for every series.
        /// </summary>
        protected void BarCheckEditShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.Label.Visible = this.BarCheckEditShowLabels.Checked;
                }
            }
        }

        /// <summary>
        /// Both radio buttons route to the same method, so a change on either reapplies the
        /// position from the Top button's state.
        /// </summary>
        protected void BarSeriesLabelPositionTop_CheckedChanged(object sender, EventArgs e)
        {
            BarLabelPositionChanged();
        }

        protected void BarSeriesLabelPositionCenter_CheckedChanged(object sender, EventArgs e)
        {
            BarLabelPositionChanged();
        }

        /// <summary>
        /// Puts every series' bar labels on top of the bars or in their centre, as the checked
        /// radio button says.
        /// </summary>
        private void BarLabelPositionChanged()
        {
            // Anything other than a checked Top button, including neither button being checked,
            // gives Center.
            BarSeriesLabelPosition position = this.BarSeriesLabelPositionTop.Checked ? BarSeriesLabelPosition.Top : BarSeriesLabelPosition.Center;
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    ((BarSeriesLabel)series.Label).Position = position;
                }
            }
        }

        /// <summary>
        /// Perspective angle belongs to the diagram, so it is set once per chart, not per series.
        /// The cast needs a 3D diagram, and SelectedItem must not be null.
        /// </summary>
        protected void Line3DAngleDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 degrees = Int32.Parse(this.Line3DAngleDropDown.SelectedItem.Value);
            foreach (WebChartControl chart in chartsList)
            {
                Diagram3D diagram = (Diagram3D)chart.Diagram;
                diagram.PerspectiveAngle = degrees;
            }
        }

        /// <summary>
        /// Label visibility follows the 3D line checkbox for every series.
        /// </summary>
        protected void Line3DCheckEditShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.Label.Visible = this.Line3DCheckEditShowLabels.Checked;
                }
            }
        }


        /// <summary>
        /// Zoom is a diagram setting, applied once per chart; a chart whose diagram is not 3D fails
        /// the cast.
        /// </summary>
        protected void Line3DZoomDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 zoom = Convert.ToInt32(this.Line3DZoomDropDown.SelectedItem.Value);

            foreach (WebChartControl chart in chartsList)
            {
                Diagram3D diagram = (Diagram3D)chart.Diagram;
                // Apply the specified Z-Zoom percent value. 
                diagram.ZoomPercent = zoom;
            }
        }

        /// <summary>
        /// Reverse of the 3D line switch. It saves the 3D clone under "Line3DSave" and restores the
        /// "Line2DSave" clone when one exists.
        /// </summary>
        protected void LinkButtonChangeToLine_Click(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    Session[chart.ID + series.Name + "Line3DSave"] = series.Clone();
                    series.ChangeView(ViewType.Line);

                    if (Session[chart.ID + series.Name + "Line2DSave"] != null)
                    {
                        series.Assign((Series)Session[chart.ID + series.Name + "Line2DSave"]);
                    }
                    // Applied after Assign so the 3D panel's checkbox wins over the visibility
                    // stored in the restored clone.
                    series.Label.Visible = this.Line3DCheckEditShowLabels.Checked;
                }
            }

            this.LineCheckEditShowLabels.Checked = this.Line3DCheckEditShowLabels.Checked;

            this.ChartOptionsPanel3DLine.Visible = false;
            this.ChartOptionsPanelLineGraph.Visible = true;
        }

        /// <summary>
        /// Swaps 3D stacked areas back to 2D with the same save-then-restore steps, using the
        /// StackedArea2DSave and StackedArea3DSave keys.
        /// </summary>
        protected void LinkButtonChangeToStackedArea_Click(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    Session[chart.ID + series.Name + "StackedArea3DSave"] = series.Clone();
                    series.ChangeView(ViewType.StackedArea);

                    if (Session[chart.ID + series.Name + "StackedArea2DSave"] != null)
                    {
                        series.Assign((Series)Session[chart.ID + series.Name + "StackedArea2DSave"]);
                    }
                    // Set after Assign so the checkbox state, not the clone's saved state, decides
                    // visibility.
                    series.Label.Visible = StackedArea3DShowLabels.Checked;
                }
            }

            this.StackedAreaASPxCheckBoxShowLabels.Checked = this.StackedArea3DShowLabels.Checked;

            this.ChartOptionsPanel3DStackedArea.Visible = false;
            this.ChartOptionsPanelStackedArea.Visible = true;
        }

        /// <summary>
        /// The reverse of LinkButtonChangeToStackedArea_Click: saves the 2D stacked-area series
        /// under "StackedArea2DSave", then restores "StackedArea3DSave" if one is present.
        /// </summary>
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    // The clone is taken before the view change, so the saved copy keeps the 2D
                    // view.
                    Session[chart.ID + series.Name + "StackedArea2DSave"] = series.Clone();
                    series.ChangeView(ViewType.StackedArea3D);

                    if (Session[chart.ID + series.Name + "StackedArea3DSave"] != null)
                    {
                        series.Assign((Series)Session[chart.ID + series.Name + "StackedArea3DSave"]);
                    }
                    // Visibility comes from the 2D checkbox, after any restored clone has been
                    // assigned.
                    series.Label.Visible = StackedAreaASPxCheckBoxShowLabels.Checked;
                }
            }

            this.StackedArea3DShowLabels.Checked = this.StackedAreaASPxCheckBoxShowLabels.Checked;

            this.ChartOptionsPanelStackedArea.Visible = false;
            this.ChartOptionsPanel3DStackedArea.Visible = true;
        }

        /// <summary>
        /// Reads the list named StackedArea3DPerspectiveDropDown and sets each chart's diagram
        /// perspective angle; Int32.Parse throws on a non-numeric value.
        /// </summary>
        protected void StackedArea3DAngleDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 degrees = Int32.Parse(this.StackedArea3DPerspectiveDropDown.SelectedItem.Value);
            foreach (WebChartControl chart in chartsList)
            {
                Diagram3D diagram = (Diagram3D)chart.Diagram;
                diagram.PerspectiveAngle = degrees;
            }
        }


        /// <summary>
        /// Label visibility follows StackedArea3DShowLabels for every series.
        /// </summary>
        protected void StackedArea3DCheckEditShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.Label.Visible = this.StackedArea3DShowLabels.Checked;
                }
            }
        }

        /// <summary>
        /// Zoom percent for each chart's 3D diagram, read from the stacked-area zoom list.
        /// </summary>
        protected void StackedArea3DZoomDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 zoom = Convert.ToInt32(this.StackedArea3DZoomDropDown.SelectedItem.Value);

            foreach (WebChartControl chart in chartsList)
            {
                Diagram3D diagram = (Diagram3D)chart.Diagram;
                // Apply the specified Z-Zoom percent value. 
                diagram.ZoomPercent = zoom;
            }
        }

        /// <summary>
        /// Label visibility follows the 2D stacked-area checkbox for every series.
        /// </summary>
        protected void StackedAreaASPxCheckBoxShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.Label.Visible = this.StackedAreaASPxCheckBoxShowLabels.Checked;
                }
            }
        }



        /// <summary>
        /// Swaps 3D stacked bars back to 2D, saving the 3D clone and restoring any earlier 2D clone
        /// under the StackedBar keys.
        /// </summary>
        protected void LinkButtonChangeTo2DStackedBar_Click(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    Session[chart.ID + series.Name + "StackedBar3DSave"] = series.Clone();
                    series.ChangeView(ViewType.StackedBar);

                    if (Session[chart.ID + series.Name + "StackedBar2DSave"] != null)
                    {
                        series.Assign((Series)Session[chart.ID + series.Name + "StackedBar2DSave"]);
                    }
                    // Set after Assign so the 3D panel's checkbox decides visibility on the
                    // restored series.
                    series.Label.Visible = StackedBar3DASPxCheckBoxShowLabels.Checked;
                }
            }

            this.StackedBarASPxCheckBoxShowLabels.Checked = this.StackedBar3DASPxCheckBoxShowLabels.Checked;

            this.ChartOptionsPanel3DStackedbar.Visible = false;
            this.ChartOptionsPanelStackedbar.Visible = true;
        }

        /// <summary>
        /// Zoom percent applied once per chart; the diagram must be 3D, or the cast fails.
        /// </summary>
        protected void StackedBar3DDropDownListZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 zoom = Convert.ToInt32(this.StackedBar3DDropDownListZoom.SelectedItem.Value);

            foreach (WebChartControl chart in chartsList)
            {
                Diagram3D diagram = (Diagram3D)chart.Diagram;
                // Apply the specified Z-Zoom percent value. 
                diagram.ZoomPercent = zoom;
            }
        }

        /// <summary>
        /// Perspective angle applied once per chart from the stacked-bar angle list.
        /// </summary>
        protected void StackedBar3DDropDownListAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 degrees = Int32.Parse(this.StackedBar3DDropDownListAngle.SelectedItem.Value);
            foreach (WebChartControl chart in chartsList)
            {
                Diagram3D diagram = (Diagram3D)chart.Diagram;
                diagram.PerspectiveAngle = degrees;
            }
        }

        /// <summary>
        /// Label visibility follows the 3D stacked-bar checkbox for every series.
        /// </summary>
        protected void StackedBar3DASPxCheckBoxShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.Label.Visible = this.StackedBar3DASPxCheckBoxShowLabels.Checked;
                }
            }
        }
                
        /// <summary>
        /// Swaps 2D stacked bars to 3D, saving the 2D clone before ChangeView and restoring the
        /// earlier 3D clone when Session holds one.
        /// </summary>
        protected void LinkButtonChangeTo3DStackedBar_Click(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    Session[chart.ID + series.Name + "StackedBar2DSave"] = series.Clone();
                    series.ChangeView(ViewType.StackedBar3D);

                    if (Session[chart.ID + series.Name + "StackedBar3DSave"] != null)
                    {
                        series.Assign((Series)Session[chart.ID + series.Name + "StackedBar3DSave"]);
                    }
                    // Visibility comes from the 2D checkbox, after any restored clone has been
                    // assigned.
                    series.Label.Visible = this.StackedBarASPxCheckBoxShowLabels.Checked;
                }
            }

            this.StackedBar3DASPxCheckBoxShowLabels.Checked = this.StackedBarASPxCheckBoxShowLabels.Checked;

            this.ChartOptionsPanelStackedbar.Visible = false;
            this.ChartOptionsPanel3DStackedbar.Visible = true;
        }

        /// <summary>
        /// Label visibility follows the 2D stacked-bar checkbox for every series.
        /// </summary>
        protected void StackedBarASPxCheckBoxShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            foreach (WebChartControl chart in chartsList)
            {
                foreach (Series series in chart.Series)
                {
                    series.Label.Visible = this.StackedBarASPxCheckBoxShowLabels.Checked;
                }
            }
        }
    }
}
