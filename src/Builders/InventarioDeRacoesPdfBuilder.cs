/*
 * Produces a portrait A4 PDF with one section per farm inventory, each section on its own page. A
 * section is a shaded two-line title table, then a product list whose balance column is left
 * blank. Write makes a fresh instance, and write opens the document, emits the sections in list
 * order and closes it before returning the stream.
 */
using DataTransfer.DTO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Presentation.Infra.Context;
using System.Collections.Generic;
using System.IO;
using static PdfUtility.BasicPdfWriter;

namespace ValdaRio.Builders
{
  public class InventarioDeRacoesPdfBuilder : PdfUtility.BasicPdfWriter
  {
    public static MemoryStream Write(List<InventarioDeRacoesEmGranjaDTO> inventarios)
    {
      return new InventarioDeRacoesPdfBuilder().write(inventarios);
    }

    MemoryStream write(List<InventarioDeRacoesEmGranjaDTO> inventarios)
    {
      initDocument(PageSize.A4, 20, 20, 20, 20);
      document.Open();

      document.AddAuthor(Context.NomeDoAplicativo);

      foreach (var inventario in inventarios)
      {
        writeTitulo(inventario);
        writeItens(inventario);

        // A new page is started after every section except the last. IndexOf returns the position
        // of the first equal entry, so a repeated entry is judged by where it first appears.
        if (inventarios.IndexOf(inventario) < inventarios.Count - 1)
        {
          document.NewPage();
        }
      }

      document.Close();
      return GetMemoryStream();
    }

    void writeTitulo(InventarioDeRacoesEmGranjaDTO inventario)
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
      
      AddCell("INVENTÁRIO DE ESTOQUE DE RAÇÕES");
      // A null NomeDaGranja makes ToUpper throw here.
      AddCell("GRANJA " + inventario.NomeDaGranja.ToUpper() + " - " + inventario.DescricaoDoMesEAno);

      document.Add(table);

      document.Add(new Paragraph(" "));
    }

    void writeItens(InventarioDeRacoesEmGranjaDTO inventario)
    {
      float[] larguras = { 70, 30 };
      table = new PdfPTable(larguras);
      // The table is 80% of the page width, and its columns split that width 70:30.
      table.WidthPercentage = 80;
      table.HeaderRows = 1;

      table.DefaultCell.BorderWidth = 0.5f;
      table.DefaultCell.BorderColor = TABLE_HEADER_BORDER_LIGHT_GRAY;
      // The shaded background is never reset, so the item rows share the heading's fill.
      table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
      table.DefaultCell.BorderColor = TABLE_HEADER_BORDER_LIGHT_GRAY;
      table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;

      table.DefaultCell.FixedHeight = 12f;

      currentFont = ARIAL_6_BOLD;
      table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
      AddCell("Produto");
      table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
      AddCell("Saldo (Kg)");

      currentFont = ARIAL_6_NORMAL;
      table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
      foreach (var item in inventario.Itens)
      {
        AddCell(item.NomeDoItemDeEstoque);
        // The balance cell gets a single space, leaving it empty for every product.
        AddCell(" ");
      }

      document.Add(table);
      document.Add(new Paragraph(" "));
    }
  }
}
