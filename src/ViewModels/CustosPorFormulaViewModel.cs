/*
 * Builds a two-level cost report: the filter is posted to RacoesAPI/CustosPorFormula, and each
 * returned production becomes one level-1 row followed by one level-2 row per sub-item in the
 * bound list. The constructor sets a default filter and loads at once. EditaFiltro and
 * EditaCustosFabris reload only when the view confirms its dialog. Each public action catches
 * exceptions and shows them through the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Facilities.Caches;
using GRBase.viewModel;
using Infra.Type;
using ValdaRio.Interfaces;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// View model of the costs-per-formula report: for each production of a feed (level 1) the
    /// cost of the ingredients it used and the factory costs (level 2).
    /// </summary>
    public class CustosPorFormulaViewModel : VmBase
    {
        private readonly ICustosPorFormulaView view;

        public FiltroCustosPorFormulaDTO Filtro { get; private set; }

        public CustosPorFormulaDTO Relatorio { get; private set; } = new CustosPorFormulaDTO();

        public ExtendedBindingList<ItemVM> Itens { get; } = new ExtendedBindingList<ItemVM>();

        /// <summary>
        /// The four filters, as the report headers print them.
        /// </summary>
        public Dictionary<string, string> DescricoesDosFiltros => new Dictionary<string, string>
        {
            { "Data inicial:", Filtro.DataInicial.ToString("dd/MM/yyyy") },
            { "Data final:", Filtro.DataFinal.ToString("dd/MM/yyyy") },
            { "Produtos:", string.Join(", ", Filtro.IdsDosProdutos.Select(id => Cache.ItemDeEstoqueCache.Consulta(id)?.Nome)) },
            { "Granjas:", string.Join(", ", Filtro.IdsDasGranjas.Select(id => CacheLocal.Granjas.FirstOrDefault(g => g.Id == id)?.Nome)) }
        };

        /// <summary>
        /// The report opens on the last month, with every feed and farm.
        /// </summary>
        public CustosPorFormulaViewModel(ICustosPorFormulaView view)
        {
            this.view = view;
            Filtro = new FiltroCustosPorFormulaDTO
            {
                DataInicial = DateTime.Today.AddMonths(-1),
                DataFinal = DateTime.Today,
                IdsDosProdutos = Cache.ItemDeEstoqueCache.ItensAtivos.Where(i => i.IsRacao).Select(i => i.Id).ToList(),
                IdsDasGranjas = CacheLocal.Granjas.Where(g => g.SituacaoAsBoolean).Select(g => g.Id).ToList()
            };
            // Atualiza runs during construction, so the view passed in must already accept cursor
            // and message calls.
            Atualiza();
        }

        public void Atualiza()
        {
            try
            {
                view.showWaitCursor();
                // Relatorio is replaced only when the post succeeds; on failure the earlier report
                // and rows stay.
                Relatorio = RestClient.Post<CustosPorFormulaDTO>("RacoesAPI/CustosPorFormula", Filtro);
                var itens = new List<ItemVM>();
                foreach (var item in Relatorio.Itens)
                {
                    // Level-1 totals are sums over the sub-items: 600 kg costing 1200 plus 400 kg
                    // costing 1000 give quantity 1000, cost 2200 and 2.2 per kg. A zero quantity
                    // shows the bare cost instead of dividing by zero.
                    var quantidade = item.Subitens.Sum(s => s.QuantidadeUtilizada);
                    var custo = item.Subitens.Sum(s => s.CustoTotal);
                    itens.Add(new ItemVM(item, 1, $"{item.DataDeProducao:dd/MM/yyyy} - {item.NomeDoItemDeEstoque} - {item.NomeDaGranja}", null, quantidade, custo, quantidade == 0 ? custo : Math.Round(custo / quantidade, 4)));
                    // For the same sub-items, the 600 kg row gets a unit price of 1200/600 = 2 and
                    // a cost per kg of feed of 1200/1000 = 1.2, since the second ratio divides by
                    // the production's total quantity.
                    itens.AddRange(item.Subitens.Select(s => new ItemVM(item, 2, s.NomeDoItemDeEstoque,
                        s.QuantidadeUtilizada == 0 ? (decimal?)null : Math.Round(s.CustoTotal / s.QuantidadeUtilizada, 4),
                        s.QuantidadeUtilizada, s.CustoTotal, quantidade == 0 ? s.CustoTotal : Math.Round(s.CustoTotal / quantidade, 4))));
                }
                // Rows are collected in a local list and swapped in once, so an exception mid-loop
                // leaves the bound list untouched.
                Itens.Replace(itens);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                // Runs after errors too, so the wait cursor never stays on.
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Edits a copy of the filter; the report follows a confirmed edit.
        /// </summary>
        public void EditaFiltro()
        {
            try
            {
                // Works on a copy, lists included, so a cancelled dialog leaves Filtro and the
                // report unchanged.
                var filtro = new FiltroCustosPorFormulaDTO
                {
                    DataInicial = Filtro.DataInicial, DataFinal = Filtro.DataFinal,
                    IdsDosProdutos = Filtro.IdsDosProdutos.ToList(), IdsDasGranjas = Filtro.IdsDasGranjas.ToList()
                };
                if (!view.EditaFiltro(filtro))
                    return;
                Filtro = filtro;
                Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        /// <summary>
        /// Edits the factory costs of the selected production's farm and year (the first farm of
        /// the filter and its initial year when nothing is selected); the report follows.
        /// </summary>
        public void EditaCustosFabris(int indice)
        {
            try
            {
                // An out-of-range index such as -1 gives null. Both levels of row carry their
                // production's Item, so a level-2 row selects its parent.
                var item = Itens.ElementAtOrDefault(indice)?.Item;
                // With no farm in the filter, FirstOrDefault yields 0.
                var idGranja = item?.IdGranja ?? Filtro.IdsDasGranjas.FirstOrDefault();
                var ano = item?.DataDeProducao.Year ?? Filtro.DataInicial.Year;
                if (view.EditaCustosFabris(idGranja, ano, false))
                    Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        /// <summary>
        /// One immutable grid row; Item links every row back to its production.
        /// </summary>
        public class ItemVM
        {
            public CustosPorFormulaDTO.Item Item { get; }

            public ItemVM(CustosPorFormulaDTO.Item item, int nivel, string descricao, decimal? precoUnitario, decimal quantidade, decimal custoTotal, decimal custoPorKgDeRacao)
            {
                Item = item;
                Nivel = nivel;
                Descricao = descricao;
                PrecoUnitario = precoUnitario;
                Quantidade = quantidade;
                CustoTotal = custoTotal;
                CustoPorKgDeRacao = custoPorKgDeRacao;
            }

            /// <summary>
            /// 1 a production of a feed, 2 one of its costs.
            /// </summary>
            public int Nivel { get; }
            public string Descricao { get; }
            /// <summary>
            /// Null on level-1 rows and on sub-items with zero quantity.
            /// </summary>
            public decimal? PrecoUnitario { get; }
            public decimal Quantidade { get; }
            public decimal CustoTotal { get; }
            public decimal CustoPorKgDeRacao { get; }
        }
    }
}
