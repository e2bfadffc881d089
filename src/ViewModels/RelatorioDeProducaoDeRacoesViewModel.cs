/*
 * Lists feed production for a chosen period, one row per production entry plus a TOTAL row, in a
 * bindable list. The constructor restores the saved period and calls AtualizaView, which refreshes
 * the unit-of-measure and stock item caches. recuperaProducao then posts the period over REST and
 * denormalizes the result, and carregaProducao rebuilds Itens through the shared FilterManager and
 * search text before appending the total. AlteraPeriodo reloads for a new period, while Ordena and
 * Filtra rearrange the loaded list. Errors are shown through the view.
 */
using DataTransfer.DTO;
using Domain.Models;
using Domain.service;
using Domain.ValueObjects;
using Facilities.classes;
using Facilities.Caches;
using GRBase.viewModel;
using ValdaRio.Interfaces;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Domain.selectable;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    public class RelatorioDeProducaoDeRacoesViewModel : VmBase
    {
        /// <summary>
        /// Row over one production entry, with the unit fixed to Kg for these rows. The members are
        /// virtual so that SumarioVM can replace them.
        /// </summary>
        public class ItemVM : VmBase
        {
            private readonly RelatorioDeProducaoDeRacoesDTO.ProducaoDTO producao;

            public virtual int? IdItemDeEstoque => producao.IdItemDeEstoque;
            public virtual DateTime? DataDeProducao => producao.DataDeProducao;
            /// <summary>
            /// Joins the name and the id, giving for example Milho - 12.
            /// </summary>
            public virtual string NomeDoItemDeEstoque => $"{producao.ItemDeEstoque.Nome} - {producao.ItemDeEstoque.Id}";
            public virtual string AbreviaturaDaUnidadeDeMedida => "Kg";
            public virtual string NomeDaGranja => producao.Granja.Nome;
            public virtual decimal QuantidadeProduzida => producao.QuantidadeProduzida;

            /// <summary>
            /// Leaves producao null. SumarioVM is built through this constructor and overrides
            /// every property that reads producao.
            /// </summary>
            public ItemVM() { }

            public ItemVM(RelatorioDeProducaoDeRacoesDTO.ProducaoDTO producao)
            {
                this.producao = producao;
            }
        }

        public class SumarioVM : ItemVM
        {
            /// <summary>
            /// carregaProducao passes Itens itself here, and the list is read each time the total
            /// is asked for, so the total follows sorting, filtering and search.
            /// </summary>
            public readonly IEnumerable<ItemVM> detalhes;

            public override int? IdItemDeEstoque => null;
            public override DateTime? DataDeProducao => null;
            public override string NomeDoItemDeEstoque => "TOTAL";
            public override string AbreviaturaDaUnidadeDeMedida => null;
            public override string NomeDaGranja => null;
            /// <summary>
            /// Count() - 1 leaves out this row itself, which Ordena keeps last. With entries of 10,
            /// 20 and the total, the result is 30.
            /// </summary>
            public override decimal QuantidadeProduzida => detalhes.Take(detalhes.Count() - 1).Sum(p => p.QuantidadeProduzida);

            public SumarioVM(IEnumerable<ItemVM> detalhes)
            {
                this.detalhes = detalhes;
            }
        }

        readonly IProducaoDeRacoesView view;
        FilterManager<ItemVM> filterManager;
        string textoBusca;
        RelatorioDeProducaoDeRacoesDTO relatorio;

        public string TextoBusca
        {
            get => textoBusca;
            set
            {
                if (string.Equals(textoBusca, value, StringComparison.Ordinal)) return;
                textoBusca = value;
                notify(nameof(TextoBusca));
                Itens.Search(textoBusca, 1);
            }
        }

        /// <summary>
        /// Single period instance that DescricaoDoPeriodo and recuperaProducao read. Only the
        /// constructor and AlteraPeriodo change it.
        /// </summary>
        readonly BasicPeriodoDTO periodo = new BasicPeriodoDTO();
        public string DescricaoDoPeriodo => periodo.Descricao;

        /// <summary>
        /// Built anew on each read, so it always carries the current period description.
        /// </summary>
        public Dictionary<string, string> DescricoesDosFiltros => new Dictionary<string, string>
        {
            { "Per\u00edodo:" , DescricaoDoPeriodo }
        };

        public ExtendedBindingList<ItemVM> Itens { get; } = new ExtendedBindingList<ItemVM>();

        public RelatorioDeProducaoDeRacoesViewModel(IProducaoDeRacoesView view)
        {
            this.view = view;
            // Restores the saved period, defaulting to one month back up to today.
            periodo.DataInicial = Login.GetPreferenciaAsDateTime("ProducaoDeRacoesDataInicial", DateTime.Today.AddMonths(-1));
            periodo.DataFinal = Login.GetPreferenciaAsDateTime("ProducaoDeRacoesDataFinal", DateTime.Today);
            AtualizaView();
        }

        public void AtualizaView()
        {
            try
            {
                view.showWaitCursor();
                // Refreshes the unit-of-measure and stock item caches before each fetch.
                Cache.Atualiza(new List<CacheBase>()
                {
                    Cache.UnidadeDeMedidaCache, Cache.ItemDeEstoqueCache
                });
                recuperaProducao();
                carregaProducao();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void AlteraPeriodo()
        {
            try
            {
                // The view edits a clone, so on false the period, the preferences and the list
                // stay unchanged. On confirm the values are copied into the shared periodo, the
                // description is announced, the choice is saved and the data is reloaded.
                var novo = periodo.Clone();
                if (!view.EditaPeriodo(novo, 731)) return;
                BasicPeriodoDTO.Copy(novo, periodo);
                notify(nameof(DescricaoDoPeriodo));
                Login.SetPreferencia("ProducaoDeRacoesDataInicial", periodo.DataInicial);
                Login.SetPreferencia("ProducaoDeRacoesDataFinal", periodo.DataFinal);
                recuperaProducao();
                carregaProducao();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void Ordena(string nomeDaPropriedade)
        {
            try
            {
                view.showWaitCursor();
                // The TOTAL row stays last, since it sums the rows above it.
                Itens.Sort(nomeDaPropriedade, ListSortDirection.Descending, 1);
                view.showDefaultCursor();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void Filtra(string nomeDaPropriedade)
        {
            try
            {
                // Cloned options let the dialog be cancelled without touching the filter.
                var options = filterManager.GetOptions(nomeDaPropriedade);
                var viewOptions = CloneObject<SelectableList>.Clone(options);
                if (!view.SelecionaOpcoesDeAutoFiltro(viewOptions)) return;
                CloneObject<SelectableList>.Clone(viewOptions, ref options);
                // The TOTAL row is set aside before Replace and added back last. Because it reads
                // Itens live, its sum then covers only the filtered rows.
                var sumario = Itens.Last();
                filterManager.ApplyFilters();
                Itens.Replace(filterManager.FilteredData.ToList());
                Itens.AddItem(sumario);
                // The search text still in the box applies to the filtered rows.
                Itens.Search(textoBusca, 1);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public bool FiltroAtivado(string nomeDaPropriedade)
        {
            // Returns false until the first load has created filterManager.
            return filterManager != null && filterManager.IsFiltered(nomeDaPropriedade);
        }

        private void recuperaProducao()
        {
            try
            {
                view.showWaitCursor();
                // Posts the period object. Denormaliza then runs on the result before
                // carregaProducao reads its Producoes.
                relatorio = RestClient.Post<RelatorioDeProducaoDeRacoesDTO>("RacoesAPI/RelatorioDeProducaoDeRacoes", periodo);
                relatorio.Denormaliza();
            }
            catch (Exception ex)
            {
                // Nothing of an earlier period stays listed.
                relatorio = new RelatorioDeProducaoDeRacoesDTO();
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        private void carregaProducao()
        {
            try
            {
                view.showWaitCursor();
                Itens.ClearAll();
                // Events stay off during the row-by-row adds, and ResetBindings refreshes the
                // bound view once at the end.
                Itens.RaiseListChangedEvents = false;

                foreach (var it in relatorio.Producoes)
                {
                    var item = new ItemVM(it);
                    Itens.AddItem(item);
                }

                // The first load builds the filter manager from all rows. Later loads replace its
                // source data, so the filters already chosen are applied to the new period.
                if (filterManager == null)
                {
                    filterManager = new FilterManager<ItemVM>(Itens.ToList());
                }
                else
                {
                    filterManager.ReplaceOriginalData(Itens.ToList());
                    Itens.Replace(filterManager.FilteredData.ToList());
                }
                if (!string.IsNullOrEmpty(textoBusca))
                {
                    // No trailing count, since TOTAL has not been added yet.
                    Itens.Search(textoBusca);
                }
                // Added after filtering and search, so the filter manager never holds it.
                Itens.AddItem(new SumarioVM(Itens));
                Itens.RaiseListChangedEvents = true;
                Itens.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
    }

}
