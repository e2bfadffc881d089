/*
 * Code-behind for the micro- and meso-ingredient weighing screen, which also doses medications per
 * batch. It creates its view model with itself as the IPesagemDeMicroEMesoIngredientesUserControl,
 * so the view model can open a prescription picker through SelecionaPrescricao. Grid editors
 * select their text when editing starts, and the refresh button goes to the view model. Each row
 * button takes the row's BateladaVM from its data context and calls the matching save, undo or
 * delete on it, or on its Dosagem for medications.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Domain.selectable;
using GRBase.generico.Views;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
using MaterialDesignThemes.Wpf;

namespace ValdaRio.UserControls
{
    public partial class PesagemDeMicroEMesoIngredientesUserControl : UserControl, IPesagemDeMicroEMesoIngredientesUserControl
    {
        public PesagemDeMicroEMesoIngredientesViewModel ViewModel { get; }

        public PesagemDeMicroEMesoIngredientesUserControl()
        {
            InitializeComponent();
            // Passing this lets the view model call back into the view for dialogs without
            // referencing the concrete control.
            ViewModel = new PesagemDeMicroEMesoIngredientesViewModel(this);
            DataContext = ViewModel;
            ElevationAssist.SetElevation(this, Elevation.Dp0);
        }

        /// <summary>
        /// Shows a modal selection dialog and returns the chosen item, or null when the dialog
        /// closes with any result other than OK.
        /// </summary>
        public SelectableItem SelecionaPrescricao(string titulo, ExtendedSelectableList opcoes)
        {
            // The using declaration disposes the dialog when the method returns, after
            // ItemSelecionado has been read.
            using var formSeleciona = new SelecionaItemView(titulo, opcoes, false, false);
            formSeleciona.ShowDialog();
            return formSeleciona.DialogResult == System.Windows.Forms.DialogResult.OK
                ? formSeleciona.ItemSelecionado
                : null;
        }

        /// <summary>
        /// Same rule as the medications grid below. Blank or one-character text is left alone, and
        /// longer text is selected through a queued dispatcher call after the editor finishes
        /// loading.
        /// </summary>
        private void gridIngredientes_OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            var tb = e.EditingElement as TextBox;

            if (string.IsNullOrWhiteSpace(tb.Text) || tb.Text.Length == 1)
            {
                return;
            }

            tb.Dispatcher.BeginInvoke(new System.Action(() => { tb.SelectAll(); }));
        }

        private void gridMedicamentosDosados_OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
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

        private void btDesfazerMicroIngredientes_OnClick(object sender, RoutedEventArgs e)
        {
            // The clicked button's data context is the batch of its row. Micro and meso have
            // separate undo, save and delete methods on that batch.
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            batelada.DesfazPesagemMicroIngredientes();
        }

        private void btSalvarMicroIngredientes_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            batelada.SalvaPesagemMicroIngredientes();
        }

        private void btDesfazerMesoIngredientes_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            batelada.DesfazPesagemMesoIngredientes();
        }

        private void btSalvarMesoIngredientes_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            batelada.SalvaPesagemMesoIngredientes();
        }

        private void btExcluirMicroIngredientes_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            batelada.ExcluiPesagemMicroIngredientes();
        }

        private void btExcluirMesoIngredientes_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            batelada.ExcluiPesagemMesoIngredientes();
        }

        private void btDesfazerDosagemDeMedicamentos_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            // Medication dosing actions go to the batch's Dosagem object rather than to the batch
            // itself.
            batelada.Dosagem.DesfazDosagem();
        }

        private void btExcluirDosagemDeMedicamentos_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            batelada.Dosagem.ExcluiDosagem();
        }

        private void btSalvarDosagemDeMedicamentos_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            batelada.Dosagem.SalvaDosagem();
        }

        private void btSelecionarPrescricao_OnClick(object sender, RoutedEventArgs e)
        {
            var batelada = (sender as FrameworkElement)?.DataContext as PesagemDeMicroEMesoIngredientesViewModel.BateladaVM;
            // Only the row's Dosagem is handed to the view model, which chooses the prescription
            // for it; the batch itself is not passed.
            ViewModel.SelecionaPrescricao(batelada.Dosagem);
        }
    }
}
