// Stand-in for DevExpress ASPxTabControl (see README): a page control that renders every tab page under its heading.
using System.Collections.ObjectModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxTabControl
{
    /// <summary>
    /// Holds tab pages; all visible pages render one after another, each under an h3 with its Text.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class ASPxPageControl : WebControl
    {
        public ASPxPageControl() : base(HtmlTextWriterTag.Div)
        {
            TabPages = new TabPageCollection(this);
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TabPageCollection TabPages { get; }

        /// <summary>Index of the page whose heading gets ActiveTabStyle.</summary>
        public int ActiveTabIndex { get; set; }

        public AppearanceStyle ActiveTabStyle { get; } = new AppearanceStyle();
    }

    /// <summary>
    /// The tab pages of an ASPxPageControl; each added page becomes one of its child controls.
    /// </summary>
    public class TabPageCollection : Collection<TabPage>
    {
        private readonly Control owner;

        internal TabPageCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, TabPage item)
        {
            base.InsertItem(index, item);
            owner.Controls.AddAt(index, item);
        }
    }

    /// <summary>
    /// One tab page: its Text as a heading, then its child controls.
    /// </summary>
    public class TabPage : Control
    {
        public string Text { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            ASPxPageControl owner = (ASPxPageControl)Parent;
            if (owner.TabPages.IndexOf(this) == owner.ActiveTabIndex)
            {
                owner.ActiveTabStyle.AddAttributesToRender(writer);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            writer.WriteEncodedText(Text ?? "");
            writer.RenderEndTag();
            base.Render(writer);
        }
    }
}
