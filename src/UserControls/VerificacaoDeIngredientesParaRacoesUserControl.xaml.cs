/*
 * Hosts VerificacaoDeIngredientesParaRacoesViewModel as its DataContext and turns button clicks
 * into calls on it. The view model is created after InitializeComponent and exposed read-only, so
 * a hosting control can set its Workflow and Demanda and subscribe to VerificacaoSalva, as
 * WorkflowDeProducaoDeRacoesUserControl does.
 */
namespace ValdaRio.UserControls
{
    using System.Windows;
    using GRBase;
    using PdfUtility;
    using ViewModels;
    using System.Windows.Controls;

    public partial class VerificacaoDeIngredientesParaRacoesUserControl : UserControl
    {
        public VerificacaoDeIngredientesParaRacoesViewModel ViewModel { get; }
        private readonly ViewServices viewServices = new ViewServices();
        public VerificacaoDeIngredientesParaRacoesUserControl()
        {
            InitializeComponent();

            ViewModel = new VerificacaoDeIngredientesParaRacoesViewModel();
            DataContext = ViewModel;
        }

        /// <summary>
        /// Failures of the viewer are shown through ViewServices instead of being thrown; the
        /// return value is null in every case.
        /// </summary>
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

        private void btAtualizarDemanda_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.AtualizaDemandas();
        }

        private void btSalvar_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.SalvaVerificacao();
        }

        private void btCancelar_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.CancelaVerificacao();
        }

        private void btExportarParaPdf_OnClick(object sender, RoutedEventArgs e)
        {
            var filename = ViewModel.ExportaParaPdf();
            // A null file name from the view model ends the handler without opening the viewer.
            if (filename is null) return;
            ApresentaPdf(filename);
        }

        private void btCancelarFiltros_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.CancelaFiltro();
        }

        private void btAplicarFiltros_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.AplicaFiltro();
        }
    }
}
