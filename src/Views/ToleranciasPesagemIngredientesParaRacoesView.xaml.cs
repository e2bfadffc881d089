using System;
using System.Windows;
using System.Windows.Controls;
using ValdaRio.ViewModels;
using MaterialDesignThemes.Wpf;

using DataTransfer.DTO;

namespace ValdaRio.Views
{
    public partial class ToleranciasPesagemIngredientesParaRacoesView : Window
    {
        /// <summary>
        /// Created once in the constructor; the Save handler calls it, so it must not be replaced
        /// after load.
        /// </summary>
        private readonly ToleranciasPesagemIngredientesParaRacoesViewModel viewModel;

        public ToleranciasPesagemIngredientesParaRacoesView(ToleranciasPesagemIngredientesParaRacoesDTO tolerancias)
        {
            InitializeComponent();
            DataContext = viewModel = new ToleranciasPesagemIngredientesParaRacoesViewModel(tolerancias);

            ElevationAssist.SetElevation(this, Elevation.Dp0);
        }

        private void gridClasses_OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // Altera a maneira em que o datagrid seleciona o TextBox de uma célula ao colocala em modo de edição.
            // Atrasa a seleção do texto para evitar o que o texto seja desselecionado pelo datagrid.
            TextBox tb = e.EditingElement as TextBox;
            // Empty, blank or one-character text is left to the grid's own selection; longer text
            // is selected after the grid finishes placing the caret.
            if (string.IsNullOrWhiteSpace(tb.Text) || tb.Text.Length == 1)
                return;
            // Queued on the dispatcher so SelectAll runs after the grid's edit setup, which would
            // otherwise clear the selection.
            tb.Dispatcher.BeginInvoke(new Action(tb.SelectAll));
        }

        private void btSalvar_OnClick(object sender, RoutedEventArgs e)
        {
            // Se o botão de Save tinha o foco por ser o IsDefault, troca o foco para evitar que o ShowDialog do FormBase aperte o "Fechar"
            if (btSalvar.IsDefault && !btSalvar.IsFocused)
                btSalvar.Focus();

            // The dialog closes only when saving succeeds; on failure it stays open with the edits
            // intact.
            if (viewModel.Salva())
                DialogResult = true;
        }
    }
}
