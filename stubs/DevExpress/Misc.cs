// Stand-in for the small DevExpress namespaces (see README): Utils, ASPxClasses, XtraPrinting, Data.Filtering.
using System.Web.UI.WebControls;

namespace DevExpress.Utils
{
    /// <summary>
    /// A three-state setting: Default leaves the control's own behaviour.
    /// </summary>
    public enum DefaultBoolean
    {
        Default, True, False
    }
}

namespace DevExpress.Web.ASPxClasses
{
    using DevExpress.Utils;

    /// <summary>
    /// Style of a grid header, an active tab or an export area; Wrap False keeps text on one line.
    /// </summary>
    public class AppearanceStyle : Style
    {
        public DefaultBoolean Wrap { get; set; }
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Placeholder: pages import this namespace but use none of its types.
    /// </summary>
    public static class PrintingNamespace
    {
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// Placeholder: a page imports this namespace but uses none of its types.
    /// </summary>
    public static class FilteringNamespace
    {
    }
}
