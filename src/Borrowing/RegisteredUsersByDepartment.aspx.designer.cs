namespace WebReports.Borrowing
{
    public partial class RegisteredUsersByDepartment
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::WebReports.CustomControls.ParametersControl parametersControl;
        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::WebReports.CustomControls.ChartOptionsControl ChartOptionsControl1;
        protected global::System.Web.UI.WebControls.Table ChartsTable;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelElecDelStats;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelReportNotice;
    }
}
