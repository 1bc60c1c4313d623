namespace WebReports.Lending
{
  public partial class TurnaroundTime
  {
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    protected global::WebReports.CustomControls.ParametersControl parametersControl;
    protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::WebReports.CustomControls.ChartOptionsControl ChartOptionsControl1;
    protected global::DevExpress.Web.ASPxTabControl.ASPxPageControl ASPxPageControl1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlArticles;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewArticlesBasic;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewArticlesDetailed;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlLoans;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewLoansBasic;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewLoansDetailed;
    protected global::System.Web.UI.WebControls.Panel Panel3;
    protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlOverall;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewOverallBasic;
  }
}
