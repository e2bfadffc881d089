/*
 * A WPF master-detail screen for daily production plans. A tree of plans is bound to the view
 * model's Nodes, a summaries grid to Sumarios, and a plan-items grid carries the same editing
 * commands as the single-plan screen. Picking a tree node sets NodeSelecionado, and the view model
 * drives the rest. It calls back through IPlanosDiariosDeProducaoDeRacoesUserControl to show the
 * log, order-item and date dialogs, present a PDF and reselect rows. WPF dialogs are owned by the
 * host window handle. Summary column preferences are applied at construction.
 */
namespace ValdaRio.UserControls {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using DataTransfer.DTO;
    using Facilities.classes;
    using GRBase;
    using GRBase.generico;
    using GRBase.generico.Views;
    using GRBase.Views;
    using ValdaRio.Interfaces;
    using ValdaRio.ViewModels;
    using ValdaRio.Views;
    using PdfUtility;
    using Presentation.Infra.Tree;

    public partial class PlanosDiariosDeProducaoDeRacoesUserControl : UserControl, IPlanosDiariosDeProducaoDeRacoesUserControl {
        /// <summary>
        /// Native handle of the hosting window, set as the owner of the WPF dialogs opened below.
        /// </summary>
        private readonly IntPtr parentOwner;
        private readonly PlanosDiariosDeProducaoDeRacoesViewModel viewModel;
        private readonly ViewServices viewServices = new ViewServices();

        /// <summary>
        /// The tree and summary sources are bound when the control loads (view_Loaded).
        /// </summary>
        public PlanosDiariosDeProducaoDeRacoesUserControl(IntPtr parentOwner) {
            this.parentOwner = parentOwner;
            this.viewModel = new PlanosDiariosDeProducaoDeRacoesViewModel(this);
            this.InitializeComponent();
            this.DataContext = this.viewModel;
            // Only gridSumarios gets stored column preferences, keyed by the runtime type name.
            PreferenciasDeColunasCache.AplicaPreferencias(this.GetType().Name, this.gridSumarios);
        }

        #region Métodos da interface
        /// <summary>
        /// Returns true only when the dialog ends with DialogResult true; null counts as false.
        /// </summary>
        public bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo) {
            Window view = new TransacoesPorOrigemView(transacoes, titulo);
            var helper = new WindowInteropHelper(view) { Owner = this.parentOwner };
            return view.ShowDialog() ?? false;
        }

        /// <summary>
        /// Viewer errors are shown instead of thrown, and the result is always null.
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

        /// <summary>
        /// Returns null unless the dialog is confirmed; otherwise the items selected in the
        /// dialog's view model.
        /// </summary>
        public List<ItensDePedidosDeRacaoAProgramarDTO.Item> SelecionaItensDePedidos(
            List<ItensDePedidosDeRacaoAProgramarDTO.Item> itens) {
            Window view = new SelecaoDeItensDePedidosDeRacoesView(itens);
            var helper = new WindowInteropHelper(view) { Owner = this.parentOwner };
            view.ShowDialog();
            if (!(view.DialogResult ?? false)) return null;
            var viewModel = ((SelecaoDeItensDePedidosDeRacoesView) view).ViewModel;
            return viewModel.ItensSelecionados;
        }

        /// <summary>
        /// EdicaoDeDataView reports a Windows Forms DialogResult and is disposed by the using
        /// block. The edited Data comes back only on OK; any other result gives null. dataSugerida
        /// is passed to the dialog.
        /// </summary>
        public DateTime? EditaData(string titulo, DateTime dataSugerida) {
            using (var fEditaData = new EdicaoDeDataView(titulo, dataSugerida)) {
                fEditaData.ShowDialog();
                return fEditaData.DialogResult == System.Windows.Forms.DialogResult.OK ? fEditaData.Data : (DateTime?) null;
            }
        }

        /// <summary>
        /// Clears first so that only the listed indices of ItensDoPlano end up selected. Each Add
        /// raises SelectionChanged, which updates ItensDePlanoSelecionados.
        /// </summary>
        public void SelecionaItensDoPlano(IEnumerable<int> indices) {
            this.gridItensDoPlano.UnselectAll();
            foreach (int indice in indices) {
                this.gridItensDoPlano.SelectedItems.Add(this.viewModel.ItensDoPlano[indice]);
            }
        }
        #endregion

        /// <summary>
        /// Loaded can fire again when the control is reattached to the visual tree; this only
        /// reassigns the same view-model collections.
        /// </summary>
        private void view_Loaded(object sender, RoutedEventArgs e) {
            this.treeView.ItemsSource = this.viewModel.Nodes;
            this.gridSumarios.ItemsSource = this.viewModel.Sumarios;
        }

        /// <summary>
        /// PreviewKeyDown tunnels, so Insert and F5 are seen before focused child controls get the
        /// key. Handled is not set, so the children still receive it.
        /// </summary>
        private void view_OnPreviewKeyDown(object sender, KeyEventArgs e) {
            switch (e.Key) {
                case Key.Insert:
                    this.viewModel.IncluiPlano();
                    break;
                case Key.F5:
                    this.viewModel.AtualizaArvore();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// OverrideCursor applies to the whole application, so MouseLeave must clear it or it
        /// stays resize-shaped everywhere.
        /// </summary>
        private void gridSplitter_MouseEnter(object sender, MouseEventArgs e) {
            Mouse.OverrideCursor = Cursors.SizeWE;
        }

        private void gridSplitter_MouseLeave(object sender, MouseEventArgs e) {
            // Null removes the application-wide override, so each element's own cursor applies
            // again.
            Mouse.OverrideCursor = null;
        }

        private void btIncluirPlano_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.IncluiPlano();
        }

        private void btExcluirPlano_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.ExcluiPlano();
        }

        private void gridSumarios_OnSorting(object sender, DataGridSortingEventArgs e) {
            // The DataGrid's own sort is suppressed, and Sumarios is ordered by the view model.
            // The header arrow then mirrors Sumarios.SortDirection.
            e.Handled = true;
            this.viewModel.Ordena(e.Column.SortMemberPath);
            e.Column.SortDirection = this.viewModel.Sumarios.SortDirection;
        }

        private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            // The cast with as gives null when nothing is selected or the item is not a TreeItem,
            // so the view model must accept a null node.
            this.viewModel.NodeSelecionado = this.treeView.SelectedItem as TreeItem;
        }

        private void btAtualizarArvore_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.AtualizaArvore();
        }

        private void btAtualizarPlano_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.AtualizaPlano();
        }

        private void btConsultarLog_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.ConsultaLogDoPlano();
        }

        private void btDesfazerAlteracao_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.DesfazAlteracoesDoPlano();
        }

        private void btSalvar_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.SalvaPlano();
        }

        private void btIncluirItens_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.IncluiItensNoPlano();
        }

        private void btExcluirItens_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.ExcluiItensDoPlano();
        }

        private void btDecrementarSequencia_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.DecrementaSequencia();
        }

        private void btIncrementarSequencia_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.IncrementaSequencia();
        }

        private void gridItensDoPlano_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Sends the full current selection as a new list on each change; it is empty after
            // UnselectAll.
            this.viewModel.ItensDePlanoSelecionados =
                this.gridItensDoPlano.SelectedItems.Cast<PlanosDiariosDeProducaoDeRacoesViewModel.ItemDePlanoVM>().ToList();
        }

    }
}
