/*
 * Builds a single-sheet XLSX workbook for the formula cost report and saves it to a generated file
 * name, which it returns. Write assigns the inherited workbook and sheet fields first, and the
 * private helpers write into that sheet, so they only work after Write has set them. A running row
 * counter places two title rows, one filter row, a column-header row and then one data row per
 * subitem of each report item. The header and data cells share one set of four named styles, so
 * each column keeps the same alignment, border and number format.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataTransfer.DTO;
using ExcelUtility;
using ValdaRio.ViewModels;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Presentation.Infra.Context;

namespace ValdaRio.Builders
{
	public class CustosPorFormulaExcelWriter : BasicExcelWriter
    {

		public string Write(CustosPorFormulaViewModel viewModel)
		{
			workbook = new XSSFWorkbook();
			sheet = workbook.CreateSheet("Plan1");
			sheet.DisplayGridlines = false;

			const int NUMERO_DE_COLUNAS = 8;
			// Rows are zero-based in NPOI. Titles go on rows 1 and 2, the counter reaches 3, and
			// the +2 moves it to 5. Filters go on row 5, the next +2 gives 8, column headers go on
			// row 8, and data starts at row 9.
			var linhaAtual = 1;

			WriteTitle(Context.NomeDoAplicativo, linhaAtual++, NUMERO_DE_COLUNAS);
			WriteTitle("Custos por Fórmula", linhaAtual++, NUMERO_DE_COLUNAS);

			var styles = createCellStyles();

			linhaAtual += 2;

			// Each filter becomes one "key value" string.
			var filtros = viewModel.DescricoesDosFiltros.Select(f => f.Key + " " + f.Value).ToList();

			WriteFilters(filtros, linhaAtual++, NUMERO_DE_COLUNAS);

			linhaAtual += 2;

			writeColumnHeaders(styles, linhaAtual++);

			writeCellValues(viewModel.Relatorio, styles, linhaAtual);

			AutoSizeColumns(NUMERO_DE_COLUNAS);

			// The path returned to the caller is this generated name, the same file the workbook
			// is written to.
			string outputFileName = new ExcelFileNameGenerator().Name();
			var fileStream = new System.IO.FileStream(outputFileName, FileMode.Create);
			workbook.Write(fileStream, false);

			return outputFileName;
		}


		/// <summary>
		/// The dictionary has four keys: "Data", "Texto", "Decimal2" and "Decimal4". Looking up any
		/// other key throws KeyNotFoundException. The format strings show dates as day/month/year
		/// and numbers with a thousands separator and two or four decimals.
		/// </summary>
		private Dictionary<string, ICellStyle> createCellStyles()
		{
			return new Dictionary<string, ICellStyle>
			{
				{
					"Data",
					CreateCellStyle(
						HorizontalAlignment.Center,
						BorderStyle.Thin,
						IndexedColors.Grey25Percent.Index,
						"dd/MM/yyyy")
				},
				{
					"Texto",
					CreateCellStyle(
						HorizontalAlignment.Left,
						BorderStyle.Thin,
						IndexedColors.Grey25Percent.Index,
						null)
				},
				{
					"Decimal2",
					CreateCellStyle(
						HorizontalAlignment.Right,
						BorderStyle.Thin,
						IndexedColors.Grey25Percent.Index,
						"#,##0.00")
				},
				{
					"Decimal4",
					CreateCellStyle(
						HorizontalAlignment.Right,
						BorderStyle.Thin,
						IndexedColors.Grey25Percent.Index,
						"#,##0.0000")
				},
			};
		}

		/// <summary>
		/// Headers fill columns 1 to 8 and leave column 0 empty. This matches the eight columns
		/// autosized in Write and the column positions used in writeCellValues.
		/// </summary>
		private void writeColumnHeaders(Dictionary<string, ICellStyle> styles, int rowIndex)
		{
			var columnsRow = sheet.CreateRow(rowIndex);

			WriteCellValue("Data", columnsRow, 1, styles["Data"]);
			WriteCellValue("Produto", columnsRow, 2, styles["Texto"]);
			WriteCellValue("Granja", columnsRow, 3, styles["Texto"]);
			WriteCellValue("Ingrediente", columnsRow, 4, styles["Texto"]);
			WriteCellValue("Preço Unitário (R$/Kg)", columnsRow, 5, styles["Decimal4"]);
			WriteCellValue("Quantidade (Kg)", columnsRow, 6, styles["Decimal2"]);
			WriteCellValue("Custo Total (R$)", columnsRow, 7, styles["Decimal2"]);
			WriteCellValue("Custo/Kg de Ração (R$)", columnsRow, 8, styles["Decimal4"]);
		}

		/// <summary>
		/// Rows are written one after another from rowIndex. The item's date, product and Granja
		/// are repeated on every subitem row, and an item with no subitems adds no row.
		/// </summary>
		private void writeCellValues(CustosPorFormulaDTO relatorio, Dictionary<string, ICellStyle> styles, int rowIndex)
		{
			foreach (var item in relatorio.Itens)
			{
				// This per-item quantity total is the denominator for the cost per kg of feed.
				var totalGeralQuantidade = item.Subitens.Sum(s => s.QuantidadeUtilizada);

				foreach (var subitem in item.Subitens)
				{
					// If CustoTotal is 10 and QuantidadeUtilizada is 4, the price is 2.5000. A
					// zero quantity gives 0 so that nothing is divided by zero.
					var precoUnitario = subitem.QuantidadeUtilizada == decimal.Zero
						? decimal.Zero
						: decimal.Round(subitem.CustoTotal / subitem.QuantidadeUtilizada, 4);
					// A subitem costing 30 in an item totalling 1000 kg gives 0.0300. When the
					// total is zero, the subitem's CustoTotal is shown unchanged.
					var custoPorKgDeRacao = totalGeralQuantidade == decimal.Zero
						? subitem.CustoTotal
						: decimal.Round(subitem.CustoTotal / totalGeralQuantidade, 4);

					var row = sheet.CreateRow(rowIndex);
					WriteCellValue(item.DataDeProducao, row, 1, styles["Data"]);
					WriteCellValue(item.NomeDoItemDeEstoque, row, 2, styles["Texto"]);
					WriteCellValue(item.NomeDaGranja, row, 3, styles["Texto"]);
					WriteCellValue(subitem.NomeDoItemDeEstoque, row, 4, styles["Texto"]);
					// Decimals are cast to double because that is the numeric cell type. The
					// column style decides how many decimals are displayed.
					WriteCellValue((double)precoUnitario, row, 5, styles["Decimal4"]);
					WriteCellValue((double)subitem.QuantidadeUtilizada, row, 6, styles["Decimal2"]);
					WriteCellValue((double)subitem.CustoTotal, row, 7, styles["Decimal2"]);
					WriteCellValue((double)custoPorKgDeRacao, row, 8, styles["Decimal4"]);

					rowIndex++;
				}
			}
		}
	}
}
