/*
 * Base class of the spreadsheets, built on NPOI: a subclass assigns the workbook and sheet fields,
 * then calls the helpers to write merged title and filter rows, build bordered styles, write typed
 * cells and autosize columns. The title and filter helpers always write into column 1 and merge
 * rightward, so content is expected to begin at column 1.
 */
using System;
using System.Collections.Generic;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ExcelUtility
{
    /// <summary>
    /// Base das planilhas: títulos, estilos e valores de células.
    /// </summary>
    public class BasicExcelWriter
    {
        /// <summary>
        /// No helper creates these; each one dereferences them, so both must be set before the
        /// first call, as XlsViewer.Exporta does.
        /// </summary>
        protected IWorkbook workbook;
        protected ISheet sheet;

        /// <summary>
        /// Título em negrito na coluna 1, mesclado até a última coluna.
        /// </summary>
        protected void WriteTitle(string texto, int linha, int ultimaColuna)
        {
            // A new font and style are added to the workbook on every call, so each title costs
            // one of each.
            var fonte = workbook.CreateFont();
            fonte.IsBold = true;
            var estilo = workbook.CreateCellStyle();
            estilo.SetFont(fonte);
            // An existing row is reused, so other cells already on that row stay in place.
            var celula = (sheet.GetRow(linha) ?? sheet.CreateRow(linha)).CreateCell(1);
            celula.SetCellValue(texto);
            celula.CellStyle = estilo;
            // A merge needs at least two columns; for example, ultimaColuna 4 merges columns 1 to
            // 4 of that row, while 1 leaves a single cell.
            if (ultimaColuna > 1)
                sheet.AddMergedRegion(new CellRangeAddress(linha, linha, 1, ultimaColuna));
        }

        /// <summary>
        /// Os filtros numa só linha, mesclada até a última coluna.
        /// </summary>
        protected void WriteFilters(List<string> filtros, int linha, int ultimaColuna)
        {
            var celula = (sheet.GetRow(linha) ?? sheet.CreateRow(linha)).CreateCell(1);
            // All filter texts go into one cell, separated by three spaces.
            celula.SetCellValue(string.Join("   ", filtros));
            if (ultimaColuna > 1)
                sheet.AddMergedRegion(new CellRangeAddress(linha, linha, 1, ultimaColuna));
        }

        protected ICellStyle CreateCellStyle(HorizontalAlignment alinhamento, BorderStyle borda, short corDaBorda, string formato)
        {
            var estilo = workbook.CreateCellStyle();
            estilo.Alignment = alinhamento;
            // The same border style and color are applied to all four sides.
            estilo.BorderTop = estilo.BorderBottom = estilo.BorderLeft = estilo.BorderRight = borda;
            estilo.TopBorderColor = estilo.BottomBorderColor = estilo.LeftBorderColor = estilo.RightBorderColor = corDaBorda;
            // With a null format the workbook's default data format stays in effect.
            if (formato != null)
                estilo.DataFormat = workbook.CreateDataFormat().GetFormat(formato);
            return estilo;
        }

        protected void WriteCellValue(string valor, IRow linha, int coluna, ICellStyle estilo) => novaCelula(linha, coluna, estilo).SetCellValue(valor);

        protected void WriteCellValue(double valor, IRow linha, int coluna, ICellStyle estilo) => novaCelula(linha, coluna, estilo).SetCellValue(valor);

        /// <summary>
        /// Decimals are written through double, so digits beyond double precision are lost.
        /// </summary>
        protected void WriteCellValue(decimal valor, IRow linha, int coluna, ICellStyle estilo) => WriteCellValue((double)valor, linha, coluna, estilo);

        protected void WriteCellValue(DateTime valor, IRow linha, int coluna, ICellStyle estilo) => novaCelula(linha, coluna, estilo).SetCellValue(valor);

        protected void AutoSizeColumns(int ultimaColuna)
        {
            // The bound is inclusive and starts at 0, so ultimaColuna 3 sizes columns 0 to 3,
            // including the empty column 0.
            for (var i = 0; i <= ultimaColuna; i++)
                sheet.AutoSizeColumn(i);
        }

        /// <summary>
        /// Every call makes a new cell at that column with the given style.
        /// </summary>
        private static ICell novaCelula(IRow linha, int coluna, ICellStyle estilo)
        {
            var c = linha.CreateCell(coluna);
            c.CellStyle = estilo;
            return c;
        }
    }
}
