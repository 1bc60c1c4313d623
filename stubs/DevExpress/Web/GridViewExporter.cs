// Stand-in for DevExpress ASPxGridViewExporter (see README): writes a grid's rows and totals to an .xls sheet through NPOI.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.Web.ASPxGridView.Export
{
    /// <summary>
    /// Looks of the exported cells: Default gives every cell's font; Header and Footer add colours.
    /// </summary>
    public class GridViewExportStyles
    {
        public AppearanceStyle Header { get; } = new AppearanceStyle();

        public AppearanceStyle Footer { get; } = new AppearanceStyle();

        public AppearanceStyle Default { get; } = new AppearanceStyle();
    }

    /// <summary>
    /// Exports the grid whose ID is GridViewID (searched in the whole control tree).
    /// </summary>
    public class ASPxGridViewExporter : Control
    {
        public string GridViewID { get; set; }

        public GridViewExportStyles Styles { get; } = new GridViewExportStyles();

        /// <summary>
        /// Writes one sheet: a row of the visible columns' captions, the bound rows (numbers as
        /// numbers, other values as the grid shows them) and, when the grid shows its footer, a row
        /// of the total summary texts. The stream is left at its start for reading.
        /// </summary>
        public void WriteXls(Stream stream)
        {
            Control root = this;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            ASPxGridView grid = Find(root) ?? throw new InvalidOperationException("No grid with the ID " + GridViewID);
            List<GridViewDataTextColumn> columns = grid.Columns.Where(c => c.Visible).ToList();
            List<DataRow> rows = grid.Rows;
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            ICellStyle header = CellStyle(book, Styles.Header), body = CellStyle(book, Styles.Default), footer = CellStyle(book, Styles.Footer);
            IRow line = sheet.CreateRow(0);
            for (int c = 0; c < columns.Count; c++)
            {
                AddCell(line, c, header).SetCellValue(columns[c].Header);
            }
            for (int r = 0; r < rows.Count; r++)
            {
                line = sheet.CreateRow(r + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    object value = ASPxGridView.Value(rows[r], columns[c].FieldName);
                    TypeCode code = Convert.GetTypeCode(value);
                    if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                    {
                        AddCell(line, c, body).SetCellValue(Convert.ToDouble(value));
                    }
                    else
                    {
                        AddCell(line, c, body).SetCellValue(grid.DisplayText(columns[c], value));
                    }
                }
            }
            if (grid.Settings.ShowFooter)
            {
                line = sheet.CreateRow(rows.Count + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    AddCell(line, c, footer).SetCellValue(grid.SummaryText(rows, columns[c], true));
                }
            }
            book.Write(stream);
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
        }

        private static ICell AddCell(IRow row, int column, ICellStyle style)
        {
            ICell cell = row.CreateCell(column);
            cell.CellStyle = style;
            return cell;
        }

        private ASPxGridView Find(Control control)
        {
            if (control is ASPxGridView && control.ID == GridViewID)
            {
                return (ASPxGridView)control;
            }
            foreach (Control child in control.Controls)
            {
                ASPxGridView grid = Find(child);
                if (grid != null)
                {
                    return grid;
                }
            }
            return null;
        }

        /// <summary>A cell style in the Default font with the given colours.</summary>
        private ICellStyle CellStyle(HSSFWorkbook book, Style look)
        {
            IFont font = book.CreateFont();
            FontInfo defaultFont = Styles.Default.Font;
            font.FontName = string.IsNullOrEmpty(defaultFont.Name) ? "Arial" : defaultFont.Name;
            if (defaultFont.Size.Unit.Value > 0)
            {
                font.FontHeightInPoints = (short)defaultFont.Size.Unit.Value;
            }
            ICellStyle style = book.CreateCellStyle();
            if (!look.ForeColor.IsEmpty)
            {
                font.Color = PaletteIndex(book, look.ForeColor);
            }
            if (!look.BackColor.IsEmpty)
            {
                style.FillForegroundColor = PaletteIndex(book, look.BackColor);
                style.FillPattern = FillPattern.SolidForeground;
            }
            style.SetFont(font);
            return style;
        }

        private static short PaletteIndex(HSSFWorkbook book, Color color)
        {
            return book.GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
        }
    }
}
