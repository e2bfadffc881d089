/*
 * Renders the formula cost view model as an A4 PDF with one five-column table, then runs a second
 * pass that stamps a "Página i/n" footer on every page. GeraPdf must keep its order: initialise,
 * open, write the table, close, then stamp. adicionaRodape reads the finished bytes from
 * GetMemoryStream, and the total page count is only known once the document is closed. Column
 * widths come from the longest formatted figures. Each row's font, height and padding are chosen
 * from its Nivel value, and those settings stay on the shared DefaultCell.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValdaRio.ViewModels;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfUtility;

namespace ValdaRio.Builders
{
	public class CustosPorFormulaPdfBuilder : BasicPdfWriter
	{
		public MemoryStream GeraPdf(CustosPorFormulaViewModel viewModel)
		{
			initDocument(PageSize.A4, 20, 20, 20, 20);
			document.Open();
			escreveItens(viewModel);
			document.Close();

			return adicionaRodape();
		}

		#region Métodos privados

		private MemoryStream adicionaRodape()
		{
			// The stamping pass builds a new PDF in msOut. The stream written by the first pass is
			// only read.
			var reader = new PdfReader(GetMemoryStream().ToArray());

			MemoryStream msOut = new MemoryStream();
			PdfStamper stamper = new PdfStamper(reader, msOut);

			int pages = reader.NumberOfPages;
			for (int i = 1; i <= pages; i++)
			{
				Phrase p = new Phrase(string.Format("Página {0}/{1}", i, pages), ARIAL_6_NORMAL);
				// On an A4 page, which is 595 points wide, x = 297 is roughly the horizontal
				// centre. y = 15 sits inside the 20-point bottom margin. Under content draws the
				// footer beneath the existing page content.
				ColumnText.ShowTextAligned(stamper.GetUnderContent(i), Element.ALIGN_CENTER, p, 297, 15, 0);
			}
			stamper.Close();
			reader.Close();
			// The stamper leaves msOut open; it is read from the start, as GetMemoryStream's.
			msOut.Position = 0;

			return msOut;
		}

		/// <summary>
		/// Returns relative widths summing to 100: four numeric columns of at least 15 each, and
		/// the product column gets the rest, so at most 40 of it are taken by figures. Max throws
		/// on an empty item list; with no unit price at all, that column keeps its minimum.
		/// </summary>
		private int[] calculaLargurasDasColunas(IEnumerable<CustosPorFormulaViewModel.ItemVM> itens)
		{
			var largurasDasColunas = new int[5];
			var comprimentoDoMaiorQuantidade = itens.Max(i => i.Quantidade.ToString("#,##0.00").Length);
			// The cast to int? makes Max return null instead of throwing when no item has a price.
			// The ?? operator then turns that null into 0.
			var comprimentoDoMaiorPreco = itens.Where(i=> i.PrecoUnitario.HasValue).Max(i => (int?)i.PrecoUnitario.Value.ToString("#,##0.00").Length) ?? 0;
			var comprimentoDoMaiorCusto = itens.Max(i => i.CustoTotal.ToString("#,##0.00").Length);
			var comprimentoDoMaiorCustoPorKg = itens.Max(i => i.CustoPorKgDeRacao.ToString("#,##0.00").Length);
			largurasDasColunas[1] = System.Math.Max(comprimentoDoMaiorPreco, 15);
			largurasDasColunas[2] = System.Math.Max(comprimentoDoMaiorQuantidade, 15);
			largurasDasColunas[3] = System.Math.Max(comprimentoDoMaiorCusto, 15);
			largurasDasColunas[4] = System.Math.Max(comprimentoDoMaiorCustoPorKg, 15);
			// If one cost string is 17 characters and every other figure is shorter than 15, the
			// widths are 15, 15, 17 and 15. The product column then gets 100 - 62 = 38.
			largurasDasColunas[0] = 100 - largurasDasColunas[1] - largurasDasColunas[2] - largurasDasColunas[3] - largurasDasColunas[4];
			return largurasDasColunas;
		}

		private void escreveItens(CustosPorFormulaViewModel viewModel)
		{
			table = criaTabela(calculaLargurasDasColunas(viewModel.Itens));
			table.WidthPercentage = 100;
			currentFont = ARIAL_6_BOLD;

			// The title row uses wider spans, and the filter rows below it use spans of five
			// cells.
			table.DefaultCell.Colspan = 4;
			AddCell("CUSTOS POR FÓRMULA", HORIZONTAL_ALIGN_CENTER);

			currentFont = ARIAL_6_NORMAL;

			table.DefaultCell.Colspan = 5;
			AddCell("");
			AddCell("");

			foreach (var filtroDescricao in viewModel.DescricoesDosFiltros)
			{
				AddCell(filtroDescricao.Key + " " + filtroDescricao.Value, HORIZONTAL_ALIGN_LEFT);
			}

			AddCell(" ", HORIZONTAL_ALIGN_LEFT);

			table.DefaultCell.Colspan = 0;
			// The column headers follow in the same order as the widths from
			// calculaLargurasDasColunas: product first, then four figures.
			AddCell("Produto", HORIZONTAL_ALIGN_LEFT);
			AddCell("Preço Unitário (R$/Kg)", HORIZONTAL_ALIGN_RIGHT);
			AddCell("Quantidade (Kg)", HORIZONTAL_ALIGN_RIGHT);
			AddCell("Custo Total\n(R$)", HORIZONTAL_ALIGN_RIGHT);
			AddCell("Custo/Kg de Ração\n(R$)", HORIZONTAL_ALIGN_RIGHT);
			var linhas = viewModel.Itens.ToList();
			foreach (var linha in linhas)
			{
				// Nivel 1 rows are bold and 24 points tall, with a top padding of 16 that
				// separates each group. Nivel 2 rows are compact detail lines. Any other Nivel
				// keeps whatever DefaultCell settings the previous row left behind.
				switch (linha.Nivel)
				{
					case 1:
						currentFont = ARIAL_6_BOLD;
						table.DefaultCell.FixedHeight = 24;
						table.DefaultCell.PaddingTop = 16;
						table.DefaultCell.PaddingBottom = 6;
						table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_BOTTOM;
						break;
					case 2:
						currentFont = ARIAL_6_NORMAL;
						table.DefaultCell.FixedHeight = 8;
						table.DefaultCell.PaddingTop = 0;
						table.DefaultCell.PaddingBottom = 0;
						table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
						break;
				}

				AddCell(linha.Descricao, HORIZONTAL_ALIGN_LEFT);
				// A missing unit price leaves an empty cell, so the row still fills all five
				// columns.
				AddCell(!linha.PrecoUnitario.HasValue ? string.Empty : linha.PrecoUnitario.Value.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);
				AddCell(linha.Quantidade.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);
				AddCell(linha.CustoTotal.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);
				AddCell(linha.CustoPorKgDeRacao.ToString("#,##0.0000"), HORIZONTAL_ALIGN_RIGHT);

			}

			document.Add(table);
		}

		/// <summary>
		/// Every border side of the default cell is disabled, so cells added through DefaultCell
		/// have no borders despite the 0.3 width. With HeaderRows = 8, the first eight rows are
		/// repeated at the top of each page. Setting currentFont here is a side effect that
		/// escreveItens overrides right away.
		/// </summary>
		private PdfPTable criaTabela(int[] largurasDasColunas)
		{
			var tabela = new PdfPTable(largurasDasColunas.Length)
			{
				HeaderRows = 8,
				WidthPercentage = 100,
			};

			tabela.SetWidths(largurasDasColunas);
			tabela.DefaultCell.BackgroundColor = BaseColor.White;
			tabela.DefaultCell.BorderWidth = 0.3f;
			tabela.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
			tabela.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
			tabela.DefaultCell.DisableBorderSide(Rectangle.RIGHT_BORDER);
			tabela.DefaultCell.DisableBorderSide(Rectangle.LEFT_BORDER);
			tabela.DefaultCell.DisableBorderSide(Rectangle.BOTTOM_BORDER);
			tabela.DefaultCell.DisableBorderSide(Rectangle.TOP_BORDER);
			tabela.SpacingBefore = 4;
			tabela.DefaultCell.FixedHeight = 8;


			currentFont = ARIAL_6_NORMAL;

			return tabela;


		}
		#endregion

	}
}
