// Stand-in for DevExpress XtraCharts series (see README): a named series of points with a view and a label.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Each value names its view class: X gives XSeriesView (see Series.ChangeView).
    /// </summary>
    public enum ViewType
    {
        Bar, StackedBar, FullStackedBar, Line, Area, StackedArea, FullStackedArea, Pie, Doughnut,
        Bar3D, StackedBar3D, Line3D, Area3D, StackedArea3D, FullStackedArea3D, Pie3D, Doughnut3D
    }

    /// <summary>
    /// Qualitative arguments get evenly spaced slots; the others are placed by value when they are
    /// numbers or dates.
    /// </summary>
    public enum ScaleType
    {
        Qualitative, Numerical, DateTime, Auto
    }

    [Serializable]
    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values)
        {
            Argument = argument;
            Values = values;
        }

        public object Argument { get; set; }

        public double[] Values { get; set; }
    }

    [Serializable]
    public class SeriesPointCollection : List<SeriesPoint>
    {
    }

    /// <summary>
    /// The series of a chart, drawn in order (the first series decides the diagram).
    /// </summary>
    [Serializable]
    public class SeriesCollection : List<Series>
    {
    }

    /// <summary>
    /// Everything in a series is serializable: charts keep their series in view state, and
    /// Clone/Assign copy through a serialization round trip.
    /// </summary>
    [Serializable]
    public class Series
    {
        private SeriesPointCollection points = new SeriesPointCollection();
        private ViewType viewType;
        private SeriesViewBase view;
        private SeriesLabelBase label;

        public Series(string name, ViewType viewType)
        {
            Name = name;
            ArgumentScaleType = ScaleType.Auto;
            ValueScaleType = ScaleType.Numerical;
            ChangeView(viewType);
        }

        public string Name { get; set; }

        public ViewType ViewType
        {
            get { return viewType; }
        }

        public SeriesPointCollection Points
        {
            get { return points; }
        }

        public ScaleType ArgumentScaleType { get; set; }

        public ScaleType ValueScaleType { get; set; }

        /// <summary>
        /// The view object of the current view type; cast it to that type's view class.
        /// </summary>
        public SeriesViewBase View
        {
            get { return view; }
        }

        /// <summary>
        /// BarSeriesLabel for bar views, PieSeriesLabel for pie and doughnut views, else
        /// PointSeriesLabel.
        /// </summary>
        public SeriesLabelBase Label
        {
            get { return label; }
        }

        /// <summary>
        /// Replaces the view with a new one of the class named after the view type, and the label
        /// with one of the class that view uses (label visibility is kept).
        /// </summary>
        public void ChangeView(ViewType viewType)
        {
            this.viewType = viewType;
            view = (SeriesViewBase)Activator.CreateInstance(
                typeof(Series).Assembly.GetType(typeof(Series).Namespace + "." + viewType + "SeriesView"));
            bool visible = label == null || label.Visible;
            label = viewType.ToString().Contains("Bar") ? new BarSeriesLabel()
                : view is PieSeriesViewBase ? (SeriesLabelBase)new PieSeriesLabel() : new PointSeriesLabel();
            label.Visible = visible;
        }

        /// <summary>
        /// An independent deep copy (points, view, label).
        /// </summary>
        public object Clone()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Makes this series a copy of the other one: name, points, view type, view, label and
        /// scale types.
        /// </summary>
        public void Assign(Series series)
        {
            object copy = series.Clone();
            foreach (FieldInfo field in typeof(Series).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                field.SetValue(this, field.GetValue(copy));
        }
    }
}
