/*
 * Shows one entry per column of a WPF grid, in display order, with its current visibility. The
 * choices affect the grid only when OK is pressed, which applies them and saves the hidden column
 * names under the given key through PreferenciasDeColunasCache.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Facilities.classes;

namespace GRBase.Views
{
    /// <summary>
    /// Escolhe as colunas visíveis de uma grade WPF e guarda a escolha nas preferências do usuário.
    /// </summary>
    public partial class SelecaoDeColunasView : Window
    {
        private readonly string chave;
        private readonly Opcao[] opcoes;

        public SelecaoDeColunasView(DataGrid grade, string chave)
        {
            InitializeComponent();
            this.chave = chave;
            opcoes = grade.Columns.OrderBy(c => c.DisplayIndex)
                .Select(c => new Opcao { Coluna = c, Visivel = c.Visibility == Visibility.Visible }).ToArray();
            lista.ItemsSource = opcoes;
        }

        private void btOk_OnClick(object sender, RoutedEventArgs e)
        {
            foreach (var o in opcoes)
                o.Coluna.Visibility = o.Visivel ? Visibility.Visible : Visibility.Collapsed;
            // Names come from NomeDaColuna, the same rule AplicaPreferencias uses when reading, so
            // the saved names match the columns on the next load.
            PreferenciasDeColunasCache.GuardaColunasEscondidas(chave, opcoes.Where(o => !o.Visivel).Select(o => PreferenciasDeColunasCache.NomeDaColuna(o.Coluna)));
            DialogResult = true;
        }

        public class Opcao
        {
            public DataGridColumn Coluna { get; set; }
            public string Titulo => Coluna.Header?.ToString();
            public bool Visivel { get; set; }
        }
    }
}
