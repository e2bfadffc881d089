/*
 * Edits one feed consumption record in place: every property reads and writes the wrapped
 * ConsumoDeRacaoDTO and raises change notifications, while the year, cost centre, storage place
 * and feed item lists are loaded once in the constructor from caches and a REST call. Choosing a
 * cost centre that holds animals fills the animal count from it, and later changes to the count or
 * to consumption per animal recompute the quantity. Salva validates the DTO, posts it, copies back
 * the returned Id and TimeStamp and closes the view with OK; any failure is shown as a message and
 * the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using Facilities.Caches;
using GRBase.generico;
using GRBase.viewModel;
using WebserviceClients.Rest;
using MyDate = Infra.TypeExtension.MyDate;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// View model of a manual feed consumption entry. Where the cost centre holds animals, the
    /// quantity is the number of animals times the consumption per animal.
    /// </summary>
    public class ConsumoDeRacaoViewModel : VmBase
    {
        private readonly IView view;
        /// <summary>
        /// The record being edited; the setters write straight into it and keep no copy of the
        /// starting values.
        /// </summary>
        private readonly ConsumoDeRacaoDTO consumo;

        /// <summary>
        /// Exposed for the view to bind to; the setters in this class do not check it.
        /// </summary>
        public bool IsModoConsulta { get; }

        public List<AnoAgricolaDTO> AnosAgricolas { get; }
        public List<CentroDeCustoDTO> CentrosDeCustos { get; }
        public List<LocalDeArmazenagemDTO> LocaisDeArmazenagem { get; }
        public List<ItemDeEstoque> ItensDeEstoque { get; }

        public ConsumoDeRacaoViewModel(IView view, ConsumoDeRacaoDTO consumo, bool isModoConsulta)
        {
            this.view = view;
            this.consumo = consumo;
            IsModoConsulta = isModoConsulta;
            AnosAgricolas = Cache.AnoAgricolaCache.AnosAgricolas;
            // Cost centres come from the server on each construction rather than from a cache, so
            // the animal flags use the centre's current IsAlojaAnimais and NumeroDeAnimais.
            CentrosDeCustos = RestClient.Get<List<CentroDeCustoDTO>>("RacoesAPI/CentrosDeCusto");
            LocaisDeArmazenagem = Cache.LocalDeArmazenagemCache.LocaisPermitidos.Where(l => l.ArmazenaRacoes).OrderBy(l => l.Nome).ToList();
            ItensDeEstoque = Cache.ItemDeEstoqueCache.ItensAtivos.Where(i => i.IsRacao).OrderBy(i => i.Nome).ToList();
            // Must run after CentrosDeCustos is set, because it reads the list through
            // centroDeCusto.
            preencheAnimais();
        }

        /// <summary>
        /// Looked up on each read; it is null when no centre is chosen (Id 0) or the Id is not in
        /// the list, which makes both visibility flags false.
        /// </summary>
        private CentroDeCustoDTO centroDeCusto => CentrosDeCustos.FirstOrDefault(c => c.Id == consumo.IdCentroDeCusto);

        public int IdAnoAgricola
        {
            get => consumo.IdAnoAgricola;
            set
            {
                consumo.IdAnoAgricola = value;
                notify(nameof(IdAnoAgricola));
            }
        }

        /// <summary>
        /// A cost centre that holds animals shows the animal fields, filled with the animals it holds.
        /// </summary>
        public int IdCentroDeCusto
        {
            get => consumo.IdCentroDeCusto;
            set
            {
                // Returning on the same Id keeps a rebind from re-running preencheAnimais and the
                // notifications.
                if (consumo.IdCentroDeCusto == value)
                    return;
                consumo.IdCentroDeCusto = value;
                // The count is only filled while it is still 0, so a count already typed survives
                // switching centres.
                preencheAnimais();
                // The visibility flags are computed properties, so they have to be notified by
                // name when the centre changes.
                notify(nameof(IdCentroDeCusto), nameof(IsNumeroDeAnimaisVisivel), nameof(IsConsumoPorAnimalVisivel));
            }
        }

        public int IdLocalDeArmazenagem
        {
            get => consumo.IdLocalDeArmazenagem;
            set
            {
                consumo.IdLocalDeArmazenagem = value;
                notify(nameof(IdLocalDeArmazenagem));
            }
        }

        public int IdItemDeEstoque
        {
            get => consumo.IdItemDeEstoque;
            set
            {
                consumo.IdItemDeEstoque = value;
                notify(nameof(IdItemDeEstoque));
            }
        }

        public string DataDeReferencia
        {
            // DateTime.MinValue stands for no date and is shown as an empty box.
            get => consumo.DataDeReferencia == DateTime.MinValue ? string.Empty : consumo.DataDeReferencia.ToString("dd/MM/yyyy");
            set
            {
                // Comparing with the formatted text skips parsing when the view sends back the
                // same string.
                if (string.Equals(DataDeReferencia, value, StringComparison.Ordinal))
                    return;
                consumo.DataDeReferencia = MyDate.FormatAndParse(value);
                notify(nameof(DataDeReferencia));
            }
        }

        public int NumeroDeAnimais
        {
            get => consumo.NumeroDeAnimais;
            set
            {
                if (consumo.NumeroDeAnimais == value)
                    return;
                consumo.NumeroDeAnimais = value;
                notify(nameof(NumeroDeAnimais));
                // The total is recomputed after the count's notification, so the view gets the new
                // count before the new quantity.
                calculaQuantidade();
            }
        }

        public decimal ConsumoPorAnimal
        {
            get => consumo.ConsumoPorAnimal;
            set
            {
                if (consumo.ConsumoPorAnimal == value)
                    return;
                consumo.ConsumoPorAnimal = value;
                notify(nameof(ConsumoPorAnimal));
                calculaQuantidade();
            }
        }

        public decimal Quantidade
        {
            get => consumo.Quantidade;
            // calculaQuantidade also sets this, so a typed total is overwritten at the next change
            // of count or consumption per animal when the centre holds animals.
            set
            {
                if (consumo.Quantidade == value)
                    return;
                consumo.Quantidade = value;
                notify(nameof(Quantidade));
            }
        }

        /// <summary>
        /// Comparing with true turns a missing centre (null) into false.
        /// </summary>
        public bool IsNumeroDeAnimaisVisivel => centroDeCusto?.IsAlojaAnimais == true;
        public bool IsConsumoPorAnimalVisivel => IsNumeroDeAnimaisVisivel;

        /// <summary>
        /// Checks every required field, saves, and closes the dialog with OK.
        /// </summary>
        public void Salva()
        {
            try
            {
                // All failing checks are collected, so the user sees every problem in one message.
                var erros = new StringBuilder();
                if (consumo.IdAnoAgricola == 0)
                    erros.AppendLine("Ano agrícola não informado!");
                if (consumo.IdCentroDeCusto == 0)
                    erros.AppendLine("Centro de custos não informado!");
                if (consumo.IdLocalDeArmazenagem == 0)
                    erros.AppendLine("Local de armazenagem não informado!");
                if (consumo.IdItemDeEstoque == 0)
                    erros.AppendLine("Ração não informada!");
                // DateTime.MinValue is the DTO's "no date" value, as in the DataDeReferencia
                // getter.
                if (consumo.DataDeReferencia == DateTime.MinValue)
                    erros.AppendLine("Data de referência não informada!");
                // The animal count is required only when the centre holds animals; a positive
                // total is required in every case.
                if (IsNumeroDeAnimaisVisivel && consumo.NumeroDeAnimais <= 0)
                    erros.AppendLine("Número de animais não informado!");
                if (consumo.Quantidade <= 0)
                    erros.AppendLine("Consumo total não informado!");
                if (erros.Length > 0)
                    throw new Exception(erros.ToString());

                // The wait cursor starts only after validation, but the finally block resets it on
                // every path, including validation failures.
                view.showWaitCursor();
                var identificador = RestClient.Post<IdentificadorDTO>("RacoesAPI/ConsumoDeRacoes/Salva", consumo);
                // Copying the server's Id and TimeStamp into the DTO lets the caller see the saved
                // identity of the record.
                consumo.Id = identificador.Id;
                consumo.TimeStamp = identificador.TimeStamp;
                // Reached only when the post returned without throwing.
                view.Fecha(true);
            }
            catch (Exception e)
            {
                // Validation errors and REST failures both end here and leave the dialog open.
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        private void preencheAnimais()
        {
            // For example, a new record on a centre holding 120 animals with consumption per
            // animal still 0 sets the count to 120; the count setter then runs calculaQuantidade,
            // which sets the total to 120 × 0 = 0.
            if (IsNumeroDeAnimaisVisivel && NumeroDeAnimais == 0)
                NumeroDeAnimais = centroDeCusto.NumeroDeAnimais;
        }

        private void calculaQuantidade()
        {
            // For example, 120 animals at 2.5 each give a total of 300; on a centre without
            // animals the typed total is left alone.
            if (IsNumeroDeAnimaisVisivel)
                Quantidade = NumeroDeAnimais * ConsumoPorAnimal;
        }
    }
}
