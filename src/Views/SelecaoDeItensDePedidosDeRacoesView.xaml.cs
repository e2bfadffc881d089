using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DataTransfer.DTO;
using ValdaRio.ViewModels;
using MaterialDesignThemes.Wpf;

namespace ValdaRio.Views
{
    public partial class SelecaoDeItensDePedidosDeRacoesView : Window
    {
        public SelecaoDeItensDePedidosDeRacoesViewModel ViewModel { get; }

        public SelecaoDeItensDePedidosDeRacoesView(List<ItensDePedidosDeRacaoAProgramarDTO.Item> itens)
        {
            InitializeComponent();
            DataContext = ViewModel = new SelecaoDeItensDePedidosDeRacoesViewModel(itens);
            // Caps growth from SizeToContent at 95% of the work area; a screen 1000 pixels tall
            // allows 950.
            MaxHeight = System.Windows.SystemParameters.WorkArea.Height * 0.95;

            ElevationAssist.SetElevation(this, Elevation.Dp0);
        }

        private void btAplicar_OnClick(object sender, RoutedEventArgs e)
        {
            // Se o botão de Apply tinha o foco por ser o IsDefault, troca o foco para evitar que o ShowDialog do FormBase aperte o "Fechar"
            if (btAplicar.IsDefault && !btAplicar.IsFocused)
                btAplicar.Focus();

            // Closing only on success keeps the dialog open when the selection is rejected.
            if (ViewModel.AplicaSelecao())
                DialogResult = true;
        }

        private void gridItens_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Space)
                return;

            // SelectedIndex is -1 when no row is selected, and that value is still passed to the
            // view model.
            ViewModel.ComutaMarcacao(gridItens.SelectedIndex);
        }

        private void nome_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            var tb = sender as TextBlock;
            var item = tb.DataContext as SelecaoDeItensDePedidosDeRacoesViewModel.ItemDePedidoVM;

            ViewModel.ComutaMarcacao(item);
        }

        private void ckComutarMarcacoes_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.ComutaMarcacoes();

            // Deixa o checkbox em estado indeterminado
            ckComutarMarcacoes.IsChecked = null;
        }

        /// <summary>
        /// The view model holds the sort state, so the column's arrow is copied from
        /// Itens.SortDirection after sorting.
        /// </summary>
        private void gridItens_OnSorting(object sender, DataGridSortingEventArgs e)
        {
            // Cancela o comportamento padrão
            e.Handled = true;

            // Delega a ordenação ao ViewModel
            ViewModel.Ordena(e.Column.SortMemberPath);

            // Atualiza a direção da ordenação apresentada pelo DataGrid
            e.Column.SortDirection = ViewModel.Itens.SortDirection;
        }

        private void gridItens_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The clicked row is the one whose item the clicked element shows.
            ViewModel.ComutaMarcacao((e.OriginalSource as FrameworkElement)?.DataContext as SelecaoDeItensDePedidosDeRacoesViewModel.ItemDePedidoVM);
        }
    }
}
