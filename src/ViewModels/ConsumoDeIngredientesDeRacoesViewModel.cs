/*
 * Shows, for a chosen date range, how much of each ingredient went into feed batches, as a
 * bindable list of rows that ends in one total row. The constructor restores the saved range and
 * loads. AtualizaView and AlteraPeriodo both run recuperaConsumo, which fetches the data over REST
 * and denormalizes it, and then carregaConsumo, which rebuilds Itens through the shared
 * FilterManager and the search text and appends the total. Ordena and Filtra later work on that
 * same list and keep the total as its last entry. Errors reach the user through the view rather
 * than being thrown.
 */
using DataTransfer.DTO;
using Domain.Models;
using Domain.service;
using Domain.ValueObjects;
using Facilities.classes;
using Facilities.Caches;
using GRBase.generico;
using GRBase.viewModel;
using ValdaRio.Interfaces;
using Infra.Type;
using System;
using System.ComponentModel;
using System.Linq;
using Domain.selectable;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    public class ConsumoDeIngredientesDeRacoesViewModel : VmBase
    {
        /// <summary>
        /// Read-only row over one DTO item, where each property passes one field through. The
        /// members are virtual so that SumarioVM can blank them.
        /// </summary>
        public class ItemVM : VmBase
        {
            public ConsumoDeIngredientesDeRacoesDTO.Item Item { get; }

            public virtual DateTime? DataDeProducao => Item.DataDeProducao;
            public virtual DateTime? DataAtualizacao => Item.DataAtualizacao;
            public virtual int? NumeroDaBatelada => Item.NumeroDaBatelada;
            public virtual string NomeDoProduto => Item.NomeDoProduto;
            public virtual string UnidadeDoProduto => Item.AbreviaturaDaUnidadeDoProduto;
            public virtual int? NumeroDoPedido => Item.NumeroDoPedido;
            public virtual DateTime? DataDeEmissaoDoPedido => Item.DataDeEmissaoDoPedido;
            public virtual string NomeDaGranja => Item.NomeDaGranja;
            public virtual string NomeDoIngrediente => Item.NomeDoIngrediente;
            public virtual string UnidadeDoIngrediente => Item.AbreviaturaDaUnidadeDoIngrediente;
            public virtual int? QuantidadePedida => Item.QuantidadePedida;
            public virtual int? QuantidadeProduzida => Item.QuantidadeProduzida;
            public virtual int? QuantidadeDestinada => Item.QuantidadeDestinada;
            public virtual decimal QuantidadeDeIngredienteUtilizada => Item.QuantidadeDeIngredienteUtilizada;


            /// <summary>
            /// Leaves Item null. SumarioVM is built through this constructor and overrides every
            /// property that reads Item.
            /// </summary>
            public ItemVM() { }

            public ItemVM(ConsumoDeIngredientesDeRacoesDTO.Item item)
            {
                Item = item;
            }
        }

        /// <summary>
        /// Total row, blank in every column except the ingredient quantity.
        /// </summary>
        public class SumarioVM : ItemVM
        {
            public readonly ConsumoDeIngredientesDeRacoesViewModel owner;

            public override DateTime? DataDeProducao => null;
            public override DateTime? DataAtualizacao => null;
            public override int? NumeroDaBatelada => null;
            public override string NomeDoProduto => null;
            public override string UnidadeDoProduto => null;
            public override int? NumeroDoPedido => null;
            public override DateTime? DataDeEmissaoDoPedido => null;
            public override string NomeDaGranja => null;
            public override string NomeDoIngrediente => null;
            public override string UnidadeDoIngrediente => null;
            public override int? QuantidadePedida => null;
            public override int? QuantidadeProduzida => null;
            public override int? QuantidadeDestinada => null;

            /// <summary>
            /// Reads owner.Itens live, so it sums whatever rows are listed at that moment, and
            /// Count - 1 leaves out this row, which is kept last. With rows of 2.5 and 4.0 plus the
            /// total, Take(2) gives 6.5. With only the total listed, Take(0) gives 0.
            /// </summary>
            public override decimal QuantidadeDeIngredienteUtilizada => owner.Itens.Take(owner.Itens.Count - 1).Sum(b => b.QuantidadeDeIngredienteUtilizada);

            public SumarioVM(ConsumoDeIngredientesDeRacoesViewModel owner)
            {
                this.owner = owner;
            }
        }

        readonly IView view;
        DateTime dataInicial, dataFinal;
        ConsumoDeIngredientesDeRacoesDTO consumo;
        FilterManager<ItemVM> filterManager;
        /// <summary>
        /// Last search text. carregaConsumo and Filtra apply it again after they rebuild Itens.
        /// </summary>
        string textoBusca;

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

        public DateTime DataInicial
        {
            get => dataInicial;
            set
            {
                // DateTime.Equals compares ticks only, so a value on the stored day but with a
                // time of day does not match the stored midnight and is stored again.
                if (DateTime.Equals(dataInicial, value)) return;
                // Drops the time and relabels the kind as UTC without converting, so 14:30 on some
                // day becomes 00:00 UTC on that same day.
                dataInicial = DateTime.SpecifyKind(value.Date, DateTimeKind.Utc);
                notify(nameof(DescricaoDoPeriodo), nameof(DataInicial));
                // Saving here lets the constructor restore the range on the next run.
                Login.SetPreferencia("ConsumoDeIngredientesDeRacoesDataInicial", dataInicial);
                notify(nameof(DescricaoDoPeriodo));
            }
        }

        public DateTime DataFinal
        {
            get => dataFinal;
            set
            {
                if (DateTime.Equals(dataFinal, value)) return;
                dataFinal = DateTime.SpecifyKind(value.Date, DateTimeKind.Utc);
                notify(nameof(DescricaoDoPeriodo), nameof(DataFinal));
                Login.SetPreferencia("ConsumoDeIngredientesDeRacoesDataFinal", dataFinal);
                notify(nameof(DescricaoDoPeriodo));
            }
        }

        /// <summary>
        /// Day-first text of both ends of the range, built from the normalized fields.
        /// </summary>
        public string DescricaoDoPeriodo => $"De {dataInicial:dd/MM/yyyy} a {dataFinal:dd/MM/yyyy}";

        public ExtendedBindingList<ItemVM> Itens { get; }

        public ConsumoDeIngredientesDeRacoesViewModel(IView view)
        {
            this.view = view;
            // Restores the saved range, defaulting to the last 30 days up to today. Going through
            // the setters normalizes both ends and saves them back.
            DataInicial = Login.GetPreferenciaAsDateTime("ConsumoDeIngredientesDeRacoesDataInicial", DateTime.Today.AddDays(-30));
            DataFinal = Login.GetPreferenciaAsDateTime("ConsumoDeIngredientesDeRacoesDataFinal", DateTime.Today);
            Itens = new ExtendedBindingList<ItemVM>();

            // Loads during construction, so the list holds data as soon as the view model exists.
            AtualizaView();
        }

        public void AtualizaView()
        {
            try
            {
                view.showWaitCursor();
                recuperaConsumo();
                carregaConsumo();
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
                var periodo = new PeriodoDTO(DataInicial, DataFinal);
                // The view edits a new PeriodoDTO, so on false DataInicial, DataFinal and the list
                // stay as they were.
                if (!view.EditaPeriodo(periodo, 366)) return;

                // The setters normalize and save the new range before the reload.
                DataInicial = periodo.DataInicial;
                DataFinal = periodo.DataFinal;
                recuperaConsumo();
                carregaConsumo();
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
                // The total row stays last, since it sums the rows above it.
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
                // The options are cloned so the dialog edits a copy, and cancelling leaves the
                // filter as it was.
                var options = filterManager.GetOptions(nomeDaPropriedade);
                var viewOptions = CloneObject<SelectableList>.Clone(options);
                if (!view.SelecionaOpcoesDeAutoFiltro(viewOptions)) return;
                CloneObject<SelectableList>.Clone(viewOptions, ref options);
                // The total row is set aside before Replace drops it and is added back after the
                // filtered rows. FilteredData comes from lists built without it, and because it
                // reads Itens live its sum now covers only the filtered rows.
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

        private void recuperaConsumo()
        {
            try
            {
                view.showWaitCursor();
                // Sends both ends of the range with the request. Denormaliza then runs on the
                // returned DTO before carregaConsumo reads its items.
                consumo = RestClient.Get<ConsumoDeIngredientesDeRacoesDTO>("RacoesAPI/ConsumoDeIngredientes", dataInicial, dataFinal);
                consumo.Denormaliza();
            }
            catch (Exception ex)
            {
                // Nothing of an earlier period stays listed.
                consumo = new ConsumoDeIngredientesDeRacoesDTO();
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        private void carregaConsumo()
        {
            try
            {
                view.showWaitCursor();
                Itens.ClearAll();
                // Events stay off while the rows are added one by one, and ResetBindings announces
                // the whole list once at the end.
                Itens.RaiseListChangedEvents = false;
                foreach (var it in consumo.Itens)
                {
                    var item = new ItemVM(it);
                    Itens.AddItem(item);
                }
                // The first load builds the filter manager from all rows. Later loads swap its
                // source data, so the chosen filters carry over to the new period and are applied
                // to it again.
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
                    // No trailing count here, since the total is not in the list yet.
                    Itens.Search(textoBusca);
                }
                // The total is appended after filtering and search, so the filters never hold it
                // and it sums only the rows that are visible.
                Itens.AddItem(new SumarioVM(this));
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
