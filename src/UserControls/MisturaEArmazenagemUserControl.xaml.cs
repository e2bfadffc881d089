/*
 * Code-behind for a mixing-and-storage screen. It creates its view model with a reference to
 * itself, binds to it and forwards refresh, register-production and delete-registration clicks,
 * each with the batch of the clicked row. It also offers a modal picker for a storage location
 * that returns the chosen location or null.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DataTransfer.DTO;
using GRBase.selecao;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
// ReSharper disable NotAccessedField.Local

namespace ValdaRio.UserControls
{
	public partial class MisturaEArmazenagemUserControl : UserControl, IMisturaEArmazenagemUserControl
	{
		public MisturaEArmazenagemViewModel ViewModel { get; }

		public MisturaEArmazenagemUserControl()
		{
			InitializeComponent();
			// Unlike the other screens, this view model receives the control itself, through the
			// interface the control implements.
			ViewModel = new MisturaEArmazenagemViewModel(this);
			DataContext = ViewModel;

			MaterialDesignThemes.Wpf.ElevationAssist.SetElevation(this, MaterialDesignThemes.Wpf.Elevation.Dp0);
		}

		public LocalDeArmazenagemDTO SelecionaLocalDeArmazenagem(List<LocalDeArmazenagemDTO> locais)
		{
			var form = new FSelecionaLocalDeArmazenagem(locais);
			form.ShowDialog();
			// Only an OK result yields a selection, so cancelling or closing the dialog returns
			// null. The value is read before Dispose.
			var local = form.DialogResult == System.Windows.Forms.DialogResult.OK ? form.LocalSelecionado : null;
			form.Dispose();
			return local;
		}
		
		private void gridBateladas_OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
		{
			var textBox = e.EditingElement as TextBox;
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

		private void btRegistrarProducao_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement)sender).DataContext as MisturaEArmazenagemViewModel.BateladaVM;
			ViewModel.RegistraProducao(bateladaVm);
		}

		private void btExcluirRegistroDaProducao_OnClick(object sender, RoutedEventArgs e)
		{
			var bateladaVm = ((FrameworkElement)sender).DataContext as MisturaEArmazenagemViewModel.BateladaVM;
			ViewModel.ExcluiRegistroDaProducao(bateladaVm);
		}
	}
}
