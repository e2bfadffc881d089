/*
 * Edits the shipment of a loading order: the read-only order fields pass through from the DTO,
 * while date, driver, plate and weighing write into it. The driver and plate lists call the server
 * on every read, while the weighing list is fetched on first use and then kept in a field.
 * Choosing a weighing copies its first plate into an empty plate field. Salva checks the date
 * against the order's issue date, posts the DTO, keeps the returned TimeStamp and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using GRBase.generico;
using GRBase.viewModel;
using Infra.Type;
using Presentation.Infra.Lookup;
using WebserviceClients.Rest;
using MyDate = Infra.TypeExtension.MyDate;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// View model of the shipment dialog: date, driver, plate and the truck weighing of a loading
    /// order. It closes the dialog with OK only after the server has recorded the shipment.
    /// </summary>
    public class EmbarqueDeRacaoViewModel : VmBase
    {
        private readonly IView view;
        private readonly EmbarqueDeRacaoDTO embarque;
        /// <summary>
        /// Filled on first read of Pesagens and kept for the life of the dialog, so IdPesagem and
        /// DescricaoDaPesagem search the same items.
        /// </summary>
        private ExtendedBindingList<LookupItem> pesagens;

        public EmbarqueDeRacaoViewModel(IView view, EmbarqueDeRacaoDTO embarque)
        {
            this.view = view;
            this.embarque = embarque;
        }

        public int IdOrdem => embarque.IdOrdem;
        public string NomeDaGranja => embarque.NomeDaGranja;
        public DateTime DataDeEmissao => embarque.DataDeEmissao;
        public decimal QuantidadeTotal => embarque.QuantidadeTotal;

        /// <summary>
        /// This getter calls the server, so each read by the view repeats the request.
        /// </summary>
        public List<LookupItem> Motoristas =>
            RestClient.Get<List<MotoristaDTO>>("RacoesAPI/OrdensDeCarregamento/Motoristas").Select(m => new LookupItem(m.Id, m.Nome, m)).ToList();

        public List<LookupItem> PlacasDeVeiculos =>
            RestClient.Get<List<VeiculoDTO>>("RacoesAPI/OrdensDeCarregamento/Veiculos").Select(v => new LookupItem(v.Id, v.Placa, v)).ToList();

        /// <summary>
        /// The truck weighings not yet linked to a shipment.
        /// </summary>
        public ExtendedBindingList<LookupItem> Pesagens
        {
            get
            {
                // The caption shows prefix/ticket (the ticket padded to three digits, so 7 becomes
                // 007), entry date and time, first plate, and the net weight, or the entry weight
                // when the net weight is null.
                if (pesagens == null)
                    pesagens = new ExtendedBindingList<LookupItem>(RestClient.Get<List<PesagemProxy>>("RacoesAPI/OrdensDeCarregamento/PesagensDisponiveis")
                        .Select(p => new LookupItem(p.Id, $"{p.PrefixoDaBalanca}/{p.NumeroDoTicket:000} - {p.DataEHoraDaEntrada:dd/MM/yyyy HH:mm} - {p.PrimeiraPlaca} - {p.PesoLiquido ?? p.PesoNaEntrada:#,##0} Kg", p))
                        .ToList());
                return pesagens;
            }
        }

        public string DataDeEmbarque
        {
            // A null date shows as empty text.
            get => embarque.DataDeEmbarque?.ToString("dd/MM/yyyy") ?? string.Empty;
            set
            {
                // Comparing with the formatted text skips parsing when the view sends back the
                // same string.
                if (string.Equals(DataDeEmbarque, value, StringComparison.Ordinal))
                    return;
                var data = MyDate.FormatAndParse(value);
                // A parse result of DateTime.MinValue is stored as no date, which Salva reports as
                // missing.
                embarque.DataDeEmbarque = data == DateTime.MinValue ? (DateTime?)null : data;
                notify(nameof(DataDeEmbarque));
            }
        }

        public string NomeDoMotorista
        {
            get => embarque.NomeDoMotorista;
            set
            {
                embarque.NomeDoMotorista = value;
                notify(nameof(NomeDoMotorista));
            }
        }

        public string PlacaDoVeiculo
        {
            get => embarque.PlacaDoVeiculo;
            set
            {
                embarque.PlacaDoVeiculo = value;
                notify(nameof(PlacaDoVeiculo));
            }
        }

        /// <summary>
        /// Choosing a weighing brings its plate when none was typed.
        /// </summary>
        public int? IdPesagem
        {
            get => embarque.IdPesagem;
            set
            {
                // Setting the same value returns early, so picking the same weighing again does
                // not touch the plate.
                if (embarque.IdPesagem == value)
                    return;
                embarque.IdPesagem = value;
                // The weighing is looked up in the cached list; a null Id or one that is not found
                // leaves the plate alone.
                var pesagem = Pesagens.FirstOrDefault(p => p.Id == value)?.Data as PesagemProxy;
                // A plate already typed is kept; only an empty or blank plate is filled in.
                if (pesagem != null && string.IsNullOrWhiteSpace(PlacaDoVeiculo))
                    PlacaDoVeiculo = pesagem.PrimeiraPlaca;
                // DescricaoDaPesagem is derived from IdPesagem, so it is notified with it.
                notify(nameof(IdPesagem), nameof(DescricaoDaPesagem));
            }
        }

        public string DescricaoDaPesagem => Pesagens.FirstOrDefault(p => p.Id == embarque.IdPesagem)?.Caption;

        public void Salva()
        {
            try
            {
                var erros = new StringBuilder();
                if (!embarque.DataDeEmbarque.HasValue)
                    erros.AppendLine("Data de embarque não informada!");
                else if (embarque.DataDeEmbarque.Value < embarque.DataDeEmissao.Date)
                    erros.AppendLine("A data de embarque não pode ser anterior à emissão da ordem!");
                if (erros.Length > 0)
                    throw new Exception(erros.ToString());

                // The wait cursor starts only after validation, but the finally block resets it on
                // every path.
                view.showWaitCursor();
                // Only the TimeStamp is copied back; the other shipment fields stay as edited.
                embarque.TimeStamp = RestClient.Post<IdentificadorDTO>("RacoesAPI/OrdensDeCarregamento/RegistraEmbarque", embarque).TimeStamp;
                view.Fecha(true);
            }
            catch (Exception e)
            {
                // Validation and server errors keep the dialog open.
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
    }
}
