using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Data;

using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Export;
using log4net;
using System.Reflection;
using DevExpress.XtraCharts.Web;
using System.Drawing.Imaging;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System.Drawing;

namespace WebReports
{
    /// <summary>
    /// Exports gridview and chart objects into an Excel Workbook. This able be used to automatically export either a single gridview, a gridview and chart object,
    /// or multiple gridview and chart objects to a workbook.
    /// </summary>
    public class ReportExporter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static System.Drawing.Color HeaderBackColor = System.Drawing.Color.LightSteelBlue;
        private static System.Drawing.Color HeaderForeColor = System.Drawing.Color.Black;
        private static System.Drawing.Color FooterBackColor = System.Drawing.Color.LightSteelBlue;
        private static System.Drawing.Color FooterForeColor = System.Drawing.Color.Black;
        private static string DefaultFontName = "Arial";
        private static int DefaultFontSize = 10;

        /// <summary>
        /// Thrown when grid or send operations run without an ASPxGridViewExporter.
        /// </summary>
        public class GridViewExporterNotInitialized : Exception
        {
            public GridViewExporterNotInitialized()
                : base()
            {
            }

            public GridViewExporterNotInitialized(string message)
                : base(message)
            {
            }
        }

        private DataTable reportParameters;
        public DataTable ReportParameters
        {
            get { return reportParameters; }
            set { reportParameters = value; }
        }

        /// <summary>
        /// Default Contructor, exposed for creating static export report.
        /// </summary>
        public ReportExporter()
            : this("ILLiadReport")
        {
        }

        /// <summary>
        /// Grid export needs this exporter; without it AddGridToWorkbook and the parameterless
        /// SendWorkbookToClient throw.
        /// </summary>
        public ReportExporter(string _fileNamePrefix, ASPxGridViewExporter exporter) : this(_fileNamePrefix)
        {
            gridViewExporter = exporter;
            SetExporterStyle(gridViewExporter);
            log.Debug("Creating New Exporter for " + _fileNamePrefix);
        }

        private static void SetExporterStyle(ASPxGridViewExporter exporter)
        {
            exporter.Styles.Header.BackColor = HeaderBackColor;
            exporter.Styles.Header.ForeColor = HeaderForeColor;
            exporter.Styles.Footer.BackColor = FooterBackColor;
            exporter.Styles.Footer.ForeColor = FooterForeColor;
            exporter.Styles.Default.Font.Size = DefaultFontSize;
            exporter.Styles.Default.Font.Name = DefaultFontName;
        }

        private bool isFirstGridInWorkbook;
        private string fileNamePrefix;
        private ASPxGridViewExporter gridViewExporter;
        private IWorkbook workbookInProgress;

        /// <summary>
        /// Used by non-static export methods, the exporter must be initialized and ready
        /// to export a ".xls" file, whereas in a static call, we don't necessarily
        /// know what the export should end up as.
        /// </summary>
        /// <param name="_fileNamePrefix"></param>
        public ReportExporter(string _fileNamePrefix)
        {
            fileNamePrefix = _fileNamePrefix;
            workbookInProgress = Factory.GetWorkbook();
            isFirstGridInWorkbook = true;
        }

