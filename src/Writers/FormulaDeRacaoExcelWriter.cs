/*
 * Builds an .xlsx workbook listing one feed formula's items, saves it under a generated file name
 * and returns that name. Rows 1 and 2 hold the application name and the formula title, row 3 holds
 * the column headers and the items start at row 4. All of them use columns 1 to 5, leaving row 0
 * and column 0 empty. Each header cell uses the same style as the data in its column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataTransfer.DTO;
using ExcelUtility;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Presentation.Infra.Context;

namespace ValdaRio.Writers
{
    public class FormulaDeRacaoExcelWriter : BasicExcelWriter
    {
        public string Write(FormulaDeRacaoDTO formula)
        {
            workbook = new XSSFWorkbook();
            sheet = workbook.CreateSheet("Plan1");
            sheet.DisplayGridlines = false;

            // The data columns run from 1 to 5.
            int ultimaColuna = 5;
            // The post-increments below place the titles at rows 1 and 2 and the headers at row 3,
            // and leave 4 for the first item.
            int currentRowIndex = 1;

            WriteTitle(Context.NomeDoAplicativo, currentRowIndex++, ultimaColuna);
            WriteTitle(String.Format("Fórmula de Ração {0} - {1}", formula.Id, formula.NomeDoProduto), currentRowIndex++, ultimaColuna);

            var styles = createCellStyles();

            writeColumnHeaders(styles, currentRowIndex++);

            writeCellValues(formula, styles, currentRowIndex);

            // This runs after every row is written so the column widths fit the final content.
            AutoSizeColumns(ultimaColuna);

            var fileName = new ExcelUtility.ExcelFileNameGenerator().Name();

            FileStream sw = new FileStream(fileName, FileMode.Create);
            workbook.Write(sw, false);

            return fileName;
        }

        private List<ICellStyle> createCellStyles()
        {
            // The list index selects the style: 0 is left-aligned text, 1 is a quantity with 2 to
            // 6 decimals (1.5 → "1.50", 0.1234567 → "0.123457"), 2 is a tolerance with two
            // decimals, and 3 is a centered cost with two decimals.
            return new List<ICellStyle>
            {
                CreateCellStyle(HorizontalAlignment.Left, BorderStyle.Thin, IndexedColors.Grey25Percent.Index, null),
                CreateCellStyle(HorizontalAlignment.Right, BorderStyle.Thin, IndexedColors.Grey25Percent.Index, "#,##0.00####"),
                CreateCellStyle(HorizontalAlignment.Right, BorderStyle.Thin, IndexedColors.Grey25Percent.Index, "##0.00"),
                CreateCellStyle(HorizontalAlignment.Center, BorderStyle.Thin, IndexedColors.Grey25Percent.Index, "#,##0.00")
            };
        }

        private void writeColumnHeaders(List<ICellStyle> styles, int rowIndex)
        {
            IRow row = sheet.CreateRow(rowIndex);
            WriteCellValue("Nome", row, 1, styles[0]);
            WriteCellValue("Quantidade", row, 2, styles[1]);
            WriteCellValue("Tolerância", row, 3, styles[2]);
            WriteCellValue("Custo Unitário", row, 4, styles[3]);
            WriteCellValue("Custo Total", row, 5, styles[3]);
        }

        private void writeCellValues(FormulaDeRacaoDTO formula, List<ICellStyle> styles, int rowIndex)
        {
            foreach (FormulaDeRacaoDTO.Item item in formula.Itens)
            {
                // rowIndex is a local copy that advances once per item. An empty Itens list leaves
                // the sheet with the titles and headers only.
                IRow row = sheet.CreateRow(rowIndex);
                WriteCellValue(item.NomeDoProduto, row, 1, styles[0]);
                WriteCellValue(item.Quantidade, row, 2, styles[1]);
                WriteCellValue(item.Tolerancia, row, 3, styles[2]);
                WriteCellValue(item.CustoUnitario, row, 4, styles[3]);
                // Both cost columns share style 3, so the unit cost and the total cost display the
                // same way.
                WriteCellValue(item.CustoDoIngrediente, row, 5, styles[3]);

                rowIndex++;
            }
        }
    }
}
