/*
 * Turns the visible columns of a WinForms grid, or rows passed in by WpfXlsViewer, into a
 * one-sheet xlsx in the temp folder and opens it. Exporta writes the application name in row 0,
 * the title in row 1, optional filters in row 2, headers in row 3 and data from row 4, always from
 * column 1. Numeric values become numeric cells and everything else text, then columns are
 * autosized, the file is saved under a generated name and opened.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ExcelUtility
{
    /// <summary>
    /// Exporta as colunas visíveis de uma grade para uma planilha e a abre.
    /// </summary>
    public class XlsViewer : BasicExcelWriter
    {
        /// <summary>
        /// Abre uma planilha já gravada.
        /// </summary>
        public static void View(string caminhoDoArquivo) => GRBase.VisualizadorDeArquivos.Abre(caminhoDoArquivo);

        /// <summary>
        /// Exporta o que a grade mostra: números como números, uma célula em branco em branco.
        /// </summary>
        public static void View(DataGridView grid, string nomeDoAplicativo, string titulo)
        {
            // Ordering by DisplayIndex makes the sheet follow the on-screen column order rather
            // than the collection order.
            var colunas = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            // A number is kept only when its formatted text is not blank; a value whose format
            // shows nothing is exported as that blank text instead of a number.
            var linhas = grid.Rows.Cast<DataGridViewRow>().Select(r => colunas.Select(c => r.Cells[c.Index]).Select(c => IsNumero(c.Value) && !string.IsNullOrWhiteSpace(c.FormattedValue?.ToString()) ? c.Value : c.FormattedValue?.ToString()).ToArray());
            Exporta(colunas.Select(c => c.HeaderText).ToList(), linhas, nomeDoAplicativo, titulo, null);
        }

        /// <summary>
        /// Only these five boxed types count as numbers for both exporters.
        /// </summary>
        internal static bool IsNumero(object valor) => valor is decimal || valor is double || valor is int || valor is float || valor is long;

        /// <summary>
        /// Grava e abre a planilha: números como números, o resto como texto.
        /// </summary>
        internal static void Exporta(List<string> titulos, IEnumerable<object[]> linhas, string nomeDoAplicativo, string titulo, Dictionary<string, string> descricoesDosFiltros)
        {
            // A fresh instance and workbook per export, assigning the protected fields the base
            // helpers need.
            var me = new XlsViewer { workbook = new XSSFWorkbook() };
            me.sheet = me.workbook.CreateSheet("Plan1");
            // The header count is the last column, since data occupies columns 1 to Count; 4
            // headers merge the titles over columns 1 to 4.
            me.WriteTitle(nomeDoAplicativo, 0, titulos.Count);
            me.WriteTitle(titulo, 1, titulos.Count);
            if (descricoesDosFiltros != null && descricoesDosFiltros.Count > 0)
                me.WriteFilters(descricoesDosFiltros.Select(f => f.Key + f.Value).ToList(), 2, titulos.Count);
            // One left-aligned style with thin grey borders and no number format is shared by
            // every header and data cell.
            var estilo = me.CreateCellStyle(NPOI.SS.UserModel.HorizontalAlignment.Left, NPOI.SS.UserModel.BorderStyle.Thin, IndexedColors.Grey25Percent.Index, null);
            var linha = me.sheet.CreateRow(3);
            for (var i = 0; i < titulos.Count; i++)
                me.WriteCellValue(titulos[i]?.Replace("\n", " ").Replace("_", " "), linha, i + 1, estilo);
            // Data starts right below the header row at row 4.
            var numero = 4;
            foreach (var valores in linhas)
            {
                linha = me.sheet.CreateRow(numero++);
                for (var i = 0; i < valores.Length; i++)
                {
                    if (IsNumero(valores[i]))
                        me.WriteCellValue(System.Convert.ToDouble(valores[i]), linha, i + 1, estilo);
                    else
                        me.WriteCellValue(valores[i] as string, linha, i + 1, estilo);
                }
            }
            me.AutoSizeColumns(titulos.Count);
            var nome = new ExcelFileNameGenerator().Name();
            // FileMode.Create overwrites any existing file, and the using block closes the stream
            // before the file is opened.
            using (var arquivo = new FileStream(nome, FileMode.Create))
                me.workbook.Write(arquivo, false);
            View(nome);
        }
    }
}
