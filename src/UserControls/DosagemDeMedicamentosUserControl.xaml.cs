/*
 * Code-behind for a medication-dosing screen that creates its view model, binds to it and routes
 * clicks. Undo, save and delete act on the Dosagem object of the batch row whose button was
 * clicked. Label printing hands that batch to the screen view model, and weight capture goes to
 * the dosed-medication item of its row.
 */
using System.Windows;
using System.Windows.Controls;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
// ReSharper disable NotAccessedField.Local

namespace ValdaRio.UserControls
{
	public partial class DosagemDeMedicamentosUserControl : UserControl, IDosagemDeMedicamentosUserControl
	{
		public DosagemDeMedicamentosViewModel ViewModel { get; }
		
		public DosagemDeMedicamentosUserControl()
		{
			InitializeComponent();
			ViewModel = new DosagemDeMedicamentosViewModel();
			DataContext = ViewModel;

			// Sets the Material Design elevation to zero, so the control draws no shadow.
			MaterialDesignThemes.Wpf.ElevationAssist.SetElevation(this, MaterialDesignThemes.Wpf.Elevation.Dp0);
		}

		private void textBox_OnGotFocus(object sender, RoutedEventArgs e)
		{
			var textBox = (TextBox)sender;
			// Selection is queued on the dispatcher so it runs after focus handling completes
			// instead of being undone by it.
			textBox.Dispatcher.BeginInvoke(new System.Action(() => { textBox.SelectAll(); }));
		}

		private void btAtualizar_OnClick(object sender, RoutedEventArgs e)
		{
			ViewModel.Atualiza();
		}

		private void btDesfazerDosagemDeMedicamentos_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement)sender).DataContext as DosagemDeMedicamentosViewModel.BateladaVM;
			// The batch row's own Dosagem object carries the dosing actions; the batch itself is
			// only the row's DataContext.
			bateladaVm.Dosagem.DesfazDosagem();
		}

		private void btSalvarDosagemDeMedicamentos_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement)sender).DataContext as DosagemDeMedicamentosViewModel.BateladaVM;
			bateladaVm.Dosagem.SalvaDosagem();
		}

		private void btExcluirDosagemDeMedicamentos_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement)sender).DataContext as DosagemDeMedicamentosViewModel.BateladaVM;
			bateladaVm.Dosagem.ExcluiDosagem();
		}

		private void btImprimirEtiqueta_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement)sender).DataContext as DosagemDeMedicamentosViewModel.BateladaVM;
			ViewModel.ImprimeEtiqueta(bateladaVm);
		}

		private void btCapturarPeso_OnClick(object sender, RoutedEventArgs e)
		{
			var medicamentoDosadoVm = ((FrameworkElement)sender).DataContext as DosagemDeMedicamentosViewModel.MedicamentoDosadoVM;
			medicamentoDosadoVm.CapturaPeso();
		}
	}
}
