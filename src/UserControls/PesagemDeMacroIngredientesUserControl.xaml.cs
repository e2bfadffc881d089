/*
 * Code-behind for the macro-ingredient weighing screen. It creates its own view model as data
 * context and selects cell text when a grid cell enters edit mode. The refresh button goes to the
 * view model, and each row button goes to the batch item bound to that row.
 */
using System.Windows;
using System.Windows.Controls;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
using MaterialDesignThemes.Wpf;

namespace ValdaRio.UserControls
{
    public partial class PesagemDeMacroIngredientesUserControl : UserControl, IPesagemDeMacroIngredientesUserControl
    {
        public PesagemDeMacroIngredientesViewModel ViewModel { get; }

        public PesagemDeMacroIngredientesUserControl()
        {
            InitializeComponent();
            ViewModel = new PesagemDeMacroIngredientesViewModel();
            DataContext = ViewModel;
            ElevationAssist.SetElevation(this, Elevation.Dp0);
        }

        /// <summary>
        /// Blank or one-character text is left alone. Longer text is selected through a queued
        /// dispatcher call, so the select-all runs after the grid has finished putting the editor
        /// into edit mode.
        /// </summary>
        private void gridMacroIngredientes_OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            var tb = e.EditingElement as TextBox;

            if (string.IsNullOrWhiteSpace(tb.Text) || tb.Text.Length == 1)
            {
                return;
            }

            tb.Dispatcher.BeginInvoke(new System.Action(() => { tb.SelectAll(); }));
        }

        private void btAtualizar_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.Atualiza();
        }

        private void btDesfazer_OnClick(object sender, RoutedEventArgs e)
        {
            // Row buttons carry their row's BateladaVM as data context, so the action applies to
            // that batch only.
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMacroIngredientesViewModel.BateladaVM;
            batelada.DesfazPesagem();
        }

        private void btSalvar_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMacroIngredientesViewModel.BateladaVM;
            batelada.SalvaPesagem();
        }

        private void btExcluir_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMacroIngredientesViewModel.BateladaVM;
            batelada.ExcluiPesagem();
        }
    }
}
