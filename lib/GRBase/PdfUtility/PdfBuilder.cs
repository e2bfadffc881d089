/*
 * Turns a WinForms grid into a PDF held in memory. The public Build reads the visible columns in
 * display order and each row's formatted cells into plain Coluna and Celula values. The internal
 * Build lays those values out, and WpfPdfBuilder calls it too. It opens a BasicPdfWriter document,
 * writes an optional table of filters, then the data table with a repeating header row, closes the
 * document and returns the stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
    /// <summary>
    /// Exporta as colunas visíveis de uma grade para PDF.
    /// </summary>
    public class PdfBuilder : BasicPdfWriter
    {
        // In the order of FConfiguraImpressao.cbPapel.
        private static readonly Rectangle[] papeis = { PageSize.A4, PageSize.A3, PageSize.Letter, PageSize.Legal };

        public static MemoryStream Build(int indiceDoPapel, DataGridView grid, string titulo, Dictionary<string, string> descricoesDosFiltros, string textoDoRodape, bool paisagem)
        {
            // Hidden columns are dropped and the rest follow DisplayIndex, so the PDF keeps the
            // order the user arranged on screen.
            var colunas = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            // The query is lazy, so cells are read only when the internal Build loops over the
            // rows. Bold comes from InheritedStyle, so a row or column style counts too, and a
            // null FormattedValue gives null text.
            var linhas = grid.Rows.Cast<DataGridViewRow>().Select(linha => colunas.Select(c => linha.Cells[c.Index])
                .Select(c => new Celula(c.FormattedValue?.ToString(), c.InheritedStyle.Font?.Bold == true, alinhamento(c.InheritedStyle))).ToArray());
            // A pixel width becomes a relative PdfPTable width. For example, widths 200 and 100
            // give the first column two thirds of the page. Header alignment comes from the
            // column's DefaultCellStyle.
            return Build(indiceDoPapel, colunas.Select(c => new Coluna(c.HeaderText, c.Width, alinhamento(c.DefaultCellStyle))).ToList(), linhas, titulo, descricoesDosFiltros, textoDoRodape, paisagem);
        }

        internal struct Coluna
        {
            public readonly string Titulo;
            public readonly float Largura;
            public readonly int Alinhamento;
            public Coluna(string titulo, float largura, int alinhamento) { Titulo = titulo; Largura = largura; Alinhamento = alinhamento; }
        }

        internal struct Celula
        {
            public readonly string Texto;
            public readonly bool Negrito;
            public readonly int Alinhamento;
            public Celula(string texto, bool negrito, int alinhamento) { Texto = texto; Negrito = negrito; Alinhamento = alinhamento; }
        }

        /// <summary>
        /// Sets up the page, title, header and footer before document.Open, adds the tables between
        /// Open and Close, and reads the stream only after Close.
        /// </summary>
        internal static MemoryStream Build(int indiceDoPapel, List<Coluna> colunas, IEnumerable<Celula[]> linhas, string titulo, Dictionary<string, string> descricoesDosFiltros, string textoDoRodape, bool paisagem)
        {
            // An index out of range falls back to the first entry, so -1 or 4 gives A4.
            var papel = papeis[indiceDoPapel < 0 || indiceDoPapel >= papeis.Length ? 0 : indiceDoPapel];
            var me = new PdfBuilder();
            // Rotate swaps width and height for landscape. Each margin is 20.
            me.initDocument(paisagem ? papel.Rotate() : papel, 20, 20, 20, 20);
            me.reportTitle = titulo;
            me.initPageHeader();
            // A null or blank footer text adds no footer.
            if (!string.IsNullOrWhiteSpace(textoDoRodape))
                me.initPageFooter(textoDoRodape);
            me.document.Open();

            if (descricoesDosFiltros != null && descricoesDosFiltros.Count > 0)
            {
                me.currentFont = ARIAL_6_NORMAL;
                // Each filter becomes a key cell and a value cell, with no borders, in a
                // left-aligned table half the page wide. A blank paragraph follows it as spacing.
                me.table = new PdfPTable(2) { HorizontalAlignment = HORIZONTAL_ALIGN_LEFT, WidthPercentage = 50 };
                me.table.DefaultCell.Border = Rectangle.NO_BORDER;
                foreach (var filtro in descricoesDosFiltros)
                {
                    me.AddCell(filtro.Key);
                    me.AddCell(filtro.Value);
                }
                me.document.Add(me.table);
                me.document.Add(new Paragraph(" ", ARIAL_6_NORMAL));
            }

            // With no visible columns the data table is skipped, and the PDF holds only the
            // header, footer and filters.
            if (colunas.Count > 0)
            {
                // HeaderRows = 1 repeats the title row on every page the table spans.
                me.table = new PdfPTable(colunas.Select(c => c.Largura).ToArray()) { WidthPercentage = 100, HeaderRows = 1 };
                me.table.DefaultCell.BorderColor = TABLE_BODY_BORDER_LIGHT_GRAY;
                me.table.DefaultCell.BorderWidth = TABLE_BODY_BORDER_WIDTH;
                // The header background is set before the title cells are added, then switched to
                // the body background before any row is added.
                me.table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
                me.currentFont = ARIAL_8_BOLD;
                foreach (var c in colunas)
                    me.AddCell(c.Titulo?.Replace("\n", " ").Replace("_", " "), c.Alinhamento);
                me.table.DefaultCell.BackgroundColor = TABLE_BODY_BACKGROUND_COLOR;
                foreach (var linha in linhas)
                {
                    foreach (var celula in linha)
                    {
                        // The font is chosen for each cell, because bold can differ from cell to
                        // cell in the same row.
                        me.currentFont = celula.Negrito ? ARIAL_8_BOLD : ARIAL_8_NORMAL;
                        me.AddCell(celula.Texto, celula.Alinhamento);
                    }
                }
                me.document.Add(me.table);
            }

            me.document.Close();
            return me.GetMemoryStream();
        }

        private static int alinhamento(DataGridViewCellStyle estilo)
        {
            var texto = estilo.Alignment.ToString();
            // Matches the end of the enum name: MiddleRight gives right, TopCenter gives center,
            // and anything else, NotSet included, gives left.
            return texto.EndsWith("Right") ? HORIZONTAL_ALIGN_RIGHT : texto.EndsWith("Center") ? HORIZONTAL_ALIGN_CENTER : HORIZONTAL_ALIGN_LEFT;
        }
    }
}
