/*
 * Code-behind for a dialog that edits a FiltroCustosPorFormulaDTO through its view model. It
 * copies dates picked in calendars into the bound text boxes. Space, clicks and the two toggle-all
 * checkboxes change which products and granjas are marked. OK, or Enter anywhere in the window,
 * calls AplicaAlteracoes and closes the dialog only when that returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataTransfer.DTO;
using ValdaRio.ViewModels;

namespace ValdaRio.Views
{
  public partial class FiltroCustosPorFormulaView : Window
  {
    private readonly FiltroCustosPorFormulaViewModel viewModel;

    public FiltroCustosPorFormulaView(FiltroCustosPorFormulaDTO filtro)
    {
      InitializeComponent();

      viewModel = new FiltroCustosPorFormulaViewModel(new GRBase.ViewServices(), filtro);

      this.DataContext = viewModel;

      MaxHeight = SystemParameters.WorkArea.Height * 0.95;

      MaterialDesignThemes.Wpf.ElevationAssist.SetElevation(this, MaterialDesignThemes.Wpf.Elevation.Dp0);
    }

    private void view_OnLoaded(object sender, RoutedEventArgs e)
    {
      dpDataInicial.Focus();      
    }

    private void window_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.Key != Key.Enter) return;

      // Focus moves to OK before the handler runs, so a bound text box being edited loses focus
      // and can commit its value first.
      btOk.Focus();
      btOk_Click(sender, e);
    }



    private void btOk_Click(object sender, RoutedEventArgs e)
    {
      var ok = viewModel.AplicaAlteracoes();
      if (ok) DialogResult = true;
    }

    /// <summary>
    /// The picker only chooses a date. The date is written to the text box as day/month/four-digit
    /// year, and the binding then carries it to the view model.
    /// </summary>
    private void dpDataInicial_OnSelectedDateChanged(object sender, SelectionChangedEventArgs e)
    {
      var dp = sender as DatePicker;
      var tb = tbDataInicial;
      if (!dp.SelectedDate.HasValue) return;
      tb.Text = dp.SelectedDate.Value.ToString("dd/MM/yyyy");
      // Setting Text from code does not push the value to the source under a lost-focus trigger,
      // so the binding is updated explicitly.
      tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();
      // Clearing the picker empties its selection. That raises this event again with no value,
      // which the HasValue check returns from, and it lets the same date be picked again later.
      dp.Text = "";
    }

    private void dpDataFinal_OnSelectedDateChanged(object sender, SelectionChangedEventArgs e)
    {
      var dp = sender as DatePicker;
      var tb = tbDataFinal;
      if (!dp.SelectedDate.HasValue) return;
      tb.Text = dp.SelectedDate.Value.ToString("dd/MM/yyyy");
      tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();
      dp.Text = "";
    }

    private void gridProdutos_OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key != Key.Space) return;

      // The row is passed by position; the view model decides how to handle it.
      viewModel.ComutaMarcacaoDeProduto(gridProdutos.SelectedIndex);
    }

    private void produto_OnMouseDown(object sender, MouseButtonEventArgs e)
    {
      // A click on a row's text toggles the product bound to that row, found through the
      // TextBlock's DataContext.
      var produto = (sender as TextBlock).DataContext as FiltroCustosPorFormulaViewModel.ProdutoVM;
      viewModel.ComutaMarcacaoDeProduto(produto);
    }

    private void ckComutarMarcacoesDeProdutos_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.ComutaMarcacoesDeProdutos();
      // The checkbox is reset to indeterminate after each click, so it acts as a toggle-all button
      // and never shows a lasting state.
      ckComutarMarcacoesDeProdutos.IsChecked = null;
    }

    private void gridGranjas_OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key != Key.Space) return;

      viewModel.ComutaMarcacaoDeGranja(gridGranjas.SelectedIndex);
    }

    private void granja_OnMouseDown(object sender, MouseButtonEventArgs e)
    {
      var granja = (sender as TextBlock).DataContext as FiltroCustosPorFormulaViewModel.GranjaVM;
      viewModel.ComutaMarcacaoDeGranja(granja);
    }

    private void ckComutarMarcacoesDeGranjas_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.ComutaMarcacoesDeGranjas();
      // Same reset as for products, so the granja checkbox stays a plain toggle-all button.
      ckComutarMarcacoesDeGranjas.IsChecked = null;
    }
  }
}
