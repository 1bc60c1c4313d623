/*
 * Builds a configurable form for report parameters as a web user control and, once the form is
 * posted, swaps it for a read-only summary of the chosen values. Ask flags set before OnInit
 * decide which input rows OnInit adds to ParametersTable. Each input control is kept in a field,
 * so typed properties such as BeginDate, Sites, Groups and UserStatuses can read the posted
 * values. On any postback Page_Load hides the form and fills ResultsParameterTable with one
 * label/value row per asked parameter, which ResultsParameterTableAsDataTable can convert into a
 * two-column DataTable. Lookup tables queried from SQL Server, the Sites object and the last
 * submitted dates are kept in session state so later requests reuse them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using RalbeTec.ILLiad;
using RalbeTec.ILLiad.Reporting;
using DevExpress.Web.ASPxEditors;

namespace WebReports.CustomControls
{
    /// <summary>
    /// Each parameter has up to three parts: a private ask flag behind a public Ask property, a
    /// Build...Row method that adds the input row in OnInit, and a BuildResults...Row method that
    /// adds the matching summary row on postback. The value properties read the control the input
    /// row created. The three date editors exist from construction; every other input field stays
    /// null on requests where its row was not asked for. A new parameter needs its builder calls
    /// placed at the same relative position in both OnInit and Page_Load.
    /// </summary>
    public class ParametersControl : System.Web.UI.UserControl
    {
        #region Enums

        /// <summary>
        /// Picks the starting value a date editor gets when session holds no cached date.
        /// InitializeDefaultDate turns each member into a midnight date relative to the server
        /// clock.
        /// </summary>
        public enum DateDefaultType
        {
            FirstOfLastMonth,
            FirstOfThisMonth,
            Yesterday,
            Today
        }

        /// <summary>
        /// Selects what BuildSitesAndGroups draws. None skips the row entirely and makes Sites and
        /// Groups return empty collections. Sites draws only site check boxes, so Groups stays
        /// empty. GroupsBySite adds a column of group check boxes beside each site.
        /// </summary>
        public enum SitesAndGroups
        {
            None,
            Sites,
            GroupsBySite,
            GroupsByParentSite
        }
        #endregion

        #region Cached Session Objects
        
        /// <summary>
        /// This getter never returns null. The first read in a session stores a new Sites object
        /// under the key, and every later read in that session returns that same object instead of
        /// constructing another.
        /// </summary>
        private Sites CachedSitesList
        {
            get
            {
                if (Session["CachedSiteList"] == null)
                {
                    Session["CachedSiteList"] = new Sites();
                }

                return (Sites)Session["CachedSiteList"];
            }
        }

        /// <summary>
        /// Maps a site name, or the key NoSite when there are no parent sites, to the Groups rows
        /// queried for it. It reads null until BuildSitesAndGroups first stores a dictionary, which
        /// happens at the end of the GroupsBySite branch after any missing entries have been added.
        /// </summary>
        private Dictionary<string, DataTable> CachedGroupsList
        {
            get
            {
                return (Dictionary<string, DataTable>)Session["CachedGroupList"];
            }
            set
            {
                Session["CachedGroupList"] = value;
            }
        }

        /// <summary>
        /// Holds the distinct Users.Status values. It is null until BuildUserStatusesRow first
        /// queries them, and after that every request in the session reuses the stored table
        /// without touching the database.
        /// </summary>
        private DataTable CachedUserStatusDataTable
        {
            get
            {
                return ((DataTable)Session["CachedUserStatusDataTable"]);
            }
            set
            {
                Session["CachedUserStatusDataTable"] = value;
            }
        }

        /// <summary>
        /// Distinct Users.Department values, cached in the same way as the status table: null until
        /// BuildDepartmentRow fills it once per session.
        /// </summary>
        private DataTable CachedDepartmentDataTable
        {
            get
            {
                return ((DataTable)Session["CachedDepartmentDataTable"]);
            }
            set
            {
                Session["CachedDepartmentDataTable"] = value;
            }
        }

        /// <summary>
        /// Distinct WorldCatInformation.Type values, queried once per session by
        /// BuildWorldCatParametersRow and reused on every later build.
        /// </summary>
        private DataTable CachedWorldCatInfoDataTable
        {
            get
            {
                return ((DataTable)Session["CachedWorldCatInfoDataTable"]);
            }
            set
            {
                Session["CachedWorldCatInfoDataTable"] = value;
            }
        }

        /// <summary>
        /// Begin date from the last Generate Report click in this session, or null before the first
        /// click. BuildBeginDateRow prefers it over BeginDateDefault, so the form reopens with the
        /// dates last run. The session keys are fixed strings, so every use of this control in the
        /// same session shares these caches.
        /// </summary>
        private DateTime? CachedBeginDate
        {
            get
            {
                return ((DateTime?)Session["CachedBeginDate"]);
            }
            set
            {
                Session["CachedBeginDate"] = value;
            }
        }

        /// <summary>
        /// Written in the same click as CachedBeginDate. It stays null when the submitting report
        /// did not ask for an end date, and then BuildEndDateRow falls back to EndDateDefault.
        /// </summary>
        private DateTime? CachedEndDate
        {
            get
            {
                return ((DateTime?)Session["CachedEndDate"]);
            }
            set
            {
                Session["CachedEndDate"] = value;
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Reads and writes the editor itself rather than a stored copy, so after a postback it
        /// returns whatever date the editor holds. The editor is created with the control, so
        /// reading this never meets a null field, even when no begin-date row was built.
        /// </summary>
        public DateTime BeginDate { get { return dateEditBegin.Date; } set { dateEditBegin.Date = value; } }
        /// <summary>
        /// Only decides the start value when session holds no cached begin date, and it is read
        /// during OnInit, so it must be set before then. The default FirstOfLastMonth, paired with
        /// EndDateDefault's FirstOfThisMonth and an end date that is not inclusive, covers exactly
        /// the previous calendar month. In March, for example, the range runs from the 1st of
        /// February up to, but not including, the 1st of March.
        /// </summary>
        public DateDefaultType BeginDateDefault
        {
            get
            {
                return _beginDateDefault;
            }
            set
            {
                if (_beginDateDefault != value)
                {
                    _beginDateDefault = value;
                }
            }
        }
        private DateDefaultType _endDateDefault = DateDefaultType.FirstOfThisMonth;
        public DateTime EndDate { get { return dateEditEnd.Date; } set { dateEditEnd.Date = value; } }
        public DateDefaultType EndDateDefault
        {
            get
            {
                return _endDateDefault;
            }
            set
            {
                if (_endDateDefault != value)
                {
                    _endDateDefault = value;
                }
            }
        }
        /// <summary>
        /// Unlike the begin and end dates, the generic date is never cached; BuildGenericDateRow
        /// seeds it with the current moment on every build.
        /// </summary>
        public DateTime GenericDate { get { return dateEditGenericDate.Date; } set { dateEditGenericDate.Date = value; } }
        /// <summary>
        /// Returns the item Value (ESPNumber, ISxN or Title), not the display text that the summary
        /// row shows. The drop-down exists only when AskGroupBy is set.
        /// </summary>
        public string GroupBy { get { return groupByDropDown.SelectedItem.Value; } }
        /// <summary>
        /// An empty list means no group filter. It comes back when the mode asks for no groups
        /// (None or Sites), when All is ticked, or when All is unticked and no group is ticked.
        /// Otherwise the list holds each ticked group's number in build order. For example, ticking
        /// the boxes whose IDs are 12 and 40 yields [12, 40].
        /// </summary>
        public List<int> Groups
        {
            get
            {
                if (askSitesAndGroups == SitesAndGroups.None || askSitesAndGroups == SitesAndGroups.Sites || groupsAllCheckBox.Checked)
                {
                    return new List<int>();
                }
                else
                {
                    List<int> selectedGroups = new List<int>();
                    foreach (ASPxCheckBox thisGroupCheckBox in groupsCheckBoxList)
                    {
                        if (thisGroupCheckBox.Checked)
                        {
                            // The number is recovered from the check box ID, which
                            // BuildSitesAndGroups set to the decimal GroupNumber; any other kind
                            // of ID would make int.Parse throw here.
                            selectedGroups.Add(int.Parse(thisGroupCheckBox.ID));
                        }
                    }
                    return selectedGroups;
                }
            }
        }
        public string ReportTitle { get { return title; } set { title = value; } }
        /// <summary>
        /// Returns the Text of each ticked site box, which is the site name itself. As with Groups,
        /// an empty collection stands for no filter, whether no site row was asked for, All is
        /// ticked, or nothing at all was ticked.
        /// </summary>
        public System.Collections.Specialized.StringCollection Sites
        {
            get
            {
                if (askSitesAndGroups != SitesAndGroups.None && !sitesAllCheckBox.Checked)
                {
                    System.Collections.Specialized.StringCollection selectedSites = new System.Collections.Specialized.StringCollection();
                    foreach (ASPxCheckBox thisSiteCheckBox in sitesCheckBoxList)
                    {
                        if (thisSiteCheckBox.Checked)
                        {
                            selectedSites.Add(thisSiteCheckBox.Text);
                        }
                    }
                    return selectedSites;
                }
                else
                {
                    return new System.Collections.Specialized.StringCollection();
                }
            }
        }
        /// <summary>
        /// Same pattern as Sites: ticked status names when the row is asked for and All is
        /// unticked, otherwise an empty collection meaning every status.
        /// </summary>
        public System.Collections.Specialized.StringCollection UserStatuses
        {
            get
            {
                if (askUserStatuses && !statusesAllCheckBox.Checked)
                {
                    System.Collections.Specialized.StringCollection selectedStatuses = new System.Collections.Specialized.StringCollection();
                    foreach (ASPxCheckBox thisStatusCheckBox in statusesCheckBoxList)
                    {
                        if (thisStatusCheckBox.Checked)
                        {
                            selectedStatuses.Add(thisStatusCheckBox.Text);
                        }
                    }
                    return selectedStatuses;
                }
                else
                {
                    return new System.Collections.Specialized.StringCollection();
                }
            }
        }
        /// <summary>
        /// Parses the text box on every read. int.Parse throws FormatException for empty or
        /// non-numeric text, and the box exists only when AskNumberOfUsers is set. The setter
        /// writes the text directly, while NumberOfUsersDefaultValue also keeps the value for a
        /// later build.
        /// </summary>
        public int NumberOfUsers { get { return int.Parse(numberOfUsersTextBox.Text); } set { numberOfUsersTextBox.Text = value.ToString(); } }
        /// <summary>
        /// Parsed on each read like NumberOfUsers. The box starts at 5 when built.
        /// </summary>
        public int NumberOfRequests { get { return int.Parse(numberOfRequestsTextBox.Text); } set { numberOfRequestsTextBox.Text = value.ToString(); } }
        /// <summary>
        /// True only when the selected text is exactly Yes. The drop-down built by
        /// BuildIncludeDisavowedRow offers just Yes and No, with Yes preselected.
        /// </summary>
        public bool IncludeDisavowed 
        { 
            get 
            {
                if (includeDisavowedDropDown.SelectedItem.Text == "Yes")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            } 
        }
        /// <summary>
        /// Same Yes/No text test as IncludeDisavowed, against the duplicates drop-down, which also
        /// starts on Yes.
        /// </summary>
        public bool IncludeDuplicates 
        { 
            get 
            {
                if (includeDuplicatesDropDown.SelectedItem.Text == "Yes")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            } 
        }
        /// <summary>
        /// Returns the display text Both, Article or Loan; those items set no separate Value.
        /// </summary>
        public string RequestType { get { return requestTypeDropDown.SelectedItem.Text; } }
        public bool DetailedLoans { get { return detailedLoansCheckBox.Checked; } set { detailedLoansCheckBox.Checked = value; } }
        public bool DetailedArticles { get { return detailedArticlesCheckBox.Checked; } set { detailedArticlesCheckBox.Checked = value; } }
        /// <summary>
        /// Returns the month name, such as February, rather than a month number, since the items
        /// carry only text.
        /// </summary>
        public string Month { get { return monthDropDown.SelectedItem.Text; } }
        /// <summary>
        /// The box starts at the year that matches the preselected month (last year in January),
        /// and int.Parse throws on anything that is not a whole number.
        /// </summary>
        public int Year { get { return int.Parse(yearTextBox.Text); } set { yearTextBox.Text = value.ToString(); } }
        public string LibrarySymbol { get { return librarySymbolTextBox.Text; } set { librarySymbolTextBox.Text = value; } }
        /// <summary>
        /// An empty box reads as 0 instead of throwing, unlike the other numeric properties.
        /// Non-numeric text still makes int.Parse throw.
        /// </summary>
        public int NumberOfDays
        {
            get
            {
                return !string.IsNullOrEmpty(numberOfDaysTextBox.Text) ? int.Parse(numberOfDaysTextBox.Text) : 0;
            }
            set
            {
                numberOfDaysTextBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// Returns the Value Borrowing or DocumentDelivery, written without a space, while the
        /// summary row shows the Text Document Delivery.
        /// </summary>
        public string ProcessType { get { return processTypeDropDown.SelectedValue; } }
        /// <summary>
        /// Same as ProcessType with Lending as a third choice; the selected Value is returned.
        /// </summary>
        public string ProcessTypeAll { get { return processTypeAllDropDown.SelectedValue; } }
        /// <summary>
        /// Returns the chosen CSV entry exactly as split, including any spaces around it. The
        /// drop-down exists only when AskCustomOption, the CSV and the title are all set.
        /// </summary>
        public string CustomOptionSelection { get { return customOptionDropDown.SelectedValue; } }
        /// <summary>
        /// Pairs each WorldCat type with the text typed for it. The key is the box ToolTip, because
        /// BuildWorldCatParametersRow stores the type there. Blank boxes are skipped, so an
        /// untouched form yields an empty map. Keys cannot collide because the types come from a
        /// SELECT DISTINCT. The box list exists only when AskWorldCatSearchParameters is set.
        /// </summary>
        public Dictionary<string, string> WorldCatParameters
        {
            get
            {
                Dictionary<string, string> typeValuePairs = new Dictionary<string, string>();
                foreach (TextBox thisTextBox in worldCatParametersTextBoxList)
                {
                    if (!string.IsNullOrEmpty(thisTextBox.Text))
                    {
                        typeValuePairs.Add(thisTextBox.ToolTip, thisTextBox.Text);
                    }
                }

                return typeValuePairs;
            }
        }
        /// <summary>
        /// Returns All when the preselected first item is kept, otherwise one of the department
        /// names read from Users.
        /// </summary>
        public string Department { get { return departmentDropDown.SelectedValue; } }

        /// <summary>
        /// Converts the summary table into a two-column Parameter/Value DataTable, so it must be
        /// read after Page_Load has filled ResultsParameterTable. Row 0 is always the title row
        /// from BuildTitleRow and only supplies the table name. For example, a title of Lending
        /// Stats gives a table named Lending Stats Report Parameters.
        /// </summary>
        public DataTable ResultsParameterTableAsDataTable
        {
            get
            {
                DataTable resultParameterTable = new DataTable(ResultsParameterTable.Rows[0].Cells[0].Text + " Report Parameters");
                DataRow row;
                int colNameBeginIndex = 0;
                int colNameEndIndex = 0;
                string htmlText = string.Empty;
                resultParameterTable.Columns.Add("Parameter");
                resultParameterTable.Columns.Add("Value");

                // Starting at 1 skips the title row. Each later row is either a label/value pair
                // or the WorldCat heading, which spans both columns when parameters were entered.
                for (int i = 1; i < ResultsParameterTable.Rows.Count; i++)
                {
                    row = resultParameterTable.NewRow();
                    // The multi-value summaries join their entries with "<br />". Replacing it
                    // here and in the value cell turns "Main<br />Branch" into "Main and/or
                    // Branch" for the exported text.
                    htmlText = ResultsParameterTable.Rows[i].Cells[0].Text.Replace("<br />", " and/or ");
                    // The parameter name is the text between the first <b> and the next </b>. In
                    // <span ...><b>Begin Date</b></span> the start index lands just past <b>, and
                    // Substring cuts out Begin Date. The WorldCat parameter rows carry their name
                    // inside an HTML comment wrapped in <b>, which is how this search finds them.
                    colNameBeginIndex = htmlText.IndexOf("<b>") + 3;
                    colNameEndIndex = htmlText.IndexOf("</b>", colNameBeginIndex);

                    row[0] = htmlText.Substring(colNameBeginIndex, colNameEndIndex - colNameBeginIndex);
                    // A label cell spanning two columns has no second cell beside it, so Cells[1]
                    // would be out of range. Such rows are exported with an empty value.
                    if (ResultsParameterTable.Rows[i].Cells[0].ColumnSpan < 2)
                    {
                        row[1] = ResultsParameterTable.Rows[i].Cells[1].Text.Replace("<br />", " and/or ");
                    }
                    else
                    {
                        row[1] = "";
                    }

                    resultParameterTable.Rows.Add(row);
                }

                return resultParameterTable;
            }
        }

        /// <summary>
        /// Read in OnInit for the drop-down and in Page_Load for the summary row, so it must be set
        /// before OnInit and left unchanged.
        /// </summary>
        public bool AskDepartment 
        { 
            get 
            {
                return askDepartment;
            }
            set
            {
                askDepartment = value;
            }
        }

        /// <summary>
        /// Setting this adds a WorldCat heading row and one text box for each non-empty type. The
        /// first build in a session also runs a query for those types.
        /// </summary>
        public bool AskWorldCatSearchParameters
        {
            get
            {
                return askWorldCatSearchParameters;
            }
            set
            {
                askWorldCatSearchParameters = value;
            }
        }
        /// <summary>
        /// Used as both the row label and its hover text. The custom row appears only when this
        /// title, CustomOptionDropDownCSV and AskCustomOption are all set.
        /// </summary>
        public string CustomOptionDropDownTitle
        {
            get
            {
                return customOptionDropDownTitle;
            }
            set
            {
                customOptionDropDownTitle = value;
            }
        }

        /// <summary>
        /// Comma-separated option list. BuildCustomOptionsRow splits it without trimming, and the
        /// first entry becomes the default.
        /// </summary>
        public string CustomOptionDropDownCSV
        {
            get
            {
                return customOptionDropDownCSV;
            }
            set
            {
                customOptionDropDownCSV = value;
            }
        }

        public bool AskCustomOption 
        { 
            get 
            {
                return askCustomOptionDropDown;
            } 
            set 
            {
                askCustomOptionDropDown = value; 
            } 
        }

        /// <summary>
        /// Like every ask flag, these are read once in OnInit to build input rows and again in
        /// Page_Load to build summary rows, so they must hold their final values before OnInit and
        /// keep them through the postback.
        /// </summary>
        public bool AskBeginDate { get { return askBeginDate; } set { askBeginDate = value; } }
        public bool AskEndDate { get { return askEndDate; } set { askEndDate = value; } }
        public bool AskGenericDate { get { return askGenericDate; } set { askGenericDate = value; } }
        public bool AskGroupBy { get { return askGroupBy; } set { askGroupBy = value; } }
        /// <summary>
        /// Left at its default of None, no site or group row appears and Sites and Groups both
        /// return empty.
        /// </summary>
        public SitesAndGroups AskSitesAndGroups { get { return askSitesAndGroups; } set { askSitesAndGroups = value; } }
        public bool AskUserStatuses { get { return askUserStatuses; } set { askUserStatuses = value; } }
        public bool AskNumberOfUsers { get { return askNumberOfUsers; } set { askNumberOfUsers = value; } }
        /// <summary>
        /// Can be set before or after OnInit. Before, BuildNumberOfUsersRow picks up the text;
        /// after, the saved cell is rewritten in place. The summary row keeps its fixed Number of
        /// Users label either way.
        /// </summary>
        public string NumberOfUsersLabelText
        {
            get
            {
                return numberOfUsersLabel;
            }
            set
            {
                numberOfUsersLabel = value;

                // If the cell has been built, update its text
                if (numberOfUsersTableCell != null)
                {
                    numberOfUsersTableCell.Text = "<span class=\"field\"><span><b>" + numberOfUsersLabel + "</b></span></span>";
                }
            }
        }
        /// <summary>
        /// Follows the same before-or-after pattern as the label. The value seeds the box when it
        /// is built and overwrites the box text if the box already exists. Setting it after posted
        /// data has been applied replaces what the user typed.
        /// </summary>
        public int NumberOfUsersDefaultValue
        {
            get
            {
                return numberOfUsersDefaultValue;
            }
            set
            {
                numberOfUsersDefaultValue = value;

                // If the text box has been built, update its text
                if (numberOfUsersTextBox != null)
                    numberOfUsersTextBox.Text = numberOfUsersDefaultValue.ToString();
            }
        }
        public bool AskNumberOfRequests { get { return askNumberOfRequests; } set { askNumberOfRequests = value; } }
        public bool AskIncludeDisavowed { get { return askIncludeDisavowed; } set { askIncludeDisavowed = value; } }
        public bool AskIncludeDuplicates { get { return askIncludeDuplicates; } set { askIncludeDuplicates = value; } }
        public bool AskRequestType { get { return askRequestType; } set { askRequestType = value; } }
        public bool AskDetailedLoans { get { return askDetailedLoans; } set { askDetailedLoans = value; } }
        public bool AskDetailedArticles { get { return askDetailedArticles; } set { askDetailedArticles = value; } }
        public bool AskMonth { get { return askMonth; } set { askMonth = value; } }
        public bool AskYear { get { return askYear; } set { askYear = value; } }
        public bool AskLibrarySymbol { get { return askLibrarySymbol; } set { askLibrarySymbol = value; } }
        public bool AskNumberOfDays { get { return askNumberOfDays; } set { askNumberOfDays = value; } }
        public bool AskProcessType { get { return askProcessType; } set { askProcessType = value; } }
        public bool AskProcessTypeAll { get { return askProcessTypeAll; } set { askProcessTypeAll = value; } }
        #endregion

        #region Protected Fields

        /// <summary>
        /// The three date editors are created with the control, unlike the other inputs, which
        /// their Build methods create only when asked. This is why the date properties never see a
        /// null field.
        /// </summary>
        protected ASPxDateEdit dateEditBegin = new ASPxDateEdit();
        protected ASPxDateEdit dateEditEnd = new ASPxDateEdit();
        protected ASPxDateEdit dateEditGenericDate = new ASPxDateEdit();
        /// <summary>
        /// Created only by the GroupsBySite branch. Groups tests the mode before reading it, but
        /// BuildResultsSitesAndGroups reads it whenever the mode is not Sites.
        /// </summary>
        protected ASPxCheckBox groupsAllCheckBox;
        private List<int> selectedGroups = new List<int>();
        /// <summary>
        /// Created in any mode other than None, and read by both Sites and the sites summary row.
        /// </summary>
        protected ASPxCheckBox sitesAllCheckBox;
        private System.Collections.Specialized.StringCollection selectedSites = new System.Collections.Specialized.StringCollection();
        protected ASPxCheckBox statusesAllCheckBox;
        private System.Collections.Specialized.StringCollection selectedStatuses = new System.Collections.Specialized.StringCollection();
        /// <summary>
        /// These lists are filled in build order during OnInit and read by Sites, Groups and
        /// UserStatuses after posted values have reached the boxes. The control instance is new on
        /// each request, so the lists start empty and rebuilding does not duplicate entries.
        /// </summary>
        private List<ASPxCheckBox> sitesCheckBoxList = new List<ASPxCheckBox>();
        private List<ASPxCheckBox> groupsCheckBoxList = new List<ASPxCheckBox>();
        private List<ASPxCheckBox> statusesCheckBoxList = new List<ASPxCheckBox>();
        /// <summary>
        /// Group number to group name, filled next to the group check boxes so the summary can turn
        /// the numbers from Groups back into names.
        /// </summary>
        private Dictionary<int, string> groupNumberMap = new Dictionary<int, string>();

        protected ASPxCheckBox detailedLoansCheckBox;
        protected ASPxCheckBox detailedArticlesCheckBox;
        protected DropDownList groupByDropDown;
        protected DropDownList includeDisavowedDropDown;
        protected DropDownList includeDuplicatesDropDown;
        protected DropDownList requestTypeDropDown;
        protected DropDownList monthDropDown;
        protected DropDownList processTypeDropDown;
        protected DropDownList processTypeAllDropDown;
        protected DropDownList customOptionDropDown;
        protected DropDownList departmentDropDown;
        protected TextBox numberOfUsersTextBox;
        protected TextBox numberOfRequestsTextBox;
        protected TextBox yearTextBox;
        protected TextBox librarySymbolTextBox;
        protected TextBox numberOfDaysTextBox;
        /// <summary>
        /// Null until BuildWorldCatParametersRow creates it, then one box per WorldCat type in
        /// query order.
        /// </summary>
        protected List<TextBox> worldCatParametersTextBoxList;

        /// <summary>
        /// Seeds the number-of-users box when it is built; NumberOfUsersDefaultValue can change it.
        /// </summary>
        private int numberOfUsersDefaultValue = 5;
        private string numberOfUsersLabel = "Number of Users";
        private string customOptionDropDownTitle = string.Empty;
        private string customOptionDropDownCSV = string.Empty;

        /// <summary>
        /// Receives the report title on every BuildTitleRow call, alongside the heading cell.
        /// </summary>
        protected ASPxLabel ASPxLabelPrintingReportTitle;

        #region Private Fields

        private bool askBeginDate;
        private bool askEndDate;
        private bool askGenericDate;
        /// <summary>
        /// The enum field starts at its first member, None, and every bool flag starts false, so a
        /// control left unconfigured shows only the title and the Generate Report button.
        /// </summary>
        private SitesAndGroups askSitesAndGroups;
        private bool askUserStatuses;
        private bool askGroupBy;
        private bool askNumberOfUsers;
        private bool askNumberOfRequests;
        private bool askIncludeDisavowed;
        private bool askIncludeDuplicates;
        private bool askRequestType;
        private bool askDetailedArticles;
        private bool askDetailedLoans;
        private bool askMonth;
        private bool askYear;
        private bool askLibrarySymbol;
        private bool askNumberOfDays;
        private bool askProcessType;
        private bool askProcessTypeAll;
        private bool askCustomOptionDropDown;
        private bool askWorldCatSearchParameters;
        private bool askDepartment;
        /// <summary>
        /// Empty by default, which gives an empty heading cell and an exported table named Report
        /// Parameters with a leading space.
        /// </summary>
        private string title = string.Empty;

        private DateDefaultType _beginDateDefault = DateDefaultType.FirstOfLastMonth;

        /// <summary>
        /// Kept after BuildNumberOfUsersRow so the NumberOfUsersLabelText setter can update the
        /// label later; it stays null when the row is not built.
        /// </summary>
        private System.Web.UI.WebControls.TableCell numberOfUsersTableCell;

        /// <summary>
        /// ParametersTable holds the input form and ResultsParameterTable the postback summary.
        /// OnInit and Page_Load clear them before filling, and Page_Load toggles which one is
        /// visible.
        /// </summary>
        protected Table ParametersTable;
        protected Table ResultsParameterTable;

        #endregion
        #endregion

        #region Generic Methods

        /// <summary>
        /// Each branch builds a new DateTime from year, month and day only, so every result is
        /// midnight. AddMonths and AddDays cross boundaries for free: in January FirstOfLastMonth
        /// gives the 1st of December of the year before, and on the 1st of any month Yesterday
        /// gives the last day of the previous month. The default branch repeats FirstOfLastMonth
        /// for any value outside the enum.
        /// </summary>
        private DateTime InitializeDefaultDate(DateDefaultType defaultType)
        {
            switch (defaultType)
            {
                case DateDefaultType.FirstOfLastMonth:
                    return new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-1);
                case DateDefaultType.FirstOfThisMonth:
                    return new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                case DateDefaultType.Today:
                    return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                case DateDefaultType.Yesterday:
                    return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).AddDays(-1);
                default:
                    return new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-1);
            }
        }
        
        #endregion

        #region User Interface Methods
        #region Input Methods
        /// <summary>
        /// Shared by the form and the summary, so both start with the same heading row spanning two
        /// columns. Being row 0 of the summary is what lets ResultsParameterTableAsDataTable take
        /// the table name from Rows[0] and skip it.
        /// </summary>
        private void BuildTitleRow(Table table)
        {
            System.Web.UI.WebControls.TableRow tableRow = new System.Web.UI.WebControls.TableRow();
            System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableHeaderCell();
            cell.CssClass = "ReportTitle";
            cell.ColumnSpan = 2;
            cell.Text = title;
            tableRow.Cells.Add(cell);
            table.Rows.Add(tableRow);
            
            this.ASPxLabelPrintingReportTitle.Text = title;
        }

        /// <summary>
        /// The editor already exists as a field, so this only gives it a fixed ID, chooses a start
        /// value and places it in a new row. The cached begin date wins over BeginDateDefault, so a
        /// second visit in the same session starts from the dates last submitted.
        /// </summary>
        private void BuildBeginDateRow(Table table)
        {
            if (askBeginDate)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                tableRow.CssClass = 
                    "ParameterRequestRow";
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                // The begin date for the report. This date is inclusive.
                cell.Text = "<span class=\"field\"><span title=\"The begin date for the report. This date is inclusive.\"><b>Begin Date</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "ParameterRequestField";
                // A fixed ID keeps the editor's client name stable across requests, so the date it
                // posts is matched back to it on the postback.
                dateEditBegin.ID = "dateEditBegin";
                dateEditBegin.AutoPostBack = false;
                if (CachedBeginDate != null)
                {
                    dateEditBegin.Date = (DateTime)CachedBeginDate;
                }
                else
                {
                    dateEditBegin.Date = InitializeDefaultDate(_beginDateDefault);
                }
                cell.Controls.Add(dateEditBegin);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Mirrors BuildBeginDateRow with the end-date editor, CachedEndDate and EndDateDefault.
        /// The label states this date is not inclusive, which is why the default is the first of
        /// the current month.
        /// </summary>
        private void BuildEndDateRow(Table table)
        {
            if (AskEndDate)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"The end date for the report. This date is not inclusive.\"><b>End Date</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                dateEditEnd.ID = "dateEditEnd";
                dateEditEnd.AutoPostBack = false;
                if (CachedEndDate != null)
                {
                    dateEditEnd.Date = (DateTime)CachedEndDate;
                }
                else
                {
                    dateEditEnd.Date = InitializeDefaultDate(_endDateDefault);
                }
                cell.Controls.Add(dateEditEnd);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Builds the single-date row. This row has no cache and no default setting.
        /// </summary>
        private void BuildGenericDateRow(Table table)
        {
            if (AskGenericDate)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"The date for which the report should be run. \"><b>Date</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                dateEditGenericDate.ID = "dateEditGenericDate";
                dateEditGenericDate.AutoPostBack = false;
                // Seeded with the current moment, time of day included, on every build, so each
                // visit starts from now.
                dateEditGenericDate.Date = DateTime.Now;
                cell.Controls.Add(dateEditGenericDate);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Adds the twelve month names with the previous month preselected. Each item compares
        /// DateTime.Now.Month - 1 with its own month number; December uses 0 so that in January,
        /// when the difference is 0, December is chosen. In March the difference is 2 and February
        /// is chosen. Items set no Value, so both Month and the summary use the name.
        /// </summary>
        private void BuildMonthRow(Table table)
        {
            if (askMonth)
            {
                monthDropDown = new DropDownList();

                ListItem listItem = new ListItem();
                listItem.Text = "January";
                listItem.Selected = ((DateTime.Now.Month - 1) == 1);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "February";
                listItem.Selected = ((DateTime.Now.Month - 1) == 2);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "March";
                listItem.Selected = ((DateTime.Now.Month - 1) == 3);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "April";
                listItem.Selected = ((DateTime.Now.Month - 1) == 4);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "May";
                listItem.Selected = ((DateTime.Now.Month - 1) == 5);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "June";
                listItem.Selected = ((DateTime.Now.Month - 1) == 6);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "July";
                listItem.Selected = ((DateTime.Now.Month - 1) == 7);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "August";
                listItem.Selected = ((DateTime.Now.Month - 1) == 8);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "September";
                listItem.Selected = ((DateTime.Now.Month - 1) == 9);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "October";
                listItem.Selected = ((DateTime.Now.Month - 1) == 10);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "November";
                listItem.Selected = ((DateTime.Now.Month - 1) == 11);
                monthDropDown.Items.Add(listItem);
                listItem = new ListItem();
                listItem.Text = "December";
                listItem.Selected = ((DateTime.Now.Month - 1) == 0);
                monthDropDown.Items.Add(listItem);

                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Month</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Controls.Add(monthDropDown);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// A plain text box with no default. The summary HTML-encodes whatever was typed before
        /// showing it.
        /// </summary>
        private void BuildLibrarySymbolRow(Table table)
        {
            if (askLibrarySymbol)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Library Symbol</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                librarySymbolTextBox = new TextBox();
                cell.Controls.Add(librarySymbolTextBox);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Starts at 5 each build. NumberOfDays reads an empty box as 0.
        /// </summary>
        private void BuildNumberOfDaysRow(Table table)
        {
            if (askNumberOfDays)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Number of Days at Request Sent</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                numberOfDaysTextBox = new TextBox();
                numberOfDaysTextBox.Text = "5";
                cell.Controls.Add(numberOfDaysTextBox);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Picks the year that belongs with the Month row's default. In January, when December of
        /// last year is preselected, the box starts at last year; in any other month it starts at
        /// the current year.
        /// </summary>
        private void BuildYearRow(Table table)
        {
            if (askYear)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Year</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                string year = (DateTime.Now.Month == 1)
                                  ? (DateTime.Now.Year - 1).ToString()
                                  : DateTime.Now.Year.ToString();
                yearTextBox = new TextBox();
                yearTextBox.Text = year;
                cell.Controls.Add(yearTextBox);
                tableRow.Cells.Add(cell);
                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Offers three grouping fields with the first selected. The Value is what GroupBy returns
        /// and the Text is what the summary shows, for example ESPNumber against OCLC/System
        /// Number.
        /// </summary>
        private void BuildGroupByRow(Table table)
        {
            if (askGroupBy)
            {
                groupByDropDown = new DropDownList();
                ListItem fieldItem = new ListItem();
                fieldItem.Text = "OCLC/System Number";
                fieldItem.Value = "ESPNumber";
                fieldItem.Selected = true;
                groupByDropDown.Items.Add(fieldItem);
                fieldItem = new ListItem();
                fieldItem.Text = "ISxN";
                fieldItem.Value = "ISxN";
                groupByDropDown.Items.Add(fieldItem);
                fieldItem = new ListItem();
                fieldItem.Text = "Title";
                fieldItem.Value = "Title";
                groupByDropDown.Items.Add(fieldItem);

                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"The field that results should be grouped by.\"><b>Group By</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Controls.Add(groupByDropDown);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Yes is listed first and preselected, so a user who ignores the row includes disavowed
        /// users.
        /// </summary>
        private void BuildIncludeDisavowedRow(Table table)
        {
            if (askIncludeDisavowed)
            {
                includeDisavowedDropDown = new DropDownList();
                ListItem fieldItem = new ListItem();
                fieldItem.Text = "Yes";
                fieldItem.Selected = true;
                includeDisavowedDropDown.Items.Add(fieldItem);
                fieldItem = new ListItem();
                fieldItem.Text = "No";
                includeDisavowedDropDown.Items.Add(fieldItem);

                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Whether disavowed users will be included in the report.\"><b>Include Disavowed Users?</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Controls.Add(includeDisavowedDropDown);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Same Yes/No list as the disavowed row, again defaulting to Yes.
        /// </summary>
        private void BuildIncludeDuplicatesRow(Table table)
        {
            if (askIncludeDuplicates)
            {
                includeDuplicatesDropDown = new DropDownList();
                ListItem fieldItem = new ListItem();
                fieldItem.Text = "Yes";
                fieldItem.Selected = true;
                includeDuplicatesDropDown.Items.Add(fieldItem);
                fieldItem = new ListItem();
                fieldItem.Text = "No";
                includeDuplicatesDropDown.Items.Add(fieldItem);

                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                // Count transaction numbers that appear more than once
                cell.Text = "<span class=\"field\"><span title=\"Count transaction numbers that appear more than once.\"><b>Include Duplicate Transactions</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Controls.Add(includeDuplicatesDropDown);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Three choices with Both preselected. RequestType returns the text itself.
        /// </summary>
        private void BuildRequestTypeRow(Table table)
        {
            if (askRequestType)
            {
                requestTypeDropDown = new DropDownList();
                ListItem fieldItem = new ListItem();
                fieldItem.Text = "Both";
                fieldItem.Selected = true;
                requestTypeDropDown.Items.Add(fieldItem);
                fieldItem = new ListItem();
                fieldItem.Text = "Article";
                requestTypeDropDown.Items.Add(fieldItem);
                fieldItem = new ListItem();
                fieldItem.Text = "Loan";
                requestTypeDropDown.Items.Add(fieldItem);

                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Limit the report according to request type of the transactions.\"><b>Request Type</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Controls.Add(requestTypeDropDown);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Two process types, defaulting to Borrowing. This row and the one from
        /// BuildProcessTypeAllRow share the Process Type label, so a report normally asks for only
        /// one of them.
        /// </summary>
        private void BuildProcessTypeRow(Table table)
        {
            if (askProcessType)
            {
                processTypeDropDown = new DropDownList();
                
                ListItem fieldItem = new ListItem();
                fieldItem.Text = "Borrowing";
                fieldItem.Value = "Borrowing";
                fieldItem.Selected = true;
                processTypeDropDown.Items.Add(fieldItem);

                fieldItem = new ListItem();
                fieldItem.Text = "Document Delivery";
                fieldItem.Value = "DocumentDelivery";
                processTypeDropDown.Items.Add(fieldItem);

                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Limit the report according to process type.\"><b>Process Type</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Controls.Add(processTypeDropDown);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Like BuildProcessTypeRow but adds Lending. Values drop the space in DocumentDelivery
        /// just as the narrower list does.
        /// </summary>
        private void BuildProcessTypeAllRow(Table table)
        {
            if (askProcessTypeAll)
            {
                processTypeAllDropDown = new DropDownList();

                ListItem fieldItem = new ListItem();
                fieldItem.Text = "Borrowing";
                fieldItem.Value = "Borrowing";
                fieldItem.Selected = true;
                processTypeAllDropDown.Items.Add(fieldItem);

                fieldItem = new ListItem();
                fieldItem.Text = "Lending";
                fieldItem.Value = "Lending";
                processTypeAllDropDown.Items.Add(fieldItem);

                fieldItem = new ListItem();
                fieldItem.Text = "Document Delivery";
                fieldItem.Value = "DocumentDelivery";
                processTypeAllDropDown.Items.Add(fieldItem);

                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Limit the report according to process type.\"><b>Process Type</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "field";
                cell.Controls.Add(processTypeAllDropDown);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Uses the configurable label and default value. The label cell is saved so the label
        /// setter can rewrite it once the row exists.
        /// </summary>
        private void BuildNumberOfUsersRow(Table table)
        {
            if (askNumberOfUsers)
            {
                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>" + numberOfUsersLabel + "</b></span></span>";
                // Saving the cell here is what lets NumberOfUsersLabelText change the label after
                // OnInit has run.
                numberOfUsersTableCell = cell;
                tableRow.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "field";
                numberOfUsersTextBox = new TextBox();
                numberOfUsersTextBox.Text = numberOfUsersDefaultValue.ToString();
                cell.Controls.Add(numberOfUsersTextBox);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Fixed label and a default of 5. The summary row adds its own hover text.
        /// </summary>
        private void BuildNumberOfRequestsRow(Table table)
        {
            if (askNumberOfRequests)
            {
                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Number of Requests</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "field";
                numberOfRequestsTextBox = new TextBox();
                numberOfRequestsTextBox.Text = "5";
                cell.Controls.Add(numberOfRequestsTextBox);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Splits the CSV on commas without trimming or dropping empties, so Red, Green,,Blue gives
        /// four items, one of them empty and one carrying a leading space in both Text and Value.
        /// The first item is preselected. The row is skipped unless the flag, the CSV and the title
        /// are all set, and BuildResultsCustomOptionsRow tests the same three conditions, so it
        /// only reads the drop-down when this built it.
        /// </summary>
        private void BuildCustomOptionsRow(Table table)
        {
            if(askCustomOptionDropDown && !string.IsNullOrEmpty(customOptionDropDownCSV) && !string.IsNullOrEmpty(customOptionDropDownTitle))
            {
                var optionsArray = customOptionDropDownCSV.Split(',');
                customOptionDropDown = new DropDownList();
                bool isFirst = true;
                foreach (string option in optionsArray)
                {
                    ListItem fieldItem = new ListItem();
                    fieldItem.Text = option;
                    fieldItem.Value = option;
                    fieldItem.Selected = isFirst;
                    customOptionDropDown.Items.Add(fieldItem);
                    isFirst = false;
                }
                {
                    TableRow tableRow = new TableRow();
                    {
                        TableCell cell = new TableCell();
                        cell.CssClass = "field";
                        cell.Text = "<span class=\"field\"><span title=\"" + customOptionDropDownTitle + "\"><b>" + customOptionDropDownTitle + "</b></span></span>";
                        tableRow.Cells.Add(cell);
                    }

                    {
                        TableCell cell = new TableCell();
                        cell.CssClass = "field";
                        cell.Controls.Add(customOptionDropDown);
                        tableRow.Cells.Add(cell);
                    }

                    table.Rows.Add(tableRow);
                }
            }
        }

        /// <summary>
        /// The check box starts unchecked; DetailedArticles reads its Checked state after postback.
        /// </summary>
        private void BuildDetailedArticlesRow(Table table)
        {
            if (askDetailedArticles)
            {
                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Show Detailed Records for Articles</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "field";
                detailedArticlesCheckBox = new ASPxCheckBox();
                detailedArticlesCheckBox.Checked = false;
                cell.Controls.Add(detailedArticlesCheckBox);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Same as the articles row, for loans.
        /// </summary>
        private void BuildDetailedLoansRow(Table table)
        {
            if (askDetailedLoans)
            {
                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Show Detailed Records for Loans</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "field";
                detailedLoansCheckBox = new ASPxCheckBox();
                detailedLoansCheckBox.Checked = false;
                cell.Controls.Add(detailedLoansCheckBox);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Adds one explanatory row spanning both columns when either detailed option is offered,
        /// so asking for both still shows the notice once. OnInit places it right after the two
        /// check boxes.
        /// </summary>
        private void BuildDetailedRequestsNoticeRow(Table table)
        {
            if (askDetailedArticles || askDetailedLoans)
            {
                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.ColumnSpan = 2;
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span><i>Showing detailed records for articles or loans will display every transaction number, along with the specific times for each step of the process for that transaction, and the overall transaction turnaround time. Turning these on will result in a large report.</i></span></span>";
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Adds a heading spanning both columns, then one row per WorldCat type, each with a text
        /// box whose ToolTip carries the type. WorldCatParameters later uses that ToolTip as the
        /// key. The type list comes from CachedWorldCatInfoDataTable when present, otherwise from a
        /// single query whose result is then cached.
        /// </summary>
        private void BuildWorldCatParametersRow(Table table)
        {
            if (askWorldCatSearchParameters)
            {
                // A fresh list on each build, so boxes from any earlier build in this request's
                // lifetime are never mixed in.
                worldCatParametersTextBoxList = new List<TextBox>();
                
                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.ColumnSpan = 2;
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>WorldCat Information Report Parameters <i>( Enter one or more parameters; Use % for a wildcard character. )</i></b></span></span>";
                tableRow.Cells.Add(cell);
                table.Rows.Add(tableRow);

                DataTable worldCatInfoDataTable;
                if (CachedWorldCatInfoDataTable != null)
                {
                    worldCatInfoDataTable = CachedWorldCatInfoDataTable;
                }
                else
                {
                    worldCatInfoDataTable = new DataTable();
                    using (
                        SqlConnection dbConnection = RalbeTec.Configuration.Settings.CreateConnection())
                    {
                        SqlDataAdapter selectAdapter =
                            new SqlDataAdapter
                                {
                                    SelectCommand =
                                        new SqlCommand("SELECT DISTINCT Type FROM WorldCatInformation ORDER BY Type",
                                                       dbConnection)
                                };
                        // Fill opens the closed connection itself and closes it again; the using
                        // block then disposes it.
                        selectAdapter.Fill(worldCatInfoDataTable);
                    }
                    CachedWorldCatInfoDataTable = worldCatInfoDataTable;
                }
                
                string typeValue;
                TextBox worldCatParametersTextBox;
                TableCell parameterNameCell;
                TableCell parameterValueCell;
                foreach (DataRow worldCatInfoRow in worldCatInfoDataTable.Rows)
                {
                    // The as cast turns DBNull into null, so null and empty types both end up
                    // skipped and get no text box.
                    typeValue = worldCatInfoRow["Type"] as string;
                    if (!String.IsNullOrEmpty(typeValue))
                    {
                        worldCatParametersTextBox = new TextBox();
                        worldCatParametersTextBox.ToolTip = typeValue;
                        worldCatParametersTextBoxList.Add(worldCatParametersTextBox);

                        tableRow = new TableRow();
                        parameterNameCell = new TableCell();
                        parameterValueCell = new TableCell();

                        parameterNameCell.CssClass = "field";
                        parameterNameCell.Text = "<span class=\"field\"><span>" + typeValue + "</span></span>";

                        parameterValueCell.CssClass = "field";
                        parameterValueCell.Controls.Add(worldCatParametersTextBox);

                        tableRow.Cells.Add(parameterNameCell);
                        tableRow.Cells.Add(parameterValueCell);
                        table.Rows.Add(tableRow);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the site/group chooser as a bordered inner table inside the value cell. Sites mode
        /// lists an All box and one box per parent site. GroupsBySite adds a header row, an All row
        /// for each column, then one row per site with that site's groups beside it. When there are
        /// no parent sites it shows a single row of every group. Group rows are read through a
        /// per-session dictionary keyed by site.
        /// </summary>
        private void BuildSitesAndGroups(Table table)
        {
            if (askSitesAndGroups != SitesAndGroups.None)
            {
                string labelString = string.Empty;
                string tooltipString = string.Empty;
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new TableCell();
                TableCell innerCell = new TableCell();

                Table innerTable = new Table();
                innerTable.BorderWidth = 1;
                innerTable.BorderStyle = BorderStyle.Solid;
                innerTable.BorderColor = System.Drawing.Color.Black;
                innerTable.CellSpacing = 0;
                innerTable.CssClass = "ParameterRequestInnerTable";


                // Every site box starts unchecked while All starts checked, so the default is no
                // site filter until the user unticks All.
                if (askSitesAndGroups == SitesAndGroups.Sites)
                {
                    labelString = "Sites";
                    tooltipString = "Limit transactions included based on processing site/delivery location.";
                    Sites validSites = CachedSitesList;

                    TableRow innerRow = new TableRow();
                    TableCell sitesCell = new TableCell();
                    sitesAllCheckBox = new ASPxCheckBox();
                    sitesAllCheckBox.Checked = true;
                    sitesAllCheckBox.Text = "All";
                    sitesCell.Controls.Add(sitesAllCheckBox);
                    // Site boxes get no explicit ID, so their match to the posted values depends
                    // on being rebuilt in the same order. They share sitesCheckBoxList with the
                    // GroupsBySite branch.
                    foreach (string thisSite in validSites.Parents)
                    {
                        ASPxCheckBox thisCheckBox = new ASPxCheckBox();
                        thisCheckBox.Text = thisSite;
                        thisCheckBox.Checked = false;
                        thisCheckBox.TextSpacing = Unit.Pixel(0);
                        sitesCell.Controls.Add(thisCheckBox);
                        sitesCheckBoxList.Add(thisCheckBox);
                    }
                    innerRow.Cells.Add(sitesCell);
                    innerTable.Rows.Add(innerRow);
                }
                else if (askSitesAndGroups == SitesAndGroups.GroupsBySite)
                {
                    labelString = "Groups By Site";
                    tooltipString = "Limit transactions included based on group affliation and processing site/delivery location.";

                    Sites validSites = CachedSitesList;

                    TableHeaderRow headerRow = new TableHeaderRow();
                    TableHeaderCell headerCell = new TableHeaderCell();
                    headerCell.Text = "Sites";
                    headerCell.Width = Unit.Percentage(50);
                    headerRow.Cells.Add(headerCell);
                    headerCell = new TableHeaderCell();
                    headerCell.Text = "Groups";
                    headerCell.Width = Unit.Percentage(50);
                    headerRow.Cells.Add(headerCell);
                    innerTable.Rows.Add(headerRow);

                    TableRow innerRow = new TableRow();
                    TableCell sitesCell = new TableCell();
                    TableCell groupsCell = new TableCell();
                    sitesAllCheckBox = new ASPxCheckBox();
                    sitesAllCheckBox.Checked = true;
                    sitesAllCheckBox.Text = "All";
                    sitesCell.Controls.Add(sitesAllCheckBox);
                    groupsAllCheckBox = new ASPxCheckBox();
                    groupsAllCheckBox.Checked = true;
                    groupsAllCheckBox.Text = "All";
                    groupsCell.Controls.Add(groupsAllCheckBox);
                    innerRow.Cells.Add(sitesCell);
                    innerRow.Cells.Add(groupsCell);
                    innerTable.Rows.Add(innerRow);

                    DataTable dtGroupList = new DataTable();
                    string queryString = string.Empty;
                    // The first site row gets the alternate class and then the flag flips, so rows
                    // one, three, five and so on are shaded.
                    bool isOuterAlt = true;

                    // Reuses the session dictionary when one exists. Otherwise a new one is built
                    // here and stored at the end of the branch.
                    Dictionary<string, DataTable> cachedGroupList;
                    if (CachedGroupsList != null)
                    {
                        cachedGroupList = CachedGroupsList;
                    }
                    else
                    {
                        cachedGroupList = new Dictionary<string, DataTable>();
                    }

                    if (validSites.Parents.Count > 0)
                    {
                        foreach (string thisSite in validSites.Parents)
                        {
                            innerRow = new TableRow();
                            sitesCell = new TableCell();
                            groupsCell = new TableCell();
                            sitesCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
                            groupsCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
                            if (isOuterAlt)
                            {
                                sitesCell.CssClass = "ParameterRequestInnerTableAltRow";
                                groupsCell.CssClass = "ParameterRequestInnerTableAltRow";
                            }
                            isOuterAlt = !isOuterAlt;

                            ASPxCheckBox thisCheckBox = new ASPxCheckBox();
                            thisCheckBox.Text = thisSite;
                            thisCheckBox.Checked = false;
                            thisCheckBox.TextSpacing = Unit.Pixel(0);
                            sitesCell.Controls.Add(thisCheckBox);
                            sitesCheckBoxList.Add(thisCheckBox);

                            dtGroupList = new DataTable();

                            // Only sites missing from the dictionary are queried, with the site
                            // name passed as the @NVTGC parameter; a null name is sent as an empty
                            // string.
                            if (!cachedGroupList.ContainsKey(thisSite))
                            {
                                queryString = "SELECT * FROM Groups WHERE NVTGC = @NVTGC";
                                using (
                                    SqlConnection dbConnection =
                                        RalbeTec.Configuration.Settings.CreateConnection()   )
                                {
                                    SqlCommand selectCommand = new SqlCommand(queryString, dbConnection);
                                    selectCommand.Parameters.AddWithValue("@NVTGC", thisSite ?? string.Empty);
                                    SqlDataAdapter selectAdapter =
                                        new SqlDataAdapter {SelectCommand = selectCommand};
                                    selectAdapter.Fill(dtGroupList);
                                }

                                // The result is stored even when the query returns no rows, so a
                                // site without groups is not queried again in this session.
                                cachedGroupList.Add(thisSite, dtGroupList);
                            }
                            else
                            {
                                dtGroupList = cachedGroupList[thisSite];
                            }

                            int groupNumber;
                            string groupName;

                            foreach (DataRow dr in dtGroupList.Rows)
                            {
                                // The direct casts need GroupNumber to be an int column and
                                // GroupName to hold a non-null string; a DBNull name throws
                                // InvalidCastException.
                                groupNumber = (int)dr["GroupNumber"];
                                groupName = (string)dr["GroupName"];

                                // The map takes each group number once. Dictionary.Add throws
                                // ArgumentException if the same number arrives again, so group
                                // numbers must be unique across all sites shown.
                                groupNumberMap.Add(groupNumber, groupName);

                                thisCheckBox = new ASPxCheckBox();
                                thisCheckBox.Text = groupName;
                                // The ID carries the group number so the Groups property can parse
                                // it straight back.
                                thisCheckBox.ID = groupNumber.ToString();
                                thisCheckBox.Checked = false;
                                groupsCell.Controls.Add(thisCheckBox);
                                groupsCheckBoxList.Add(thisCheckBox);
                            }

                            innerRow.Cells.Add(sitesCell);
                            innerRow.Cells.Add(groupsCell);
                            innerTable.Rows.Add(innerRow);
                        }
                    }
                    else
                    {
                        // With no parent sites, the site column stays empty and every group is
                        // listed in one row. That list is cached under this fixed key in the same
                        // dictionary as per-site lists.
                        const string noSiteKey = "NoSite";

                        innerRow = new TableRow();
                        sitesCell = new TableCell();
                        groupsCell = new TableCell();
                        sitesCell.VerticalAlign = VerticalAlign.Top;
                        groupsCell.VerticalAlign = VerticalAlign.Top;
                        sitesCell.CssClass = "ParameterRequestInnerTableAltRow";
                        groupsCell.CssClass = "ParameterRequestInnerTableAltRow";

                        dtGroupList = new DataTable();
                        if (!cachedGroupList.ContainsKey(noSiteKey))
                        {
                            queryString = "SELECT * FROM Groups";
                            using (
                                SqlConnection dbConnection = RalbeTec.Configuration.Settings.CreateConnection())
                            {
                                SqlDataAdapter selectAdapter =
                                    new SqlDataAdapter {SelectCommand = new SqlCommand(queryString, dbConnection)};
                                selectAdapter.Fill(dtGroupList);
                            }

                            cachedGroupList.Add(noSiteKey, dtGroupList);
                        }
                        else
                        {
                            dtGroupList = cachedGroupList[noSiteKey];
                        }

                        int groupNumber;
                        string groupName;

                        foreach (DataRow dr in dtGroupList.Rows)
                        {
                            groupNumber = (int)dr["GroupNumber"];
                            groupName = (string)dr["GroupName"];

                            groupNumberMap.Add(groupNumber, groupName);

                            ASPxCheckBox thisCheckBox = new ASPxCheckBox();
                            thisCheckBox.Text = groupName;
                            thisCheckBox.ID = groupNumber.ToString();
                            thisCheckBox.Checked = false;
                            groupsCell.Controls.Add(thisCheckBox);
                            groupsCheckBoxList.Add(thisCheckBox);
                        }

                        innerRow.Cells.Add(sitesCell);
                        innerRow.Cells.Add(groupsCell);
                        innerTable.Rows.Add(innerRow);
                    }

                    // Writing the dictionary back stores it the first time it is created; on later
                    // requests this writes back the same object.
                    CachedGroupsList = cachedGroupList;
                }
                else if (askSitesAndGroups == SitesAndGroups.GroupsByParentSite)
                {
                    labelString = "Groups By Parent Site";
                    tooltipString = "Limit transactions included based on group affliation and processing site/delivery location.";
                    throw new NotImplementedException("GroupsByParentSite functionality not yet implemented");
                }

                // The label and tooltip were set by the chosen branch and are shared by the outer
                // row built here.
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"" + tooltipString + "\"><b>" + labelString + "</b></span></span>";
                cell.VerticalAlign = VerticalAlign.Top;
                tableRow.Cells.Add(cell);

                innerCell.CssClass = "field";
                innerCell.Controls.Add(innerTable);
                tableRow.Cells.Add(innerCell);
                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Shows an All box (checked) and one unchecked box per distinct user status inside a
        /// bordered inner table. The statuses come from CachedUserStatusDataTable or from one query
        /// per session.
        /// </summary>
        private void BuildUserStatusesRow(Table table)
        {
            if (askUserStatuses)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                TableCell innerCell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Limit transactions included based on user status.\"><b>User Statuses</b></span></span>";
                cell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
                tableRow.Cells.Add(cell);

                Table userStatusInnerTable = new Table();
                userStatusInnerTable.BorderWidth = 1;
                userStatusInnerTable.BorderStyle = BorderStyle.Solid;
                userStatusInnerTable.BorderColor = System.Drawing.Color.Black;
                userStatusInnerTable.CssClass = "ParameterRequestInnerTable";

                DataTable dtUserStatusList;
                if (CachedUserStatusDataTable != null)
                {
                    dtUserStatusList = CachedUserStatusDataTable;
                }
                else
                {
                    dtUserStatusList = new DataTable();
                    StringBuilder selectStatement = new StringBuilder();
                    selectStatement.AppendLine("SELECT DISTINCT Status FROM Users ORDER BY Status");
                    using (SqlConnection dbConnection = RalbeTec.Configuration.Settings.CreateConnection())
                    {
                        SqlDataAdapter selectAdapter =
                            new SqlDataAdapter
                                {
                                    SelectCommand = new SqlCommand(selectStatement.ToString(), dbConnection)
                                };
                        selectAdapter.Fill(dtUserStatusList);
                        // The table is cached only after Fill succeeds, so a failed query leaves
                        // the cache null and the next build tries again.
                        CachedUserStatusDataTable = dtUserStatusList;
                    }
                }

                TableCell statusesCell = new System.Web.UI.WebControls.TableCell();
                statusesAllCheckBox = new ASPxCheckBox();
                statusesAllCheckBox.Checked = true;
                statusesAllCheckBox.Text = "All";
                statusesCell.Controls.Add(statusesAllCheckBox);

                string statusValue;
                ASPxCheckBox thisStatusCheckBox;
                foreach (DataRow statusRow in dtUserStatusList.Rows)
                {
                    // DBNull and empty statuses are both turned into an empty string and skipped,
                    // so no blank check box appears.
                    if (statusRow["Status"] != System.DBNull.Value)
                    {
                        statusValue = (string)statusRow["Status"] ?? "";
                    }
                    else
                    {
                        statusValue = "";
                    }
                    if (statusValue != string.Empty)
                    {
                        thisStatusCheckBox = new ASPxCheckBox();
                        thisStatusCheckBox.Text = statusValue;
                        thisStatusCheckBox.TextSpacing = Unit.Pixel(0);
                        thisStatusCheckBox.Style.Add("text-align", "left");
                        thisStatusCheckBox.Checked = false;
                        statusesCell.Controls.Add(thisStatusCheckBox);
                        statusesCheckBoxList.Add(thisStatusCheckBox);
                    }
                }

                TableRow innerRow = new System.Web.UI.WebControls.TableRow();
                innerRow.Cells.Add(statusesCell);
                userStatusInnerTable.Rows.Add(innerRow);

                innerCell.Controls.Add(userStatusInnerTable);
                tableRow.Cells.Add(innerCell);
                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Builds a drop-down with All first and preselected, followed by each distinct non-empty
        /// department. The department list is cached in session after the first query.
        /// </summary>
        private void BuildDepartmentRow(Table table)
        {
            if (askDepartment)
            {
                DataTable dtDepartmentList;
                if (CachedDepartmentDataTable != null)
                {
                    dtDepartmentList = CachedDepartmentDataTable;
                }
                else
                {
                    dtDepartmentList = new DataTable();
                    using (SqlConnection dbConnection = RalbeTec.Configuration.Settings.CreateConnection())
                    {
                        SqlDataAdapter selectAdapter =
                            new SqlDataAdapter
                                {
                                    SelectCommand =
                                        new SqlCommand("SELECT DISTINCT Department FROM Users ORDER BY Department",
                                                       dbConnection)
                                };
                        selectAdapter.Fill(dtDepartmentList);
                    }
                    CachedDepartmentDataTable = dtDepartmentList;
                }

                departmentDropDown = new DropDownList();
                {
                    ListItem fieldItem = new ListItem();
                    fieldItem.Text = "All";
                    fieldItem.Value = "All";
                    fieldItem.Selected = true;
                    departmentDropDown.Items.Add(fieldItem);

                    string department = string.Empty;
                    foreach (DataRow dataRow in dtDepartmentList.Rows)
                    {
                        // The as cast maps DBNull to null, which IsNullOrEmpty then skips along
                        // with empty names.
                        department = dataRow["Department"] as string;
                        if (!string.IsNullOrEmpty(department))
                        {
                            fieldItem = new System.Web.UI.WebControls.ListItem();
                            fieldItem.Text = department;
                            fieldItem.Value = department;
                            fieldItem.Selected = false;
                            departmentDropDown.Items.Add(fieldItem);
                        }
                    }
                }

                {
                    TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                    {
                        TableCell cell = new System.Web.UI.WebControls.TableCell();
                        cell.CssClass = "field";
                        cell.Text =
                            "<span class=\"field\"><span title=\"The Department that results should be filtered by.\"><b>Department</b></span></span>";
                        tableRow.Cells.Add(cell);
                    }

                    {
                        TableCell cell = new System.Web.UI.WebControls.TableCell();
                        cell.CssClass = "field";
                        cell.Controls.Add(departmentDropDown);
                        tableRow.Cells.Add(cell);
                    }

                    table.Rows.Add(tableRow);
                }
            }
        }

        /// <summary>
        /// Adds a Generate Report button spanning both columns. Its click is handled after
        /// Page_Load has already built the summary, so the dates it caches only take effect on the
        /// next request.
        /// </summary>
        private void CreateGenerateButton(Table table)
        {
            TableRow tableRow = new System.Web.UI.WebControls.TableRow();
            TableCell cell = new System.Web.UI.WebControls.TableCell();
            System.Web.UI.WebControls.Button generateButton = new System.Web.UI.WebControls.Button();
            cell.ColumnSpan = 2;
            generateButton.Text = "Generate Report";
            generateButton.Click += new EventHandler(this.generateButton_Click);
            cell.Controls.Add(generateButton);
            tableRow.Cells.Add(cell);
            table.Rows.Add(tableRow);
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Event method for the Generate Report button; used to populate the caching variable that saves beginning and end date
        /// </summary>
        private void generateButton_Click(object sender, EventArgs e)
        {
            // Both dates are cached only when a begin date is present, and the end date is cached
            // alongside it (none when the report asks for no end date). This keeps the pair stored
            // together, so the cached begin and end always come from the same submission.
            if (dateEditBegin.Value != null)
            {
                CachedBeginDate = dateEditBegin.Date;
                CachedEndDate = AskEndDate ? dateEditEnd.Date : (DateTime?)null;
            }
        }
        #endregion


        #endregion

        #region Results Output Methods

        /// <param name="table">The table to insert the row into</param>       
        private void BuildResultsReportGeneratedRow(Table table)
        {
            // Stamps the summary with the server's current date and time, formatted in the current
            // culture.
            TableRow tableRow = new System.Web.UI.WebControls.TableRow();
            TableCell cell = new System.Web.UI.WebControls.TableCell();
            cell.CssClass = "field";
            cell.Text = "<span class=\"field\"><span title=\"The date and time that this report was generated.\"><b>Generated</b></span></span>";
            tableRow.Cells.Add(cell);

            cell = new System.Web.UI.WebControls.TableCell();
            cell.CssClass = "field";
            cell.Text = DateTime.Now.ToString();
            tableRow.Cells.Add(cell);
            table.Rows.Add(tableRow);
        }

        /// <summary>
        /// Shows BeginDate as a short date, reading the editor after the posted date has been
        /// applied.
        /// </summary>
        private void BuildResultsBeginDateRow(Table table)
        {
            if (askBeginDate)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"The begin date for the report. This date is inclusive.\"><b>Begin Date</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = BeginDate.ToShortDateString();
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Same as the begin-date summary, using the end-date editor.
        /// </summary>
        private void BuildResultsEndDateRow(Table table)
        {
            if (AskEndDate)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"The end date for the report. This date is not inclusive.\"><b>End Date</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = EndDate.ToShortDateString();
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Shows the submitted generic date in short form; the time the editor was seeded with is
        /// not shown.
        /// </summary>
        private void BuildResultsGenericDateRow(Table table)
        {
            if (AskGenericDate)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"The date for which the report should be run. \"><b>Date</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = GenericDate.ToShortDateString();
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// TableCell.Text is rendered as HTML, so the typed symbol is HTML-encoded before it goes
        /// into the cell.
        /// </summary>
        private void BuildResultsLibrarySymbolRow(Table table)
        {
            if (askLibrarySymbol)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Library Symbol</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = HttpUtility.HtmlEncode(librarySymbolTextBox.Text);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Echoes the raw box text, encoded, rather than NumberOfDays, so an empty box appears
        /// empty instead of as 0.
        /// </summary>
        private void BuildResultsNumberOfDaysRow(Table table)
        {
            if (askNumberOfDays)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Number of Days at Request Sent</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = HttpUtility.HtmlEncode(numberOfDaysTextBox.Text);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Shows the selected month name; the drop-down exists only because BuildMonthRow ran under
        /// the same askMonth flag.
        /// </summary>
        private void BuildResultsMonthRow(Table table)
        {
            if (askMonth)
            {
                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Month</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = monthDropDown.SelectedItem.Text;
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Echoes the typed year encoded, without parsing it, so this row cannot throw on bad
        /// input.
        /// </summary>
        private void BuildResultsYearRow(Table table)
        {
            if (askYear)
            {
                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Year</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = HttpUtility.HtmlEncode(yearTextBox.Text);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Shows the item's display text, such as OCLC/System Number, while GroupBy returns its
        /// Value.
        /// </summary>
        private void BuildResultsGroupByRow(Table table)
        {
            if (askGroupBy)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"The field that results are grouped by.\"><b>Group By</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = groupByDropDown.SelectedItem.Text;
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);

            }
        }

        /// <summary>
        /// Echoes Yes or No from the drop-down text.
        /// </summary>
        private void BuildResultsIncludeDisavowedRow(Table table)
        {
            if (askIncludeDisavowed)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Whether disavowed users are included in the report.\"><b>Include Disavowed Users</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = includeDisavowedDropDown.SelectedItem.Text;
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Echoes Yes or No from the duplicates drop-down.
        /// </summary>
        private void BuildResultsIncludeDuplicatesRow(Table table)
        {
            if (askIncludeDuplicates)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Whether duplicate transaction numbers are included in the report.\"><b>Include Duplicate Transactions</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = includeDuplicatesDropDown.SelectedItem.Text;
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Shows Both, Article or Loan as chosen.
        /// </summary>
        private void BuildResultsRequestTypeRow(Table table)
        {
            if (askRequestType)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Type of transactions that the report is limited to.\"><b>Request Type</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = requestTypeDropDown.SelectedItem.Text;
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Shows the text, so DocumentDelivery appears as Document Delivery.
        /// </summary>
        private void BuildResultsProcessTypeRow(Table table)
        {
            if (askProcessType)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Process type that the report is limited to.\"><b>Process Type</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = processTypeDropDown.SelectedItem.Text;
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Same as the process type summary, for the list that includes Lending.
        /// </summary>
        private void BuildResultsProcessTypeAllRow(Table table)
        {
            if (askProcessTypeAll)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"Process type that the report is limited to.\"><b>Process Type</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = processTypeAllDropDown.SelectedItem.Text;
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Echoes the typed count encoded; the label is fixed here even when NumberOfUsersLabelText
        /// changed the input row's label.
        /// </summary>
        private void BuildResultsNumberOfUsersRow(Table table)
        {
            if (askNumberOfUsers)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"The number of users the report is limited by.\"><b>Number of Users</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = HttpUtility.HtmlEncode(numberOfUsersTextBox.Text);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Echoes the typed count encoded, without parsing.
        /// </summary>
        private void BuildResultsNumberOfRequestsRow(Table table)
        {
            if (askNumberOfRequests)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"The number of requests the report is limited by.\"><b>Number of Requests</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = HttpUtility.HtmlEncode(numberOfRequestsTextBox.Text);
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Tests the same three conditions as BuildCustomOptionsRow, so the drop-down it reads was
        /// created in OnInit.
        /// </summary>
        private void BuildResultsCustomOptionsRow(Table table)
        {
            if (askCustomOptionDropDown && !String.IsNullOrEmpty(customOptionDropDownCSV) && !String.IsNullOrEmpty(customOptionDropDownTitle))
            {
                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span title=\"" + customOptionDropDownTitle + "\"><b>" + customOptionDropDownTitle + "</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = customOptionDropDown.SelectedItem.Text;
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// When nothing was typed, the heading gets a second cell reading None, and the export
        /// shows that heading with the value None. When values exist, the heading spans both
        /// columns and exports with an empty value, and each type/value pair follows as its own
        /// row.
        /// </summary>
        private void BuildWorldCatParametersResultsRow(Table table)
        {
            if (askWorldCatSearchParameters)
            {
                var worldCatParameters = WorldCatParameters;

                TableRow tableRow = new TableRow();
                TableCell cell = new TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>WorldCat Information Report Parameters</b></span></span>";
                if (worldCatParameters.Count > 0)
                {
                    cell.ColumnSpan = 2;
                }
                tableRow.Cells.Add(cell);

                if (worldCatParameters.Count == 0)
                {
                    cell = new TableCell();
                    cell.CssClass = "field";
                    cell.Text = "None";
                    tableRow.Cells.Add(cell);
                }
                table.Rows.Add(tableRow);

                TableCell parameterNameCell;
                TableCell parameterValueCell;
                foreach (string parameterKey in worldCatParameters.Keys)
                {
                    tableRow = new TableRow();
                    parameterNameCell = new TableCell();
                    parameterValueCell = new TableCell();

                    parameterNameCell.CssClass = "field";
                    // The visible span shows the type. The HTML comment repeats it inside <b> tags
                    // so ResultsParameterTableAsDataTable can extract it as the parameter name.
                    parameterNameCell.Text = string.Format("<span class=\"field\"><span>{0}</span></span><!-- <b>{0}</b> -->", parameterKey);
              

                    parameterValueCell.CssClass = "field";
                    parameterValueCell.Text = HttpUtility.HtmlEncode(worldCatParameters[parameterKey]);

                    tableRow.Cells.Add(parameterNameCell);
                    tableRow.Cells.Add(parameterValueCell);
                    table.Rows.Add(tableRow);
                }
            }
        }

        /// <summary>
        /// Summarises the site choice and, in group modes, the group choice. A ticked All becomes
        /// the word All; otherwise selected entries are joined with &lt;br /&gt;. For example, Main
        /// and East become Main&lt;br /&gt;East, which shows on two lines and exports as Main
        /// and/or East.
        /// </summary>
        private void BuildResultsSitesAndGroups(Table table)
        {
            if (askSitesAndGroups != SitesAndGroups.None)
            {
                bool first;
                StringBuilder sb = new StringBuilder();
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                TableCell innerCell = new System.Web.UI.WebControls.TableCell();
                {
                    innerCell.CssClass = "field";
                    cell.CssClass = "field";
                }
                if (sitesAllCheckBox.Checked)
                {
                    sb.Append("All");
                }
                else
                {
                    // The first flag puts the separator only between entries, never before the
                    // first, so one selection shows no <br /> at all.
                    first = true;
                    foreach (string siteName in this.Sites)
                    {
                        if (!first)
                        {
                            sb.Append("<br />");
                        }
                        else
                        {
                            first = false;
                        }
                        sb.Append(siteName);
                    }
                }
                cell.Text =
                    "<span class=\"field\"><span title=\"Limit transactions included based on processing site/delivery location.\"><b>Sites</b></span></span>";
                cell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
                innerCell.Text = sb.ToString();
                tableRow.Cells.Add(cell);
                tableRow.Cells.Add(innerCell);
                table.Rows.Add(tableRow);

                // Only the group modes add a Groups row, and they are the only modes that created
                // groupsAllCheckBox.
                if (askSitesAndGroups != SitesAndGroups.Sites)
                {
                    tableRow = new System.Web.UI.WebControls.TableRow();
                    innerCell = new System.Web.UI.WebControls.TableCell();
                    TableCell groupsLabelCell = new System.Web.UI.WebControls.TableCell();
                    sb = new System.Text.StringBuilder();
                    {
                        groupsLabelCell.CssClass = "field";
                        innerCell.CssClass = "field";
                    }
                    if (groupsAllCheckBox.Checked)
                    {
                        sb.Append("All");
                    }
                    else
                    {
                        first = true;
                        foreach (int selectedGroup in this.Groups)
                        {
                            if (!first)
                            {
                                sb.Append("<br />");
                            }
                            else
                            {
                                first = false;
                            }
                            // Each number from Groups is turned back into its name through
                            // groupNumberMap, which was filled during this request's OnInit. The
                            // numbers 12 and 40, for example, become their two names separated by
                            // <br />.
                            sb.Append(groupNumberMap[selectedGroup]);
                        }
                    }
                    groupsLabelCell.Text =
                        "<span class=\"field\"><span title=\"Limit transactions included based on group.\"><b>Groups</b></span></span>";
                    groupsLabelCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
                    innerCell.Text = sb.ToString();
                    tableRow.Cells.Add(groupsLabelCell);
                    tableRow.Cells.Add(innerCell);
                    table.Rows.Add(tableRow);
                }
            }
        }

        /// <summary>
        /// Same All-or-joined-list summary as the sites row, built from UserStatuses.
        /// </summary>
        private void BuildResultsUserStatusesRow(Table table)
        {
            if (askUserStatuses)
            {
                bool first;
                StringBuilder sb = new StringBuilder();
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                TableCell innerCell = new System.Web.UI.WebControls.TableCell();
                {
                    innerCell.CssClass = "field";
                    cell.CssClass = "field";
                }
                if (statusesAllCheckBox.Checked)
                {
                    sb.Append("All");
                }
                else
                {
                    first = true;
                    foreach (string userStatus in this.UserStatuses)
                    {
                        if (!first)
                        {
                            sb.Append("<br />");
                        }
                        else
                        {
                            first = false;
                        }
                        sb.Append(userStatus);
                    }
                }
                cell.Text =
                    "<span class=\"field\"><span title=\"Limit transactions included based on user status.\"><b>User Statuses</b></span></span>";
                cell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
                innerCell.Text = sb.ToString();
                tableRow.Cells.Add(cell);
                tableRow.Cells.Add(innerCell);
                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Turns the check box state into Yes or No text.
        /// </summary>
        private void BuildResultsDetailedArticlesRow(Table table)
        {
            if (askDetailedArticles)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Detailed Article Records</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = (this.DetailedArticles ? "Yes" : "No");
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Yes or No for the loans check box, like the articles row.
        /// </summary>
        private void BuildResultsDetailedLoansRow(Table table)
        {
            if (askDetailedLoans)
            {
                TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = "<span class=\"field\"><span><b>Detailed Loan Records</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = (this.DetailedLoans ? "Yes" : "No");
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }

        /// <summary>
        /// Shows the department text, which is All when no department was picked.
        /// </summary>
        private void BuildResultsDepartmentRow(Table table)
        {
            if (askDepartment)
            {
                System.Web.UI.WebControls.TableRow tableRow = new System.Web.UI.WebControls.TableRow();
                System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text =
                    "<span class=\"field\"><span title=\"The Department that results are filtered by.\"><b>Department</b></span></span>";
                tableRow.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "field";
                cell.Text = departmentDropDown.SelectedItem.Text;
                tableRow.Cells.Add(cell);

                table.Rows.Add(tableRow);
            }
        }
        #endregion



        #region Page Methods
        /// <summary>
        /// Runs on every request, first visit and postback alike, because dynamically added
        /// controls must exist again before posted values can reach them. Rows.Clear discards any
        /// existing rows so the form is rebuilt from scratch. Controls without an explicit ID get
        /// generated IDs from their position, so the order of these calls and the ask flags must
        /// match between the first request and the postback. The call order here is also the
        /// on-screen row order.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ParametersTable.Rows.Clear();
            BuildTitleRow(ParametersTable);
            BuildBeginDateRow(ParametersTable);
            BuildEndDateRow(ParametersTable);
            BuildGenericDateRow(ParametersTable);
            BuildLibrarySymbolRow(ParametersTable);
            BuildNumberOfDaysRow(ParametersTable);
            BuildMonthRow(ParametersTable);
            BuildYearRow(ParametersTable);
            BuildGroupByRow(ParametersTable);
            BuildIncludeDisavowedRow(ParametersTable);
            BuildIncludeDuplicatesRow(ParametersTable);
            BuildRequestTypeRow(ParametersTable);
            BuildProcessTypeRow(ParametersTable);
            BuildProcessTypeAllRow(ParametersTable);
            BuildNumberOfUsersRow(ParametersTable);
            BuildNumberOfRequestsRow(ParametersTable);
            BuildDepartmentRow(ParametersTable);
            BuildCustomOptionsRow(ParametersTable);
            BuildDetailedArticlesRow(ParametersTable);
            BuildDetailedLoansRow(ParametersTable);
            BuildDetailedRequestsNoticeRow(ParametersTable);
            BuildSitesAndGroups(ParametersTable);
            BuildUserStatusesRow(ParametersTable);
            BuildWorldCatParametersRow(ParametersTable);
            CreateGenerateButton(ParametersTable);
        }

        /// <summary>
        /// On any postback, whether or not the Generate button caused it, the form is hidden and
        /// the summary is rebuilt from the controls OnInit re-created, which now hold the posted
        /// values. The summary rows follow this call order, with the Generated row right after the
        /// title, and the DataTable export relies only on the title being row 0. On the first
        /// request nothing happens here, leaving the input form in place.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
                ParametersTable.Visible = false;
                ResultsParameterTable.Visible = true;
                // Clearing first prevents summary rows from piling up if this table already holds
                // rows when the postback arrives.
                ResultsParameterTable.Rows.Clear();

                BuildTitleRow(ResultsParameterTable);
                BuildResultsReportGeneratedRow(ResultsParameterTable);
                BuildResultsBeginDateRow(ResultsParameterTable);
                BuildResultsEndDateRow(ResultsParameterTable);
                BuildResultsGenericDateRow(ResultsParameterTable);
                BuildResultsLibrarySymbolRow(ResultsParameterTable);
                BuildResultsNumberOfDaysRow(ResultsParameterTable);
                BuildResultsMonthRow(ResultsParameterTable);
                BuildResultsYearRow(ResultsParameterTable);
                BuildResultsGroupByRow(ResultsParameterTable);
                BuildResultsIncludeDisavowedRow(ResultsParameterTable);
                BuildResultsIncludeDuplicatesRow(ResultsParameterTable);
                BuildResultsRequestTypeRow(ResultsParameterTable);
                BuildResultsProcessTypeRow(ResultsParameterTable);
                BuildResultsProcessTypeAllRow(ResultsParameterTable);
                BuildResultsNumberOfUsersRow(ResultsParameterTable);
                BuildResultsNumberOfRequestsRow(ResultsParameterTable);
                BuildResultsDepartmentRow(ResultsParameterTable);
                BuildResultsCustomOptionsRow(ResultsParameterTable);
                BuildResultsDetailedArticlesRow(ResultsParameterTable);
                BuildResultsDetailedLoansRow(ResultsParameterTable);
                BuildResultsSitesAndGroups(ResultsParameterTable);
                BuildResultsUserStatusesRow(ResultsParameterTable);
                BuildWorldCatParametersResultsRow(ResultsParameterTable);
            }
        }
        #endregion
    }
}
