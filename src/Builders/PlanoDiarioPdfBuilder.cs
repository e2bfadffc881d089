/*
 * Renders one day's feed production plan as a portrait A4 PDF. It starts with a shaded title table
 * showing the production date, then a seven-column table with one row per planned item. Write
 * creates a fresh instance, and write opens the document, adds both tables in that order and
 * closes it before returning the stream.
 */
using DataTransfer.DTO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Presentation.Infra.Context;
using System.IO;
using static PdfUtility.BasicPdfWriter;

namespace ValdaRio.Builders
{
  public class PlanoDiarioPdfBuilder : PdfUtility.BasicPdfWriter
  {
    public static MemoryStream Write(PlanoDiarioDeProducaoDeRacoesDTO plano)
    {
      return new PlanoDiarioPdfBuilder().write(plano);
    }

    MemoryStream write(PlanoDiarioDeProducaoDeRacoesDTO plano)
    {
      initDocument(PageSize.A4, 20, 20, 20, 20);
      document.Open();

      document.AddAuthor(Context.NomeDoAplicativo);

      writeTitulo(plano);
      writeItens(plano);

      document.Close();
      return GetMemoryStream();
    }

    void writeTitulo(PlanoDiarioDeProducaoDeRacoesDTO plano)
    {
      currentFont = ARIAL_8_BOLD;

      float[] larguras = { 100 };
      table = new PdfPTable(larguras);
      table.WidthPercentage = 100;
      table.HeaderRows = 1;
      table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;

      table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
      table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
      table.DefaultCell.BorderWidth = 0;

      AddCell("PLANO DIÁRIO DE PRODUÇÃO DE RAÇÕES");
      // The date is printed day first, with two digits each for day and month.
      AddCell(string.Format("Data de Produção: {0:dd/MM/yyyy}", plano.DataDeProducao));

      document.Add(table);

      document.Add(new Paragraph(" "));
    }

    void writeItens(PlanoDiarioDeProducaoDeRacoesDTO plano)
    {
      // The relative widths sum to 115, so Produto gets 25/115, about 22%, of the page width.
      float[] larguras = { 10, 25, 20, 10, 20, 15, 15 };
      table = new PdfPTable(larguras);
      table.WidthPercentage = 100;
      table.HeaderRows = 1;

      table.DefaultCell.BorderWidth = 0.5f;
      table.DefaultCell.BorderColor = TABLE_HEADER_BORDER_LIGHT_GRAY;
      table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
      table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;

      table.DefaultCell.FixedHeight = 12f;

      currentFont = ARIAL_6_BOLD;
      table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
      AddCell("Seq.");
      AddCell("Produto");
      AddCell("Categoria");
      AddCell("Pedido");
      AddCell("Granja");
      AddCell("Qtde Planejada");
      AddCell("Qtde Produzida");

      currentFont = ARIAL_6_NORMAL;
      foreach (var item in plano.Itens)
      {
        // Sequence, order, farm and both quantities are centred; product and category are
        // left-aligned.
        table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
        AddCell("" + item.Sequencia);
        table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
        // A missing stock item, category, order or farm prints a dash instead of throwing.
        AddCell(item.ItemDeEstoque?.Nome ?? "-");
        AddCell(item.ItemDeEstoque?.Categoria?.Nome ?? "-");
        table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
        AddCell(item.IdPedido?.ToString() ?? "-");
        AddCell(item.Granja?.Nome ?? "-");
        // N2 gives two decimals with group separators, so 1234.5 prints as 1,234.50 under an
        // English culture.
        AddCell(item.QuantidadeAProduzir.ToString("N2"));
        AddCell(item.QuantidadeProduzida.ToString("N2"));
      }

      document.Add(table);
      document.Add(new Paragraph(" "));
    }

  }
}
