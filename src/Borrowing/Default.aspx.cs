/*
 * Code-behind for a borrowing page whose load handler does nothing.
 */
using System;

namespace WebReports.Borrowing
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
