namespace WebReports.CustomControls
{
    public partial class ExportManagerControl
    {
        protected global::System.Web.UI.WebControls.Literal LiteralExportOptionsDescText;

        protected global::System.Web.UI.WebControls.Button ButtonExportAll;

        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter ExportManagerASPxGridViewExporter;

        protected global::System.Web.UI.WebControls.DropDownList DropDownListExportObjects;

        protected global::System.Web.UI.WebControls.Button ButtonSingle;

        protected global::System.Web.UI.WebControls.Button ButtonExportCharts;

        protected global::System.Web.UI.WebControls.Button ButtonExportGrids;
    }
}
