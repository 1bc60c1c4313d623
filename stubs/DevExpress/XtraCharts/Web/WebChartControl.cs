// Stand-in for DevExpress WebChartControl (see README): keeps its series and diagram in view state and renders them as an inline PNG.
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Web
{
    /// <summary>
    /// A chart; markup sets ID, Width, Height (pixels; 300 x 200 when unset) and Visible.
    /// </summary>
    public class WebChartControl : WebControl, ISupportInitialize
    {
        private SeriesCollection series = new SeriesCollection();
        private Diagram diagram;

        public WebChartControl()
        {
            Chart = new Chart(this);
        }

        public SeriesCollection Series
        {
            get { return series; }
        }

        /// <summary>
        /// Follows the first series' view: XYDiagram (2D XY), XYDiagram3D (3D XY), SimpleDiagram
        /// (2D pie), SimpleDiagram3D (3D pie). A diagram that was set or made earlier is kept while
        /// it fits; an XYDiagram3D also fits 2D XY views.
        /// </summary>
        public Diagram Diagram
        {
            get
            {
                string view = series.Count == 0 ? "" : series[0].ViewType.ToString();
                bool pie = series.Count > 0 && series[0].View is PieSeriesViewBase;
                Type needed = !view.EndsWith("3D") ? (pie ? typeof(SimpleDiagram) : typeof(XYDiagram))
                    : pie ? typeof(SimpleDiagram3D) : typeof(XYDiagram3D);
                if (!needed.IsInstanceOfType(diagram) && !(diagram is XYDiagram3D && needed == typeof(XYDiagram)))
                    diagram = (Diagram)Activator.CreateInstance(needed);
                return diagram;
            }
            set { diagram = value; }
        }

        /// <summary>
        /// Draws this control's chart (ExportToImage).
        /// </summary>
        public Chart Chart { get; private set; }

        /// <summary>
        /// Charts are rendered inline, so there are no separate image requests to answer: false.
        /// </summary>
        public static bool ProcessImageRequest(Page page)
        {
            return false;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Keeps the series and the diagram as drawn (Diagram, which follows the views).
        /// </summary>
        protected override object SaveViewState()
        {
            return new Triplet(base.SaveViewState(), series, Diagram);
        }

        protected override void LoadViewState(object savedState)
        {
            Triplet state = (Triplet)savedState;
            base.LoadViewState(state.First);
            series = (SeriesCollection)state.Second;
            diagram = (Diagram)state.Third;
        }

        /// <summary>
        /// An img element whose src holds the PNG the chart draws.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/png;base64," + Convert.ToBase64String(Chart.ToPng()), false);
            writer.AddAttribute(HtmlTextWriterAttribute.Width, Chart.Width.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Height, Chart.Height.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, ID ?? "Chart");
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }
    }
}
