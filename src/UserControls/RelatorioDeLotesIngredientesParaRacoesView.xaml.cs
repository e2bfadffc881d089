/*
 * Shows the report of ingredient lots for feed production in a data grid and hands user actions to
 * RelatorioDeLotesIngredientesParaRacoesViewModel, which holds the filter, sort and selection
 * state. The view model is built with this control as IRelatorioDeLotesIngredientesParaRacoesView
 * and loads its data before the XAML is initialized; the grid is then bound to its Itens
 * collection. Detail requests go through viewModel.ConsultaMovimentacao, and the public
 * ConsultaMovimentacao opens the lot consumption dialog. The grid can be exported to Excel or PDF
 * together with the filter descriptions.
 */
namespace ValdaRio.UserControls
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using ExcelUtility;
    using Facilities.classes;
    using GRBase;
    using Interfaces;
    using PdfUtility;
    using ViewModels;
    using Infra;
    using Presentation.Infra.Context;
    using Views;

    public partial class RelatorioDeLotesIngredientesParaRacoesView : UserControl, IRelatorioDeLotesIngredientesParaRacoesView
    {
        private readonly RelatorioDeLotesIngredientesParaRacoesViewModel viewModel;
        private readonly ViewServices viewServices = new ViewServices();

        public RelatorioDeLotesIngredientesParaRacoesView()
        {
            viewModel = new RelatorioDeLotesIngredientesParaRacoesViewModel(this);
            // Atualiza runs before InitializeComponent, so the data is loaded before any named
            // XAML element exists; the bindings below are set afterwards.
            viewModel.Atualiza();
            InitializeComponent();
            DataContext = viewModel;
            textBoxLocalizar.ViewModel = viewModel;
            gridItens.ItemsSource = viewModel.Itens;
            // Column preferences are looked up by the control's type name, the same key passed to
            // SelecaoDeColunasView in btSelecionarColunas_OnClick.
            PreferenciasDeColunasCache.AplicaPreferencias(GetType().Name, gridItens);
        }

        public bool ConsultaMovimentacao(int idLote)
        {
            // The dialog labels come from the first selected row; with a null or empty selection
            // both are empty strings, while idLote is chosen by the caller.
            string produto = viewModel.ItensSelecionados?.FirstOrDefault()?.NomeDoProduto ?? string.Empty;
            string lote = viewModel.ItensSelecionados?.FirstOrDefault()?.NumeroDoLote ?? string.Empty;
            var view = new ConsumoDeLoteDeIngredientesView(idLote, produto, lote);
            // A dialog closed with no result gives null, which GetValueOrDefault turns into false.
            return view.ShowDialog().GetValueOrDefault();
        }

        private void btAtualizar_OnClick(object sender, RoutedEventArgs e)
        {
            viewModel.Atualiza();
        }

        private void dpDataInicial_OnSelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            var dp = sender as DatePicker;
            var tb = tbDataInicial;
            if (!dp.SelectedDate.HasValue) return;
            // The text box, not the picker, holds the filter value; writing its text and calling
            // UpdateSource sends the date to the bound property without waiting for the binding's
            // own update trigger.
            tb.Text = dp.SelectedDate.Value.ToString("dd/MM/yyyy");
            tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // Clearing the picker lets the same date be picked again; it raises this event once
            // more with no date, and the HasValue check returns.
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

        private void btOk_OnClick(object sender, RoutedEventArgs e)
        {
            viewModel.AplicaFiltro();
        }

        private void btCancelar_OnClick(object sender, RoutedEventArgs e)
        {
            viewModel.CancelaFiltro();
        }

        private void gridItens_OnSorting(object sender, DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the DataGrid's built-in sort; Ordena sorts Itens by
            // the column's SortMemberPath, and the header arrow takes the direction the collection
            // reports.
            e.Handled = true;

            viewModel.Ordena(e.Column.SortMemberPath);
            e.Column.SortDirection = viewModel.Itens.SortDirection;
        }

        private void miExportarParaExcel_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                viewServices.ShowWaitCursor();
                WpfXlsViewer.View(gridItens, Context.NomeDoAplicativo, "282 - Relatório de lotes de ingredientes para rações", viewModel.DescricoesDosFiltros);
                // The cursor is reset here on success, and in the catch when the export throws.
                viewServices.ShowDefaultCursor();
            }
            catch (System.Exception ex)
            {
                viewServices.ShowDefaultCursor();
                viewServices.ShowError(ex);
            }
        }

        private void miExportarParaPdf_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var tela = new GRBase.generico.FConfiguraImpressao();
                // Cancelling the print setup returns before the wait cursor is shown; the finally
                // block still resets the cursor.
                if (tela.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                viewServices.ShowWaitCursor();
                var index = tela.cbPapel.SelectedIndex;
                // Only the exact text "Paisagem" gives landscape; any other orientation text
                // passes false.
                var landscape = tela.cbOrientacao.Text == "Paisagem";
                var filename = PdfUtility.WpfPdfBuilder.Build(index, gridItens, "282 - Relatório de lotes de ingredientes para rações", viewModel.DescricoesDosFiltros, Context.NomeDoAplicativo, landscape);
                PdfUtility.PdfViewer.View(FileWriter.Write(filename));
            }
            catch (System.Exception ex)
            {
                viewServices.ShowError(ex);
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        private void btSelecionarColunas_OnClick(object sender, RoutedEventArgs e)
        {
            var view = new GRBase.Views.SelecaoDeColunasView(gridItens, GetType().Name);
            if (view.ShowDialog().GetValueOrDefault())
                gridItens.UpdateLayout();
        }

        private void tbDataFinal_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            // SelectAll is queued on the dispatcher so it runs after focus handling finishes;
            // called directly, the mouse click that gave focus could replace the selection with a
            // caret.
            textBox.Dispatcher.BeginInvoke(new System.Action(() => { textBox.SelectAll(); }));
        }

        private void tbDataInicial_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            textBox.Dispatcher.BeginInvoke(new System.Action(() => { textBox.SelectAll(); }));
        }

        private void gridItens_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The view model gets a new list of the selected rows on each change;
            // ConsultaMovimentacao reads its first item for the dialog labels.
            viewModel.ItensSelecionados = gridItens.SelectedItems.Cast<RelatorioDeLotesIngredientesParaRacoesViewModel.ItemVM>().ToList();
        }

        private void btExportar_OnClick(object sender, RoutedEventArgs e)
        {
            popupExportar.IsOpen = true;
        }

        private void gridItens_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            viewModel.ConsultaMovimentacao();
        }

        private void btDetalhar_OnClick(object sender, RoutedEventArgs e)
        {
            viewModel.ConsultaMovimentacao();
        }
    }
}
