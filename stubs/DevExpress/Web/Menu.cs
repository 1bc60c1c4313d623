// Stand-in for DevExpress ASPxMenu (see README): a menu rendered as nested lists of links.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxMenu
{
    /// <summary>
    /// Renders its items as nested ul/li lists; an item with a NavigateUrl is a link.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class ASPxMenu : WebControl
    {
        public ASPxMenu() : base(HtmlTextWriterTag.Div)
        {
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<MenuItem> Items { get; } = new List<MenuItem>();

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderItems(writer, Items);
        }

        private void RenderItems(HtmlTextWriter writer, List<MenuItem> items)
        {
            if (items.Count == 0)
            {
                return;
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (MenuItem item in items)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                bool link = !string.IsNullOrEmpty(item.NavigateUrl);
                if (link)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveUrl(item.NavigateUrl));
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                }
                writer.WriteEncodedText(item.Text ?? "");
                if (link)
                {
                    writer.RenderEndTag();
                }
                RenderItems(writer, item.Items);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    /// <summary>
    /// A menu entry with optional link and sub-items.
    /// </summary>
    [ParseChildren(true)]
    public class MenuItem
    {
        public string Text { get; set; }

        public string NavigateUrl { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<MenuItem> Items { get; } = new List<MenuItem>();
    }
}
