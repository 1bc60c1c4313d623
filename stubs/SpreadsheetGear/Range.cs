// Stand-in for SpreadsheetGear ranges (see README): a DataTable written from a cell, and column auto-fit, on NPOI HSSF.
using System;
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using SpreadsheetGear.Data;

namespace SpreadsheetGear
{
    /// <summary>Cells of a worksheet, starting at a top-left cell.</summary>
    public interface IRange
    {
        /// <summary>The cell at an A1-style address, counted from this range's top-left cell.</summary>
        IRange this[string address] { get; }

        /// <summary>The columns of this range.</summary>
        IRange Columns { get; }

        /// <summary>Fits the width of every used column from this range's first column to its contents.</summary>
        void AutoFit();

        /// <summary>Writes the column names as a header row, then the rows below it, as text.</summary>
        void CopyFromDataTable(DataTable dataTable, SetDataFlags flags);
    }

    internal sealed class Range : IRange
    {
        private readonly HSSFSheet sheet;
        private readonly int row;
        private readonly int column;

        internal Range(HSSFSheet sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        public IRange this[string address]
        {
            get
            {
                var cell = new CellReference(address);
                return new Range(sheet, row + cell.Row, column + cell.Col);
            }
        }

        public IRange Columns
        {
            get { return this; }
        }

        public void AutoFit()
        {
            int columns = 0;
            foreach (IRow r in sheet)
            {
                columns = Math.Max(columns, r.LastCellNum);
            }
            for (int c = column; c < columns; c++)
            {
                sheet.AutoSizeColumn(c);
            }
        }

        public void CopyFromDataTable(DataTable dataTable, SetDataFlags flags)
        {
            for (int r = -1; r < dataTable.Rows.Count; r++)
            {
                IRow cells = sheet.GetRow(row + r + 1) ?? sheet.CreateRow(row + r + 1);
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    cells.CreateCell(column + c).SetCellValue(
                        r < 0 ? dataTable.Columns[c].ColumnName : Convert.ToString(dataTable.Rows[r][c]));
                }
            }
        }
    }
}

namespace SpreadsheetGear.Data
{
    /// <summary>How a DataTable is written into a range.</summary>
    public enum SetDataFlags
    {
        /// <summary>Column names as a header row, then the rows.</summary>
        None
    }
}
