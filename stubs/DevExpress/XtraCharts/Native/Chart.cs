// Stand-in for DevExpress XtraCharts' chart core (see README): draws a chart control's series into a PNG with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web.UI.WebControls;
using DevExpress.XtraCharts.Web;

namespace DevExpress.XtraCharts.Native
{
    /// <summary>
    /// The picture of a WebChartControl at its pixel size: a legend, then pies or an XY plot
    /// (3D views are drawn flat, as their 2D counterparts, zoomed and sheared by their diagram).
    /// </summary>
    public class Chart
    {
        /// <summary>
        /// Every series or slice takes its colour from this fixed list of eight by index, cycling
        /// after the eighth, so the chart's own appearance settings play no part here; DevExpress
        /// instead colours series from a palette the chart can select.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick,
            Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.HotPink
        };

        private readonly WebChartControl owner;

        // Drawing state, set while Draw runs.
        private Graphics g;
        private Font font;
        private StringFormat format;

        internal Chart(WebChartControl owner)
        {
            this.owner = owner;
        }

        internal int Width
        {
            get { return Pixels(owner.Width, 300); }
        }

        internal int Height
        {
            get { return Pixels(owner.Height, 200); }
        }

        /// <summary>
        /// Writes the picture to the stream and rewinds it to the picture's start.
        /// </summary>
        public void ExportToImage(Stream stream, ImageFormat format)
        {
            long start = stream.Position;
            using (Bitmap bitmap = Draw())
                bitmap.Save(stream, format);
            stream.Position = start;
        }

        internal byte[] ToPng()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ExportToImage(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        private Bitmap Draw()
        {
            Bitmap bitmap = new Bitmap(Width, Height);
            using (g = Graphics.FromImage(bitmap))
            using (font = new Font(FontFamily.GenericSansSerif, 8f))
            using (format = new StringFormat { LineAlignment = StringAlignment.Center })
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
                List<Series> list = owner.Series.Where(s => s.Points.Count > 0).ToList();
                bool pie = list.Count > 0 && list[0].View is PieSeriesViewBase;

                // The legend names the first pie's slices, else the series.
                string[] names = pie ? list[0].Points.Select(p => Text(p.Argument)).ToArray()
                    : list.Select(s => s.Name ?? "").ToArray();
                float legend = names.Length == 0 ? 0 : Math.Min(Width / 3f, names.Max(n => g.MeasureString(n, font).Width) + 24);
                for (int i = 0; i < names.Length; i++)
                {
                    float y = 8 + i * (font.Height + 4);
                    using (Brush brush = new SolidBrush(Palette[i % Palette.Length]))
                        g.FillRectangle(brush, Width - legend, y, 10, 10);
                    Write(names[i], Width - legend + 14, y + 5, StringAlignment.Near);
                }

                RectangleF area = new RectangleF(8, 8, Width - legend - 16, Height - 16);
                // A 3D view's diagram zooms the plot about its centre and shears it by the
                // perspective angle (0 to 90 degrees: up to half the height). An XY plot is drawn
                // smaller at 100 %, leaving room for the largest zoom the pages set (170 %) and the
                // steepest shear.
                if (list.Count > 0 && list[0].ViewType.ToString().EndsWith("3D") && owner.Diagram is Diagram3D diagram3D)
                {
                    float zoom = diagram3D.ZoomPercent / 100f * (pie ? 1 : area.Width / (1.7f * (area.Width + area.Height / 2)));
                    g.TranslateTransform(area.X + area.Width / 2, area.Y + area.Height / 2);
                    using (Matrix matrix = new Matrix(zoom, 0, zoom * diagram3D.PerspectiveAngle / 180f, zoom, 0, 0))
                        g.MultiplyTransform(matrix);
                    g.TranslateTransform(-area.X - area.Width / 2, -area.Y - area.Height / 2);
                }
                if (pie)
                    DrawPies(list, area);
                else if (list.Count > 0)
                    DrawXY(list, area);
            }
            return bitmap;
        }

