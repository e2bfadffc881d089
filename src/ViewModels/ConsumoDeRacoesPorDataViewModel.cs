/*
 * Lists and maintains the manual consumption entries of one cost centre on one day, both fixed at
 * construction. Each action opens the view's editor or asks for confirmation. Any change sets
 * IsAlterado and reloads the whole list from the server through Atualiza, so the grid never keeps
 * local edits. Errors from the four actions are shown through the view instead of escaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using GRBase.viewModel;
using Infra.Type;
using ValdaRio.Interfaces;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// View model of the manual consumption entries of one cost centre on one day.
    /// </summary>
    public class ConsumoDeRacoesPorDataViewModel : VmBase
    {
        private readonly IConsumoDeRacoesPorDataView view;
        private readonly int idCentroDeCusto;
        private readonly DateTime dataDeReferencia;

        public ExtendedBindingList<ConsumoDeRacaoDTO> Consumos { get; } = new ExtendedBindingList<ConsumoDeRacaoDTO>();

        /// <summary>
        /// Whether an entry was included, altered or deleted.
        /// </summary>
        public bool IsAlterado { get; private set; }

        /// <summary>
        /// The centre name comes from the first loaded entry, so with no entries the text starts
        /// with a bare " - " before the date.
        /// </summary>
        public string Descricao => $"{Consumos.FirstOrDefault()?.NomeDoCentroDeCusto} - {dataDeReferencia:dd/MM/yyyy}";

        public ConsumoDeRacoesPorDataViewModel(IConsumoDeRacoesPorDataView view, int idCentroDeCusto, DateTime dataDeReferencia)
        {
            this.view = view;
            this.idCentroDeCusto = idCentroDeCusto;
            this.dataDeReferencia = dataDeReferencia;
            // Atualiza has no catch, so a failed first load throws out of the constructor.
            Atualiza();
        }

        public void Inclui()
        {
            try
            {
                // The new entry is prefilled with this screen's centre and day; the reload after
                // saving lists it only if it still has both.
                var consumo = new ConsumoDeRacaoDTO { IdCentroDeCusto = idCentroDeCusto, DataDeReferencia = dataDeReferencia };
                if (view.EditaConsumo(consumo, false))
                    alterado();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void Altera(int indice)
        {
            try
            {
                var consumo = selecionado(indice);
                // The editor works on a fresh copy from the server, not on the grid row; the list
                // changes only through the reload.
                if (consumo != null && view.EditaConsumo(consumo, false))
                    alterado();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void Consulta(int indice)
        {
            try
            {
                var consumo = selecionado(indice);
                if (consumo != null)
                    view.EditaConsumo(consumo, true);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void Exclui(int indice)
        {
            try
            {
                var consumo = Consumos.ElementAtOrDefault(indice);
                // An out-of-range index and a refused confirmation both return without calling the
                // server.
                if (consumo == null || !view.Confirma("Confirma exclusão?"))
                    return;
                RestClient.Post("RacoesAPI/ConsumoDeRacoes/Exclui", consumo.Id);
                alterado();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        private void alterado()
        {
            // IsAlterado is never reset, so once set it stays true for the life of the screen.
            IsAlterado = true;
            Atualiza();
        }

        private void Atualiza()
        {
            try
            {
                view.showWaitCursor();
                Consumos.Replace(RestClient.Get<List<ConsumoDeRacaoDTO>>("RacoesAPI/ConsumoDeRacoes/Lancamentos", idCentroDeCusto, dataDeReferencia));
                // Descricao depends on the first entry, so it is notified again after every
                // reload.
                notify(nameof(Descricao));
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        // The entry as saved, for editing or consultation.
        private ConsumoDeRacaoDTO selecionado(int indice)
        {
            var consumo = Consumos.ElementAtOrDefault(indice);
            // An out-of-range index gives null and the callers do nothing, while an entry no
            // longer on the server throws and the callers show the message.
            return consumo == null ? null : RestClient.Get<ConsumoDeRacaoDTO>("RacoesAPI/ConsumoDeRacoes/Consumo", consumo.Id) ?? throw new Exception("Lançamento não encontrado!");
        }
    }
}
