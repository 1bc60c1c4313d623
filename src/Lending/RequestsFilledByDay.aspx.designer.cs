namespace WebReports.Lending {
    
    
    public partial class RequestsFilledByDay {
        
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
        /// WebChartControl1 control.
        /// </summary>
        protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControl1;
        
        /// <summary>
        /// ASPxGridView1 control.
        /// </summary>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    }
}
