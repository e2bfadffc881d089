/*
 * Fetches feed loading orders from the REST service using three status flags and an issue period,
 * wraps each order in an ItemVM, and hands the set to a FilterManager. The manager's filtered
 * rows, followed by a SumarioVM totals row, fill the bound list. Each action takes the grid's
 * selected indices and resolves the first real order. It then checks a permission through
 * Login.PodeAcessar and the order's shipping and delivery dates, and opens a view dialog or posts
 * to the service. The list is reloaded on success. Errors are shown through the view instead of
 * being thrown out of the view model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.generico.Views;
using GRBase.viewModel;
using Infra.Type;
using ValdaRio.Builders;
using ValdaRio.Interfaces;
using WebserviceClients.Rest;
using MyDate = Infra.TypeExtension.MyDate;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// View model of the loading order list: the orders of the chosen statuses and issue period,
    /// with a totals row last, and the actions on the selected orders.
    /// </summary>
    public class OrdensDeCarregamentoDeRacoesViewModel : VmBase
    {
        private readonly IOrdensDeCarregamentoDeRacoesView view;
        /// <summary>
        /// Holds every order from the last fetch. Itens shows only the rows its filters let
        /// through.
        /// </summary>
        private readonly FilterManager<ItemVM> filterManager = new FilterManager<ItemVM>();
        /// <summary>
        /// The default issue period runs from one month before today to today.
        /// </summary>
        private DateTime dataDeEmissaoInicial = DateTime.Today.AddMonths(-1);
        private DateTime dataDeEmissaoFinal = DateTime.Today;

        public ExtendedBindingList<ItemVM> Itens { get; } = new ExtendedBindingList<ItemVM>();

        /// <summary>
        /// By default only orders still to be shipped are fetched.
        /// </summary>
        public bool IsConsiderarOrdensAEmbarcar { get; set; } = true;
        public bool IsConsiderarOrdensEmbarcadas { get; set; }
        public bool IsConsiderarOrdensEntregues { get; set; }

        public string DataDeEmissaoInicial
        {
            get => dataDeEmissaoInicial == DateTime.MinValue ? string.Empty : dataDeEmissaoInicial.ToString("dd/MM/yyyy");
            set
            {
                // The value is compared with the displayed text, so entering the same date again
                // raises no notification.
                if (string.Equals(DataDeEmissaoInicial, value, StringComparison.Ordinal))
                    return;
                dataDeEmissaoInicial = MyDate.FormatAndParse(value);
                notify(nameof(DataDeEmissaoInicial));
            }
        }

        public string DataDeEmissaoFinal
        {
            get => dataDeEmissaoFinal == DateTime.MinValue ? string.Empty : dataDeEmissaoFinal.ToString("dd/MM/yyyy");
            set
            {
                if (string.Equals(DataDeEmissaoFinal, value, StringComparison.Ordinal))
                    return;
                dataDeEmissaoFinal = MyDate.FormatAndParse(value);
                notify(nameof(DataDeEmissaoFinal));
            }
        }

        /// <summary>
        /// Each action has its own fixed code. The check runs on every read and is not cached, and
        /// each action method repeats it even if the UI has already disabled the button.
        /// </summary>
        public bool IsEmissaoHabilitada => Login.PodeAcessar(1190);
        public bool IsAlteracaoHabilitada => Login.PodeAcessar(1191);
        public bool IsExclusaoHabilitada => Login.PodeAcessar(1192);
        public bool IsRegistroDeEmbarqueHabilitado => Login.PodeAcessar(1193);
        public bool IsRegistroDeEntregaHabilitado => Login.PodeAcessar(1194);
        public bool IsDesfazerEmbarqueHabilitado => Login.PodeAcessar(1195);
        public bool IsDesfazerEntregaHabilitado => Login.PodeAcessar(1196);
        public bool IsDefinicaoDePrazoDeLancamentoHabilitada => Login.PodeAcessar(1197);

        public OrdensDeCarregamentoDeRacoesViewModel(IOrdensDeCarregamentoDeRacoesView view)
        {
            this.view = view;
            // The view never asks for the list, so it is loaded here.
            Atualiza();
        }

        public void Atualiza()
        {
            try
            {
                view.showWaitCursor();
                // The three status flags and both dates go to the service as query values. No
                // check happens here, so AplicaFiltro is where the period gets validated.
                var ordens = RestClient.Get<List<OrdemDeCarregamentoDeRacaoDTO>>("RacoesAPI/OrdensDeCarregamento",
                    IsConsiderarOrdensAEmbarcar, IsConsiderarOrdensEmbarcadas, IsConsiderarOrdensEntregues, dataDeEmissaoInicial, dataDeEmissaoFinal);
                // The fetched orders become the manager's new source data, and the visible list is
                // rebuilt from what its filters let through.
                filterManager.ReplaceOriginalData(ordens.Select(o => new ItemVM(o)).ToList());
                carregaItens();
            }
            catch (Exception e)
            {
                // If the fetch fails, the message is shown and the rows already on screen stay as
                // they were.
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Reloads with the statuses and the issue period on screen.
        /// </summary>
        public void AplicaFiltro()
        {
            try
            {
                var erros = new StringBuilder();
                if (dataDeEmissaoInicial == DateTime.MinValue)
                    erros.AppendLine("Data inicial não informada!");
                if (dataDeEmissaoFinal == DateTime.MinValue)
                    erros.AppendLine("Data final não informada!");
                // An inverted period, such as 10/05/2024 to 01/05/2024, is reported only when both
                // dates were entered.
                if (erros.Length == 0 && dataDeEmissaoFinal < dataDeEmissaoInicial)
                    erros.AppendLine("Data final menor que data inicial!");
                if (erros.Length > 0)
                    throw new Exception(erros.ToString());
                // Atualiza shows its own errors, so this catch sees only the validation failure.
                Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void EmiteOrdens()
        {
            try
            {
                if (!IsEmissaoHabilitada)
                    return;
                view.showWaitCursor();
                var pedidos = RestClient.Get<PedidosComSaldoAEmbarcarDTO>("RacoesAPI/OrdensDeCarregamento/PedidosComSaldoAEmbarcar");
                // The normal cursor comes back before the selection dialog opens, and it is set to
                // wait again only for the post.
                view.showDefaultCursor();
                if (pedidos.Itens.Count == 0)
                    throw new Exception("Não há pedidos com saldo a embarcar!");
                var selecao = view.SelecionaPedidosParaCarregamento(pedidos);
                // A null selection means the user cancelled, so nothing is posted. The finally
                // block still restores the cursor.
                if (selecao == null)
                    return;
                view.showWaitCursor();
                RestClient.Post<List<int>>("RacoesAPI/OrdensDeCarregamento/EmiteOrdens", selecao);
                Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void AlteraOrdem(List<int> indices)
        {
            try
            {
                var item = selecionado(indices);
                if (item == null || !IsAlteracaoHabilitada)
                    return;
                // Once an order has a shipping date it is locked against editing. Shipping must be
                // undone first.
                if (item.Ordem.DataDeEmbarque.HasValue)
                    throw new Exception("Não é permitido alterar ordens já embarcadas!");
                // The order is fetched again instead of editing the list row, so the dialog starts
                // from the service's current data. The list reloads only when the dialog returns
                // true.
                if (view.EditaOrdem(consulta(item), false))
                    Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void ConsultaOrdem(List<int> indices)
        {
            try
            {
                // Viewing needs no permission. Only a missing selection or the totals row stops
                // it.
                var item = selecionado(indices);
                if (item != null)
                    view.ApresentaOrdem(consulta(item));
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void ExcluiOrdem(List<int> indices)
        {
            try
            {
                var item = selecionado(indices);
                if (item == null || !IsExclusaoHabilitada)
                    return;
                // Shipped orders cannot be deleted, which matches the rule in AlteraOrdem.
                if (item.Ordem.DataDeEmbarque.HasValue)
                    throw new Exception("Não é permitido excluir ordens já embarcadas!");
                if (!view.Confirma("Confirma exclusão?"))
                    return;
                view.showWaitCursor();
                RestClient.Post("RacoesAPI/OrdensDeCarregamento/ExcluiOrdem", item.Ordem.Id);
                Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void RegistraEmbarque(List<int> indices)
        {
            try
            {
                var item = selecionado(indices);
                if (item == null || !IsRegistroDeEmbarqueHabilitado)
                    return;
                if (item.Ordem.DataDeEmbarque.HasValue)
                    throw new Exception("A ordem já foi embarcada!");
                var ordem = item.Ordem;
                // The shipment is pre-filled from the list row: the ordered quantity becomes the
                // total, today becomes the shipping date, and the row's TimeStamp travels with it.
                // The list reloads only when the dialog returns true.
                var embarque = new EmbarqueDeRacaoDTO
                {
                    IdOrdem = ordem.Id, TimeStamp = ordem.TimeStamp, NomeDaGranja = ordem.NomeDaGranja, DataDeEmissao = ordem.DataDeEmissao,
                    QuantidadeTotal = ordem.QuantidadePedida, DataDeEmbarque = DateTime.Today, PlacaDoVeiculo = ordem.PlacaDoVeiculo
                };
                if (view.EditaEmbarque(embarque))
                    Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void RegistraEntrega(List<int> indices)
        {
            try
            {
                var item = selecionado(indices);
                if (item == null || !IsRegistroDeEntregaHabilitado)
                    return;
                var ordem = item.Ordem;
                // An order must be shipped before it can be delivered, and it can be delivered
                // only once. A row that is shipped but not delivered passes both checks.
                if (!ordem.DataDeEmbarque.HasValue)
                    throw new Exception("A ordem ainda não foi embarcada!");
                if (ordem.DataDeEntrega.HasValue)
                    throw new Exception("A ordem já foi entregue!");
                var entrega = new EntregaDeRacaoDTO
                {
                    IdOrdem = ordem.Id, TimeStamp = ordem.TimeStamp, NomeDaGranja = ordem.NomeDaGranja, DataDeEmissao = ordem.DataDeEmissao,
                    DataDeEmbarque = ordem.DataDeEmbarque.Value, QuantidadeTotal = ordem.QuantidadePedida, DataDeEntrega = DateTime.Today
                };
                if (view.EditaEntrega(entrega))
                    Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void DesfazEmbarque(List<int> indices)
        {
            try
            {
                var item = selecionado(indices);
                if (item == null || !IsDesfazerEmbarqueHabilitado)
                    return;
                if (!item.Ordem.DataDeEmbarque.HasValue)
                    throw new Exception("A ordem ainda não foi embarcada!");
                // Undoing goes in reverse order: a delivered order needs DesfazEntrega before its
                // shipment can be undone.
                if (item.Ordem.DataDeEntrega.HasValue)
                    throw new Exception("Desfaça a entrega antes do embarque!");
                if (!view.Confirma("Confirma desfazer o embarque?"))
                    return;
                view.showWaitCursor();
                RestClient.Post("RacoesAPI/OrdensDeCarregamento/DesfazEmbarque", item.Ordem.Id);
                Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void DesfazEntrega(List<int> indices)
        {
            try
            {
                var item = selecionado(indices);
                if (item == null || !IsDesfazerEntregaHabilitado)
                    return;
                // Only the delivery date is checked. The shipping date stays in place after the
                // delivery is undone.
                if (!item.Ordem.DataDeEntrega.HasValue)
                    throw new Exception("A ordem ainda não foi entregue!");
                if (!view.Confirma("Confirma desfazer a entrega?"))
                    return;
                view.showWaitCursor();
                RestClient.Post("RacoesAPI/OrdensDeCarregamento/DesfazEntrega", item.Ordem.Id);
                Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Writes the selected orders, in full, to a PDF; null when no order is selected.
        /// </summary>
        public string GeraPdfDosDetalhes(List<int> indices)
        {
            try
            {
                // Indices outside the list and the totals row are skipped, and each remaining
                // order is fetched in full. With indices [0, 5] and the totals row at 5, only
                // order 0 goes into the PDF.
                var ordens = indices.Where(i => i >= 0 && i < Itens.Count && !(Itens[i] is SumarioVM)).Select(i => consulta(Itens[i])).ToList();
                if (ordens.Count == 0)
                    return null;
                view.showWaitCursor();
                // Returns whatever FileWriter.Write returns for the bytes that the builder
                // produced.
                return FileWriter.Write(OrdemDeCarregamentoPdfBuilder.Write(ordens));
            }
            catch (Exception e)
            {
                view.showMessage(e);
                return null;
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Asks for the posting deadline, suggesting the one in force, and saves it.
        /// </summary>
        public void DefinePrazoDeLancamento()
        {
            try
            {
                if (!IsDefinicaoDePrazoDeLancamentoHabilitada)
                    return;
                var atual = RestClient.Get<DateTime?>("RacoesAPI/OrdensDeCarregamento/PrazoDeLancamento");
                // When the service has no deadline yet, today is suggested. The using block
                // disposes the dialog whichever way it closes.
                using (var tela = new EdicaoDeDataView("Prazo de lançamento", atual ?? DateTime.Today))
                {
                    if (tela.ShowDialog() != DialogResult.OK)
                        return;
                    RestClient.Post("RacoesAPI/OrdensDeCarregamento/DefinePrazoDeLancamento", tela.Data);
                }
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void Filtra(string nomeDaPropriedade)
        {
            try
            {
                // The options are edited on a clone. If the user cancels, the live filters stay
                // untouched, and they are copied back only on confirmation.
                var tempFilterManager = filterManager.Clone();
                if (!view.SelecionaOpcoesDeAutoFiltro(tempFilterManager.GetOptions(nomeDaPropriedade)))
                    return;
                FilterManager<ItemVM>.Copy(tempFilterManager, filterManager);
                filterManager.ApplyFilters();
                carregaItens();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        /// <summary>
        /// Lets the view mark the column headers that have an active filter.
        /// </summary>
        public bool FiltroAtivado(string nomeDaPropriedade) => filterManager.IsFiltered(nomeDaPropriedade);

        /// <summary>
        /// Sorts by the property, the totals row staying last; the same property again reverses it.
        /// </summary>
        public void Ordena(string nomeDaPropriedade)
        {
            Itens.Sort(nomeDaPropriedade, System.ComponentModel.ListSortDirection.Ascending, 1);
        }

        private void carregaItens()
        {
            // Change events are turned off while the list is replaced and the totals row appended,
            // so the grid gets one reset instead of one event per row.
            Itens.RaiseListChangedEvents = false;
            Itens.Replace(filterManager.FilteredData.ToList());
            // The totals row sums only the rows the filters leave.
            Itens.AddItem(new SumarioVM(Itens.ToList()));
            Itens.RaiseListChangedEvents = true;
            Itens.ResetBindings();
        }

        // The first selected row, unless it is the totals row.
        private ItemVM selecionado(List<int> indices)
        {
            // Only the first selected index counts. An index past the end gives null through
            // ElementAtOrDefault, and so does the totals row on the next line, so every action
            // then does nothing.
            var item = indices.Count == 0 ? null : Itens.ElementAtOrDefault(indices[0]);
            return item is SumarioVM ? null : item;
        }

        /// <summary>
        /// Fetches the order by id, and raises an error when the service returns null, for example
        /// when the order no longer exists.
        /// </summary>
        private static OrdemDeCarregamentoDeRacaoDTO consulta(ItemVM item) =>
            RestClient.Get<OrdemDeCarregamentoDeRacaoDTO>("RacoesAPI/OrdensDeCarregamento/Ordem", item.Ordem.Id)
            ?? throw new Exception("Ordem de carregamento não encontrada!");

        /// <summary>
        /// A grid row over one order DTO. Its members are virtual so the totals row can put sums in
        /// their place.
        /// </summary>
        public class ItemVM : VmBase
        {
            public OrdemDeCarregamentoDeRacaoDTO Ordem { get; }

            public ItemVM(OrdemDeCarregamentoDeRacaoDTO ordem)
            {
                Ordem = ordem;
            }

            public virtual int? Id => Ordem.Id;
            public virtual DateTime? DataDeEmissao => Ordem.DataDeEmissao;
            public virtual string NomeDaGranja => Ordem.NomeDaGranja;
            public virtual int? NumeroDoTicket => Ordem.NumeroDoTicket;
            public virtual DateTime? DataDeEmbarque => Ordem.DataDeEmbarque;
            public virtual DateTime? DataDeEntrega => Ordem.DataDeEntrega;
            public virtual string NomeDoMotorista => Ordem.NomeDoMotorista;
            public virtual string PlacaDoVeiculo => Ordem.PlacaDoVeiculo;
            public virtual decimal QuantidadeTotal => Ordem.QuantidadePedida;
            public virtual decimal? PesoBalanca => Ordem.PesoBalanca;
            /// <summary>
            /// Null when there is no scale weight. Otherwise it is the scale weight minus the
            /// ordered quantity, so 980 against 1000 gives -20.
            /// </summary>
            public virtual decimal? DiferencaPeso => PesoBalanca - QuantidadeTotal;

            /// <summary>
            /// The row's colour by status: to ship, shipped or delivered.
            /// </summary>
            public virtual Color CorDaFonte => Ordem.DataDeEntrega.HasValue ? Color.DarkGreen : Ordem.DataDeEmbarque.HasValue ? Color.Blue : Color.Black;
        }

        /// <summary>
        /// Totals row: the sums of the quantities and weights of the rows above it.
        /// </summary>
        public class SumarioVM : ItemVM
        {
            private readonly List<ItemVM> itens;

            /// <summary>
            /// The base gets an empty DTO because this row stands for no single order. Its Ordem
            /// cannot be acted on, which is why selecionado and GeraPdfDosDetalhes skip it.
            /// </summary>
            public SumarioVM(List<ItemVM> itens) : base(new OrdemDeCarregamentoDeRacaoDTO())
            {
                this.itens = itens;
            }

            public override int? Id => null;
            public override DateTime? DataDeEmissao => null;
            public override int? NumeroDoTicket => null;
            public override decimal QuantidadeTotal => itens.Sum(i => i.QuantidadeTotal);
            /// <summary>
            /// Enumerable.Sum over nullable decimals skips nulls. Weights of 500, null and 480 add
            /// up to 980.
            /// </summary>
            public override decimal? PesoBalanca => itens.Sum(i => i.PesoBalanca);
            public override decimal? DiferencaPeso => itens.Sum(i => i.DiferencaPeso);
            public override Color CorDaFonte => Color.Black;
        }
    }
}
