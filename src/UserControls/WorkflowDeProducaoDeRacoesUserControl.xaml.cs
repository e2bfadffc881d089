/*
 * Hosts the feed-production workflow: a tree of nodes, the stages of the selected workflow, and
 * embedded child controls for the daily plan, ingredient verification, weighing, weighing
 * conference and mixing. WorkflowDeProducaoDeRacoesViewModel receives this control as
 * IWorkflowDeProducaoDeRacoesUserControl and calls its public methods back to open dialogs or to
 * prepare a child control. Each Edita method for a child copies the current Workflow into the
 * child's view model and subscribes a parent view model handler to the child's saved event, so a
 * save in the child reaches the parent. Dialogs are owned by the native window handle given to the
 * constructor.
 */
namespace ValdaRio.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using DataTransfer.DTO;
    using GRBase;
    using GRBase.generico.Views;
    using GRBase.Views;
    using Infra;
    using Interfaces;
    using PdfUtility;
    using Presentation.Infra.Tree;
    using ViewModels;

    public partial class WorkflowDeProducaoDeRacoesUserControl : UserControl, IWorkflowDeProducaoDeRacoesUserControl
    {
        /// <summary>
        /// Native handle of the hosting window, used as the owner of the WPF dialogs opened here.
        /// </summary>
        private readonly IntPtr parentOwner;
        private readonly WorkflowDeProducaoDeRacoesViewModel viewModel;
        private readonly ViewServices viewServices = new ViewServices();

        public WorkflowDeProducaoDeRacoesUserControl(System.IntPtr parentOwner)
        {
            this.parentOwner = parentOwner;
            viewModel = new WorkflowDeProducaoDeRacoesViewModel(this);
            InitializeComponent();
            DataContext = viewModel;
        }

        public bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo)
        {
            var window = new TransacoesPorOrigemView(transacoes, titulo);
            // Setting Owner through WindowInteropHelper ties the WPF dialog to the native parent
            // handle; the helper object is not kept.
            new WindowInteropHelper(window) { Owner = parentOwner };
            return window.ShowDialog().GetValueOrDefault();
        }

        public object ApresentaPdf(string fileName)
        {
            try
            {
                PdfViewer.View(fileName);
            }
            catch (System.Exception ex)
            {
                viewServices.ShowError(ex);
            }
            return null;
        }

        public DateTime? EditaData(string titulo, System.DateTime dataSugerida)
        {
            var tela = new EdicaoDeDataView(titulo, dataSugerida);
            tela.ShowDialog();
            // Only an OK result yields the edited date, any other result gives null; Data is read
            // before Dispose, which is needed because a form shown with ShowDialog is not disposed
            // on close.
            var resultado = tela.DialogResult == System.Windows.Forms.DialogResult.OK ? (DateTime?)tela.Data : null;
            tela.Dispose();
            return resultado;
        }

        public bool EditaTolerancias(ToleranciasPesagemIngredientesParaRacoesDTO tolerancias)
        {
            var view = new Views.ToleranciasPesagemIngredientesParaRacoesView(tolerancias);
            new WindowInteropHelper(view) { Owner = parentOwner };
            return view.ShowDialog().GetValueOrDefault();
        }

        public void SelecionaItensDoPlano(IEnumerable<int> indices)
        {

        }

        public void EditaPlanoDiarioDeProducao(PlanoDiarioDeProducaoDeRacoesDTO plano)
        {
            // Any exception while wiring the child is shown to the user and is not passed back to
            // the view model.
            try
            {
                planoDiarioDeProducaoDeRacoesUserControl.ViewModel.Workflow = viewModel.Workflow;
                planoDiarioDeProducaoDeRacoesUserControl.ViewModel.Plano = plano;
                // Removing the handler before adding it keeps exactly one subscription however
                // many times the view model calls this method.
                planoDiarioDeProducaoDeRacoesUserControl.ViewModel.PlanoSalvo -= viewModel.PlanoDiarioDeProducaoDeRacoesViewModel_PlanoSalvo;
                planoDiarioDeProducaoDeRacoesUserControl.ViewModel.PlanoSalvo += viewModel.PlanoDiarioDeProducaoDeRacoesViewModel_PlanoSalvo;
            }
            catch (Exception ex) { viewServices.ShowError(ex); }
        }

        public void EditaVerificacaoDeIngredientes(DemandaDeIngredientesParaRacoesDTO demanda)
        {
            try
            {
                verificacaoDeIngredientesParaRacoesUserControl.ViewModel.Workflow = viewModel.Workflow;
                // Same pattern as the plan: Workflow first, then the demand, then a single
                // VerificacaoSalva subscription.
                verificacaoDeIngredientesParaRacoesUserControl.ViewModel.Demanda = demanda;
                verificacaoDeIngredientesParaRacoesUserControl.ViewModel.VerificacaoSalva -= viewModel.VerificacaoDeIngredientesParaRacoesViewModel_VerificacaoSalva;
                verificacaoDeIngredientesParaRacoesUserControl.ViewModel.VerificacaoSalva += viewModel.VerificacaoDeIngredientesParaRacoesViewModel_VerificacaoSalva;
            }
            catch (Exception ex) { viewServices.ShowError(ex); }
        }

        public void EditaPesagemDeMedicamentos()
        {
            try
            {
                dosagemDeMedicamentosUserControl.ViewModel.Workflow = viewModel.Workflow;
                // Medication dosing reports through the same parent handler as the micro- and
                // meso-ingredient weighing control.
                dosagemDeMedicamentosUserControl.ViewModel.PesagemSalva -= viewModel.PesagemDeMicroIngredientesViewModel_PesagemSalva;
                dosagemDeMedicamentosUserControl.ViewModel.PesagemSalva += viewModel.PesagemDeMicroIngredientesViewModel_PesagemSalva;
            }
            catch (Exception ex) { viewServices.ShowError(ex); }
        }

        public void EditaPesagemDeMicroIngredientes()
        {
            try
            {
                pesagemDeMicroEMesoIngredientesUserControl.ViewModel.Workflow = viewModel.Workflow;
                pesagemDeMicroEMesoIngredientesUserControl.ViewModel.PesagemSalva -= viewModel.PesagemDeMicroIngredientesViewModel_PesagemSalva;
                pesagemDeMicroEMesoIngredientesUserControl.ViewModel.PesagemSalva += viewModel.PesagemDeMicroIngredientesViewModel_PesagemSalva;
            }
            catch (Exception ex) { viewServices.ShowError(ex); }
        }

        public void EditaConferenciaDePesagemDeIngredientes()
        {
            try
            {
                conferenciaDePesagemDeIngredientesUserControl.ViewModel.Workflow = viewModel.Workflow;
                conferenciaDePesagemDeIngredientesUserControl.ViewModel.ConferenciaSalva -= viewModel.ConferenciaDePesagemDeIngredientesViewModel_ConferenciaSalva;
                conferenciaDePesagemDeIngredientesUserControl.ViewModel.ConferenciaSalva += viewModel.ConferenciaDePesagemDeIngredientesViewModel_ConferenciaSalva;
            }
            catch (Exception ex) { viewServices.ShowError(ex); }
        }

        public void EditaMisturaEArmazenagem()
        {
            try
            {
                misturaEArmazenagemUserControl.ViewModel.Workflow = viewModel.Workflow;
                misturaEArmazenagemUserControl.ViewModel.MisturaEArmazenagemSalva -= viewModel.MisturaEArmazenagemViewModel_MisturaEArmazenagemSalva;
                misturaEArmazenagemUserControl.ViewModel.MisturaEArmazenagemSalva += viewModel.MisturaEArmazenagemViewModel_MisturaEArmazenagemSalva;
            }
            catch (Exception ex) { viewServices.ShowError(ex); }
        }

        private void view_Loaded(object sender, RoutedEventArgs e)
        {
            // The tree is bound when the control is loaded, and the last day is selected only
            // after the nodes are bound.
            treeView.ItemsSource = viewModel.Nodes;
            viewModel.SelecionaUltimoDia();
        }

        private void view_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Catching F5 in the tunneling preview phase lets it reload the tree before any child
            // element handles the key.
            if (e.Key == Key.F5)
                viewModel.AtualizaArvore();
        }

        private void gridSplitter_MouseEnter(object sender, MouseEventArgs e)
        {
            // OverrideCursor applies to the whole application; MouseLeave must clear it or the
            // resize cursor stays everywhere.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.SizeWE;
        }

        private void gridSplitter_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        private void btIncluirWorkflow_OnClick(object sender, RoutedEventArgs e)
        {
            viewModel.IncluiWorkflow();
        }

        private void btExcluirWorkflow_OnClick(object sender, RoutedEventArgs e)
        {
            viewModel.ExcluiWorkflow();
        }

        private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A selection that is not a TreeItem, or a cleared selection, sets NodeSelecionado to
            // null.
            viewModel.NodeSelecionado = treeView.SelectedItem as TreeItem;
        }

        private void btAtualizarArvore_OnClick(object sender, RoutedEventArgs e)
        {
            viewModel.AtualizaArvore();
        }

        private void etapa_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            // The stage comes from the clicked element's DataContext; any other context passes
            // null to SelecionaEtapa.
            var etapa = ((FrameworkElement)sender).DataContext as WorkflowDeProducaoDeRacoesViewModel.EtapaVM;
            viewModel.SelecionaEtapa(etapa);
        }

        private void btAlterarTolerancias_OnClick(object sender, RoutedEventArgs e)
        {
            viewModel.AlteraTolerancias();
        }
    }
}
