// Stand-in for DevExpress XtraCharts series (see README): a named series of points with a view.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraCharts
{
    public enum ViewType
    {
        Bar, StackedBar, FullStackedBar, Line, Area, StackedArea, FullStackedArea, Pie, Doughnut,
        Bar3D, StackedBar3D, Line3D, Area3D, StackedArea3D, FullStackedArea3D, Pie3D, Doughnut3D
    }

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

    [Serializable]
    public class Series
    {
        private readonly SeriesPointCollection points = new SeriesPointCollection();

        public Series()
        {
        }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            ViewType = viewType;
        }

        public string Name { get; set; }

        public ViewType ViewType { get; set; }

        public SeriesPointCollection Points
        {
            get { return points; }
        }
    }
}
