/*
 * Drives the screen that checks the weighed medication and micro-ingredient amounts of each feed
 * batch for one production day. Setting Workflow, or calling Atualiza, fetches the day's checks
 * from the REST API into pesagens and then rebuilds Bateladas with one BateladaVM per batch. Each
 * BateladaVM holds two IngredienteVM rows that edit the same ConferenciaDTO. Tolerances and the
 * scale are fetched lazily through the parent and shared by the rows, and the tolerance cache is
 * dropped on each rebuild. Saving or deleting a batch's check posts to the API, patches the local
 * DTOs and the workflow log, and raises ConferenciaSalva.
 */
using System;
using System.Linq;
using Presentation.Infra.Collections;
using ConferenciasDePesagens = DataTransfer.DTO.ConferenciasDePesagensDeIngredientesParaRacaoDTO;
using ConferenciaDePesagem = DataTransfer.DTO.ConferenciaDePesagemDeIngredientesParaRacaoDTO;
using DataTransfer.DTO;
using Facilities.classes;
using Facilities.Caches;
using GRBase;
using GRBase.facilities;
using GRBase.Interfaces;
using GRBase.viewModel;
using Infra.TypeExtension;
using RestClient = WebserviceClients.Rest.RestClient;
using Services = WebserviceClients.Services;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// Holds the production-day workflow and the cached tolerance and scale lookups that the nested
    /// batch and ingredient rows reach through their ViewModel reference.
    /// </summary>
    public class ConferenciaDePesagemDeIngredientesViewModel : VmBase
    {
        #region Properties
        
        /// <summary>
        /// Also used by BateladaVM and IngredienteVM through ViewModel.viewServices, since nested
        /// types can read the outer type's private members.
        /// </summary>
        private readonly IViewServices viewServices = new ViewServices();
        
        /// <summary>
        /// Result of the last fetch; carregaConferencias builds no rows while it is null.
        /// </summary>
        private ConferenciasDePesagens pesagens;
        private WorkflowDeProducaoDeRacoesDTO workflow;
        /// <summary>
        /// Lazy cache behind Tolerancias; carregaConferencias sets it to null, so each rebuild
        /// fetches the tolerances once, on the first batch row, and later rows reuse them.
        /// </summary>
        private ToleranciasPesagemIngredientesParaRacoesDTO tolerancias;
        public ExtendedObservableCollection<BateladaVM> Bateladas { get; } = new ExtendedObservableCollection<BateladaVM>();
        /// <summary>
        /// Lazy cache behind Balanca; it stays null after a failed lookup, so the next read tries
        /// again.
        /// </summary>
        private BalancaDTO balanca;

        public bool IsBotaoSalvarVisivel
        {
            get
            {
                // Save stays available only while the mixing step has no log. Once that step is
                // logged, the check can no longer be changed from here.
                return Login.PodeAcessar(1184) && Workflow?.EtapaDeMisturaArmazenagem?.Log == null;
            }
        }

        /// <summary>
        /// Follows the same rule as the save button, so undo is offered only while the mixing step
        /// has no log.
        /// </summary>
        public bool IsBotaoDesfazerVisivel
        {
            get
            {
                return Login.PodeAcessar(1184) && Workflow?.EtapaDeMisturaArmazenagem?.Log == null;
            }
        }

        public bool IsConferenciaDePesagemPermitida
        {
            get { return Login.PodeAcessar(1184); }
        }

        /// <summary>
        /// Manual entry needs both the check permission and a second, separate permission.
        /// </summary>
        public bool IsLancamentoManualHabilitado
        {
            get { return IsConferenciaDePesagemPermitida && Login.PodeAcessar(1245); }
        }

        public WorkflowDeProducaoDeRacoesDTO Workflow
        {
            get { return workflow; }
            set
            {
                if (Equals(workflow, value)) return;
                workflow = value;
                // The button flags depend on the new workflow's mixing-step log, so they are
                // re-raised along with it.
                Notify(nameof(IsBotaoSalvarVisivel));
                Notify(nameof(IsBotaoDesfazerVisivel));
                
                Notify("DataDeProducao");
                Notify("Workflow");

                // Fetch must come before load, because carregaConferencias builds its rows from
                // the pesagens that recuperaConferencias has just set.
                recuperaConferencias();
                carregaConferencias();
            }
        }
        
        /// <summary>
        /// Null while no workflow is set.
        /// </summary>
        public DateTime? DataDeProducao { get { return Workflow?.DataDeProducao; } }
        
        public ToleranciasPesagemIngredientesParaRacoesDTO Tolerancias
        {
            get
            {
                try
                {
                    // A cached value is returned at once; after a failure the field stays null and
                    // null is returned, so the next read retries.
                    if (tolerancias != null) return tolerancias;

                    viewServices.ShowWaitCursor();

                    tolerancias = RestClient.Get<ToleranciasPesagemIngredientesParaRacoesDTO>("RacoesAPI/ToleranciasPesagemIngredientes");

                    viewServices.ShowDefaultCursor();
                }
                catch (Exception ex)
                {
                    viewServices.ShowError(ex);
                }
                finally
                {
                    viewServices.ShowDefaultCursor();
                }

                return tolerancias;
            }    
        }
        
        /// <summary>
        /// Read from the cached system parameters on each access; Balanca uses it only until a
        /// scale has been fetched.
        /// </summary>
        public int IdBalanca { get { return Cache.ParametroDeSistemaCache.ValorDeParametroAsInt("ID_BALANCA_CONFERENCIA_RACAO"); } }
        
        public BalancaDTO Balanca
        {
            get
            {
                try
                {
                    // A cached scale is returned at once, and the finally block still resets the
                    // cursor.
                    if (balanca != null) return balanca;

                    viewServices.ShowWaitCursor();

                    balanca = Services.Estoques2.ConsultaBalanca(Login.SessionId, IdBalanca);

                    return balanca;
                }
                catch (Exception ex)
                {
                    viewServices.ShowError(ex);
                }
                finally
                {
                    viewServices.ShowDefaultCursor();
                }
                
                return null;
            }
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Raised after a batch check is saved or deleted, with the BateladaVM as sender.
        /// </summary>
        public event EventHandler ConferenciaSalva;
        
        #endregion
        
        #region Public methods

        /// <summary>
        /// Reloads the current workflow's day without going through the Workflow setter, which
        /// ignores an equal value.
        /// </summary>
        public void Atualiza()
        {
            recuperaConferencias();
            carregaConferencias();
        }
        
        #endregion

        #region Helper methods

        private void recuperaConferencias()
        {
            try
            {
                // With no workflow there is no production day to query; what an earlier day
                // fetched goes first, so the list stays empty then and after a failed fetch.
                pesagens = null;
                if (Workflow == null)
                    return;

                viewServices.ShowWaitCursor();

                // The query is keyed by the workflow's production date.
                pesagens = RestClient.Get<ConferenciasDePesagens>("RacoesAPI/ConferenciasDePesagensDeIngredientes", Workflow.DataDeProducao);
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

        private void carregaConferencias()
        {
            try
            {
                // Dropping the cached tolerances makes the first BateladaVM built below fetch them
                // again, and each later batch reuses that result.
                tolerancias = null;

                viewServices.ShowWaitCursor();

                // The old rows are cleared before the null check, so a missing result still leaves
                // the list empty.
                Bateladas.ClearAll();

                if (pesagens == null)
                    return;

                viewServices.ShowWaitCursor();

                foreach (var batelada in pesagens.Bateladas)
                {
                    // Each batch row builds its own ingredient rows in its constructor.
                    var bateladaVm = new BateladaVM(this, batelada);

                    Bateladas.AddItem(bateladaVm);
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

        #region Inner class: BateladaVM

        /// <summary>
        /// One row per batch. Its two ingredient rows edit the batch's ConferenciaDTO in place, and
        /// the clone fields keep the last saved amounts as the undo baseline.
        /// </summary>
        public class BateladaVM : VmBase
        {
            /// <summary>
            /// Last saved medication amount: DesfazConferencia restores it, and SalvaConferencia
            /// and ExcluiConferencia update it.
            /// </summary>
            private decimal cloneMedicamentos;
            private decimal cloneMicroIngredientes;
            /// <summary>
            /// Set to true when an ingredient row changes ConferenciaKgTotal, and reset to false
            /// after a save, undo or delete.
            /// </summary>
            private bool isBotaoSalvarDesfazerVisivel;
            
            public ConferenciaDePesagemDeIngredientesViewModel ViewModel { get; }
            
            public ConferenciasDePesagens.BateladaDTO Batelada { get; }

            public int NumeroDaBatelada { get { return Batelada.Numero; } }

            public string NomeDaGranja { get { return Batelada.Granja.Nome; } }

            public string NomeDaRacao { get { return Batelada.Racao.Nome; } }

            public decimal QuantidadeDeRacaoDaBatelada { get { return Batelada.QuantidadeDeRacao; } }
            
            public string Log
            {
                // Shows the user name with a day/month/year date and a 24-hour time; it is null
                // while the check has no log.
                get { return Batelada.Conferencia.Log != null ? $"Realizado por {Batelada.Conferencia.Log.NomeDoUsuario} em {Batelada.Conferencia.Log.DataEHora:dd/MM/yyyy} às {Batelada.Conferencia.Log.DataEHora:HH:mm}h" : null; }
            }

            public bool IsLogVisivel { get { return Batelada.Conferencia.Log != null; } }
            
            public bool IsBotaoSalvarDesfazerVisivel
            {
                get { return isBotaoSalvarDesfazerVisivel; }
                private set
                {
                    if (isBotaoSalvarDesfazerVisivel == value) return;
                    isBotaoSalvarDesfazerVisivel = value;
                    Notify(nameof(IsBotaoSalvarDesfazerVisivel));
                }
            }

            /// <summary>
            /// A positive Id means the check exists on the server; a new check keeps Id 0 until it
            /// is saved.
            /// </summary>
            public bool IsBotaoExcluirVisivel { get { return ViewModel.IsConferenciaDePesagemPermitida && Batelada.Conferencia.Id > 0; } }

            public ExtendedObservableCollection<IngredienteVM> Ingredientes { get; } = new ExtendedObservableCollection<IngredienteVM>();

            public BateladaVM(ConferenciaDePesagemDeIngredientesViewModel viewModel, ConferenciasDePesagens.BateladaDTO batelada)
            {
                ViewModel = viewModel;
                Batelada = batelada;

                // Snapshot of the amounts as loaded, which serves as the baseline for
                // DesfazConferencia.
                cloneMedicamentos = Batelada.Conferencia.ConferenciaMedicamentosKg;
                cloneMicroIngredientes = Batelada.Conferencia.ConferenciaMicroKg;

                carregaIngredientes();
            }

            #region Public methods

            public void SalvaConferencia()
            {
                try
                {
                    // Both rows are revalidated first, since a row that was never edited was never
                    // validated by its setter.
                    validaFormulario();

                    if (Ingredientes.Any(i => i.HasErrors))
                        throw new Exception("O formulário contém erros!");
                    
                    // The amounts come from the shared DTO that the rows write into; Id and
                    // TimeStamp are those returned by the last save, or the loaded ones.
                    var conferencia = new ConferenciaDePesagem
                    {
                        ConferenciaMedicamentosKg = Batelada.Conferencia.ConferenciaMedicamentosKg,
                        ConferenciaMicroKg = Batelada.Conferencia.ConferenciaMicroKg,
                        DataEHora = DateTime.Now,
                        Id = Batelada.Conferencia.Id,
                        IdBatelada = Batelada.Id,
                        IdUsuario = Login.IdUsuario,
                        TimeStamp = Batelada.Conferencia.TimeStamp
                    };

                    ViewModel.viewServices.ShowWaitCursor();

                    // If the post throws, none of the local updates below run and the edited
                    // amounts stay unsaved.
                    var identificador=RestClient.Post<IdentificadorDTO>("RacoesAPI/ConferenciasDePesagensDeIngredientes/SalvaConferencia", conferencia);
                    // Keeping the returned Id and TimeStamp lets the next save send the same
                    // record's values and makes the delete button visible.
                    Batelada.Conferencia.Id = identificador.Id;
                    Batelada.Conferencia.TimeStamp = identificador.TimeStamp;

                    // The local log reuses the DataEHora that was sent, so the displayed time
                    // matches the posted one.
                    Batelada.Conferencia.Log = new ConferenciasDePesagens.LogDTO
                    {
                        DataEHora = conferencia.DataEHora,
                        NomeDoUsuario = Login.Usuario.Nome
                    };

                    // Marks the workflow's check step as done locally, with the same time and
                    // user.
                    ViewModel.Workflow.EtapaDeConferenciaDaPesagem.Log = new WorkflowDeProducaoDeRacoesDTO.LogDTO
                    {
                        DataEHoraRealizacao = conferencia.DataEHora,
                        IdUsuario = conferencia.IdUsuario
                    };
                    
                    notify("Log");
                    notify("IsLogVisivel");
                    
                    // Raised before the undo baseline is updated; handlers already see the saved
                    // DTO and its log.
                    ViewModel.ConferenciaSalva?.Invoke(this, EventArgs.Empty);

                    // The saved amounts become the new undo baseline.
                    cloneMedicamentos = Batelada.Conferencia.ConferenciaMedicamentosKg;
                    cloneMicroIngredientes = Batelada.Conferencia.ConferenciaMicroKg;
                    IsBotaoSalvarDesfazerVisivel = false;
                    notify(nameof(IsBotaoExcluirVisivel));
                }
                catch (Exception ex)
                {
                    ViewModel.viewServices.ShowError(ex);
                }
                finally
                {
                    ViewModel.viewServices.ShowDefaultCursor();
                }
            }

            /// <summary>
            /// Restores each row from the baseline that matches its type. The setters raise change
            /// notices that turn the flag back on, so the flag is cleared after the loop.
            /// </summary>
            public void DesfazConferencia()
            {
                try
                {
                    foreach (var ingrediente in Ingredientes)
                    {
                        ingrediente.ConferenciaKgTotal = ingrediente.IsMedicamentos ? cloneMedicamentos : cloneMicroIngredientes;
                    }

                    IsBotaoSalvarDesfazerVisivel = false;
                }
                catch (Exception ex)
                {
                    ViewModel.viewServices.ShowError(ex);
                }
            }

            public void ExcluiConferencia()
            {
                try
                {
                    // Declining the prompt returns before anything changes.
                    if (!ViewModel.viewServices.Confirm("Confirma a exclusão dos dados da conferência?"))
                        return;

                    ViewModel.viewServices.ShowWaitCursor();

                    // The server delete runs first; if it throws, the rows and the DTO keep their
                    // values.
                    RestClient.Post("RacoesAPI/ConferenciasDePesagensDeIngredientes/ExcluiConferencia", Batelada.Conferencia.Id);

                    foreach (var ingrediente in Ingredientes)
                    {
                        // Zeroing through the setter also clears the DTO amounts and revalidates
                        // each row.
                        ingrediente.ConferenciaKgTotal = 0;
                        // This notifies even when the amount was already 0 and the setter returned
                        // early.
                        ingrediente.Notify(nameof(ingrediente.ConferenciaKgTotal));
                    }

                    Batelada.Conferencia.Id = 0;
                    Batelada.Conferencia.Log = null;
                    // Undo now returns to the deleted (zeroed) check.
                    cloneMedicamentos = cloneMicroIngredientes = 0;
                    
                    notify("Log");
                    notify("IsLogVisivel");

                    // Listeners get the same event as after a save.
                    ViewModel.ConferenciaSalva?.Invoke(this, EventArgs.Empty);
                    
                    notify("IsBotaoExcluirVisivel");
                    // Cleared last, because zeroing the rows above set the flag back to true.
                    IsBotaoSalvarDesfazerVisivel = false;
                }
                catch (Exception ex)
                {
                    ViewModel.viewServices.ShowError(ex);
                }
                finally
                {
                    ViewModel.viewServices.ShowDefaultCursor();
                }
            }

            #endregion
            
            #region Helper methods

            /// <summary>
            /// Both rows share the batch's ConferenciaDTO and the tolerances fetched by the parent;
            /// each row picks its fields from the type string.
            /// </summary>
            private void carregaIngredientes()
            {
                Ingredientes.ClearAll();

                var medicamentos = new IngredienteVM(ViewModel, ViewModel.Tolerancias, Batelada.Conferencia, "Medicamentos");
                var microIngredientes = new IngredienteVM(ViewModel, ViewModel.Tolerancias, Batelada.Conferencia, "Micro");

                // This handler links row edits to the batch's save and undo buttons.
                medicamentos.PropertyChanged += ingredienteVM_PropertyChanged;
                microIngredientes.PropertyChanged += ingredienteVM_PropertyChanged;

                Ingredientes.AddItem(medicamentos);
                Ingredientes.AddItem(microIngredientes);
            }

            private void ingredienteVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                // A notice for any other property of a row sets the flag back to false.
                IsBotaoSalvarDesfazerVisivel = e.PropertyName == "ConferenciaKgTotal";
            }

            /// <summary>
            /// Clears the batch's own errors, then lets each row reset and recheck its amount.
            /// </summary>
            private void validaFormulario()
            {
                errors.Clear();

                foreach (var ingredienteVM in Ingredientes)
                {
                    ingredienteVM.ValidaConferenciaKgTotal();
                }
            }
            
            #endregion
        }
        
        #endregion

        #region Inner class: IngredienteVM

        /// <summary>
        /// One amount row of a batch, either medications or micro-ingredients as chosen by
        /// tipoDePesagem; reads and writes go straight to the shared ConferenciaDTO.
        /// </summary>
        public class IngredienteVM : VmBase
        {
            private readonly ToleranciasPesagemIngredientesParaRacoesDTO tolerancias;
            private readonly ConferenciasDePesagens.ConferenciaDTO conferencia;
            private readonly string tipoDePesagem;
            
            public ConferenciaDePesagemDeIngredientesViewModel ViewModel { get; }
            
            /// <summary>
            /// Only the exact string "Medicamentos" selects medications; any other value means
            /// micro-ingredients.
            /// </summary>
            public bool IsMedicamentos { get { return tipoDePesagem == "Medicamentos"; } }

            public string TipoDePesagem { get { return IsMedicamentos ? "Medicamentos" : "Micro Ingredientes"; } }

            public decimal PesoKgTotal { get { return IsMedicamentos ? conferencia.PesoMedicamentosKg : conferencia.PesoMicroKg; } }
            
            public decimal ConferenciaKgTotal
            {
                get { return IsMedicamentos ? conferencia.ConferenciaMedicamentosKg : conferencia.ConferenciaMicroKg; }
                set
                {
                    // An equal value returns before validating or notifying.
                    if (Equals(ConferenciaKgTotal, value)) return;

                    if (IsMedicamentos)
                        conferencia.ConferenciaMedicamentosKg = value;
                    else
                        conferencia.ConferenciaMicroKg = value;
                    
                    // Validation runs on each change and before the notice, so the error state is
                    // current when the view refreshes.
                    ValidaConferenciaKgTotal();
                    
                    Notify(nameof(ConferenciaKgTotal));
                }
            }

            #region Constructors

            public IngredienteVM(ConferenciaDePesagemDeIngredientesViewModel viewModel, ToleranciasPesagemIngredientesParaRacoesDTO tolerancias,
                                 ConferenciasDePesagens.ConferenciaDTO conferencia, string tipoDePesagem)
            {
                this.tolerancias = tolerancias;
                this.conferencia = conferencia;
                this.tipoDePesagem = tipoDePesagem;
                ViewModel = viewModel;
            }
            
            #endregion

            #region Public methods

            public void CapturaPeso()
            {
                try
                {
                    ViewModel.viewServices.ShowWaitCursor();

                    // Null when the scale lookup failed, which Balanca has already reported, or
                    // when no scale was found.
                    var balanca = ViewModel.Balanca;
                    
                    if (balanca == null)
                        throw new Exception("A balança para conferência de pesagem ainda não foi cadastrada!");

                    // Reads the weight from the scale as text, then converts it to decimal,
                    // passing "." to ToDecimal.
                    var peso = new LeitorDeBalancaSerial().LePesoAsString(balanca);

                    ConferenciaKgTotal = peso.ToDecimal(".");
                    
                    // This notifies even when the reading equals the current amount and the setter
                    // returned early.
                    notify(nameof(ConferenciaKgTotal));
                }
                catch (Exception ex)
                {
                    ViewModel.viewServices.ShowError(ex);
                }
                finally
                {
                    ViewModel.viewServices.ShowDefaultCursor();
                }
            }

            public void ValidaConferenciaKgTotal()
            {
                // Old errors are removed first, so each call leaves at most one message.
                RemoveErrors(nameof(ConferenciaKgTotal));

                // The checks run in order and stop at the first failure; a zero amount against a
                // positive weighing means nothing was entered.
                var ehConferenciaNaoInformada = ConferenciaKgTotal == 0 && PesoKgTotal > 0;
                if (ehConferenciaNaoInformada)
                {
                    AddError(nameof(ConferenciaKgTotal), "Qtde não informada");
                    RaiseErrorsChanged(nameof(ConferenciaKgTotal));
                    return;
                }
                
                var ehConferenciaSemPesagem = ConferenciaKgTotal > 0 && PesoKgTotal == 0;
                if (ehConferenciaSemPesagem)
                {
                    AddError(nameof(ConferenciaKgTotal), "Sem pesagem");
                    RaiseErrorsChanged(nameof(ConferenciaKgTotal));
                    return;
                }

                // This is reached with any negative amount, for example -1 kg against 0 kg, since
                // the checks above need a zero or positive amount.
                if (ConferenciaKgTotal < 0)
                {
                    AddError(nameof(ConferenciaKgTotal), "Qtde negativa");
                    RaiseErrorsChanged(nameof(ConferenciaKgTotal));
                    return;
                }

                // Example: a 10 kg weighing checked at 10.3 kg gives 0.3 kg, or 3%, which is an
                // error when the tolerance is 2. PesoKgTotal is 0 here only when the check is also
                // 0, which gives 0%.
                var diferenca = Math.Abs(PesoKgTotal - ConferenciaKgTotal);
                var percentual = PesoKgTotal == 0 ? 0 : diferenca / PesoKgTotal * 100;
                // Each row uses the tolerance of its own class, medications or micro-ingredients.
                var tolerancia = IsMedicamentos ? tolerancias.Medicamentos.Tolerancia : tolerancias.MicroIngredientes.Tolerancia;
                // A difference exactly equal to the tolerance passes.
                var ehPercentualAcimaDaTolerancia = percentual > tolerancia;

                if (ehPercentualAcimaDaTolerancia)
                {
                    AddError(nameof(ConferenciaKgTotal), "Fora da tolerância");
                    RaiseErrorsChanged(nameof(ConferenciaKgTotal));
                    return;
                }
            }
            
            #endregion
        }
    }

        #endregion
}
