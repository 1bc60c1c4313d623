namespace WebReports.Borrowing
{
    public partial class MostRequestedLoans
    {
        protected global::WebReports.CustomControls.ParametersControl parametersControl;
        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    }
}
