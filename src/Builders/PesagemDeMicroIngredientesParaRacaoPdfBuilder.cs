/*
 * Builds a label-sized PDF for one weighing of micro-ingredients in a feed batch. It shows a logo
 * with the total weight, the feed name, a table of ingredients with their kilograms, and a footer
 * with time, farm and user. GeraPdf sets the three fields and then calls the steps in a fixed
 * order. inicializaDocumento must run first because it creates and opens the document that each
 * later step adds to, and Close must follow the last step before the stream is taken. Each step
 * replaces the inherited table field with a new table from criaTabela.
 */
using DataTransfer.DTO.PesagensDeMicroIngredientesParaRacaoDTO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfUtility;
using System.IO;
using System;
using System.Linq;

namespace ValdaRio.Builders
{
  public class PesagemDeMicroIngredientesParaRacaoPdfBuilder : BasicPdfWriter
  {
    BateladaDTO batelada;
    PesagemDTO pesagem;
    byte[] logotipo;

    public static MemoryStream GeraPdf(BateladaDTO batelada, PesagemDTO pesagem, byte[] logotipo)
    {
      var writer = new PesagemDeMicroIngredientesParaRacaoPdfBuilder() { batelada = batelada, pesagem = pesagem, logotipo = logotipo };
      writer.inicializaDocumento();
      writer.escreveCabecalho();
      writer.escreveNomeDaRacao();
      writer.escreveIngredientes();
      writer.escreveRodape();
      writer.document.Close();
      return writer.GetMemoryStream();
    }

    private void inicializaDocumento()
    {
      // MillimetersToPoints uses 72 points per 25.4 mm, so the 100 by 62 mm page is about 283.5 by
      // 175.7 points.
      float larguraDoDocumento = Utilities.MillimetersToPoints(100);
      float alturaBaseDoDocumento = Utilities.MillimetersToPoints(60);
      float deltaDaAltura = Utilities.MillimetersToPoints(2); // não pude entender porque estava mostrando uma página em branco ao final, até que foi necessário ajustar esse valor
      float margemDireita = Utilities.MillimetersToPoints(1);
      float margemEsquerda = Utilities.MillimetersToPoints(1);
      float margemSuperior = Utilities.MillimetersToPoints(1);
      float margemCabecalhoRodape = Utilities.MillimetersToPoints(1);
      float alturaDoDocumento = alturaBaseDoDocumento + deltaDaAltura;
      Rectangle pageSize = new Rectangle(larguraDoDocumento, alturaDoDocumento);
      // All four margins are 1 mm, so their order in this call does not change the layout.
      initDocument(pageSize, margemDireita, margemEsquerda, margemSuperior, margemCabecalhoRodape);
      document.Open();
    }


    private void escreveCabecalho()
    {
      // The widths are relative: the logo takes 40% of the row and the total takes 60%.
      table = criaTabela(new int[] { 40, 60 }); // Logotipo | Kg Total
      table.WidthPercentage = 100;
      table.SpacingBefore = 0;
      table.DefaultCell.BorderWidth = 0;
      table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
      table.DefaultCell.PaddingBottom = 0.5f;

      var logotipoCell = new PdfPCell()
      {
        BorderWidth = 0,
        HorizontalAlignment = HORIZONTAL_ALIGN_LEFT,
        VerticalAlignment = VERTICAL_ALIGN_TOP
      };
      Image logotipoImagem = getImage(logotipo);
      // getImage returns null only when no bytes are given, and the cell then holds a single space
      // instead of a picture.
      if (logotipoImagem == null)
        logotipoCell.AddElement(new Phrase(" ", ARIAL_8_BOLD));
      else
      {
        // ScaleToFit keeps the aspect ratio, so the logo is at most 12 mm on its longer side.
        logotipoImagem.ScaleToFit(Utilities.MillimetersToPoints(12), Utilities.MillimetersToPoints(12));
        logotipoImagem.Alignment = Image.LEFT;
        logotipoCell.AddElement(logotipoImagem);
      }
      table.AddCell(logotipoCell);
     
      table.DefaultCell.BorderWidth = 0;
      table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_BOTTOM;
      table.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
      // F3 prints three decimals, so ingredients of 1.5 and 0.25 kg give 1.750 KG, using the
      // current culture's decimal separator. A null ingredient list makes the sum null, which
      // String.Format prints as empty, leaving just " KG".
      table.AddCell(string.Format("{0:F3} KG", pesagem.Ingredientes?.Sum(i => i.InclusaoEfetivaKgTotal)), ARIAL_12_BOLD);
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
      // criaTabela resets currentFont to 8-point normal, so the name's font must be set after the
      // table is created.
      currentFont = ARIAL_10_BOLD;
      AddCell(batelada.Racao.Nome);
      document.Add(table);
    }

