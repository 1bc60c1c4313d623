namespace WebReports.DocumentDelivery
{
    public partial class FillRateStatistics
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress2;

        protected global::WebReports.CustomControls.ParametersControl parametersControl;

        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::WebReports.CustomControls.ChartOptionsControl ChartOptionsControl1;

        protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlArticles;

        protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlLoans;

        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewResults;
    }
}
