namespace WebReports.Lending
{
  public partial class RequestsFilledAndUnfilled
  {
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    protected global::WebReports.CustomControls.ParametersControl parametersControl;
    protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::WebReports.CustomControls.ChartOptionsControl ChartOptionsControl1;
    protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlFilled;
    protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlCancelled;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelTotalFinished;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelTotalCancelled;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelTotalRequests;
  }
}