        /// <summary>
        /// This will add a chart object to the end of the workbook
        /// using the sheet name supplied.
        /// </summary>
        /// <param name="workSheetName">sheet name to add object to</param>
        /// <param name="chartToExport">Chart Control</param>
        /// <returns>bool</returns>
        public bool AddChartToWorkbook(string workSheetName, WebChartControl chartToExport)
        {
            if (string.IsNullOrEmpty(workSheetName) || chartToExport == null)
            {
                return false;
            }
            log.Info(string.Format("Added '{0}' chart to workbookInProgress", chartToExport.ID));
            using (MemoryStream stream = new MemoryStream())
            {
                //Setting and expanded image size gives us better resolution when exporting the charts to our worksheet.
                // Enlarged before export for a sharper image; this changes the size on the
                // caller's chart control too.
                chartToExport.Width = 800;
                chartToExport.Height = 500;

                // Written as PNG into the same stream that is read back below for size and bytes,
                // from its start.
                chartToExport.Chart.ExportToImage(stream, ImageFormat.Png);
                stream.Position = 0;

                IWorksheet addedSheet = workbookInProgress.Worksheets.Add();
                addedSheet.Name = workSheetName;

                double picWidthInPoints;
                double picHeightInPoints;
                using (Image oimg = Image.FromStream(stream))
                {
                    // Pixels to points at 72 points per inch, e.g. 800 px at 96 dpi gives 600 pt.
                    picWidthInPoints = ((oimg.Width * 72) / oimg.HorizontalResolution);
                    picHeightInPoints = ((oimg.Height * 72) / oimg.VerticalResolution);
                }
                IWorksheetWindowInfo ssInfo = addedSheet.WindowInfo;
                // Insets the picture by a fifth of a column and half a row from the top-left
                // corner.
                double xOffset = ssInfo.ColumnToPoints(.2);
                double yOffset = ssInfo.RowToPoints(.5);

                // The picture is placed on a new sheet added by this method.
                addedSheet.Shapes.AddPicture(stream.ToArray(), xOffset, yOffset, picWidthInPoints, picHeightInPoints);
                return true;
            }
        }

        /// <summary>
        /// This function appends a grid to the existing workbook.
        /// We cannot write to the existing workbook so we must
        /// create a new copy of the grid as a worksheet and append
        /// it to the end of the existing workbook.
        /// </summary>
        public bool AddGridToWorkbook(string workSheetName, ASPxGridView gridToExport)
        {
            if (string.IsNullOrEmpty(workSheetName) || gridToExport == null)
            {
                return false;
            }
            //Ensure we have our grid exporter
            if (gridViewExporter == null)
            {
                throw new GridViewExporterNotInitialized("The grid view exporter property must be set before exporting grids");
            }
            log.Info(string.Format("Added '{0}' grid to workbookInProgress", gridToExport.ID));

            // A separate workbook set is used to open the exported copy, so it does not join the
            // workbook being built.
            IWorkbookSet workbookSet = null;
            IWorkbook sharedWorkbook = null;
            ISheet addedSheet = null;
            workbookSet = Factory.GetWorkbookSet();
            using (MemoryStream excelGridStream = new MemoryStream())
            {
                //Export the grid from the server to MemoryStream
                gridViewExporter.GridViewID = gridToExport.ID;
                gridViewExporter.WriteXls(excelGridStream);

                //We open the exported memory stream so we can copy and paste
                //it into our existing workbook.
                sharedWorkbook = workbookSet.Workbooks.OpenFromStream(excelGridStream);

                if (isFirstGridInWorkbook)
                {
                    //We must copy the existing color table
                    //from the new workbook to the master workbook
                    int baseColLength = sharedWorkbook.Colors.Count < workbookInProgress.Colors.Count ? sharedWorkbook.Colors.Count : workbookInProgress.Colors.Count;
                    for (int colCounter = 0; colCounter < baseColLength; colCounter++)
                    {
                        workbookInProgress.Colors[colCounter] = sharedWorkbook.Colors[colCounter];
                    }
                    isFirstGridInWorkbook = false;
                }

                // Appends after the current last sheet, keeping grids in the order they were
                // added.
                addedSheet = sharedWorkbook.Worksheets[0].CopyAfter(workbookInProgress.Worksheets[workbookInProgress.Worksheets.Count-1]);
                addedSheet.Name = workSheetName;
                sharedWorkbook.Close();
                return true;
            }
        }
        /// <summary>
        /// This method will add a WebChartControl or ASPxGridView object to the end of the printed workbook
        /// </summary>
        /// <param name="workSheetName">The name of the sheet to write the gre to</param>
        /// <param name="objectToExport">ASPxGridView or WebChartControl object</param>
        /// <returns>A bool of success</returns>
        public bool AddObjectToWorkbook(string workSheetname, object objectToExport)
        {
            if (String.IsNullOrEmpty(workSheetname) || objectToExport == null)
            {
                return false;
            }
            // Exact type test, so subclasses of either control fall through and return false.
            if (objectToExport.GetType() == typeof(ASPxGridView))
            {
                return AddGridToWorkbook(workSheetname, (ASPxGridView)objectToExport);
            }
            else if (objectToExport.GetType() == typeof(WebChartControl))
            {
                return AddChartToWorkbook(workSheetname, (WebChartControl)objectToExport);
            }
            return false;
        }

