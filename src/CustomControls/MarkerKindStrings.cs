/*
 * Groups the display texts of chart marker shapes as string constants, one per shape. The struct
 * holds no instance data, so callers read each text through the type name, such as
 * MarkerKindStrings.star5.
 */
using DevExpress.XtraCharts;

namespace WebReports.CustomControls
{
    struct MarkerKindStrings
    {
        public const string square = "Square";
        public const string diamond = "Diamond";
        public const string triangle = "Triangle";
        public const string invertedTriangle = "Inverted Triangle";
        public const string circle = "Circle";
        public const string plus = "Plus";
        public const string cross = "Cross";
        public const string star3 = "Star 3-points";
        public const string star4 = "Star 4-points";
        public const string star5 = "Star 5-points";
        public const string star6 = "Star 6-points";
        public const string star10 = "Star 10-points";
        public const string pentagon = "Pentagon";
        public const string hexagon = "Hexagon";
    }
}