    private void escreveIngredientes()
    {
      table = criaTabela(new int[] { 80, 20 });
      table.WidthPercentage = 100;
      table.SpacingAfter = 1;
      table.DefaultCell.Padding = 1f;
      table.DefaultCell.BorderWidth = 0.5f;
      AddCell("Ingrediente", HORIZONTAL_ALIGN_CENTER, ARIAL_8_BOLD);
      AddCell("Kg Total", HORIZONTAL_ALIGN_CENTER, ARIAL_8_BOLD);
      // The column headings pass their bold font explicitly, and the rows that follow use 6-point
      // normal.
      currentFont = ARIAL_6_NORMAL;

      table.DefaultCell.BorderWidth = 0.5f;
      // As in the header total, a null ingredient list leaves the table with its headings only.
      if (pesagem.Ingredientes != null)
      foreach (var ingredientePesado in pesagem.Ingredientes)
      {
        AddCell(ingredientePesado.Ingrediente.Nome, HORIZONTAL_ALIGN_LEFT);
        AddCell(String.Format("{0:F3}", ingredientePesado.InclusaoEfetivaKgTotal), HORIZONTAL_ALIGN_RIGHT);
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
      // A missing log prints an empty date and user instead of throwing. Granja itself is
      // dereferenced, so it must not be null.
      table.AddCell(String.Format("{0:dd/MM/yyyy HH:mm}", pesagem.Log?.DataEHora), ARIAL_10_BOLD);
      table.AddCell(batelada.Granja.Nome ?? "", ARIAL_10_BOLD);
      table.AddCell(pesagem.Log?.NomeDoUsuario ?? "", ARIAL_10_BOLD);
      document.Add(table);
    }

    private static Image getImage(byte[] array)
    {
      if (array == null) return null;
      try
      {
        return iTextSharp.text.Image.GetInstance(array);
      }
      catch (Exception)
      {
        // If iTextSharp cannot read the bytes, they are decoded through System.Drawing and passed
        // on as BMP, and the decoded bitmap is released; an unreadable image still throws here.
        using (var imagem = System.Drawing.Image.FromStream(new System.IO.MemoryStream(array)))
          return iTextSharp.text.Image.GetInstance(imagem, System.Drawing.Imaging.ImageFormat.Bmp);
      }
    }

    PdfPTable criaTabela(int[] largurasDasColunas)
    {
      var tabela = new PdfPTable(largurasDasColunas.Length);
      tabela.HeaderRows = 0;
      tabela.WidthPercentage = 100f;
      tabela.SpacingBefore = 3f;
      tabela.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
      tabela.DefaultCell.BorderColor = Color.BLACK;
      tabela.DefaultCell.BorderWidth = 0.5f;
      tabela.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
      tabela.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
      // SetWidths treats the entries as proportions, so {80, 20} gives four-fifths of the width to
      // the first column.
      tabela.SetWidths(largurasDasColunas);
      // As a side effect, every table creation resets currentFont to 8-point normal.
      currentFont = ARIAL_8_NORMAL;
      return tabela;
    }

  }
}
