// Stand-in for SpreadsheetGear worksheets (see README): names, deletion, pictures and copying between workbooks, on NPOI HSSF.
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    /// <summary>A sheet of a workbook.</summary>
    public interface ISheet
    {
        /// <summary>The tab name.</summary>
        string Name { set; }

        /// <summary>Removes the sheet from its workbook.</summary>
        void Delete();
    }

    /// <summary>A worksheet: a sheet of cells.</summary>
    public interface IWorksheet : ISheet
    {
        /// <summary>The cells, addressed from A1.</summary>
        IRange Cells { get; }

        /// <summary>The cells in use, from A1.</summary>
        IRange UsedRange { get; }

        /// <summary>The pictures on the sheet.</summary>
        IShapes Shapes { get; }

        /// <summary>Converts between cells and points.</summary>
        IWorksheetWindowInfo WindowInfo { get; }

        /// <summary>
        /// Copies this sheet (cells, values, styles, merged regions, column widths, pictures) into the
        /// workbook of <paramref name="sheet"/>, right after it, and returns the copy.
        /// </summary>
        ISheet CopyAfter(ISheet sheet);
    }

    /// <summary>Converts between cells and points on a worksheet.</summary>
    public interface IWorksheetWindowInfo
    {
        /// <summary>Width in points of a number of default-width columns.</summary>
        double ColumnToPoints(double columns);

        /// <summary>Height in points of a number of default-height rows.</summary>
        double RowToPoints(double rows);
    }

    /// <summary>The pictures on a worksheet.</summary>
    public interface IShapes
    {
        /// <summary>Places a PNG picture; position and size are in points from the sheet's top-left corner.</summary>
        void AddPicture(byte[] image, double left, double top, double width, double height);
    }

    internal sealed class Worksheet : IWorksheet, IWorksheetWindowInfo, IShapes
    {
        // Excel shows a default-width column as 64 pixels, 48 points.
        private const double ColumnPoints = 48;

        private readonly HSSFSheet sheet;

        internal Worksheet(NPOI.SS.UserModel.ISheet sheet)
        {
            this.sheet = (HSSFSheet)sheet;
        }

        private HSSFWorkbook Book
        {
            get { return (HSSFWorkbook)sheet.Workbook; }
        }

        private int Index
        {
            get { return Book.GetSheetIndex(sheet); }
        }

        public string Name
        {
            set { Book.SetSheetName(Index, value); }
        }

        public IRange Cells
        {
            get { return new Range(sheet, 0, 0); }
        }

        public IRange UsedRange
        {
            get { return Cells; }
        }

        public IShapes Shapes
        {
            get { return this; }
        }

        public IWorksheetWindowInfo WindowInfo
        {
            get { return this; }
        }

        public void Delete()
        {
            Book.RemoveSheetAt(Index);
        }

        public double ColumnToPoints(double columns)
        {
            return columns * ColumnPoints;
        }

        public double RowToPoints(double rows)
        {
            return rows * sheet.DefaultRowHeightInPoints;
        }

        public void AddPicture(byte[] image, double left, double top, double width, double height)
        {
            double row = RowToPoints(1);
            var anchor = new HSSFClientAnchor(
                Offset(left, ColumnPoints, 1023), Offset(top, row, 255),
                Offset(left + width, ColumnPoints, 1023), Offset(top + height, row, 255),
                (int)(left / ColumnPoints), (int)(top / row),
                (int)((left + width) / ColumnPoints), (int)((top + height) / row));
            var patriarch = (HSSFPatriarch)(sheet.DrawingPatriarch ?? sheet.CreateDrawingPatriarch());
            patriarch.CreatePicture(anchor, Book.AddPicture(image, PictureType.PNG));
        }

        // HSSF anchors place a point as a cell plus a fraction of it in 1024ths (columns) or 256ths (rows).
        private static int Offset(double points, double cellPoints, int units)
        {
            return (int)(points % cellPoints / cellPoints * units);
        }

        public ISheet CopyAfter(ISheet sheet)
        {
            var after = (Worksheet)sheet;
            HSSFWorkbook book = after.Book;
            HSSFSheet copy = Worksheets.Create(book);
            if (book.GetSheetIndex(copy) != after.Index + 1)
            {
                // NPOI's SetSheetOrder to the place a sheet already has leaves the sheet records' offsets wrong.
                book.SetSheetOrder(copy.SheetName, after.Index + 1);
            }

            // Styles refer to palette indexes: a fill or font colour takes the target's index of the
            // same colour, or else is set into the target palette at its source index.
            HSSFPalette from = Book.GetCustomPalette(), to = book.GetCustomPalette();
            Func<short, short> color = index =>
            {
                HSSFColor c = from.GetColor(index);
                if (c == null || index == HSSFColor.Automatic.Index)
                {
                    return index;
                }
                byte[] rgb = c.GetTriplet();
                HSSFColor same = to.FindColor(rgb[0], rgb[1], rgb[2]);
                if (same != null)
                {
                    return same.Indexed;
                }
                to.SetColorAtIndex(index, rgb[0], rgb[1], rgb[2]);
                return index;
            };
            var styles = new Dictionary<short, ICellStyle>();
            int columns = 0;
            foreach (IRow row in this.sheet)
            {
                IRow newRow = copy.CreateRow(row.RowNum);
                newRow.Height = row.Height;
                columns = Math.Max(columns, row.LastCellNum);
                foreach (ICell cell in row)
                {
                    ICell newCell = newRow.CreateCell(cell.ColumnIndex);
                    ICellStyle style;
                    if (!styles.TryGetValue(cell.CellStyle.Index, out style))
                    {
                        styles[cell.CellStyle.Index] = style = book.CreateCellStyle();
                        style.CloneStyleFrom(cell.CellStyle);
                        style.FillForegroundColor = color(style.FillForegroundColor);
                        IFont font = style.GetFont(book);
                        font.Color = color(font.Color);
                    }
                    newCell.CellStyle = style;
                    switch (cell.CellType)
                    {
                        case CellType.Numeric: newCell.SetCellValue(cell.NumericCellValue); break;
                        case CellType.String: newCell.SetCellValue(cell.StringCellValue); break;
                        case CellType.Boolean: newCell.SetCellValue(cell.BooleanCellValue); break;
                        case CellType.Formula: newCell.SetCellFormula(cell.CellFormula); break;
                    }
                }
            }
            for (int c = 0; c < columns; c++)
            {
                copy.SetColumnWidth(c, this.sheet.GetColumnWidth(c));
            }
            for (int i = 0; i < this.sheet.NumMergedRegions; i++)
            {
                copy.AddMergedRegion(this.sheet.GetMergedRegion(i));
            }
            var pictures = (HSSFPatriarch)this.sheet.DrawingPatriarch;
            if (pictures != null)
            {
                var patriarch = (HSSFPatriarch)copy.CreateDrawingPatriarch();
                foreach (HSSFPicture picture in pictures.Children.OfType<HSSFPicture>())
                {
                    var a = (HSSFClientAnchor)picture.Anchor;
                    patriarch.CreatePicture(
                        new HSSFClientAnchor(a.Dx1, a.Dy1, a.Dx2, a.Dy2, a.Col1, a.Row1, a.Col2, a.Row2),
                        book.AddPicture(picture.PictureData.Data, picture.PictureData.PictureType));
                }
            }
            return new Worksheet(copy);
        }
    }
}
