using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using GRBase;

namespace ExcelUtility
{
    /// <summary>
    /// Exporta as colunas visíveis de uma grade WPF para uma planilha e a abre.
    /// </summary>
    public static class WpfXlsViewer
    {
        public static void View(DataGrid grade, string nomeDoAplicativo, string titulo, Dictionary<string, string> descricoesDosFiltros = null)
        {
            var colunas = GradeWpf.Colunas(grade);
            var linhas = GradeWpf.Itens(grade).Select(i => colunas.Select(c => XlsViewer.IsNumero(GradeWpf.Valor(i, c)) ? GradeWpf.Valor(i, c) : GradeWpf.Texto(i, c)).ToArray());
            XlsViewer.Exporta(colunas.Select(c => c.Header?.ToString()).ToList(), linhas, nomeDoAplicativo, titulo, descricoesDosFiltros);
        }
    }
}
