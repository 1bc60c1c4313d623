// Stand-in for DevExpress XtraCharts diagrams and axes (see README).
using System;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// The surface series are drawn on; WebChartControl.Diagram picks the class the first series'
    /// view needs.
    /// </summary>
    [Serializable]
    public abstract class Diagram
    {
    }

    /// <summary>
    /// The diagram of 2D pie and doughnut views.
    /// </summary>
    [Serializable]
    public class SimpleDiagram : Diagram { }

    [Serializable]
    public abstract class Diagram3D : Diagram
    {
        public int PerspectiveAngle { get; set; }

        public int ZoomPercent { get; set; } = 100;
    }

    /// <summary>
    /// The diagram of 3D pie and doughnut views.
    /// </summary>
    [Serializable]
    public class SimpleDiagram3D : Diagram3D { }

    /// <summary>
    /// The diagram of 2D XY (line, area, bar) views.
    /// </summary>
    [Serializable]
    public class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();
    }

    /// <summary>
    /// The diagram of 3D XY views (drawn flat).
    /// </summary>
    [Serializable]
    public class XYDiagram3D : Diagram3D
    {
        public Axis3D AxisX { get; } = new Axis3D();

        public int PlaneDepthFixed { get; set; }

        public bool RuntimeRotation { get; set; }

        public bool RuntimeScrolling { get; set; }

        public bool RuntimeZooming { get; set; }
    }

    [Serializable]
    public class Axis
    {
        public AxisRange Range { get; } = new AxisRange();
    }

    [Serializable]
    public class Axis3D : Axis
    {
        public AxisLabel3D Label { get; } = new AxisLabel3D();
    }

    /// <summary>
    /// Axis labels: EndText is appended to each label's text.
    /// </summary>
    [Serializable]
    public class AxisLabel3D
    {
        public string EndText { get; set; }

        public int Angle { get; set; }
    }

    /// <summary>
    /// The shown argument range: MinValue/MaxValue (a DateTime or a number) replace the data's
    /// own bounds when set.
    /// </summary>
    [Serializable]
    public class AxisRange
    {
        public bool SideMarginsEnabled { get; set; } = true;

        public bool Auto { get; set; } = true;

        public bool AlwaysShowZeroLevel { get; set; } = true;

        public object MinValue { get; set; }

        public object MaxValue { get; set; }
    }
}
