/*
 * Lists the rations produced per farm and day, passing each step the period-report base form asks
 * for to a view model. The constructor builds the view model with this view, after
 * InitializeComponent. Each override then only forwards to it: the items, the filter descriptions,
 * the search text, refresh, period change, sorting and filtering by property name.
 */
using System.Collections.Generic;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;

namespace ValdaRio.Views
{
    /// <summary>
    /// As rações produzidas para cada granja, por dia de produção.
    /// </summary>
    public partial class ProducaoDeRacoesView : RelatorioDoPeriodoView, IProducaoDeRacoesView
    {
        private readonly RelatorioDeProducaoDeRacoesViewModel viewModel;

        public ProducaoDeRacoesView()
        {
            InitializeComponent();
            viewModel = new RelatorioDeProducaoDeRacoesViewModel(this);
        }

        protected override object ViewModel => viewModel;
        protected override object Itens => viewModel.Itens;
        protected override Dictionary<string, string> DescricoesDosFiltros => viewModel.DescricoesDosFiltros;
        protected override string TextoBusca { set => viewModel.TextoBusca = value; }
        protected override void AtualizaView() => viewModel.AtualizaView();
        protected override void AlteraPeriodo() => viewModel.AlteraPeriodo();
        protected override void Ordena(string nomeDaPropriedade) => viewModel.Ordena(nomeDaPropriedade);
        protected override void Filtra(string nomeDaPropriedade) => viewModel.Filtra(nomeDaPropriedade);
        protected override bool FiltroAtivado(string nomeDaPropriedade) => viewModel.FiltroAtivado(nomeDaPropriedade);
    }
}
