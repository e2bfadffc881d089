/*
 * Dialog that edits a set of ingredient weight ranges through its view model and closes with a
 * true DialogResult once saving succeeds. It also makes grid text cells select their content when
 * editing starts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using DataTransfer.DTO;
using ValdaRio.ViewModels;

namespace ValdaRio.Views
{
    public partial class FaixasDePesoDeIngredientesParaRacoesView : Window
    {
        private readonly FaixasDePesoDeIngredientesParaRacoesViewModel viewModel;

        public FaixasDePesoDeIngredientesParaRacoesView(FaixasDePesoDeIngredientesParaRacoesDTO faixas)
        {
            InitializeComponent();

            DataContext = viewModel =
                new FaixasDePesoDeIngredientesParaRacoesViewModel(faixas);

            ElevationAssist.SetElevation(this, Elevation.Dp0);
        }

        /// <summary>
        /// Text of one character or none is left alone. Other text has its select-all queued on the
        /// dispatcher, so it runs after the grid has finished starting the edit.
        /// </summary>
        private void gridFaixas_OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            if (!(e.EditingElement is TextBox textBox))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(textBox.Text) || textBox.Text.Length == 1)
            {
                return;
            }

            textBox.Dispatcher.BeginInvoke((Action) (()=>
            {
                textBox.SelectAll();
            }));            
        }

        private void btSalvar_OnClick(object sender, RoutedEventArgs e)
        {
            // Enter on a default button clicks it without moving focus. Focusing the button first
            // takes focus from the control being edited, so its pending value can be committed
            // before Salva reads it.
            if (btSalvar.IsDefault && (!btSalvar.IsFocused))
            {
                btSalvar.Focus();
            }

            // A failed save keeps the window open; setting true closes it as a successful dialog.
            if (viewModel.Salva())
            {
                DialogResult = true;
            }
        }
    }
}
