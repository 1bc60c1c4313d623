// Stand-in for DevExpress XtraCharts series views, markers and point labels (see README).
using System;

namespace DevExpress.XtraCharts
{
    public enum MarkerKind
    {
        Square, Diamond, Triangle, InvertedTriangle, Circle, Plus, Cross, Star, Pentagon, Hexagon
    }

    public enum PieExplodeMode
    {
        None, All, MinValue, MaxValue
    }

    public enum PieSeriesLabelPosition
    {
        Inside, Outside
    }

    public enum BarSeriesLabelPosition
    {
        Top, Center
    }

    /// <summary>
    /// Point markers of a point or line view.
    /// </summary>
    [Serializable]
    public class Marker
    {
        public bool Visible { get; set; } = true;

        public MarkerKind Kind { get; set; } = MarkerKind.Circle;

        public int Size { get; set; } = 8;

        /// <summary>
        /// Number of points drawn for the Star kind.
        /// </summary>
        public int StarPointCount { get; set; } = 5;
    }

    /// <summary>
    /// The view of a series; its class follows the series' view type.
    /// </summary>
    [Serializable]
    public abstract class SeriesViewBase
    {
    }

    [Serializable]
    public class PointSeriesView : SeriesViewBase
    {
        public Marker PointMarkerOptions { get; } = new Marker();
    }

    [Serializable]
    public class LineSeriesView : PointSeriesView
    {
        /// <summary>
        /// The same markers as PointMarkerOptions.
        /// </summary>
        public Marker LineMarkerOptions
        {
            get { return PointMarkerOptions; }
        }
    }

    [Serializable]
    public class AreaSeriesView : SeriesViewBase { }

    [Serializable]
    public class StackedAreaSeriesView : AreaSeriesView { }

    [Serializable]
    public class FullStackedAreaSeriesView : StackedAreaSeriesView { }

    [Serializable]
    public class BarSeriesView : SeriesViewBase { }

    [Serializable]
    public class StackedBarSeriesView : BarSeriesView { }

    [Serializable]
    public class FullStackedBarSeriesView : StackedBarSeriesView { }

    [Serializable]
    public class Bar3DSeriesView : SeriesViewBase { }

    [Serializable]
    public class StackedBar3DSeriesView : Bar3DSeriesView { }

    [Serializable]
    public class Line3DSeriesView : SeriesViewBase
    {
        public int LineWidth { get; set; } = 2;
    }

    [Serializable]
    public class Area3DSeriesView : Line3DSeriesView { }

    [Serializable]
    public class StackedArea3DSeriesView : Area3DSeriesView { }

    [Serializable]
    public class FullStackedArea3DSeriesView : StackedArea3DSeriesView { }

    /// <summary>
    /// Pie and doughnut views: which slices are pulled out of the pie, and how far (percent of
    /// the radius).
    /// </summary>
    [Serializable]
    public abstract class PieSeriesViewBase : SeriesViewBase
    {
        public PieExplodeMode ExplodeMode { get; set; }

        public double ExplodedDistancePercentage { get; set; } = 10;
    }

    [Serializable]
    public class PieSeriesView : PieSeriesViewBase { }

    [Serializable]
    public class Pie3DSeriesView : PieSeriesViewBase { }

    [Serializable]
    public class DoughnutSeriesView : PieSeriesViewBase
    {
        public int HoleRadiusPercent { get; set; } = 60;
    }

    [Serializable]
    public class Doughnut3DSeriesView : DoughnutSeriesView { }

    /// <summary>
    /// The point labels of a series: each point's value, drawn when Visible.
    /// </summary>
    [Serializable]
    public abstract class SeriesLabelBase
    {
        public bool Visible { get; set; } = true;
    }

    [Serializable]
    public class PointSeriesLabel : SeriesLabelBase
    {
        /// <summary>
        /// Direction of the label from its point, in degrees counter-clockwise from the right.
        /// </summary>
        public int Angle { get; set; } = 45;
    }

    [Serializable]
    public class PieSeriesLabel : SeriesLabelBase
    {
        public PieSeriesLabelPosition Position { get; set; } = PieSeriesLabelPosition.Outside;
    }

    [Serializable]
    public class BarSeriesLabel : SeriesLabelBase
    {
        public BarSeriesLabelPosition Position { get; set; }
    }
}
