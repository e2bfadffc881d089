/*
 * A report view over a period that keeps no report logic of its own: each override forwards to the
 * view-model member of the same name, so sorting, filtering, searching, refreshing and period
 * changes all happen in the view model.
 */
using System.Collections.Generic;
using ValdaRio.ViewModels;

namespace ValdaRio.Views
{
    /// <summary>
    /// Os ingredientes usados por batelada e pedido.
    /// </summary>
    public partial class ConsumoDeIngredientesDeRacoesView : RelatorioDoPeriodoView
    {
        private readonly ConsumoDeIngredientesDeRacoesViewModel viewModel;

        public ConsumoDeIngredientesDeRacoesView()
        {
            InitializeComponent();
            // The view model is created after InitializeComponent and receives this view, so the
            // designer's controls already exist when it gets the reference.
            viewModel = new ConsumoDeIngredientesDeRacoesViewModel(this);
        }

        protected override object ViewModel => viewModel;
        protected override object Itens => viewModel.Itens;
        /// <summary>
        /// Null: this report supplies no descriptions for its filters.
        /// </summary>
        protected override Dictionary<string, string> DescricoesDosFiltros => null;
        /// <summary>
        /// Write-only: the search text is pushed into the view model and never read back here.
        /// </summary>
        protected override string TextoBusca { set => viewModel.TextoBusca = value; }
        protected override void AtualizaView() => viewModel.AtualizaView();
        protected override void AlteraPeriodo() => viewModel.AlteraPeriodo();
        protected override void Ordena(string nomeDaPropriedade) => viewModel.Ordena(nomeDaPropriedade);
        protected override void Filtra(string nomeDaPropriedade) => viewModel.Filtra(nomeDaPropriedade);
        protected override bool FiltroAtivado(string nomeDaPropriedade) => viewModel.FiltroAtivado(nomeDaPropriedade);
    }
}
