namespace WebReports.DocumentDelivery
{
    public partial class MostFilledJournals
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::WebReports.CustomControls.ParametersControl parametersControl;

        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;

        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    }
}
