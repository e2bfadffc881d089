/*
 * Generates a small label PDF for one medication dosing batch. It shows a logo with the total
 * dosed kilograms, the name of the Racao, a table of ingredients with their kilograms, and a
 * footer with the log's date and time, the Granja name and the user name. The static GeraPdf
 * creates an instance, fills its three fields and calls the steps in page order. Each step
 * replaces the inherited table field, fills it and adds it to the open document. The document must
 * be opened before the first table and closed before the stream is returned.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfUtility;
using DataTransfer.DTO;
using Image = iTextSharp.text.Image;

namespace ValdaRio.Builders
{
	public class DosagemDeMedicamentosParaRacaoPdfBuilder : BasicPdfWriter
	{

		private DosagensDeMedicamentosParaRacaoDTO.BateladaDTO batelada;
		private DosagemDeMedicamentosParaRacaoDTO dosagem;
		private byte[] logotipo;

		#region API
		public static MemoryStream GeraPdf(DosagensDeMedicamentosParaRacaoDTO.BateladaDTO batelada, DosagemDeMedicamentosParaRacaoDTO dosagem, byte[] logotipo)
		{
			// The private fields are set through the initializer. The writing steps read them
			// later, so they have to be set before any step runs.
			var builder = new DosagemDeMedicamentosParaRacaoPdfBuilder() { batelada = batelada, dosagem = dosagem, logotipo = logotipo };

			builder.inicializaDocumento();
			builder.escreveCabecalho();
			builder.escreveNomeDaRacao();
			builder.escreveIngredientes();
			builder.escreveRodape();
			builder.document.Close();

			return builder.GetMemoryStream();
		}

		private void inicializaDocumento()
		{
			// The page is 100 mm wide, about 283 points. The 2 mm extra allowance is added to the
			// 60 mm height only.
			var larguraDoRotulo = iTextSharp.text.Utilities.MillimetersToPoints(100);
			var alturaDoRotulo = iTextSharp.text.Utilities.MillimetersToPoints(60);
			var folgaExtraParaImpressora = iTextSharp.text.Utilities.MillimetersToPoints(2);

			var marginLeft = iTextSharp.text.Utilities.MillimetersToPoints(1);
			var marginRight = iTextSharp.text.Utilities.MillimetersToPoints(1);
			var marginTop = iTextSharp.text.Utilities.MillimetersToPoints(1);
			var marginBottom= iTextSharp.text.Utilities.MillimetersToPoints(1);

			initDocument(
				new iTextSharp.text.Rectangle(larguraDoRotulo, alturaDoRotulo + folgaExtraParaImpressora),
				marginLeft,
				marginRight,
				marginTop,
				marginBottom);

			document.Open();
		}

		private void escreveCabecalho()
		{
			table = criaTabela(new int[] { 40, 60 });
			table.WidthPercentage = 100;
			table.SpacingBefore = 0;
			table.DefaultCell.BorderWidth = 0;
			table.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
			table.DefaultCell.PaddingBottom = 0.5f;

			var cell = new PdfPCell();
			cell.BorderWidth = 0;
			cell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
			cell.VerticalAlignment = VERTICAL_ALIGN_TOP;
			// With no logo bytes, a blank bold phrase fills the cell so that the two-column row
			// still forms.
			var image = getImage(logotipo);
			if (image == null)
				cell.AddElement(new Phrase(" ", ARIAL_8_BOLD));
			else
			{
				// ScaleToFit keeps the aspect ratio, so the logo fits inside a 12 × 12 mm box.
				image.ScaleToFit(
					iTextSharp.text.Utilities.MillimetersToPoints(12),
					iTextSharp.text.Utilities.MillimetersToPoints(12));
				image.Alignment = Element.ALIGN_LEFT;
				cell.AddElement(image);
			}

			table.AddCell(cell);

			// Changes to DefaultCell affect only cells added afterwards. The logo cell above is a
			// PdfPCell of its own and keeps its own settings.
			table.DefaultCell.BorderWidth = 0;
			table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_BOTTOM;
			table.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
			// The header total is the sum of InclusaoEfetivaKgTotal over all dosed medications,
			// with three decimals. For example, 1.5 and 0.25 are shown as 1.750 KG.
			table.AddCell(string.Format("{0:F3} KG", dosagem.MedicamentosDosados.Sum(i => i.InclusaoEfetivaKgTotal)),
				ARIAL_12_BOLD);
            
			document.Add(table);
		}

		private void escreveNomeDaRacao()
		{
			table = criaTabela(new int[] { 100 });
			table.WidthPercentage = 100;
			table.DefaultCell.BorderWidth = 0;
			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
			table.SpacingBefore = 1;
			table.SpacingAfter = 1;

			currentFont = ARIAL_10_BOLD;
			AddCell(batelada.Racao.Nome);

			document.Add(table);
		}

		private void escreveIngredientes()
		{
			table = criaTabela(new int[]{80, 20 });
			table.WidthPercentage = 100;
			table.SpacingAfter = 1;
			table.DefaultCell.Padding = 1;
            
			currentFont = ARIAL_7_BOLD;
			AddCell("Ingredientes", HORIZONTAL_ALIGN_CENTER);
			AddCell("Kg Total", HORIZONTAL_ALIGN_CENTER);

			currentFont = ARIAL_6_NORMAL;
			// The two header cells keep criaTabela's 0.5 border. Only the medication rows after
			// this line use TABLE_BODY_BORDER_WIDTH.
			table.DefaultCell.BorderWidth = TABLE_BODY_BORDER_WIDTH;
			foreach (var medicamento in dosagem.MedicamentosDosados)
			{
				AddCell(medicamento.Medicamento.Nome, HORIZONTAL_ALIGN_LEFT);
				AddCell(string.Format("{0:F3}", medicamento.InclusaoEfetivaKgTotal), HORIZONTAL_ALIGN_RIGHT);
			}

			document.Add(table);
		}

		private void escreveRodape()
		{
			table = criaTabela(new int[] { 100 });
			table.WidthPercentage = 100;
			table.DefaultCell.BorderWidth = 0;
			table.SpacingBefore = 8;
			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;

			// A null Granja name or user name is printed as an empty line instead of being passed
			// to the cell as null.
			table.AddCell(string.Format("{0:dd/MM/yyyy HH:mm}", dosagem.Log.DataEHora),
				ARIAL_10_BOLD);
			table.AddCell(dosagem.Granja.Nome??"",
				ARIAL_10_BOLD);
			table.AddCell(dosagem.Log.NomeDoUsuario??"",
                ARIAL_10_BOLD);

			document.Add(table);
		}



		#endregion


		#region Métodos auxiliares
		/// <summary>
		/// A null array returns null. escreveCabecalho checks for this and prints the blank
		/// placeholder instead of the logo.
		/// </summary>
		private static Image getImage(byte[] array)
		{
			if (array == null)
				return null;
			// The image is read from the stream in any format iTextSharp reads.
			return Image.GetInstance(new MemoryStream(array));
		}
		/// <summary>
		/// This sets the defaults shared by every table on the label. SpacingBefore = 3 is
		/// overridden by the header (0), the Racao name (1) and the footer (8); only the ingredient
		/// table keeps it. The 8-point normal font applies until a step sets currentFont itself.
		/// </summary>
		private PdfPTable criaTabela(int[] largurasDasColunas)
		{
			var tabela = new PdfPTable(largurasDasColunas.Length)
			{
				HeaderRows = 0,
				WidthPercentage = 100,
				SpacingBefore = 3
			};

			tabela.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
			tabela.DefaultCell.BorderColor = BaseColor.Black;
			tabela.DefaultCell.BorderWidth = 0.5f;
			tabela.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
			tabela.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
			tabela.SetWidths(largurasDasColunas);

			currentFont = ARIAL_8_NORMAL;

			return tabela;
		}
		#endregion
	}
}
