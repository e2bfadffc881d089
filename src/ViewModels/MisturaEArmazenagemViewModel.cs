/*
 * Shows the feed batches for one production workflow's date and lets the user record, or undo,
 * where each batch was stored. Setting Workflow or calling Atualiza fetches that date's mixes and
 * storage from the REST API and rebuilds Bateladas with one BateladaVM per batch. RegistraProducao
 * and ExcluiRegistroDaProducao post to the API, then patch the batch DTO in memory instead of
 * refetching, notify its row and raise MisturaEArmazenagemSalva. Each BateladaVM reads through to
 * its DTO and to the parent's Workflow for the lot number and for which action is allowed.
 */
using Constants;
using DataTransfer.DTO;
using Facilities;
using Facilities.Caches;
using Facilities.classes;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using ValdaRio.Interfaces;
using Presentation.Infra.Collections;
using System;
using System.Linq;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    public class MisturaEArmazenagemViewModel : VmBase
    {
        public event EventHandler MisturaEArmazenagemSalva;

        private readonly IMisturaEArmazenagemUserControl view;
        private readonly IViewServices viewServices = new ViewServices();

        /// <summary>
        /// Bound row collection, cleared and refilled by carregaBateladas on every workflow change
        /// or refresh.
        /// </summary>
        public ExtendedObservableCollection<BateladaVM> Bateladas { get; } = new ExtendedObservableCollection<BateladaVM>();

        /// <summary>
        /// Last response fetched for Workflow's production date; null when there is no workflow or
        /// the fetch failed.
        /// </summary>
        private MisturasEArmazenagensDeRacoesDTO misturasEArmazenagens;
        private WorkflowDeProducaoDeRacoesDTO workflow;
        public WorkflowDeProducaoDeRacoesDTO Workflow
        {
            get => workflow;
            set
            {
                // A value that Equals the current one returns early, so no refetch or reload
                // happens.
                if (Equals(workflow, value))
                    return;

                workflow = value;

                NotifyOf(() => DataDeProducao);
                NotifyOf(() => Workflow);

                // Order matters: recuperaBateladas must set misturasEArmazenagens before
                // carregaBateladas builds rows from it.
                recuperaBateladas();
                carregaBateladas();
            }
        }
        public DateTime? DataDeProducao => Workflow?.DataDeProducao;

        public MisturaEArmazenagemViewModel(IMisturaEArmazenagemUserControl view)
        {
            this.view = view;
        }

        /// <summary>
        /// Repeats the setter's fetch-then-load sequence for the current workflow, without needing
        /// a new value.
        /// </summary>
        public void Atualiza()
        {
            recuperaBateladas();
            carregaBateladas();
        }

        public void RegistraProducao(BateladaVM bateladaVM)
        {
            try
            {
                // A batch that already has a Log counts as recorded; throwing routes the message
                // to ShowError through the catch.
                if (bateladaVM.Batelada.Log != null)
                    throw new Exception("Produção já registrada!");

                // Only cached locations flagged ArmazenaRacoes are offered, sorted by name.
                var locaisPermitidos = Cache.LocalDeArmazenagemCache.LocaisPermitidos
                    .Where(l => l.ArmazenaRacoes)
                    .OrderBy(l => l.Nome)
                    .ToList();

                var localDeArmazenagem = view.SelecionaLocalDeArmazenagem(locaisPermitidos);
                // Null means the user chose no location, so nothing is posted.
                if (localDeArmazenagem == null)
                    return;

                var registro = new RegistroDeProducaoDeBateladaDeRacaoDTO
                {
                    DataEHora = DateTime.Now,
                    IdBatelada = bateladaVM.Batelada.Id,
                    IdLocalDeArmazenagem = localDeArmazenagem.Id,
                    IdUsuario = Login.IdUsuario
                };

                viewServices.ShowWaitCursor();
                RestClient.Post("RacoesAPI/MisturasEArmazenagens/RegistraProducaoDeBatelada", registro);

                // Runs only if the post did not throw. The DTO gets the chosen location and the
                // same timestamp that was sent, so the row shows the record without reloading.
                bateladaVM.Batelada.LocalDeArmazenagem = new MisturasEArmazenagensDeRacoesDTO.LocalDeArmazenagemDTO
                {
                    Id = localDeArmazenagem.Id,
                    Nome = localDeArmazenagem.Nome
                };
                bateladaVM.Batelada.Log = new MisturasEArmazenagensDeRacoesDTO.LogDTO
                {
                    DataEHora = registro.DataEHora,
                    NomeDoUsuario = Login.Usuario.Nome
                };

                // Lets the row's bindings, including both permission flags, reflect the new
                // location and Log.
                bateladaVM.NotifyAll();

                MisturaEArmazenagemSalva?.Invoke(this, EventArgs.Empty);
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
        public void ExcluiRegistroDaProducao(BateladaVM bateladaVM)
        {
            try
            {
                // Mirror of RegistraProducao: only a batch with a Log can have its record removed.
                if (bateladaVM.Batelada.Log == null)
                    throw new Exception("Produção ainda não registrada!");

                viewServices.ShowWaitCursor();
                RestClient.Post("RacoesAPI/MisturasEArmazenagens/ExcluiRegistroDeProducaoDeBatelada", bateladaVM.Batelada.Id);

                // Clearing both fields puts the row back in the unrecorded state, which flips the
                // permission flags back.
                bateladaVM.Batelada.LocalDeArmazenagem = null;
                bateladaVM.Batelada.Log = null;
                bateladaVM.NotifyAll();

                MisturaEArmazenagemSalva?.Invoke(this, EventArgs.Empty);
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

        private void recuperaBateladas()
        {
            try
            {
                // What an earlier day fetched goes first, so with no workflow or a failed fetch
                // carregaBateladas leaves the list empty.
                misturasEArmazenagens = null;
                if (Workflow is null)
                    return;

                viewServices.ShowWaitCursor();
                misturasEArmazenagens = RestClient.Get<MisturasEArmazenagensDeRacoesDTO>("RacoesAPI/MisturasEArmazenagens", Workflow.DataDeProducao);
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
        private void carregaBateladas()
        {
            try
            {
                viewServices.ShowWaitCursor();
                // Rows are cleared before the null check, so a missing response leaves an empty
                // list, not stale rows.
                Bateladas.ClearAll();

                if (misturasEArmazenagens is null)
                    return;

                viewServices.ShowWaitCursor();

                foreach (var batelada in misturasEArmazenagens.Bateladas)
                {
                    // Each row keeps this view model to read DataDeProducao and Workflow.
                    var vm = new BateladaVM(this, batelada);
                    Bateladas.AddItem(vm);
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

        public class BateladaVM : VmBase
        {
            public MisturaEArmazenagemViewModel ViewModel { get; }
            public MisturasEArmazenagensDeRacoesDTO.BateladaDTO Batelada { get; }

            public int NumeroDaBatelada => Batelada.NumeroDaBatelada;
            /// <summary>
            /// Production date as yyyyMMdd, a hyphen, then the batch number padded to two digits:
            /// batch 7 ends in -07, batch 123 keeps all three digits. With no production date the
            /// prefix is empty, giving -07.
            /// </summary>
            public string NumeroDoLote => $"{ViewModel.DataDeProducao:yyyyMMdd}-{Batelada.NumeroDaBatelada:00}";

            public string NomeDaRacao => Batelada.Racao.Nome;
            public string NomeDaCategoriaDaRacao => Batelada.Racao.Categoria;

            public int IdPedido => Batelada.IdPedido;
            public string NomeDaGranja => Batelada.Granja.Nome;

            public decimal QuantidadeDeRacaoDaBatelada => Batelada.QuantidadeDeRacao;

            public decimal PesoMedicamentosKg => Batelada.PesoMedicamentosKg;
            public decimal PesoMicroKg => Batelada.PesoMicroKg;
            public decimal PesoMesoKg => Batelada.PesoMesoKg;
            public decimal PesoMacroKg => Batelada.PesoMacroKg;
            public decimal QuantidadeDeRacao => Batelada.QuantidadeDeRacao;

            public string NomeDoLocalDeArmazenagem => Batelada.LocalDeArmazenagem?.Nome;

            public string NomeDoUsuario => Batelada.Log?.NomeDoUsuario;
            /// <summary>
            /// Null while unrecorded; otherwise day/month/two-digit year and 24-hour time.
            /// </summary>
            public string DataEHora => Batelada.Log?.DataEHora.ToString("dd/MM/yy HH:mm");

            public bool IsRegistroDaProducaoPermitido
            {
                get
                {
                    // Recording needs the RegistrarProducao permission and a Log on the workflow's
                    // EtapaDeConferenciaDaPesagem, and is allowed only while the batch has no Log.
                    if (Login.PodeAcessar(Funcionalidades.RegistrarProducao) && ViewModel.Workflow?.EtapaDeConferenciaDaPesagem?.Log != null)
                        return Batelada.Log is null;
                    return false;
                }
            }
            public bool IsExclusaoDoRegistroDaProducaoPermitido
            {
                get
                {
                    // Same gates with the deletion permission, but it needs an existing Log, so at
                    // most one of the two flags is true for a row.
                    if (Login.PodeAcessar(Funcionalidades.ExcluirRegistroDeProducao) && ViewModel.Workflow?.EtapaDeConferenciaDaPesagem?.Log != null)
                        return Batelada.Log != null;
                    return false;
                }
            }

            public BateladaVM(MisturaEArmazenagemViewModel viewModel, MisturasEArmazenagensDeRacoesDTO.BateladaDTO batelada)
            {
                ViewModel = viewModel;
                Batelada = batelada;
            }
        }
    }
}
