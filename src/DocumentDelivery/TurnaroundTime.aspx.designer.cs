namespace WebReports.DocumentDelivery {
    
    
    public partial class TurnaroundTime {
        
        /// <summary>
        /// ScriptManager1 control.
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        /// UpdateProgress1 control.
        /// </summary>
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        
        /// <summary>
        /// parametersControl control.
        /// </summary>
        protected global::WebReports.CustomControls.ParametersControl parametersControl;
        
        /// <summary>
        /// ExportManagerControl1 control.
        /// </summary>
        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
        
        /// <summary>
        /// UpdatePanel1 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// ChartOptionsControl1 control.
        /// </summary>
        protected global::WebReports.CustomControls.ChartOptionsControl ChartOptionsControl1;
        
        /// <summary>
        /// ASPxPageControl1 control.
        /// </summary>
        protected global::DevExpress.Web.ASPxTabControl.ASPxPageControl ASPxPageControl1;
        
        /// <summary>
        /// Panel1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel Panel1;
        
        /// <summary>
        /// WebChartControlArticles control.
        /// </summary>
        protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlArticles;
        
        /// <summary>
        /// ASPxGridViewArticlesBasic control.
        /// </summary>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewArticlesBasic;
        
        /// <summary>
        /// ASPxGridViewArticlesDetailed control.
        /// </summary>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewArticlesDetailed;
        
        /// <summary>
        /// Panel2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel Panel2;
        
        /// <summary>
        /// WebChartControlLoans control.
        /// </summary>
        protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlLoans;
        
        /// <summary>
        /// ASPxGridViewLoansBasic control.
        /// </summary>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewLoansBasic;
        
        /// <summary>
        /// ASPxGridViewLoansDetailed control.
        /// </summary>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewLoansDetailed;
        
        /// <summary>
        /// Panel3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel Panel3;
        
        /// <summary>
        /// WebChartControlOverall control.
        /// </summary>
        protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControlOverall;
        
        /// <summary>
        /// ASPxGridViewOverallBasic control.
        /// </summary>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewOverallBasic;
    }
}
