// Stand-in for the DevExpress XtraCharts namespaces the pages import but use nothing from (see README).
namespace DevExpress.XtraCharts.Services
{
    /// <summary>
    /// Placeholder: keeps the imported namespace in the assembly; nothing uses it.
    /// </summary>
    public static class ServicesPlaceholder
    {
    }
}

namespace DevExpress.XtraCharts.Designer.Native
{
    /// <summary>
    /// Placeholder: keeps the imported namespace in the assembly; nothing uses it.
    /// </summary>
    public static class DesignerPlaceholder
    {
    }
}