        /// <summary>
        /// After adding all grids and charts via the AddGridToWorkbook and AddChartToWorkbook functions, this function will send the newly created
        /// workbook to the client via HttpResponse and export the file to .xls.
        /// This version assumes a non-static content stream.
        /// </summary>
        public void SendWorkbookToClient()
        {
            if (gridViewExporter == null)
            {
                throw new GridViewExporterNotInitialized("The grid view exporter property must be set in order to send a workbook to the client without specifying an httpresponse object.");
            }
            SendWorkbookToClient(gridViewExporter.Page.Response);
        }

        public void SendWorkbookToClient(HttpResponse Response)
        {
            string uniqueFileName = string.Format("{0}_{1}_{2}_{3}.xls", fileNamePrefix, DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            log.Debug(string.Format("Sending {0} to client", uniqueFileName));

            // Sheet 0 is the blank sheet made with the workbook; it gets the parameters or is
            // deleted.
            IWorksheet originalSheet = (IWorksheet)workbookInProgress.Sheets[0]; //Report Parameters
            if (reportParameters != null)
            {
                IRange parameterRange = originalSheet.Cells["A1"]; 
                // Written from A1; SetDataFlags.None includes the column names as a header row.
                parameterRange.CopyFromDataTable(reportParameters, SetDataFlags.None);
                originalSheet.UsedRange.Columns.AutoFit();
                originalSheet.Name = "Report Parameters";
            }
            else
            {
                // Deleted when there are no parameters; if it is the only sheet, the workbook has
                // nothing else to show.
                originalSheet.Delete();
            }            
            Response.Clear();
            Response.ContentType = "application/excel";
            Response.AddHeader("Content-Disposition", "attachment; filename=" + uniqueFileName);
            // Saved as Excel 97-2003 format to match the .xls file name.
            workbookInProgress.SaveToStream(Response.OutputStream, FileFormat.Excel8);
            Response.Flush();
            // The page still renders after this; its HTML must not follow the workbook.
            Response.SuppressContent = true;
            log.Debug(string.Format("Sent {0} to client", uniqueFileName));
        }

        /// <summary>
        /// Clears the existing IWorkbook in order to start a new export.
        /// </summary>
        public void ClearWorkbook()
        {
            log.Debug("Clearing workbookInProgress");
            // A fresh workbook again has its blank first sheet, and the next grid recopies the
            // palette.
            workbookInProgress = Factory.GetWorkbook();
            isFirstGridInWorkbook = true;
        }
        #region Static Functions
        /// <summary>
        /// This function exports a single chart to a file.
        /// </summary>
        /// <param name="fileNamePrefix">Static name of the export method.</param>
        /// <param name="workSheetName">Name of the underlying worksheet/tab</param>
        /// <param name="chartToExport">Chart to export</param>
        public static void ExportSingleChartToXLS(string fileNamePrefix, string workSheetName, WebChartControl chartToExport)
        {
            Dictionary<string, WebChartControl> chartDictionary = new Dictionary<string, WebChartControl>();
            chartDictionary.Add(workSheetName, chartToExport);
            ExportChartsToXLS(fileNamePrefix, chartDictionary);
        }

        /// <summary>
        /// This function exports multiple charts to a workbook. 
        /// </summary>
        /// <param name="fileNamePrefix">Static name of the export method.</param>
        /// <param name="chartDictionary">Dictionary of charts to export, in the dictionary key = workbook, value = WebChartControl</param>
        public static void ExportChartsToXLS(string fileNamePrefix, Dictionary<string, WebChartControl> chartDictionary)
        {
            throw new NotImplementedException("Static chart exporting functions have not yet been implemented");
        }

        /// <summary>
        /// This function exports a single grid to a workbook, with the
        /// underlying grid reading from passed in grid.
        /// </summary>
        /// <param name="fileNamePrefix">Static name of the export method.</param>
        /// <param name="workSheetName">Name of the underlying worksheet/tab</param>
        /// <param name="gridToExport">The grid to export</param>
        public static void ExportSingleGridToXLS(string fileNamePrefix, string workSheetName, ASPxGridView gridToExport, ASPxGridViewExporter Exporter)
        {
            Dictionary<string, ASPxGridView> gridDictionary = new Dictionary<string, ASPxGridView>();
            gridDictionary.Add(workSheetName, gridToExport);
            ExportGridsToXLS(fileNamePrefix, gridDictionary, Exporter);
        }


        /// <summary>
        /// Exports multiple grids to a workbook
        /// </summary>
        /// <param name="fileNamePrefix">Static name of the export method.</param>
        /// <param name="gridDictionary">Dictionary of grid data to export</param>
        public static void ExportGridsToXLS(string fileNamePrefix, Dictionary<string, ASPxGridView> gridDictionary, ASPxGridViewExporter Exporter)
        {

            IWorkbookSet workbookSet = null;
            IWorkbook workbookInProgress = null;
            IWorkbook sharedWorkbook = null;
            ISheet addedSheet = null;
            MemoryStream excelGridStream = null;
            // The name has no leading zeros, e.g. Report_2012_3_7.xls.
            string uniqueFileName = String.Format("{0}_{1}_{2}_{3}.xls", fileNamePrefix, DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);

            SetExporterStyle(Exporter);
            try
            {
                workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();
                workbookInProgress = Factory.GetWorkbook();
                //We'll loop through our grids and add them to a Worksheet
                foreach (string sheetName in gridDictionary.Keys)
                {
                    // A new stream per grid; only the last one is closed in finally. The copy
                    // opened for the previous grid is closed here, the last one in finally.
                    if (sharedWorkbook != null)
                    {
                        sharedWorkbook.Close();
                        sharedWorkbook = null;
                    }
                    excelGridStream = new MemoryStream();
                    //Export the grid from the server to MemoryStream
                    Exporter.GridViewID = gridDictionary[sheetName].ID;
                    Exporter.WriteXls(excelGridStream);

                    //We open the exported memory stream so we can copy and paste
                    //it into our existing workbook.
                    sharedWorkbook = workbookSet.Workbooks.OpenFromStream(excelGridStream);
                    // Each grid copies after the current last sheet, so sheets follow dictionary
                    // key order.
                    addedSheet = sharedWorkbook.Worksheets[0].CopyAfter(workbookInProgress.Worksheets[workbookInProgress.Worksheets.Count-1]);
                    addedSheet.Name = sheetName;
                } //end foreach
                // Removes the blank sheet the new workbook started with, once all grids are added.
                var sheetToDelete = workbookInProgress.Sheets[0];
                sheetToDelete.Delete();
            }
            catch (Exception ex)
            {
                // On failure the workbook is closed and the error logged and passed on, so no
                // broken workbook is sent.
                if (workbookInProgress != null)
                {
                    workbookInProgress.Close();
                }
                log.Error(string.Format("Could not export {0}", uniqueFileName), ex);
                throw;
            }
            finally
            {
                if (sharedWorkbook != null)
                {
                    // The last opened copy is closed here.
                    sharedWorkbook.Close();
                }
                if (excelGridStream != null)
                {
                    excelGridStream.Close();
                }
            }

            HttpResponse Response = Exporter.Page.Response;
            Response.Clear();
            Response.ContentType = "application/excel";
            Response.AddHeader("Content-Disposition", "attachment; filename=" + uniqueFileName);
            workbookInProgress.SaveToStream(Exporter.Page.Response.OutputStream, FileFormat.Excel8);
            Response.Flush();
            Response.SuppressContent = true;
            if (workbookInProgress != null)
            {
                workbookInProgress.Close();
            }
        }
        #endregion
    }
}
