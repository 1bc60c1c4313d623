/*
 * Has no server logic: its Page_Load handler is empty.
 */
using System;

namespace WebReports.Administrative
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
