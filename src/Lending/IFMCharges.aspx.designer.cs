namespace WebReports.Lending {
    
    
    public partial class IFMCharges {
        
        /// <summary>
        /// ScriptManager1 control.
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        /// parametersControl control.
        /// </summary>
        protected global::WebReports.CustomControls.ParametersControl parametersControl;
        
        /// <summary>
        /// ExportManagerControl1 control.
        /// </summary>
        protected global::WebReports.CustomControls.ExportManagerControl ExportManagerControl1;
        
        /// <summary>
        /// ASPxGridView1 control.
        /// </summary>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridView1;
    }
}
