// Stand-in for SpreadsheetGear workbooks (see README): workbooks, their sheets and palette, kept as NPOI HSSF (.xls).
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;

namespace SpreadsheetGear
{
    /// <summary>Formats a workbook can be saved in.</summary>
    public enum FileFormat
    {
        /// <summary>Excel 97-2003 (.xls).</summary>
        Excel8
    }

    /// <summary>Makes workbooks and workbook sets.</summary>
    public static class Factory
    {
        /// <summary>A new workbook holding one blank sheet, "Sheet1".</summary>
        public static IWorkbook GetWorkbook()
        {
            var book = new HSSFWorkbook();
            Worksheets.Create(book);
            return new Workbook(book);
        }

        /// <summary>A set to open workbooks in.</summary>
        public static IWorkbookSet GetWorkbookSet()
        {
            return new Workbooks();
        }
    }

    /// <summary>A set of workbooks.</summary>
    public interface IWorkbookSet
    {
        /// <summary>Opens workbooks into this set.</summary>
        Workbooks Workbooks { get; }
    }

    /// <summary>The workbooks of a set; it is its own set, as nothing is shared between workbooks.</summary>
    public sealed class Workbooks : IWorkbookSet
    {
        Workbooks IWorkbookSet.Workbooks
        {
            get { return this; }
        }

        /// <summary>Reads an .xls workbook from the start of the stream, wherever its position is.</summary>
        public IWorkbook OpenFromStream(Stream stream)
        {
            stream.Position = 0;
            return new Workbook(new HSSFWorkbook(stream));
        }
    }

    /// <summary>A workbook.</summary>
    public interface IWorkbook
    {
        /// <summary>The colour palette that cell styles refer to.</summary>
        Colors Colors { get; }

        /// <summary>The sheets, in tab order.</summary>
        Worksheets Sheets { get; }

        /// <summary>The worksheets, in tab order (the same as <see cref="Sheets"/>).</summary>
        Worksheets Worksheets { get; }

        /// <summary>Writes the workbook to the stream, leaving it open.</summary>
        void SaveToStream(Stream stream, FileFormat fileFormat);

        /// <summary>Closes the workbook; it holds nothing to release, and may still be saved.</summary>
        void Close();
    }

    internal sealed class Workbook : IWorkbook
    {
        private readonly HSSFWorkbook book;

        internal Workbook(HSSFWorkbook book)
        {
            this.book = book;
        }

        public Colors Colors
        {
            get { return new Colors(book.GetCustomPalette()); }
        }

        public Worksheets Sheets
        {
            get { return Worksheets; }
        }

        public Worksheets Worksheets
        {
            get { return new Worksheets(book); }
        }

        public void SaveToStream(Stream stream, FileFormat fileFormat)
        {
            book.Write(stream);
        }

        public void Close()
        {
        }
    }

    /// <summary>The sheets of a workbook, in tab order.</summary>
    public sealed class Worksheets
    {
        private readonly HSSFWorkbook book;

        internal Worksheets(HSSFWorkbook book)
        {
            this.book = book;
        }

        /// <summary>Number of sheets.</summary>
        public int Count
        {
            get { return book.NumberOfSheets; }
        }

        /// <summary>The sheet at a zero-based tab position.</summary>
        public IWorksheet this[int index]
        {
            get { return new Worksheet(book.GetSheetAt(index)); }
        }

        /// <summary>Adds a blank sheet at the end.</summary>
        public IWorksheet Add()
        {
            return new Worksheet(Create(book));
        }

        // A blank sheet at the end, named "SheetN" with N past the sheet count and unused (NPOI's own
        // default name can repeat one already there).
        internal static HSSFSheet Create(HSSFWorkbook book)
        {
            int n = book.NumberOfSheets + 1;
            while (book.GetSheet("Sheet" + n) != null)
            {
                n++;
            }
            return (HSSFSheet)book.CreateSheet("Sheet" + n);
        }
    }

    /// <summary>The 56 palette colours of a workbook (HSSF palette indexes 8 to 63).</summary>
    public sealed class Colors
    {
        private readonly HSSFPalette palette;

        internal Colors(HSSFPalette palette)
        {
            this.palette = palette;
        }

        /// <summary>Number of palette colours.</summary>
        public int Count
        {
            get { return 56; }
        }

        /// <summary>The colour at a zero-based palette position.</summary>
        public Color this[int index]
        {
            get
            {
                byte[] rgb = palette.GetColor((short)(index + 8)).GetTriplet();
                return Color.FromArgb(rgb[0], rgb[1], rgb[2]);
            }
            set { palette.SetColorAtIndex((short)(index + 8), value.R, value.G, value.B); }
        }
    }
}
