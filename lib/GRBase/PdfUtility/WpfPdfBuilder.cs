/*
 * Turns a WPF DataGrid into the same column and cell lists the WinForms export uses, then hands
 * them to PdfBuilder.Build, so paper, filters, footer and layout work the same way. Cells are
 * never bold and headers are left-aligned. A body cell is right-aligned only when
 * XlsViewer.IsNumero accepts its underlying value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using ExcelUtility;
using GRBase;

namespace PdfUtility
{
    /// <summary>
    /// Exporta as colunas visíveis de uma grade WPF para PDF.
    /// </summary>
    public static class WpfPdfBuilder
    {
        public static MemoryStream Build(int indiceDoPapel, DataGrid grade, string titulo, Dictionary<string, string> descricoesDosFiltros, string textoDoRodape, bool paisagem)
        {
            var colunas = GradeWpf.Colunas(grade);
            // Numbers are right-aligned, as the grids show them.
            var linhas = GradeWpf.Itens(grade).Select(i => colunas.Select(c => new PdfBuilder.Celula(GradeWpf.Texto(i, c), false,
                XlsViewer.IsNumero(GradeWpf.Valor(i, c)) ? BasicPdfWriter.HORIZONTAL_ALIGN_RIGHT : BasicPdfWriter.HORIZONTAL_ALIGN_LEFT)).ToArray());
            // ActualWidth is raised to at least 1, so a column measured at 0 still gets a positive
            // relative width. A null Header gives a null title.
            return PdfBuilder.Build(indiceDoPapel, colunas.Select(c => new PdfBuilder.Coluna(c.Header?.ToString(), Math.Max(1f, (float)c.ActualWidth), BasicPdfWriter.HORIZONTAL_ALIGN_LEFT)).ToList(),
                linhas, titulo, descricoesDosFiltros, textoDoRodape, paisagem);
        }
    }
}
