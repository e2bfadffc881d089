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

        public static void View(DataGridView grid, string nomeDoAplicativo, string titulo)
        {
            var colunas = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var me = new XlsViewer { workbook = new XSSFWorkbook() };
            me.sheet = me.workbook.CreateSheet("Plan1");
            me.WriteTitle(nomeDoAplicativo, 0, colunas.Count);
            me.WriteTitle(titulo, 1, colunas.Count);
            var estilo = me.CreateCellStyle(NPOI.SS.UserModel.HorizontalAlignment.Left, NPOI.SS.UserModel.BorderStyle.Thin, IndexedColors.Grey25Percent.Index, null);
            var linha = me.sheet.CreateRow(3);
            for (var i = 0; i < colunas.Count; i++)
                me.WriteCellValue(colunas[i].HeaderText.Replace("\n", " ").Replace("_", " "), linha, i + 1, estilo);
            foreach (DataGridViewRow r in grid.Rows)
            {
                linha = me.sheet.CreateRow(4 + r.Index);
                for (var i = 0; i < colunas.Count; i++)
                {
                    var valor = r.Cells[colunas[i].Index].Value;
                    if (valor is decimal || valor is double || valor is int || valor is float || valor is long)
                        me.WriteCellValue(System.Convert.ToDouble(valor), linha, i + 1, estilo);
                    else
                        me.WriteCellValue(r.Cells[colunas[i].Index].FormattedValue?.ToString(), linha, i + 1, estilo);
                }
            }
            me.AutoSizeColumns(colunas.Count);
            var nome = new ExcelFileNameGenerator().Name();
            using (var arquivo = new FileStream(nome, FileMode.Create))
                me.workbook.Write(arquivo, false);
            View(nome);
        }
    }
}
