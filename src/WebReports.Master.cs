/*
 * Master page load that turns off response caching for Firefox and logs whether the page is being
 * loaded for the first time or posted back, with its header title.
 */
using System;
using System.Reflection;
using log4net;

namespace WebReports
{
  public partial class WebReports : System.Web.UI.MasterPage
  {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    protected void Page_Load(object sender, EventArgs e)
    {
      if (Request.Browser.Browser == "Firefox")
      {
        Response.Cache.SetNoStore();
      }
      string pageTitle = Page.Header.Title;
      if (IsPostBack)
      {
        log.Debug(String.Format("Posting Back to {0}", pageTitle));
      }
      else
      {
        log.Debug(String.Format("Initial loading of {0}", pageTitle));
      }
    }
  }
}
