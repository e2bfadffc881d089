/*
 * Builds an A4 PDF report, with 20-point margins, of ingredient demand for one production date and
 * returns it as a MemoryStream. GeraPdf sets up the footer, opens the document and writes the
 * title. For each ingredient in order it then adds a name/stock header, a demand table and, when
 * lots exist, a lot table, and finally closes the document. Each section assigns the inherited
 * table field to a new table and sets currentFont before adding cells, so the sections must run
 * one after another on the same writer.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfUtility;
using ValdaRio.ViewModels;
using System.Linq;
using System.IO;
using Presentation.Infra.Context;

namespace ValdaRio.Writers
{
    public class DemandaDeIngredientesParaRacoesPdfWriter : BasicPdfWriter
    {
        public static MemoryStream GeraPdf(IEnumerable<VerificacaoDeIngredientesParaRacoesViewModel.IngredienteVM> ingredientes, DateTime dataDeProducao)
        {
            var writer = new DemandaDeIngredientesParaRacoesPdfWriter();

            writer.initDocument(PageSize.A4, 20, 20, 20, 20);
            // The footer is assigned before document.Open() so it is already in place when the
            // first page starts.
            writer.escreveRodape();
            writer.document.Open();
            writer.escreveTitulo(dataDeProducao);

            foreach (var ingrediente in ingredientes)
            {
                writer.escreveCabecalhoDeGrupo(ingrediente);

                writer.escreveDemandasDoIngrediente(ingrediente.Itens);

                writer.escreveLotesDoIngrediente(ingrediente.Lotes);
            }

            writer.document.Close();

            return writer.GetMemoryStream();
        }

        private void escreveTitulo(DateTime dataDeProducao)
        {
            // The title is a single full-width, borderless, centered cell. SpacingAfter of 30
            // separates it from the first ingredient.
            table = new PdfPTable(1);
            table.SetWidths(new[] { 100 });
            table.HeaderRows = 0;
            table.WidthPercentage = 100;
            table.SpacingAfter = 30;

            var cell = new PdfPCell(new Phrase(String.Format("DEMANDA DE INGREDIENTES - {0:dd/MM/yyyy}", dataDeProducao), ARIAL_10_BOLD))
            {
                PaddingTop = 10,
                Border = 0,
                HorizontalAlignment = HORIZONTAL_ALIGN_CENTER
            };

            table.AddCell(cell);

            document.Add(table);
        }

        private void escreveCabecalhoDeGrupo(VerificacaoDeIngredientesParaRacoesViewModel.IngredienteVM ingrediente)
        {
            // The widths 10 + 90 give a full-width table with two columns, so the cells pair up as
            // label/value rows in the order they are added.
            table = criaTabela(new int[] { 10, 90 });
            table.SpacingAfter = 10;
            // Setting the border to 0 here overrides the border settings from criaTabela, so no
            // cell borders are drawn.
            table.DefaultCell.Border = 0;

            // Set after criaTabela, which resets the font to normal, so this header is bold.
            currentFont = ARIAL_8_BOLD;

            AddCell("Ingrediente:");
            AddCell(ingrediente.NomeDoIngrediente);

            AddCell("Estoque:");
            // Separators follow the current culture. Under an invariant culture, 1234.5 prints as
            // "1,234.50 Kg".
            AddCell(String.Format("{0:#,##0.00} Kg", ingrediente.QuantidadeEmEstoque));

            document.Add(table);
        }

        private void escreveDemandasDoIngrediente(IEnumerable<VerificacaoDeIngredientesParaRacoesViewModel.ItemVM> itens)
        {
            // The seven widths sum to 100, so the table spans the full width. Each row must
            // receive exactly seven cells to stay aligned.
            table = criaTabela(new int[] { 41, 18, 7, 7, 9, 9, 9 });
            table.SpacingAfter = 20;
            table.DefaultCell.Border = 0;

            currentFont = ARIAL_8_BOLD;

            AddCell("Ração");
            AddCell("Granja");
            AddCell("Pedido", HORIZONTAL_ALIGN_CENTER);
            AddCell("Data", HORIZONTAL_ALIGN_CENTER);
            AddCell("Demanda/\nBatelada", HORIZONTAL_ALIGN_RIGHT);
            AddCell("Número de\nBateladas", HORIZONTAL_ALIGN_CENTER);
            AddCell("Demanda\nTotal", HORIZONTAL_ALIGN_RIGHT);

            // The header row is complete after seven cells, so every cell from here on is a data
            // cell in normal weight.
            currentFont = ARIAL_8_NORMAL;

            // If itens is empty, the table is still added and shows only the header row.
            foreach (var item in itens)
            {
                AddCell(item.NomeDaRacao);
                AddCell(item.NomeDaGranja);
                // With the "#" format, an id of 0 prints as an empty cell.
                AddCell(String.Format("{0:#}", item.IdPedido), HORIZONTAL_ALIGN_CENTER);
                AddCell(String.Format("{0:dd/MM/yy}", item.DataDoPedido), HORIZONTAL_ALIGN_CENTER);
                // Demand per batch uses three decimals and the total uses four. For example,
                // 1234.5 prints as "1,234.500" and "1,234.5000" respectively.
                AddCell(String.Format("{0:#,##0.000}", item.DemandaPorBatelada), HORIZONTAL_ALIGN_RIGHT);
                AddCell(String.Format("{0:##0.00}", item.NumeroDeBateladas), HORIZONTAL_ALIGN_CENTER);
                AddCell(String.Format("{0:#,##0.0000}", item.DemandaTotal), HORIZONTAL_ALIGN_RIGHT);
            }

            document.Add(table);
        }

        private void escreveLotesDoIngrediente(IEnumerable<VerificacaoDeIngredientesParaRacoesViewModel.LoteVM> lotes)
        {
            // If the ingredient has no lots, nothing is written, not even the header row.
            if (!lotes.Any())
                return;

            // The widths 35 + 15 make this a left-aligned table at 50% of the page width.
            table = criaTabela(new int[] { 35, 15 });
            table.SpacingAfter = 20;
            table.DefaultCell.Border = 0;

            currentFont = ARIAL_8_BOLD;

            AddCell("Lote");
            AddCell("Estoque", HORIZONTAL_ALIGN_RIGHT);

            currentFont = ARIAL_8_NORMAL;

            foreach (var lote in lotes)
            {
                AddCell(lote.DescricaoDoLote);
                AddCell(String.Format("{0:#,##0.00} Kg", lote.SaldoEmEstoque), HORIZONTAL_ALIGN_RIGHT);
            }

            document.Add(table);
        }

        private void escreveRodape()
        {
            Phrase footerPhrase = new Phrase();
            footerPhrase.Font = ARIAL_8_NORMAL;
            // A row of 124 underscores acts as a separator line above the footer text.
            footerPhrase.Add(new string('_', 124));
            // The 197 spaces push the timestamp away from the application name on the same line.
            // The timestamp is taken when the footer is built, not per page.
            footerPhrase.Add(string.Format("{0}{1}{2:dd/MM/yyyy HH:mm}", Context.NomeDoAplicativo, new string(' ', 197), DateTime.Now));
            // The false argument keeps HeaderFooter from appending a page number.
            pageFooter = new HeaderFooter(footerPhrase, false);
            pageFooter.BorderWidth = 0;
            document.Footer = pageFooter;
        }

        private PdfPTable criaTabela(int[] largurasDasColunas)
        {
            // WidthPercentage is the sum of the widths, so callers choose the tabela's share of the
            // page through the numbers they pass, e.g. { 35, 15 } gives 50%.
            var tabela = new PdfPTable(largurasDasColunas.Length)
            {
                HeaderRows = 0,
                WidthPercentage = largurasDasColunas.Sum()
            };

            tabela.SetWidths(largurasDasColunas);
            tabela.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
            tabela.DefaultCell.BorderColor = iTextSharp.text.BaseColor.Black;
            tabela.DefaultCell.BorderWidth = 0.5f;
            tabela.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
            tabela.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
            tabela.SpacingBefore = 4;
            tabela.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
            // This resets the font to normal, so callers must set any bold font after calling
            // criaTabela.
            currentFont = ARIAL_8_NORMAL;

            return tabela;
        }
    }
}
