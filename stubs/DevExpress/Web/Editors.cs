// Stand-in for DevExpress ASPxEditors (see README): check box, radio button, label and date box built on the ASP.NET controls.
using System;
using System.Globalization;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>
    /// A check box; the posted state comes back on postback and CheckedChanged fires when it changes.
    /// </summary>
    public class ASPxCheckBox : CheckBox
    {
        /// <summary>Space between box and text (layout only, not rendered here).</summary>
        public Unit TextSpacing { get; set; }
    }

    /// <summary>
    /// A radio button; buttons with one GroupName exclude each other.
    /// </summary>
    public class ASPxRadioButton : RadioButton
    {
    }

    /// <summary>
    /// A text label rendered as a span.
    /// </summary>
    public class ASPxLabel : Label
    {
    }

    /// <summary>
    /// A date box: a text input holding the date as yyyy-MM-dd, read back from the posted text.
    /// </summary>
    public class ASPxDateEdit : TextBox
    {
        /// <summary>The entered date, or null when the text is empty or not a date.</summary>
        public object Value
        {
            get
            {
                DateTime date;
                return DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? (object)date : null;
            }
        }

        /// <summary>The entered date (DateTime.MinValue when none); setting it keeps the day only.</summary>
        public DateTime Date
        {
            get { return (DateTime?)Value ?? DateTime.MinValue; }
            set { Text = value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
        }
    }
}
