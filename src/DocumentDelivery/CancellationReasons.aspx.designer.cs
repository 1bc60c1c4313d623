namespace WebReports.DocumentDelivery
{
    public partial class CancellationReasons
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::WebReports.CustomControls.ParametersControl parametersControl;

        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;

        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    }
}
