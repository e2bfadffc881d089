/*
 * Renders a landscape A4 PDF of a day's feed batches as one bordered table and returns it as a
 * MemoryStream. Write sets up the page, titles, header and footer, opens the document, lets
 * writeDetails fill the table, and closes the document before taking the stream. Every entry of
 * viewModel.Bateladas except the last becomes a batch row. The last entry is read only for the two
 * quantity totals.
 */
using ValdaRio.ViewModels;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Presentation.Infra.Context;

using System;
using System.IO;
using System.Linq;

using static PdfUtility.BasicPdfWriter;

namespace ValdaRio.Builders
{
  public class BateladasDeRacaoPdfBuilder : PdfUtility.BasicPdfWriter
  {
    public static MemoryStream Write(BateladasDeRacaoViewModel viewModel)
    {
      var builder = new BateladasDeRacaoPdfBuilder();

      builder.initDocument(PageSize.A4.Rotate(), 20, 20, 20, 20);

      builder.reportTitle = "Fábrica de Rações";
      builder.reportSubTitle = String.Format("Produção de {0}", viewModel.DataDeProducaoAsTexto);

      builder.initPageHeader();
      builder.initPageFooter(Context.NomeDoAplicativo);

      builder.document.Open();
      builder.document.AddAuthor(Context.NomeDoAplicativo);

      builder.writeDetails(viewModel);

      builder.document.Close();

      return builder.GetMemoryStream();
    }

    void writeDetails(BateladasDeRacaoViewModel viewModel)
    {
      // The widths are relative and sum to 100, so each is the column's percentage of the table:
      // Produto, for example, gets 28% of the page width.
      float[] larguras = { 6, 8, 28, 15, 6, 6, 8, 8, 15 }; // Batelada, Lote, Produto, Destino, Kg A Produzir, Kg Produzido, Hora Início, Hora Término, Observações
      table = new PdfPTable(larguras);
      table.WidthPercentage = 100;
      // With one header row, the column titles repeat at the top of each page the table spans.
      table.HeaderRows = 1;

      table.DefaultCell.BorderColor = TABLE_HEADER_BORDER_LIGHT_GRAY;
      table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_BOTTOM;
      table.DefaultCell.BorderWidth = 0.5f;

      currentFont = ARIAL_8_BOLD;
      // Header cells are 30 points tall. Data rows drop to 17, and the total row keeps 17 because
      // the height is not reset after the loop.
      table.DefaultCell.FixedHeight = 30f;
      AddCell("Batelada", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell("Lote", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell("Produto", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell("Destino", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell("A Produzir (Kg)", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell("Produzido (Kg)", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell("Hora Início", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell("Hora Término", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell("Observações", HORIZONTAL_ALIGN_CENTER, true, true, true, true);

      // This takes all but the last entry. For an empty list, Count - 1 is -1 and Take yields
      // nothing, but Last below then throws InvalidOperationException.
      var bateladas = viewModel.Bateladas.Take(viewModel.Bateladas.Count - 1);
      currentFont = ARIAL_8_NORMAL;
      table.DefaultCell.FixedHeight = 17f;
      foreach (var batelada in bateladas)
      {

        AddCell(batelada.NumeroDaBatelada.ToString(), HORIZONTAL_ALIGN_CENTER, true, true, true, true);
        AddCell(batelada.NumeroDoLote, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
        AddCell(batelada.NomeDoItemDeEstoque, HORIZONTAL_ALIGN_LEFT, true, true, true, true);
        AddCell(batelada.NomesDasGranjas, HORIZONTAL_ALIGN_LEFT, true, true, true, true);
        // '#,##0' rounds to whole kilograms with group separators from the current culture, so
        // 12345.6 becomes 12,346 under an English culture.
        AddCell(batelada.QuantidadeAProduzir.ToString("#,##0"), HORIZONTAL_ALIGN_CENTER, true, true, true, true);
        AddCell(batelada.QuantidadeProduzida.ToString("#,##0"), HORIZONTAL_ALIGN_CENTER, true, true, true, true);
        // The start time, end time and notes columns are left empty in every batch row.
        AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
        AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
        AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      }

      // Only the two quantity fields of the final entry are printed; its other fields are ignored.
      var last = viewModel.Bateladas.Last();
      currentFont = ARIAL_8_BOLD;
      AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell("TOTAL", HORIZONTAL_ALIGN_LEFT, true, true, true, true);
      AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, true, true, true, true);
      AddCell(last.QuantidadeAProduzir.ToString("#,##0"), HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell(last.QuantidadeProduzida.ToString("#,##0"), HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
      AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, true, true, true);

      document.Add(table);
      document.Add(new Paragraph(" "));
    }
  }
}
