/*
 * A WPF screen that edits one daily production plan through
 * PlanoDiarioDeProducaoDeRacoesViewModel, exposed as ViewModel and set as DataContext. The view
 * model is built after InitializeComponent with this control as its callback interface. Buttons
 * forward to view-model commands. The interface methods show the log and order-item dialogs,
 * present a PDF and reselect plan rows. Selection moves both ways: the grid pushes its selected
 * rows to the view model, and the view model restores a selection by index through
 * SelecionaItensDoPlano.
 */
namespace ValdaRio.UserControls {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using DataTransfer.DTO;
    using GRBase;
    using GRBase.Views;
    using ValdaRio.Interfaces;
    using ValdaRio.ViewModels;
    using ValdaRio.Views;
    using PdfUtility;

    public partial class PlanoDiarioDeProducaoDeRacoesUserControl : UserControl, IPlanoDiarioDeProducaoDeRacoesUserControl {
        public PlanoDiarioDeProducaoDeRacoesViewModel ViewModel { get; }
        private readonly ViewServices viewServices = new ViewServices();

        public PlanoDiarioDeProducaoDeRacoesUserControl() {
            InitializeComponent();
            this.ViewModel = new PlanoDiarioDeProducaoDeRacoesViewModel(this);
            this.DataContext = this.ViewModel;
        }

        #region Métodos da interface
        /// <summary>
        /// Returns true only when the log dialog ends with DialogResult true; a null result counts
        /// as false.
        /// </summary>
        public bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo) {
            Window view = new TransacoesPorOrigemView(transacoes, titulo);
            var helper = new WindowInteropHelper(view);
            return view.ShowDialog() ?? false;
        }

        /// <summary>
        /// Viewer errors are shown to the user, not rethrown. The method returns null on every
        /// path.
        /// </summary>
        public object ApresentaPdf(string fileName) {
            try {
                PdfViewer.View(fileName);
            }
            catch (Exception ex) {
                this.viewServices.ShowError(ex);
            }
            return null;
        }

        public List<ItensDePedidosDeRacaoAProgramarDTO.Item> SelecionaItensDePedidos(
            List<ItensDePedidosDeRacaoAProgramarDTO.Item> itens) {
            // Returns null when the dialog is not confirmed; otherwise the list chosen in the
            // dialog's own view model.
            Window view = new SelecaoDeItensDePedidosDeRacoesView(itens);
            var helper = new WindowInteropHelper(view);
            view.ShowDialog();
            if (!(view.DialogResult ?? false)) return null;
            var viewModel = ((SelecaoDeItensDePedidosDeRacoesView) view).ViewModel;
            return viewModel.ItensSelecionados;
        }


        public void SelecionaItensDoPlano(IEnumerable<int> indices) {
            // Clearing first makes the final selection exactly the given indices. Each Add raises
            // SelectionChanged, which pushes the growing list back to ItensDePlanoSelecionados.
            // For example, indices {0, 2} select the first and third rows of ItensDoPlano.
            this.gridItensDoPlano.UnselectAll();
            foreach (int indice in indices) {
                this.gridItensDoPlano.SelectedItems.Add(this.ViewModel.ItensDoPlano[indice]);
            }
        }
        #endregion

        private void view_Loaded(object sender, RoutedEventArgs e) {
        }

        private void btAtualizarPlano_OnClick(object sender, RoutedEventArgs e) {
            this.ViewModel.AtualizaPlano();
        }

        private void btConsultarLog_OnClick(object sender, RoutedEventArgs e) {
            this.ViewModel.ConsultaLogDoPlano();
        }

        private void btDesfazerAlteracao_OnClick(object sender, RoutedEventArgs e) {
            this.ViewModel.DesfazAlteracoesDoPlano();
        }

        private void btSalvar_OnClick(object sender, RoutedEventArgs e) {
            this.ViewModel.SalvaPlano();
        }

        private void btIncluirItens_OnClick(object sender, RoutedEventArgs e) {
            this.ViewModel.IncluiItensNoPlano();
        }

        private void btExcluirItens_OnClick(object sender, RoutedEventArgs e) {
            this.ViewModel.ExcluiItensDoPlano();
        }

        private void btDecrementarSequencia_OnClick(object sender, RoutedEventArgs e) {
            this.ViewModel.DecrementaSequencia();
        }

        private void btIncrementarSequencia_OnClick(object sender, RoutedEventArgs e) {
            this.ViewModel.IncrementaSequencia();
        }

        private void btExportarParaPdf_OnClick(object sender, RoutedEventArgs e) {
            // The view model writes the PDF and returns its file name, and ApresentaPdf then opens
            // it, showing any viewer error.
            var fileName = this.ViewModel.ExportaPdf();
            this.ApresentaPdf(fileName);
        }

        private void gridItensDoPlano_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            // The whole selection is rebuilt as a new list on each change, in SelectedItems order;
            // the list is empty when nothing is selected.
            this.ViewModel.ItensDePlanoSelecionados =
                this.gridItensDoPlano.SelectedItems.Cast<PlanoDiarioDeProducaoDeRacoesViewModel.ItemDePlanoVM>().ToList();
        }
    }
}