        /// <summary>
        /// One pie per series side by side; slices from the first value of each point, clockwise
        /// from the top, with the doughnut hole, exploded slices and labels of the view.
        /// </summary>
        private void DrawPies(List<Series> list, RectangleF area)
        {
            float cell = area.Width / list.Count;
            for (int n = 0; n < list.Count; n++)
            {
                PieSeriesViewBase view = list[n].View as PieSeriesViewBase;
                double[] values = list[n].Points.Select(p => Math.Max(0, Value(p))).ToArray();
                double total = values.Sum();
                if (view == null || total <= 0)
                    continue;
                float r = Math.Min(cell, area.Height) * 0.35f;
                float hole = view is DoughnutSeriesView doughnut ? r * doughnut.HoleRadiusPercent / 100 : 0;
                PointF centre = new PointF(area.X + cell * (n + 0.5f), area.Y + area.Height / 2);
                float start = -90;
                for (int i = 0; i < values.Length; i++)
                {
                    float sweep = (float)(360 * values[i] / total);
                    double middle = (start + sweep / 2) * Math.PI / 180;
                    bool exploded = view.ExplodeMode == PieExplodeMode.All
                        || view.ExplodeMode == PieExplodeMode.MinValue && values[i] == values.Min()
                        || view.ExplodeMode == PieExplodeMode.MaxValue && values[i] == values.Max();
                    PointF at = Along(centre, middle, exploded ? r * (float)view.ExplodedDistancePercentage / 100 : 0);
                    if (sweep > 0)
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        using (Brush brush = new SolidBrush(Palette[i % Palette.Length]))
                        {
                            if (hole > 0)
                            {
                                path.AddArc(at.X - r, at.Y - r, 2 * r, 2 * r, start, sweep);
                                path.AddArc(at.X - hole, at.Y - hole, 2 * hole, 2 * hole, start + sweep, -sweep);
                            }
                            else
                                path.AddPie(at.X - r, at.Y - r, 2 * r, 2 * r, start, sweep);
                            path.CloseFigure();
                            g.FillPath(brush, path);
                            g.DrawPath(Pens.White, path);
                        }
                    }
                    if (list[n].Label.Visible)
                    {
                        bool inside = ((PieSeriesLabel)list[n].Label).Position == PieSeriesLabelPosition.Inside;
                        PointF spot = Along(at, middle, inside ? (r + hole) / 2 : r + 12);
                        Write(Text(values[i]), spot.X, spot.Y, StringAlignment.Center);
                    }
                    start += sweep;
                }
            }
        }

        /// <summary>
        /// Lines, areas and bars over a value grid. Arguments are placed by value when every one
        /// is a number or date (and no series is qualitative or a bar), within the diagram's
        /// MinValue/MaxValue when set; otherwise each distinct argument gets an even slot.
        /// </summary>
        private void DrawXY(List<Series> list, RectangleF area)
        {
            Diagram diagram = owner.Diagram;
            XYDiagram3D diagram3D = diagram as XYDiagram3D;
            AxisRange range = diagram3D != null ? diagram3D.AxisX.Range
                : diagram is XYDiagram flat ? flat.AxisX.Range : new AxisRange();
            string endText = diagram3D == null ? null : diagram3D.AxisX.Label.EndText;
            List<object> args = list.SelectMany(s => s.Points).Select(p => p.Argument).Distinct().ToList();
            bool numeric = list.All(s => !Is(s, "Bar") && s.ArgumentScaleType != ScaleType.Qualitative)
                && args.All(a => Number(a) != null);
            double min = numeric ? Number(range.MinValue) ?? args.Min(a => Number(a).Value) : 0;
            double max = numeric ? Number(range.MaxValue) ?? args.Max(a => Number(a).Value) : 0;
            if (max <= min)
                max = min + 1;

            // Stacked series pile up per argument; full-stacked ones count in percent of the
            // argument's total over the full-stacked series.
            Dictionary<object, double> totals = new Dictionary<object, double>();
            Dictionary<object, double> piles = new Dictionary<object, double>();
            foreach (SeriesPoint point in list.Where(s => Is(s, "FullStacked")).SelectMany(s => s.Points))
            {
                totals.TryGetValue(point.Argument, out double sum);
                totals[point.Argument] = sum + Value(point);
            }
            List<double[]> lows = new List<double[]>(), highs = new List<double[]>();
            foreach (Series series in list)
            {
                double[] low = new double[series.Points.Count], high = new double[low.Length];
                for (int i = 0; i < low.Length; i++)
                {
                    object arg = series.Points[i].Argument;
                    double value = Value(series.Points[i]);
                    if (Is(series, "FullStacked"))
                        value = totals[arg] == 0 ? 0 : value * 100 / totals[arg];
                    piles.TryGetValue(arg, out double pile);
                    low[i] = Is(series, "Stacked") ? pile : 0;
                    high[i] = low[i] + value;
                    if (Is(series, "Stacked"))
                        piles[arg] = high[i];
                }
                lows.Add(low);
                highs.Add(high);
            }
            double top = highs.SelectMany(h => h).Max();
            double bottom = Math.Min(0, lows.Concat(highs).SelectMany(h => h).Min());
            double step = Step((top - bottom) / 5);
            top = Math.Max(Math.Ceiling(top / step), Math.Floor(bottom / step) + 1) * step;
            bottom = Math.Floor(bottom / step) * step;

            // Value labels on the left, argument labels below.
            float margin = Math.Max(g.MeasureString(Text(top), font).Width, g.MeasureString(Text(bottom), font).Width) + 6;
            RectangleF plot = new RectangleF(area.X + margin, area.Y + font.Height / 2, area.Width - margin, area.Height - font.Height * 2);
            Func<double, float> y = v => plot.Bottom - (float)((v - bottom) / (top - bottom)) * plot.Height;
            Func<object, float> x = a => numeric ? plot.X + (float)((Number(a).Value - min) / (max - min)) * plot.Width
                : plot.X + (args.IndexOf(a) + 0.5f) * plot.Width / args.Count;
            for (double v = bottom; v <= top + step / 2; v += step)
            {
                g.DrawLine(Pens.Gainsboro, plot.Left, y(v), plot.Right, y(v));
                Write(Text(v), plot.Left - 3, y(v), StringAlignment.Far);
            }
            int labels = Math.Max(1, (int)(plot.Width / 60));
            if (numeric)
            {
                bool dates = args.All(a => a is DateTime);
                double every = Step((max - min) / labels);
                for (double v = Math.Ceiling(min / every) * every; v <= max; v += every)
                    Write(Text(dates ? DateTime.FromOADate(v) : (object)v) + endText, x(v), plot.Bottom + font.Height, StringAlignment.Center);
            }
            else
            {
                for (int i = 0; i < args.Count; i += (args.Count + labels - 1) / labels)
                    Write(Text(args[i]) + endText, x(args[i]), plot.Bottom + font.Height, StringAlignment.Center);
            }
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, y(0), plot.Right, y(0));

            g.SetClip(new RectangleF(plot.X - 6, area.Y, plot.Width + 12, area.Height));
            float slot = plot.Width / args.Count;
            int sideBySide = list.Count(s => Is(s, "Bar") && !Is(s, "Stacked")), bar = 0;
            List<KeyValuePair<PointF, string>> texts = new List<KeyValuePair<PointF, string>>();
            for (int n = 0; n < list.Count; n++)
            {
                Series series = list[n];
                PointF[] highPoints = series.Points.Select((p, i) => new PointF(x(p.Argument), y(highs[n][i]))).ToArray();
                PointF[] lowPoints = series.Points.Select((p, i) => new PointF(x(p.Argument), y(lows[n][i]))).ToArray();
                int[] order = Enumerable.Range(0, highPoints.Length).OrderBy(i => highPoints[i].X).ToArray();
                PointF[] line = order.Select(i => highPoints[i]).ToArray();
                Color colour = Palette[n % Palette.Length];
                bool stacked = Is(series, "Stacked");
                float width = stacked ? slot * 0.6f : slot * 0.8f / Math.Max(1, sideBySide);
                float left = stacked ? -width / 2 : -slot * 0.4f + width * (Is(series, "Bar") ? bar++ : 0);
                using (Brush brush = new SolidBrush(colour))
                using (Brush fill = new SolidBrush(Color.FromArgb(170, colour)))
                using (Pen pen = new Pen(colour, series.View is Line3DSeriesView view3D ? view3D.LineWidth : 2))
                {
                    if (Is(series, "Bar"))
                    {
                        for (int i = 0; i < highPoints.Length; i++)
                            g.FillRectangle(brush, highPoints[i].X + left, Math.Min(highPoints[i].Y, lowPoints[i].Y),
                                width, Math.Abs(highPoints[i].Y - lowPoints[i].Y));
                    }
                    else if (Is(series, "Area"))
                        g.FillPolygon(fill, line.Concat(order.Reverse().Select(i => lowPoints[i])).ToArray());
                    if (!Is(series, "Bar") && line.Length > 1)
                        g.DrawLines(pen, line);
                    if (series.View is PointSeriesView points && points.PointMarkerOptions.Visible)
                    {
                        foreach (PointF point in line)
                            DrawMarker(brush, point, points.PointMarkerOptions);
                    }
                }
                for (int i = 0; series.Label.Visible && i < highPoints.Length; i++)
                {
                    PointF spot;
                    if (series.Label is BarSeriesLabel barLabel)
                        spot = new PointF(highPoints[i].X + left + width / 2, barLabel.Position == BarSeriesLabelPosition.Center
                            ? (highPoints[i].Y + lowPoints[i].Y) / 2 : Math.Min(highPoints[i].Y, lowPoints[i].Y) - font.Height / 2);
                    else
                        spot = Along(highPoints[i], -((series.Label as PointSeriesLabel)?.Angle ?? 90) * Math.PI / 180, font.Height);
                    texts.Add(new KeyValuePair<PointF, string>(spot, Text(Value(series.Points[i]))));
                }
            }
            // Labels go on top of every series.
            foreach (KeyValuePair<PointF, string> text in texts)
                Write(text.Value, text.Key.X, text.Key.Y, StringAlignment.Center);
            g.ResetClip();
        }

        /// <summary>
        /// A filled marker: a circle, or a polygon (star-shaped when it has an inner radius) of
        /// the kind's corners.
        /// </summary>
        private void DrawMarker(Brush brush, PointF centre, Marker marker)
        {
            float r = marker.Size / 2f;
            if (marker.Kind == MarkerKind.Circle)
            {
                g.FillEllipse(brush, centre.X - r, centre.Y - r, 2 * r, 2 * r);
                return;
            }
            int corners = 6;
            float inner = 1, turn = -90;
            switch (marker.Kind)
            {
                case MarkerKind.Square: corners = 4; turn = 45; break;
                case MarkerKind.Diamond: corners = 4; break;
                case MarkerKind.Triangle: corners = 3; break;
                case MarkerKind.InvertedTriangle: corners = 3; turn = 90; break;
                case MarkerKind.Plus: corners = 4; inner = 0.3f; break;
                case MarkerKind.Cross: corners = 4; inner = 0.3f; turn = 45; break;
                case MarkerKind.Star: corners = Math.Max(3, marker.StarPointCount); inner = 0.45f; break;
                case MarkerKind.Pentagon: corners = 5; break;
            }
            int count = inner < 1 ? 2 * corners : corners;
            PointF[] shape = new PointF[count];
            for (int i = 0; i < count; i++)
                shape[i] = Along(centre, (turn + 360.0 * i / count) * Math.PI / 180, i % 2 == 1 && inner < 1 ? r * inner : r);
            g.FillPolygon(brush, shape);
        }

        private void Write(string text, float x, float y, StringAlignment alignment)
        {
            format.Alignment = alignment;
            g.DrawString(text, font, Brushes.Black, x, y, format);
        }

        /// <summary>
        /// True when the series' view type name contains the part ("Bar", "Area", "Stacked",
        /// "FullStacked").
        /// </summary>
        private static bool Is(Series series, string part)
        {
            return series.ViewType.ToString().Contains(part);
        }

        private static double Value(SeriesPoint point)
        {
            return point.Values != null && point.Values.Length > 0 ? point.Values[0] : 0;
        }

        /// <summary>
        /// A number or date as a position on the axis; null for anything else.
        /// </summary>
        private static double? Number(object value)
        {
            if (value is DateTime date)
                return date.ToOADate();
            return value is IConvertible number && !(value is string) ? number.ToDouble(null) : (double?)null;
        }

        /// <summary>
        /// Labels use fixed formats here (dates as day and short month, numbers with at most two
        /// decimals), whereas DevExpress lets each label's text pattern and the axis settings
        /// decide the format.
        /// </summary>
        private static string Text(object value)
        {
            return value is DateTime date ? date.ToString("d MMM") : value is double number ? number.ToString("0.##") : Convert.ToString(value);
        }

        /// <summary>
        /// The smallest 1, 2 or 5 times a power of ten not below the given step.
        /// </summary>
        private static double Step(double raw)
        {
            if (raw <= 0)
                return 1;
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            return raw <= power ? power : raw <= 2 * power ? 2 * power : raw <= 5 * power ? 5 * power : 10 * power;
        }

        private static PointF Along(PointF from, double angle, float distance)
        {
            return new PointF(from.X + (float)Math.Cos(angle) * distance, from.Y + (float)Math.Sin(angle) * distance);
        }

        private static int Pixels(Unit unit, int fallback)
        {
            return unit.Type == UnitType.Pixel && unit.Value > 0 ? (int)unit.Value : fallback;
        }
    }
}
