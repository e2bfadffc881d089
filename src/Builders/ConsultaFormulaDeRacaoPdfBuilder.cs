/*
 * Renders one FormulaDeRacao as a PDF report and returns it as a MemoryStream. Build sets up the
 * page, the header and an optional footer, opens the document, then adds up to three parts in
 * order: a two-column table of filter descriptions, a four-column ingredient table with a header
 * row, and the ingredient rows with a bold TOTAL row. The build methods share the inherited
 * document, table and currentFont fields. buildDetails appends to the table that
 * buildColumnHeaders created, so those two calls must keep their order.
 */
using Domain.entity;
using Infra.TypeExtension;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfUtility;
using System;
using System.Collections.Generic;
using System.Linq;
using Color = System.Drawing.Color;

namespace ValdaRio.Builders {
    public class ConsultaFormulaDeRacaoPdfBuilder : BasicPdfWriter {

        public static System.IO.MemoryStream Build(FormulaDeRacao formula,
                                                        string reportTitle,
                                                        Dictionary<string, string> filterDescriptions,
                                                        string textFooter,
                                                        bool rotate) {

            var me = new ConsultaFormulaDeRacaoPdfBuilder();

            // When rotate is true the page is a landscape A4.
            me.initDocument(rotate ? PageSize.A4.Rotate() : PageSize.A4, 20, 20, 20, 10);
            // The title is assigned before initPageHeader runs.
            me.reportTitle = reportTitle;
            me.initPageHeader();

            // A null or whitespace-only footer text skips the footer entirely.
            if (textFooter != null && textFooter.Trim().Length > 0) {
                me.initPageFooter(textFooter);
            }

            me.document.Open();

            me.buildFilterDescriptions(filterDescriptions);
            me.buildColumnHeaders();
            me.buildDetails(formula);

            me.document.Close();
            return me.GetMemoryStream();
        }

        private void buildFilterDescriptions(Dictionary<string, string> filterDescriptions) {

            if (filterDescriptions == null || filterDescriptions.Count == 0) {
                return;
            }

            currentFont = ARIAL_6_NORMAL;

            List<float> columnWidths = new List<float>() { 1, 1 };

            foreach (KeyValuePair<string, string> entry in filterDescriptions) {
                
                // Each column starts at a width of one character. It grows to the longest key or
                // value, so an empty string still yields a nonzero width.
                if (entry.Key.Length > columnWidths[0]) {
                    columnWidths[0] = entry.Key.Length;
                }
                if (entry.Value.Length > columnWidths[1]) {
                    columnWidths[1] = entry.Value.Length;
                }
            }

            // Character counts become point widths using the size of ARIAL_6_NORMAL. The key
            // column is divided by 1.8. For example, at size 6 a 9-character key gives 9*6/1.8 =
            // 30 and a 20-character value gives 120, for a locked total width of 150.
            columnWidths[0] = (columnWidths[0] * currentFont.CalculatedSize) / 1.8f;
            columnWidths[1] = (columnWidths[1] * currentFont.CalculatedSize);

            table = new PdfPTable(columnWidths.ToArray()) {
                LockedWidth = true,
                TotalWidth = columnWidths[0] + columnWidths[1],
                HorizontalAlignment = BasicPdfWriter.HORIZONTAL_ALIGN_LEFT,
            };

            table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
            table.DefaultCell.BorderColor = TABLE_BODY_BORDER_COLOR;
            table.DefaultCell.BorderWidth = TABLE_BODY_BORDER_WIDTH;
            table.DefaultCell.BorderWidthBottom = 1;

            table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
            table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
            table.DefaultCell.NoWrap = false;

            foreach (KeyValuePair<string, string> entry in filterDescriptions) {

                table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
                // Only the key "Produto: " is printed in 8-point bold. The widths above were still
                // measured with the 6-point font.
                currentFont = ((entry.Key == "Produto: ") ? ARIAL_8_BOLD : ARIAL_6_NORMAL);

                AddCell(entry.Key.Capitalize());
                AddCell(entry.Value);
            }

            document.Add(table);
            document.Add(new Paragraph(" ", currentFont));
        }

        private void buildColumnHeaders() {

            currentFont = ARIAL_8_BOLD;

            var columnWidths = new List<float>() { 40, 20, 20, 20 };

            // HeaderRows = 1 marks the first row as the table's header row.
            table = new PdfPTable(columnWidths.ToArray()) {
                WidthPercentage = 100,
                HeaderRows = 1
            };

            table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
            table.DefaultCell.BorderColor = TABLE_BODY_BORDER_LIGHT_GRAY;
            table.DefaultCell.BorderWidth = 0.3f;
            table.DefaultCell.BorderWidthBottom = 1;

            table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
            table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
            table.DefaultCell.NoWrap = false;
            table.DefaultCell.FixedHeight = 16f;

            AddCell("Nome do Ingrediente", HORIZONTAL_ALIGN_LEFT, true, true, true, true);
            AddCell("Quantidade (Kg)", HORIZONTAL_ALIGN_RIGHT, true, true, true, true);
            AddCell("Custo Unitário (R$)", HORIZONTAL_ALIGN_RIGHT, true, true, true, true);
            AddCell("Custo do Ingrediente", HORIZONTAL_ALIGN_RIGHT, true, true, true, true);

            document.Add(table);
        }

        private void buildDetails(FormulaDeRacao formula) {

            currentFont = ARIAL_8_NORMAL;

            // This reuses the table built by buildColumnHeaders, so the rows follow its header
            // cells and column widths.
            table.DefaultCell.BorderColor = TABLE_BODY_BORDER_LIGHT_GRAY;
            table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
            table.DefaultCell.NoWrap = false;

            // Rows marked IsSummary are excluded from both the listed rows and the totals. The
            // query is deferred, so it is enumerated again by the loop and by each Sum.
            var itens = formula.Itens.Where(i => !i.IsSummary);

            foreach (ItemDeFormulaDeRacao item in itens) {

                AddCell(item.NomeDoProduto, HORIZONTAL_ALIGN_LEFT, true, false, true, false);
                // The format gives three decimals with digit grouping. The separators come from
                // the current culture, so 1234.5 becomes 1,234.500 under an en-US culture.
                AddCell(item.Quantidade.ToString("#,##0.000"), HORIZONTAL_ALIGN_RIGHT, false, false, true, false);
                AddCell(item.CustoUnitario.ToString("#,##0.000"), HORIZONTAL_ALIGN_RIGHT, false, false, true, false);
                AddCell(item.CustoDoIngrediente.ToString("#,##0.000"), HORIZONTAL_ALIGN_RIGHT, false, false, true, false);
            }

            currentFont = ARIAL_8_BOLD;

            AddCell("TOTAL", HORIZONTAL_ALIGN_LEFT, true, false, true, true);
            AddCell(itens.Sum(i => i.Quantidade).ToString("#,##0.000"), HORIZONTAL_ALIGN_RIGHT, false, false, true, true);
            // The TOTAL row leaves unit cost blank because summing unit prices has no meaning
            // here.
            AddCell("", HORIZONTAL_ALIGN_RIGHT, false, false, true, true);
            AddCell(itens.Sum(i => i.CustoDoIngrediente).ToString("#,##0.000"), HORIZONTAL_ALIGN_RIGHT, false, false, true, true);

            document.Add(table);
            document.Add(new Paragraph(" ", currentFont));
        }
    }
}
