/*
 * Builds a PDF loading-order report from a list of order DTOs and returns it as a MemoryStream.
 * Write is the only entry point: it creates the builder, prepares an A4 document, then writeReport
 * loops over the orders. For each order it prints two copies, and each copy is four tables added
 * in a fixed order: title, header data, items and signatures. Every section method replaces the
 * inherited table field with a new PdfPTable and sets currentFont before its AddCell calls, so the
 * sections must run one after another and never interleave.
 */
using System.Linq;
using Infra.TypeExtension;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ValdaRio.Builders
{
    public class OrdemDeCarregamentoPdfBuilder : PdfUtility.BasicPdfWriter
    {
        /// <summary>
        /// Set only by the private constructor, so the list always comes from the caller of Write;
        /// the report follows its order.
        /// </summary>
        private readonly System.Collections.Generic.List<DataTransfer.DTO.OrdemDeCarregamentoDeRacaoDTO> ordens;

        /// <summary>
        /// Steps run in a fixed order: initDocument, Open, AddAuthor, writeReport, then Close, and
        /// only after Close is the stream read. An empty list makes writeReport throw before Close
        /// is reached.
        /// </summary>
        public static System.IO.MemoryStream Write(System.Collections.Generic.List<DataTransfer.DTO.OrdemDeCarregamentoDeRacaoDTO> ordens)
        {
            var processor = new OrdemDeCarregamentoPdfBuilder(ordens);
            // A4 page with 20 given for each of the four margin arguments.
            processor.initDocument(PageSize.A4, 20f, 20f, 20f, 20f);
            processor.document.Open();
            processor.document.AddAuthor(Presentation.Infra.Context.Context.NomeDoAplicativo);
            processor.writeReport();
            processor.document.Close();
            return processor.GetMemoryStream();
        }

        private OrdemDeCarregamentoPdfBuilder(System.Collections.Generic.List<DataTransfer.DTO.OrdemDeCarregamentoDeRacaoDTO> ordens)
        {
            this.ordens = ordens;
        }

        /// <summary>
        /// Last throws InvalidOperationException on an empty list, so at least one order is
        /// required. The page break is decided by comparing Ids, not positions: for Ids 5, 7, 5,
        /// the first order matches lastId, so no new page follows it and its copies share page flow
        /// with order 7.
        /// </summary>
        private void writeReport()
        {
            var lastId = ordens.Last().Id;
            // Each order is printed once per entry here, so two copies, each headed by its label
            // in writeTitulo.
            var vias = new System.Collections.Generic.List<string> { "1ª VIA - FÁBRICA ", "2ª VIA - GRANJA " };
            foreach (var ordem in ordens)
            {
                foreach (var via in vias)
                {
                    writeTitulo(ordem.Id, via);
                    writeCabecalho(ordem);
                    writeItensDeOrdem(ordem);
                    writeResponsaveis();

                    // String equality by value: the blank paragraph separates the first copy from
                    // the second but is not added after the last copy.
                    if (via != vias.Last())
                        document.Add(new Paragraph(" "));
                }

                if (ordem.Id != lastId)
                    document.NewPage();
            }
        }

        /// <summary>
        /// Three relative widths summing to 100 with WidthPercentage 100 span the full usable
        /// width. HeaderRows = 1 makes iTextSharp repeat the first row, the one holding the copy
        /// label, if the table splits across pages.
        /// </summary>
        private void writeTitulo(int idOrdem, string via)
        {
            var widths = new float[] { 33, 34, 33 };
            table = new PdfPTable(widths) { WidthPercentage = 100, HeaderRows = 1 };
            table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
            table.DefaultCell.BorderColor = TABLE_HEADER_BORDER_LIGHT_GRAY;
            table.DefaultCell.BorderWidth = .5f;
            table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
            table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_BOTTOM;

            currentFont = ARIAL_6_BOLD;
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: true, rowEnd: true);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: true);
            // The copy label goes right-aligned in the third column of the first row. The trailing
            // space keeps it off the cell border.
            base.AddCell(via + " ", HORIZONTAL_ALIGN_RIGHT, rowBegin: false, rowEnd: true, columnEnd: true);

            currentFont = ARIAL_8_BOLD;
            // Set after the first row, so only the two title rows get the fixed height of 10.
            table.DefaultCell.FixedHeight = 10;

            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: true, rowEnd: false);
            base.AddCell("Fábrica de Ração", HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false, columnEnd: true);

            table.DefaultCell.FixedHeight = 10;

            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: true, rowEnd: false);
            // The order Id is interpolated directly, e.g. Id 42 prints "Ordem de Carregamento
            // Número 42".
            base.AddCell($"Ordem de Carregamento Número {idOrdem}", HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false, columnEnd: true);

            document.Add(table);
        }

        /// <summary>
        /// Five columns (10, 28, 38, 12, 12). The rows are a blank row, destination, then three
        /// rows pairing a date on the left with plate or quantity on the right, and a closing blank
        /// row. Each row opens with rowBegin: true and ends with columnEnd: true, so every row has
        /// exactly five cells.
        /// </summary>
        private void writeCabecalho(DataTransfer.DTO.OrdemDeCarregamentoDeRacaoDTO ordem)
        {
            currentFont = ARIAL_6_NORMAL;

            var widths = new float[] { 10, 28, 38, 12, 12 };
            table = new PdfPTable(widths);
            table.WidthPercentage = 100;
            table.DefaultCell.BorderWidth = .5f;
            table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
            table.DefaultCell.BorderColor = TABLE_HEADER_BORDER_LIGHT_GRAY;
            table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_BOTTOM;
            table.DefaultCell.FixedHeight = 14;

            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: true, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false, columnEnd: true);

            base.AddCell("Destino:", HORIZONTAL_ALIGN_LEFT, rowBegin: true, rowEnd: false);
            // The farm name is printed in 10 bold. The font is reset to 6 normal right after, so
            // the following labels are not affected.
            currentFont = ARIAL_10_BOLD;
            base.AddCell(ordem.NomeDaGranja, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            currentFont = ARIAL_6_NORMAL;
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false, columnEnd: true);

            base.AddCell("Data Emissão:", HORIZONTAL_ALIGN_LEFT, rowBegin: true, rowEnd: false);
            // In .NET custom date formats the "/" is replaced by the current culture's date
            // separator, so the output depends on the thread culture.
            base.AddCell(ordem.DataDeEmissao.ToString("dd/MM/yyyy"), HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell("Placa do veículo:", HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            currentFont = ARIAL_10_BOLD;
            base.AddCell(ordem.PlacaDoVeiculo, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false, columnEnd: true);
            currentFont = ARIAL_6_NORMAL;

            base.AddCell("Data Embarque:", HORIZONTAL_ALIGN_LEFT, rowBegin: true, rowEnd: false);
            // When no shipment date is set, the result of Complete(15, "_") on an empty string is
            // printed instead of a date.
            base.AddCell(ordem.DataDeEmbarque.HasValue ? ordem.DataDeEmbarque.Value.ToString("dd/MM/yyyy") : "".Complete(15, "_"), HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell("Quantidade Pedida:", HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            // Grouping and decimal symbols come from the current culture. For example, 1234.5
            // prints "1,234.50 Kg" under invariant culture and "1.234,50 Kg" under pt-BR.
            base.AddCell($"{ordem.QuantidadePedida:#,##0.00} Kg", HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false, columnEnd: true);

            base.AddCell("Data Entrega:", HORIZONTAL_ALIGN_LEFT, rowBegin: true, rowEnd: false);
            base.AddCell(ordem.DataDeEntrega.HasValue ? ordem.DataDeEntrega.Value.ToString("dd/MM/yyyy") : "".Complete(15, "_"), HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell("Quantidade Expedida:", HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            // In .NET the group size comes from the culture, not from the pattern, so this format
            // renders the same grouping as the requested quantity above.
            base.AddCell($"{ordem.QuantidadeExpedida:#,###0.00} Kg", HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false, columnEnd: true);

            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: true, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, rowBegin: false, rowEnd: false, columnEnd: true);

            document.Add(table);
        }

        /// <summary>
        /// Seven columns with relative widths summing to 100. A header row is followed by one row
        /// per item, then padding up to a fixed count of rows. Itens must not be null, or the
        /// foreach throws.
        /// </summary>
        private void writeItensDeOrdem(DataTransfer.DTO.OrdemDeCarregamentoDeRacaoDTO ordem)
        {
            var widths = new float[] { 7, 50, 7, 7, 10, 5, 14 };
            table = new PdfPTable(widths);
            table.WidthPercentage = 100;
            table.DefaultCell.BackgroundColor = TABLE_BODY_BACKGROUND_COLOR;
            table.DefaultCell.BorderColor = TABLE_BODY_BORDER_LIGHT_GRAY;
            table.DefaultCell.BorderWidth = TABLE_BODY_BORDER_WIDTH;
            table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
            table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
            table.DefaultCell.FixedHeight = 8;

            currentFont = ARIAL_6_BOLD;
            // Header cells use 6 bold. The font switches to 6 normal after the header row, so item
            // rows use it.
            base.AddCell("Pedido", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
            base.AddCell("Produto", HORIZONTAL_ALIGN_LEFT, true, true, true, true);
            base.AddCell("Kg", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
            base.AddCell("R$/Kg", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
            base.AddCell("Lote", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
            base.AddCell("Caixa", HORIZONTAL_ALIGN_CENTER, true, true, true, true);
            base.AddCell("Lacre", HORIZONTAL_ALIGN_CENTER, true, true, true, true);

            currentFont = ARIAL_6_NORMAL;

            int itensCount = 1;
            foreach (var item in ordem.Itens)
            {
                base.AddCell(item.IdPedido.ToString(), HORIZONTAL_ALIGN_CENTER, true, true, true, true);
                base.AddCell(item.NomeDoItem, HORIZONTAL_ALIGN_LEFT, true, true, true, true);
                base.AddCell($"{item.Quantidade:#,##0.00} ", HORIZONTAL_ALIGN_RIGHT, true, true, true, true);
                // Unit price is left blank when null, otherwise three decimals: 2.5 prints "2.500"
                // under invariant culture.
                base.AddCell(!item.ValorUnitario.HasValue ? string.Empty : item.ValorUnitario.Value.ToString("#,##0.000"), HORIZONTAL_ALIGN_CENTER, true, true, true, true);
                base.AddCell(item.NumeroDoLote, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
                // Box number is blank when null, otherwise its plain integer text.
                base.AddCell(!item.NumeroDaCaixa.HasValue ? string.Empty : item.NumeroDaCaixa.Value.ToString(), HORIZONTAL_ALIGN_CENTER, true, true, true, true);
                base.AddCell(item.NumeroDoLacre, HORIZONTAL_ALIGN_CENTER, true, true, true, true);
                itensCount++;
            }

            // itensCount starts at 1 and ends at items + 1, so this adds 20 minus the item count
            // blank rows. For example, 3 items leave itensCount at 4 and add 17 blank rows, for 20
            // body rows. With 20 or more items no padding is added.
            for (int i = itensCount; i <= 20; i++)
            {

                base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: true, rowEnd: false);
                base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
                base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
                base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
                base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
                base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
                base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false, columnEnd: true);
            }

            // One more blank row is always added after the padding, whatever the item count.
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: true, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, rowBegin: false, rowEnd: false, columnEnd: true);

            document.Add(table);
        }

        /// <summary>
        /// Three columns matching the title widths. Three empty rows of height 8 come first, then a
        /// row where Complete is called with 33, 34 and 33, the same numbers as the column widths.
        /// The labels row comes last.
        /// </summary>
        private void writeResponsaveis()
        {
            var widths = new float[] { 33, 34, 33 };
            table = new PdfPTable(widths);
            table.WidthPercentage = 100;
            table.HeaderRows = 1;
            table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
            table.DefaultCell.BorderColor = TABLE_HEADER_BORDER_LIGHT_GRAY;
            table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
            table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
            table.DefaultCell.FixedHeight = 8;

            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, false, false, false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, false, false, false, false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, false, false, true, false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, false, false, false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, false, false, false, false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, false, false, true, false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, true, false, false, false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, false, false, false, false);
            base.AddCell(string.Empty, HORIZONTAL_ALIGN_CENTER, false, false, true, false);
            base.AddCell("".Complete(33, "_"), HORIZONTAL_ALIGN_CENTER, true, false, false, false);
            base.AddCell("".Complete(34, "_"), HORIZONTAL_ALIGN_CENTER, false, false, false, false);
            base.AddCell("".Complete(33, "_"), HORIZONTAL_ALIGN_CENTER, false, false, true, false);

            // Only the labels row under the signature row is 25 high, since it is the last row
            // added after this change.
            table.DefaultCell.FixedHeight = 25;
            base.AddCell("Responsável Fábrica", HORIZONTAL_ALIGN_CENTER, true, false, false, true);
            base.AddCell("Motorista", HORIZONTAL_ALIGN_CENTER, false, false, false, true);
            base.AddCell("Encarregado da Granja", HORIZONTAL_ALIGN_CENTER, false, false, true, true);

            document.Add(table);
        }
    }
}
