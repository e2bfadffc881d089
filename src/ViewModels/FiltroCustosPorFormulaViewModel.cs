/*
 * Copies the caller's filter DTO into editable state: its dates go into private fields, and its
 * ids become tick flags on rows for the active feed items and active farms, each list sorted by
 * name. The UI flips rows one at a time, by index or by row object, or flips a whole list at once.
 * The dates go in and out as dd/MM/yyyy text. Nothing is written back until AplicaAlteracoes
 * passes validation, so a cancelled dialog leaves the DTO exactly as it came in.
 */
using System;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using Facilities.Caches;
using GRBase.Interfaces;
using GRBase.viewModel;
using Presentation.Infra.Collections;
using MyDate = Infra.TypeExtension.MyDate;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// View model of the costs-per-formula filter: the period and the feeds and farms ticked. It
    /// writes the caller's filter only when the edit is valid.
    /// </summary>
    public class FiltroCustosPorFormulaViewModel : VmBase
    {
        private readonly IViewServices viewServices;
        /// <summary>
        /// The caller's DTO, kept so that AplicaAlteracoes can write into the same object the
        /// caller holds.
        /// </summary>
        private readonly FiltroCustosPorFormulaDTO filtro;
        private DateTime dataInicial;
        private DateTime dataFinal;

        public ExtendedObservableCollection<ProdutoVM> Produtos { get; } = new ExtendedObservableCollection<ProdutoVM>();
        public ExtendedObservableCollection<GranjaVM> Granjas { get; } = new ExtendedObservableCollection<GranjaVM>();

        public FiltroCustosPorFormulaViewModel(IViewServices viewServices, FiltroCustosPorFormulaDTO filtro)
        {
            this.viewServices = viewServices;
            this.filtro = filtro;
            dataInicial = filtro.DataInicial;
            dataFinal = filtro.DataFinal;
            // Rows come only from the caches. An id in the filter that matches no active feed or
            // farm therefore gets no row, and it is dropped when AplicaAlteracoes rebuilds the id
            // lists from the ticked rows.
            Produtos.Replace(Cache.ItemDeEstoqueCache.ItensAtivos.Where(i => i.IsRacao).OrderBy(i => i.Nome)
                .Select(i => new ProdutoVM(i.Id, i.Nome, filtro.IdsDosProdutos.Contains(i.Id))));
            Granjas.Replace(CacheLocal.Granjas.Where(g => g.SituacaoAsBoolean).OrderBy(g => g.Nome)
                .Select(g => new GranjaVM(g.Id, g.Nome, filtro.IdsDasGranjas.Contains(g.Id))));
        }

        public string DataInicial
        {
            // DateTime.MinValue shows as an empty box, and AplicaAlteracoes treats it as a date
            // that was never entered.
            get => dataInicial == DateTime.MinValue ? string.Empty : dataInicial.ToString("dd/MM/yyyy");
            set
            {
                // There is no equality check, so every assignment notifies, even when the text is
                // unchanged.
                dataInicial = MyDate.FormatAndParse(value);
                notify(nameof(DataInicial));
            }
        }

        public string DataFinal
        {
            get => dataFinal == DateTime.MinValue ? string.Empty : dataFinal.ToString("dd/MM/yyyy");
            set
            {
                dataFinal = MyDate.FormatAndParse(value);
                notify(nameof(DataFinal));
            }
        }

        /// <summary>
        /// Validates the edit and writes it into the caller's filter; false keeps the dialog open.
        /// </summary>
        public bool AplicaAlteracoes()
        {
            try
            {
                var erros = new StringBuilder();
                // Every failure is collected before any is reported, so the user sees all problems
                // at once. The order check runs only when both dates are present, so it never
                // compares against MinValue.
                if (dataInicial == DateTime.MinValue)
                    erros.AppendLine("Data inicial não informada!");
                if (dataFinal == DateTime.MinValue)
                    erros.AppendLine("Data final não informada!");
                if (erros.Length == 0 && dataFinal < dataInicial)
                    erros.AppendLine("Data final menor que data inicial!");
                if (!Produtos.Any(p => p.IsMarcado))
                    erros.AppendLine("Nenhum produto marcado!");
                if (!Granjas.Any(g => g.IsMarcado))
                    erros.AppendLine("Nenhuma granja marcada!");
                // Throwing sends the collected messages to the catch below, which shows them and
                // returns false without touching the filter.
                if (erros.Length > 0)
                    throw new Exception(erros.ToString());

                // These lines run only once every check has passed, so the DTO is never left
                // partly updated.
                filtro.DataInicial = dataInicial;
                filtro.DataFinal = dataFinal;
                filtro.IdsDosProdutos = Produtos.Where(p => p.IsMarcado).Select(p => p.Id).ToList();
                filtro.IdsDasGranjas = Granjas.Where(g => g.IsMarcado).Select(g => g.Id).ToList();
                return true;
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
                return false;
            }
        }

        public void ComutaMarcacaoDeProduto(int indice)
        {
            // An index outside the list, such as -1 when no row is selected, is ignored.
            if (indice >= 0 && indice < Produtos.Count)
                ComutaMarcacaoDeProduto(Produtos[indice]);
        }

        public void ComutaMarcacaoDeProduto(ProdutoVM produto) => produto?.Comuta();

        /// <summary>
        /// Ticks every feed, or none when all are ticked.
        /// </summary>
        public void ComutaMarcacoesDeProdutos()
        {
            // With three feeds of which two are ticked, marca is true and only the unticked one
            // flips. With all three ticked, marca is false and all three flip off.
            var marca = !Produtos.All(p => p.IsMarcado);
            foreach (var p in Produtos.Where(p => p.IsMarcado != marca))
                p.Comuta();
        }

        public void ComutaMarcacaoDeGranja(int indice)
        {
            if (indice >= 0 && indice < Granjas.Count)
                ComutaMarcacaoDeGranja(Granjas[indice]);
        }

        public void ComutaMarcacaoDeGranja(GranjaVM granja) => granja?.Comuta();

        public void ComutaMarcacoesDeGranjas()
        {
            var marca = !Granjas.All(g => g.IsMarcado);
            foreach (var g in Granjas.Where(g => g.IsMarcado != marca))
                g.Comuta();
        }

        /// <summary>
        /// A feed or farm of the filter; its description shows whether it is ticked.
        /// </summary>
        public class MarcavelVM : VmBase
        {
            private readonly string nome;

            public MarcavelVM(int id, string nome, bool isMarcado)
            {
                Id = id;
                this.nome = nome;
                IsMarcado = isMarcado;
            }

            public int Id { get; }
            public bool IsMarcado { get; private set; }
            /// <summary>
            /// The tick glyph is part of the text, so a plain list can show the state without a
            /// checkbox column.
            /// </summary>
            public string Descricao => (IsMarcado ? "☑ " : "☐ ") + nome;

            public void Comuta()
            {
                IsMarcado = !IsMarcado;
                // Descricao is derived from IsMarcado, so both are notified together.
                notify(nameof(IsMarcado), nameof(Descricao));
            }
        }

        /// <summary>
        /// Adds nothing to MarcavelVM. It gives the feed list its own row type, as GranjaVM does
        /// for farms.
        /// </summary>
        public class ProdutoVM : MarcavelVM
        {
            public ProdutoVM(int id, string nome, bool isMarcado) : base(id, nome, isMarcado)
            {
            }
        }

        public class GranjaVM : MarcavelVM
        {
            public GranjaVM(int id, string nome, bool isMarcado) : base(id, nome, isMarcado)
            {
            }
        }
    }
}
