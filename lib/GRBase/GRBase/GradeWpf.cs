using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GRBase
{
    /// <summary>
    /// As colunas visíveis e os valores das células de uma grade WPF, para as exportações.
    /// </summary>
    internal static class GradeWpf
    {
        public static List<DataGridColumn> Colunas(DataGrid grade) =>
            grade.Columns.Where(c => c.Visibility == Visibility.Visible).OrderBy(c => c.DisplayIndex).ToList();

        public static IEnumerable<object> Itens(DataGrid grade) => grade.Items.Cast<object>().Where(i => i != CollectionView.NewItemPlaceholder);

        /// <summary>
        /// O valor ligado à célula; nulo nas colunas sem caminho de ligação.
        /// </summary>
        public static object Valor(object item, DataGridColumn coluna)
        {
            var caminho = ligacao(coluna)?.Path?.Path;
            if (string.IsNullOrEmpty(caminho))
                return null;
            foreach (var parte in caminho.Split('.'))
                item = item?.GetType().GetProperty(parte)?.GetValue(item);
            return item;
        }

        /// <summary>
        /// O valor da célula como a grade o mostra, com o formato da ligação.
        /// </summary>
        public static string Texto(object item, DataGridColumn coluna)
        {
            var valor = Valor(item, coluna);
            var formato = ligacao(coluna)?.StringFormat;
            if (valor == null)
                return null;
            if (!string.IsNullOrEmpty(formato))
                return string.Format(CultureInfo.CurrentCulture, formato.Contains("{") ? formato : "{0:" + formato + "}", valor);
            return valor is IFormattable f ? f.ToString(null, CultureInfo.CurrentCulture) : valor.ToString();
        }

        private static Binding ligacao(DataGridColumn coluna) => (coluna as DataGridBoundColumn)?.Binding as Binding;
    }
}
