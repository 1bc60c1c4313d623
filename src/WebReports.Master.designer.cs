namespace WebReports
{
  public partial class WebReports
  {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::DevExpress.Web.ASPxMenu.ASPxMenu ASPxMenu1;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor A2;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder BodyPlaceholder;
  }
}
