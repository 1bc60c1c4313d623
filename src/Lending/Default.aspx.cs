/*
 * Page class for the Lending default page; its load handler is empty, so only the markup renders.
 */
using log4net;
using RalbeTec.ILLiad.Reporting.Lending;

namespace WebReports.Lending {
    public partial class Default : System.Web.UI.Page
    {        
        protected void Page_Load( object sender, System.EventArgs e )
        {          
        }                     
    }
}
