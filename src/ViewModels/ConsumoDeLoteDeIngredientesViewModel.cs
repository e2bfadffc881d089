/*
 * Lists where one ingredient lot was consumed. The constructor stores the lot id and labels and
 * calls Inicializa, which fetches the lot's usage from the REST API by id and wraps each item in
 * an ItemVM. A SumarioVM is appended as the last row and works out its totals on each read from
 * the other rows in ItensVM. The first load hands the rows to a FilterManager; a later Inicializa
 * replaces the manager's source data and shows the filtered rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Facilities.classes;
using Facilities.Caches;
using Presentation.Infra.Collections;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using RestClient = WebserviceClients.Rest.RestClient;

namespace ValdaRio.ViewModels
{
    public class ConsumoDeLoteDeIngredientesViewModel : VmBase
    {
        #region Properties
        
        private readonly IViewServices viewServices = new ViewServices();
        /// <summary>
        /// The lot id that the fetch is keyed by; it is fixed at construction.
        /// </summary>
        private readonly int idLote;
        private ConsumoDeLoteDeIngredientesDeRacoesDTO consumo;
        /// <summary>
        /// Created on the first load and reused, so later reloads go through the same filter.
        /// </summary>
        private FilterManager<ItemVM> filterManager;
        
        public string NomeDoIngrediente { get; }

        public string NumeroDoLote { get; }

        public Dictionary<string, string> DescricoesDosFiltros
        {
            // Builds a new dictionary on each read, mapping each caption to its value.
            get { return new Dictionary<string, string> { { "Lote: ", NumeroDoLote }, { "Ingrediente: ", NomeDoIngrediente } }; }
        }

        public ExtendedObservableCollection<ItemVM> ItensVM { get; } = new ExtendedObservableCollection<ItemVM>();

        #endregion

        #region Construtores

        public ConsumoDeLoteDeIngredientesViewModel(int idLote, string nomeDoIngrediente, string numeroDoLote)
        {
            this.idLote = idLote;
            NomeDoIngrediente = nomeDoIngrediente;
            NumeroDoLote = numeroDoLote;

            Inicializa();

            viewServices.ShowDefaultCursor();
        }

        #endregion
        
        #region Helper methods

        /// <summary>
        /// Public so that the view can reload; the fetch must run before the load.
        /// </summary>
        public void Inicializa()
        {
            recuperaConsumo();
            carregaConsumo();
        }

        private void recuperaConsumo()
        {
            try
            {
                viewServices.ShowWaitCursor();

                consumo = RestClient.Get<ConsumoDeLoteDeIngredientesDeRacoesDTO>("RacoesAPI/ConsumoDeLoteDeIngredientes", idLote);
                // Itens is turned into a list before Denormaliza runs. If the request fails or
                // returns nothing, the list is left with the totals row alone.
                consumo.Itens = consumo.Itens.ToList();
                
                consumo.Denormaliza();
            }
            catch (Exception ex)
            {
                // An empty DTO replaces any partial result, so carregaConsumo still has an object
                // to read.
                consumo = new ConsumoDeLoteDeIngredientesDeRacoesDTO();
                viewServices.ShowError(ex);
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        private void carregaConsumo()
        {
            try
            {
                viewServices.ShowWaitCursor();

                ItensVM.ClearAll();
                
                foreach (var item in consumo.Itens)
                {
                    var itemVm = new ItemVM(item);

                    ItensVM.AddItem(itemVm);
                }
                
                // The totals row must be added last, because SumarioVM sums each row except the
                // final one.
                ItensVM.AddItem(new SumarioVM(this));

                if (filterManager == null)
                {
                    // First load: the manager gets the full list, and ItensVM is left as built.
                    filterManager = new FilterManager<ItemVM>(ItensVM.ToList());
                }
                else
                {
                    // Later loads: the manager gets the new rows, and ItensVM is replaced by the
                    // filtered subset.
                    filterManager.ReplaceOriginalData(ItensVM.ToList());
                    ItensVM.Replace(filterManager.FilteredData.ToList());
                }
            }
            catch (Exception ex)
            {
                viewServices.ShowError(ex);
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }
        
        #endregion
        
        #region Inner class: ItemVM

        public class ItemVM : VmBase
        {
            public ConsumoDeLoteDeIngredientesDeRacoesDTO.Item Item { get; }
            
            public virtual DateTime? DataDeProducao { get { return Item.DataDeProducao; } }

            public virtual int? NumeroDaBatelada { get { return Item.NumeroDaBatelada; } }

            public virtual string NomeDoProduto { get { return Item.NomeDoProduto; } }

            public virtual int? IdPedido { get { return Item.IdPedido; } }

            public virtual DateTime? DataDeEmissaoDoPedido { get { return Item.DataDeEmissaoDoPedido; } }

            public virtual string NomeDaGranja { get { return Item.NomeDaGranja; } }

            public virtual decimal? QuantidadeProduzida { get { return Item.QuantidadeProduzida; } }

            public virtual decimal QuantidadeDeIngredienteUtilizada { get { return Item.QuantidadeDeIngredienteUtilizada; } }

            /// <summary>
            /// Used by SumarioVM, which leaves Item null and overrides every value property, so
            /// Item is never read there.
            /// </summary>
            public ItemVM() { }

            public ItemVM(ConsumoDeLoteDeIngredientesDeRacoesDTO.Item item)
            {
                Item = item;
            }
        }

        public class SumarioVM : ItemVM
        {
            /// <summary>
            /// The parent view model, read on each total so that the sums follow the current
            /// ItensVM.
            /// </summary>
            public readonly ConsumoDeLoteDeIngredientesViewModel owner;

            public override DateTime? DataDeProducao { get { return null; } }

            public override int? NumeroDaBatelada { get { return null; } }

            public override string NomeDoProduto { get { return null; } }

            public override int? IdPedido { get { return null; } }

            public override DateTime? DataDeEmissaoDoPedido { get { return null; } }

            public override string NomeDaGranja { get { return null; } }

            public override decimal? QuantidadeProduzida
            {
                // Example: rows of 2, 3 and 5 plus the totals row give Count 4 and Take 3, for a
                // total of 10; null amounts are skipped by Sum.
                get { return owner.ItensVM.Take(owner.ItensVM.Count - 1).Sum(b => b.QuantidadeProduzida); }
            }

            public override decimal QuantidadeDeIngredienteUtilizada
            {
                get { return owner.ItensVM.Take(owner.ItensVM.Count - 1).Sum(b => b.QuantidadeDeIngredienteUtilizada); }
            }

            public SumarioVM(ConsumoDeLoteDeIngredientesViewModel owner)
            {
                this.owner = owner;
            }

        }
        
        #endregion
    }
}
