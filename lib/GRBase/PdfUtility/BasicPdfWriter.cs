/*
 * Holds the PDF document, its writer and the table that subclasses fill. Subclasses first call
 * initDocument, which binds the writer to the private saida stream. They then set reportTitle
 * before initPageHeader and assign table before any AddCell. Cells are copies of
 * table.DefaultCell, written with whatever currentFont holds at that moment. After the document is
 * closed, GetMemoryStream returns a copy of the bytes written.
 */
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
    /// <summary>
    /// Base dos relatórios em PDF: documento, cabeçalho e rodapé, fontes, cores e células de tabela.
    /// </summary>
    public class BasicPdfWriter
    {
        /// <summary>
        /// Same values as iTextSharp's Element alignments, for the alignment arguments of AddCell.
        /// </summary>
        public const int HORIZONTAL_ALIGN_LEFT = Element.ALIGN_LEFT;
        public const int HORIZONTAL_ALIGN_CENTER = Element.ALIGN_CENTER;
        public const int HORIZONTAL_ALIGN_RIGHT = Element.ALIGN_RIGHT;
        public const int VERTICAL_ALIGN_CENTER = Element.ALIGN_MIDDLE;
        public const int VERTICAL_ALIGN_BOTTOM = Element.ALIGN_BOTTOM;
        public const int VERTICAL_ALIGN_TOP = Element.ALIGN_TOP;
        public const float TABLE_BODY_BORDER_WIDTH = 0.5f;

        /// <summary>
        /// The ARIAL_ fonts are built on the standard Helvetica font, with sizes in points.
        /// </summary>
        public static readonly Font ARIAL_6_NORMAL = new Font(Font.HELVETICA, 6, Font.NORMAL);
        public static readonly Font ARIAL_6_BOLD = new Font(Font.HELVETICA, 6, Font.BOLD);
        public static readonly Font ARIAL_7_BOLD = new Font(Font.HELVETICA, 7, Font.BOLD);
        public static readonly Font ARIAL_8_NORMAL = new Font(Font.HELVETICA, 8, Font.NORMAL);
        public static readonly Font ARIAL_8_BOLD = new Font(Font.HELVETICA, 8, Font.BOLD);
        public static readonly Font ARIAL_10_BOLD = new Font(Font.HELVETICA, 10, Font.BOLD);
        public static readonly Font ARIAL_12_BOLD = new Font(Font.HELVETICA, 12, Font.BOLD);

        /// <summary>
        /// RGB components from 0 to 255.
        /// </summary>
        public static readonly BaseColor TABLE_HEADER_BACKGROUND_COLOR = new BaseColor(230, 230, 230);
        public static readonly BaseColor TABLE_BODY_BACKGROUND_COLOR = new BaseColor(255, 255, 255);
        public static readonly BaseColor TABLE_BODY_BORDER_COLOR = new BaseColor(128, 128, 128);
        public static readonly BaseColor TABLE_BODY_BORDER_LIGHT_GRAY = new BaseColor(192, 192, 192);
        public static readonly BaseColor TABLE_HEADER_BORDER_LIGHT_GRAY = new BaseColor(192, 192, 192);

        /// <summary>
        /// Receives every byte the writer produces; GetMemoryStream returns a copy, never this
        /// stream itself.
        /// </summary>
        private readonly MemoryStream saida = new MemoryStream();

        protected Document document;
        protected PdfPTable table;
        /// <summary>
        /// Read by each new cell, so changing it affects only cells added afterwards.
        /// </summary>
        protected Font currentFont = ARIAL_8_NORMAL;
        protected string reportTitle;
        protected HeaderFooter pageFooter;

        protected void initDocument(Rectangle pageSize, float left, float right, float top, float bottom)
        {
            document = new Document(pageSize, left, right, top, bottom);
            // CloseStream = false keeps saida open when the document closes.
            PdfWriter.GetInstance(document, saida).CloseStream = false;
        }

        protected void initPageHeader()
        {
            // false means no page number; the bottom border draws a rule under the title.
            document.Header = new HeaderFooter(new Phrase(reportTitle, ARIAL_10_BOLD), false) { Border = Rectangle.BOTTOM_BORDER };
        }

        protected void initPageFooter(string texto)
        {
            // true makes the footer append the page number after the phrase, as in "texto - Página
            // 3".
            document.Footer = new HeaderFooter(new Phrase(texto + " - Página ", ARIAL_6_NORMAL), true) { Border = Rectangle.TOP_BORDER };
        }

        /// <summary>
        /// O documento gravado; chamar depois de fechar o documento.
        /// </summary>
        public MemoryStream GetMemoryStream() => new MemoryStream(saida.ToArray());

        /// <summary>
        /// Uses the horizontal alignment set on table.DefaultCell.
        /// </summary>
        protected void AddCell(string texto) => table.AddCell(novaCelula(texto, table.DefaultCell.HorizontalAlignment));

        protected void AddCell(string texto, int alinhamentoHorizontal) => table.AddCell(novaCelula(texto, alinhamentoHorizontal));

        /// <summary>
        /// Célula com as bordas escolhidas: esquerda no início da linha, superior, direita e inferior.
        /// </summary>
        protected void AddCell(string texto, int alinhamentoHorizontal, bool rowBegin, bool rowEnd, bool columnEnd = false, bool bottom = false)
        {
            var celula = novaCelula(texto, alinhamentoHorizontal);
            // Each flag adds one side: rowBegin the left, rowEnd the top, columnEnd the right and
            // bottom the bottom. With all four false the cell has no border, whatever DefaultCell
            // had.
            celula.Border = (rowBegin ? Rectangle.LEFT_BORDER : Rectangle.NO_BORDER) | (rowEnd ? Rectangle.TOP_BORDER : Rectangle.NO_BORDER)
                | (columnEnd ? Rectangle.RIGHT_BORDER : Rectangle.NO_BORDER) | (bottom ? Rectangle.BOTTOM_BORDER : Rectangle.NO_BORDER);
            table.AddCell(celula);
        }

        private PdfPCell novaCelula(string texto, int alinhamentoHorizontal)
        {
            // Copying DefaultCell brings its padding, fixed height, colors and border; null text
            // becomes an empty phrase. With FixedHeight 12, font size 8 and padding 3, each
            // vertical padding becomes min(3, 2) = 2.
            var celula = new PdfPCell(table.DefaultCell) { Phrase = new Phrase(texto ?? "", currentFont), HorizontalAlignment = alinhamentoHorizontal };
            // A fixed-height row keeps one line of the current font: its vertical padding shrinks
            // to what is left, or the line would not be written at all.
            if (celula.FixedHeight > 0)
                celula.PaddingTop = celula.PaddingBottom = System.Math.Min(celula.PaddingTop, System.Math.Max(0, (celula.FixedHeight - currentFont.Size) / 2));
            return celula;
        }
    }
}
