/*
 * Code-behind for a micro-ingredient weighing screen that creates its view model, binds to it and
 * forwards clicks. Undo, save and delete call the batch of the clicked row directly. Label
 * printing passes that batch to the screen view model's ImprimirEtiqueta, and weight capture calls
 * the ingredient item of its row.
 */
using System.Windows;
using System.Windows.Controls;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
// ReSharper disable NotAccessedField.Local

namespace ValdaRio.UserControls
{
	public partial class PesagemDeMicroIngredientesUserControl : UserControl, IPesagemDeMicroIngredientesUserControl
	{
		public PesagemDeMicroIngredientesViewModel ViewModel { get; }
		
		public PesagemDeMicroIngredientesUserControl()
		{
			InitializeComponent();
			ViewModel = new PesagemDeMicroIngredientesViewModel();
			DataContext = ViewModel;

			MaterialDesignThemes.Wpf.ElevationAssist.SetElevation(this, MaterialDesignThemes.Wpf.Elevation.Dp0);
		}

		private void textBox_OnGotFocus(object sender, RoutedEventArgs e)
		{
			var textBox = (TextBox)sender;
			// Queued rather than called directly so selection happens after the focus change
			// settles; otherwise the click that gave focus would reset it.
			textBox.Dispatcher.BeginInvoke(new System.Action(() => { textBox.SelectAll(); }));
		}

		private void btAtualizar_OnClick(object sender, RoutedEventArgs e)
		{
			ViewModel.Atualiza();
		}

		private void btDesfazerIngredientes_OnClick(object sender, RoutedEventArgs e)
		{
			// The DataContext comes from the batch row template holding the button, which decides
			// which batch is undone.
			var bateladaVm = ((FrameworkElement)sender).DataContext as PesagemDeMicroIngredientesViewModel.BateladaVM;
			bateladaVm.DesfazPesagem();
		}

		private void btSalvarIngredientes_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement)sender).DataContext as PesagemDeMicroIngredientesViewModel.BateladaVM;
			bateladaVm.SalvaPesagem();
		}

		private void btExcluirIngredientes_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement)sender).DataContext as PesagemDeMicroIngredientesViewModel.BateladaVM;
			bateladaVm.ExcluiPesagem();
		}

		private void btImprimirEtiqueta_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement)sender).DataContext as PesagemDeMicroIngredientesViewModel.BateladaVM;
			ViewModel.ImprimirEtiqueta(bateladaVm);
		}

		private void btCapturarPeso_OnClick(object sender, RoutedEventArgs e)
		{
			var ingredienteVm = ((FrameworkElement)sender).DataContext as PesagemDeMicroIngredientesViewModel.IngredienteVM;
			ingredienteVm.CapturaPeso();
		}
	}
}
