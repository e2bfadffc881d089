/*
 * Code-behind for an ingredient-weighing check screen. It builds its view model, makes it the
 * binding source and passes clicks on. Refresh goes to the screen view model, while undo, save,
 * delete and weight capture go to the batch or ingredient item bound to the clicked button.
 */
using System.Windows;
using System.Windows.Controls;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
// ReSharper disable NotAccessedField.Local

namespace ValdaRio.UserControls
{
	public partial class ConferenciaDePesagemDeIngredientesUserControl : UserControl, IConferenciaDePesagemDeIngredientesUserControl
	{
		public ConferenciaDePesagemDeIngredientesViewModel ViewModel { get; }
		
		public ConferenciaDePesagemDeIngredientesUserControl()
		{
			InitializeComponent();
			ViewModel = new ConferenciaDePesagemDeIngredientesViewModel();
			DataContext = ViewModel;

			MaterialDesignThemes.Wpf.ElevationAssist.SetElevation(this, MaterialDesignThemes.Wpf.Elevation.Dp0);
		}

		private void textBox_OnGotFocus(object sender, RoutedEventArgs e)
		{
			var textBox = (TextBox)sender;
			// BeginInvoke defers SelectAll until the focus event has finished, so the click that
			// gave focus does not clear the selection at once.
			textBox.Dispatcher.BeginInvoke(new System.Action(() => { textBox.SelectAll(); }));
		}

		private void gridIngredientes_OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
		{
			var textBox = e.EditingElement as TextBox;
			// Blank or one-character text is left unselected: "5" keeps the caret, while "12.5" is
			// selected whole.
			if (string.IsNullOrWhiteSpace(textBox.Text) || textBox.Text.Length == 1)
			{
				return;
			}
			textBox.Dispatcher.BeginInvoke(new System.Action(() => { textBox.SelectAll(); }));
		}

		private void btAtualizar_OnClick(object sender, RoutedEventArgs e)
		{
			ViewModel.Atualiza();
		}

		private void btDesfazer_OnClick(object sender, RoutedEventArgs e)
		{
			// The button inherits its DataContext from the row it sits in, so this cast yields
			// that row's batch.
			var bateladaVm = ((FrameworkElement)sender).DataContext as ConferenciaDePesagemDeIngredientesViewModel.BateladaVM;
			bateladaVm.DesfazConferencia();
		}

		private void btSalvar_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement) sender).DataContext as ConferenciaDePesagemDeIngredientesViewModel.BateladaVM;
			bateladaVm.SalvaConferencia();
		}

		private void btExcluir_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement) sender).DataContext as ConferenciaDePesagemDeIngredientesViewModel.BateladaVM;
			bateladaVm.ExcluiConferencia();
		}

		private void btCapturarPeso_OnClick(object sender, RoutedEventArgs e)
		{
			var ingredienteVm = ((FrameworkElement) sender).DataContext as ConferenciaDePesagemDeIngredientesViewModel.IngredienteVM;
			ingredienteVm.CapturaPeso();
		}
	}
}
