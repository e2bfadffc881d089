/*
 * Drives the screen for recording macro-ingredient weighings of feed batches for one production
 * workflow. Setting Workflow or calling Atualiza fetches that day's weighings over REST. It then
 * rebuilds Bateladas with one BateladaVM per batch, and each BateladaVM holds one IngredienteVM
 * per weighed ingredient. Row edits write straight into the shared DTOs, and each BateladaVM keeps
 * a cloned baseline of them for undo. A BateladaVM saves or deletes its weighing over REST and
 * then raises PesagemSalva on the outer view model. Tolerance ranges are fetched lazily and
 * cached, and every reload clears that cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using Presentation.Infra.Collections;
using WebserviceClients.Rest;
using static System.Math;
using static DataTransfer.DTO.PesagensDeIngredientesParaRacaoDTO;

namespace ValdaRio.ViewModels
{
    public class PesagemDeMacroIngredientesViewModel : VmBase
    {
        /// <summary>
        /// One batch on screen, exposing its DTO's fields for display and owning the save, undo and
        /// delete of its macro weighing; ViewModel supplies the permission flag, tolerance ranges,
        /// view services and the PesagemSalva event.
        /// </summary>
        public class BateladaVM : VmBase
        {
            /// <summary>
            /// Copies of the ingredient weighings as last loaded or saved; DesfazPesagem restores
            /// values from it, so it is retaken after every successful save.
            /// </summary>
            private List<IngredientePesadoDTO> cloneDasMacroPesagens;
            private bool isBotaoSalvarDesfazerVisivel;            

            public PesagemDeMacroIngredientesViewModel ViewModel { get; }
            public BateladaDTO Batelada { get; }

            public int NumeroDaBatelada => Batelada.Numero;
            public string NomeDaGranja => Batelada.Granja.Nome;
            public string NomeDaRacao => Batelada.Racao.Nome;
            public decimal QuantidadeDeRacaoDaBatelada => Batelada.QuantidadeDeRacao;

            /// <summary>
            /// Null while MacroPesagem has no Log, as after ExcluiPesagem; SalvaPesagem and
            /// ExcluiPesagem raise notifications for this and IsLogVisivel after changing Log.
            /// </summary>
            public string Log => Batelada.MacroPesagem.Log != null
                ? $"Realizado por {Batelada.MacroPesagem.Log.NomeDoUsuario} "+
                  $"em {Batelada.MacroPesagem.Log.DataEHora:dd/MM/yyyy} " +
                  $"às {Batelada.MacroPesagem.Log.DataEHora:HH:mm}h"
                : null;
            public bool IsLogVisivel => Batelada.MacroPesagem.Log != null;

            /// <summary>
            /// Shown when a row's effective quantity changes, and hidden after save, undo or
            /// delete; the setter notifies only on a real change.
            /// </summary>
            public bool IsBotaoSalvarDesfazerVisivel
            {
                get => isBotaoSalvarDesfazerVisivel;
                private set
                {
                    if (isBotaoSalvarDesfazerVisivel == value)
                    {
                        return;
                    }
                    isBotaoSalvarDesfazerVisivel = value;
                    Notify(nameof(IsBotaoSalvarDesfazerVisivel));
                }
            }

            /// <summary>
            /// An Id above zero marks a stored weighing: SalvaPesagem sets it from the server reply
            /// and ExcluiPesagem resets it to 0, each then notifying this property.
            /// </summary>
            public bool IsBotaoExcluirVisivel => ViewModel.IsPesagemDeMacroIngredientesPermitida && 
                                                 Batelada.MacroPesagem.Id > 0;

            public ExtendedObservableCollection<IngredienteVM> MacroIngredientes { get; } =
                new ExtendedObservableCollection<IngredienteVM>();

            public BateladaVM(PesagemDeMacroIngredientesViewModel viewModel, BateladaDTO batelada)
            {
                ViewModel = viewModel;
                Batelada = batelada;
                // Baseline for DesfazPesagem, taken before any edit can happen.
                cloneDasMacroPesagens = Batelada.MacroPesagem.Ingredientes
                                                .Select(i => i.Clona())
                                                .ToList();

                CarregaIngredientes();
            }

            /// <summary>
            /// Rebuilds the rows over the batch's own DTOs, so row edits change those DTOs
            /// directly. Reading ViewModel.FaixasDePeso here fetches the tolerance ranges for the
            /// first row built after a reload.
            /// </summary>
            public void CarregaIngredientes()
            {
                MacroIngredientes.ClearAll();
                foreach (IngredientePesadoDTO ingrediente in Batelada.MacroPesagem.Ingredientes)
                {
                    var ingredienteVM
                        = new IngredienteVM(ViewModel.FaixasDePeso, ingrediente);
                    // Each row's property changes drive the save/undo button visibility.
                    ingredienteVM.PropertyChanged += ingredienteVM_PropertyChanged;

                    MacroIngredientes.AddItem(ingredienteVM);
                }
            }

            /// <summary>
            /// Validates every row, then posts the whole macro weighing. Any exception, including
            /// the one thrown for invalid rows, is shown to the user, and the finally block
            /// restores the cursor.
            /// </summary>
            public void SalvaPesagem()
            {
                try
                {
                    validaFormulario();
                    if (MacroIngredientes.Any(i => i.HasErrors))
                    {
                        throw new Exception("O formulário contém erros!");
                    }

                    // The current MacroPesagem.Id is sent as it is, which is 0 after a delete; the
                    // reply supplies the Id and TimeStamp that are stored back below.
                    var pesagemDto = new PesagemDeIngredientesParaRacaoDTO
                    {
                        DataEHora     = DateTime.Now,   
                        Id            = Batelada.MacroPesagem.Id,
                        IdBatelada    = Batelada.Id,
                        IdUsuario     = Login.IdUsuario,
                        TipoDePesagem = "Macro",
                        Ingredientes  = new List<PesagemDeIngredientesParaRacaoDTO.IngredientePesadoDTO>()
                    };
                    foreach (IngredientePesadoDTO item in Batelada.MacroPesagem.Ingredientes)
                    {
                        var ingredienteDto = new PesagemDeIngredientesParaRacaoDTO.IngredientePesadoDTO
                        {
                            Id = item.Id,
                            IdPesagem             = Batelada.MacroPesagem.Id,
                            IdIngrediente         = item.Ingrediente.Id,
                            InclusaoEfetivaKgTotal = item.InclusaoEfetivaKgTotal
                        };
                        pesagemDto.Ingredientes.Add(ingredienteDto);
                    }                    
                    ViewModel.viewServices.ShowWaitCursor();
                    var retornoDto 
                        = RestClient.Post<IdentificadorDTO>("RacoesAPI/PesagensDeIngredientes/SalvaPesagem", pesagemDto);

                    Batelada.MacroPesagem.Id = retornoDto.Id;
                    Batelada.MacroPesagem.TimeStamp = retornoDto.TimeStamp;
                    // Log is built locally from the sent time and the logged-in user's name rather
                    // than being fetched again.
                    Batelada.MacroPesagem.Log = new LogDTO
                    {
                        DataEHora = pesagemDto.DataEHora,
                        NomeDoUsuario = Login.Usuario.Nome
                    };                    
                    notify("Log");
                    notify("IsLogVisivel");

                    ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);

                    // The saved values become the new undo baseline.
                    cloneDasMacroPesagens = Batelada.MacroPesagem.Ingredientes
                                                  .Select(i => i.Clona())
                                                  .ToList();
                    IsBotaoSalvarDesfazerVisivel = false;
                    notify("IsBotaoExcluirVisivel");
                }
                catch (Exception e)
                {
                    ViewModel.viewServices.ShowError(e);
                }
                finally
                {
                    ViewModel.viewServices.ShowDefaultCursor();
                }
            }

            /// <summary>
            /// Restores each row's effective quantity from the baseline, matching rows by
            /// ingredient Id; a row with no match keeps its current value. The DTO is written
            /// directly, so the setter's validation is bypassed and the row's errors are cleared by
            /// hand instead.
            /// </summary>
            public void DesfazPesagem()
            {
                try
                {
                    foreach (IngredienteVM ingredienteVM in MacroIngredientes)
                    {
                        var cloneDoIngrediente
                            = cloneDasMacroPesagens.FirstOrDefault(m => m.Ingrediente.Id == ingredienteVM.Ingrediente.Ingrediente.Id);

                        if (cloneDoIngrediente == null)
                        {
                            continue;
                        }
                        ingredienteVM.Ingrediente.InclusaoEfetivaKgTotal
                            = cloneDoIngrediente.InclusaoEfetivaKgTotal;
                        ingredienteVM.RemoveErrors(nameof(IngredienteVM.InclusaoEfetivaKgTotal));
                        // This notification reaches ingredienteVM_PropertyChanged, which turns the
                        // button back on, so the assignment after it has to come last.
                        ingredienteVM.Notify(nameof(IngredienteVM.InclusaoEfetivaKgTotal));
                        IsBotaoSalvarDesfazerVisivel = false;
                    }
                }
                catch (Exception e)
                {
                    ViewModel.viewServices.ShowError(e);
                }
            }

            /// <summary>
            /// After confirmation, posts the delete by Id, zeroes every row's quantity and resets
            /// Id and Log locally, so the batch shows as unweighed. A declined confirmation returns
            /// early but still passes through finally.
            /// </summary>
            public void ExcluiPesagem()
            {
                try
                {
                    if (!ViewModel.viewServices.Confirm("Confirma a exclusão dos dados da pesagem?"))
                    {
                        return;
                    }

                    ViewModel.viewServices.ShowWaitCursor();
                    RestClient.Post("RacoesAPI/PesagensDeIngredientes/ExcluiPesagem", Batelada.MacroPesagem.Id);
                    foreach (IngredienteVM ingredienteVm in MacroIngredientes)
                    {
                        ingredienteVm.Ingrediente.InclusaoEfetivaKgTotal = 0;
                        // Raises PropertyChanged, which turns the save/undo button on; it is
                        // switched off again at the end.
                        ingredienteVm.Notify("InclusaoEfetivaKgTotal");
                    }

                    Batelada.MacroPesagem.Id = 0;
                    Batelada.MacroPesagem.Log = null;
                    notify("Log");
                    notify("IsLogVisivel");
                    ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);

                    notify("IsBotaoExcluirVisivel");
                    IsBotaoSalvarDesfazerVisivel = false;
                }
                catch (Exception e)
                {
                    ViewModel.viewServices.ShowError(e);
                }
                finally
                {
                    ViewModel.viewServices.ShowDefaultCursor();
                }
            }

            /// <summary>
            /// Clears this batch's own errors and revalidates every row, including rows never
            /// edited, so the HasErrors check in SalvaPesagem sees current values.
            /// </summary>
            private void validaFormulario()
            {
                errors.Clear();
                foreach (IngredienteVM ingredienteVm in MacroIngredientes)
                {
                    ingredienteVm.ValidaInclusaoEfetiva();
                }
            }

            /// <summary>
            /// Sets visibility from the name of whichever property changed: true only for the
            /// effective quantity and false for any other name.
            /// </summary>
            private void ingredienteVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                IsBotaoSalvarDesfazerVisivel = e.PropertyName == "InclusaoEfetivaKgTotal";
            }
        }

        /// <summary>
        /// Raised by a BateladaVM after a successful save and after a delete.
        /// </summary>
        public event EventHandler PesagemSalva;

        /// <summary>
        /// One ingredient row; its DTO is shared with the batch, so edits here are what
        /// SalvaPesagem sends.
        /// </summary>
        public class IngredienteVM : VmBase
        {
            private readonly FaixasDePesoDeIngredientesParaRacoesDTO faixasDePeso;

            public IngredientePesadoDTO Ingrediente { get; }
            
            public string NomeDoIngrediente => Ingrediente.Ingrediente.Nome;
            public decimal InclusaoKgPorTon => Ingrediente.InclusaoKgPorTon;
            public decimal InclusaoKgTotal => Ingrediente.InclusaoKgTotal;
            public decimal InclusaoEfetivaKgTotal
            {
                get => Ingrediente.InclusaoEfetivaKgTotal;
                // Writes to the DTO, revalidates, then notifies; that notification is what makes
                // the batch show its save/undo button.
                set
                {
                    if (InclusaoEfetivaKgTotal == value)
                    {
                        return;
                    }

                    Ingrediente.InclusaoEfetivaKgTotal = value;
                    ValidaInclusaoEfetiva();
                    Notify(nameof(InclusaoEfetivaKgTotal));
                }
            }

            /// <summary>
            /// Checks zero, then negative, then the distance from the planned InclusaoKgTotal as a
            /// percentage against the macro-ingredient tolerance, and stops at the first failure,
            /// so the property holds at most one error. Example: planned 200 kg and effective 210
            /// kg give 10 / 200 * 100 = 5%, which is an error if Tolerancia is 3.
            /// </summary>
            public void ValidaInclusaoEfetiva()
            {
                RemoveErrors(nameof(InclusaoEfetivaKgTotal));

                if (Ingrediente.InclusaoEfetivaKgTotal == 0)
                {
                    AddError(nameof(InclusaoEfetivaKgTotal), "Quantidade não informada");
                    RaiseErrorsChanged(nameof(InclusaoEfetivaKgTotal));
                    return;
                }

                if (Ingrediente.InclusaoEfetivaKgTotal < 0)
                {
                    AddError(nameof(InclusaoEfetivaKgTotal), "Quantidade negativa");
                    RaiseErrorsChanged(nameof(InclusaoEfetivaKgTotal));
                    return;
                }
                var diferenca 
                    = Abs(Ingrediente.InclusaoEfetivaKgTotal - Ingrediente.InclusaoKgTotal);
                // A planned total of 0 makes the percentage 0, which avoids a division by zero.
                var percentualDeDiferenca 
                    = Ingrediente.InclusaoKgTotal == 0 
                        ? 0
                        : diferenca / Ingrediente.InclusaoKgTotal * 100; 
                if (percentualDeDiferenca > faixasDePeso.MacroIngredientes.Tolerancia)
                {
                    AddError(nameof(InclusaoEfetivaKgTotal), "Diferença acima do limite de tolerância");
                    RaiseErrorsChanged(nameof(InclusaoEfetivaKgTotal));
                }                
            }

            public IngredienteVM(FaixasDePesoDeIngredientesParaRacoesDTO faixasDePeso,
                                 IngredientePesadoDTO ingrediente)
            {
                this.faixasDePeso = faixasDePeso;
                Ingrediente = ingrediente;
            }
        }

        /// <summary>
        /// Weighing is allowed only with permission 1185, after the weighing-check step has a Log
        /// and before the mixing/storage step has one. With no workflow or no weighing-check step it
        /// is not allowed.
        /// </summary>
        public bool IsPesagemDeMacroIngredientesPermitida
            => Login.PodeAcessar(1185) 
            && Workflow?.EtapaDeConferenciaDaPesagem?.Log    != null
            && Workflow?.EtapaDeMisturaArmazenagem?.Log    == null;

        public bool IsMacroIngredientesReadOnly => !IsPesagemDeMacroIngredientesPermitida;

        /// <summary>
        /// Private, but the nested view models reach it through ViewModel, since nested types may
        /// use private members.
        /// </summary>
        private readonly IViewServices viewServices = new ViewServices();

        public ExtendedObservableCollection<BateladaVM> Bateladas { get; }
            = new ExtendedObservableCollection<BateladaVM>();

        /// <summary>
        /// Latest fetch result; null when there is no workflow or the fetch failed.
        /// </summary>
        private DataTransfer.DTO.PesagensDeIngredientesParaRacaoDTO pesagens;
        private WorkflowDeProducaoDeRacoesDTO                       workflow;
        private FaixasDePesoDeIngredientesParaRacoesDTO             faixasDePeso;

        /// <summary>
        /// Equal assignments are ignored. Otherwise the dependent flags and date are notified, then
        /// the weighings are fetched and rebuilt, in that order, because carregaPesagens reads what
        /// recuperaPesagens stored.
        /// </summary>
        public WorkflowDeProducaoDeRacoesDTO Workflow
        {
            get => workflow;
            set
            {
                if (Equals(workflow, value))
                {
                    return;
                }
                workflow = value;
                Notify(nameof(IsPesagemDeMacroIngredientesPermitida));
                Notify(nameof(IsMacroIngredientesReadOnly));
                Notify(nameof(DataDeProducao));
                Notify(nameof(Workflow));
                recuperaPesagens();
                carregaPesagens();
            }
        }

        public DateTime? DataDeProducao => Workflow?.DataDeProducao;

        /// <summary>
        /// Fetched once and cached. On failure the error is shown and null is returned, and because
        /// the field stays null the next read tries again.
        /// </summary>
        public FaixasDePesoDeIngredientesParaRacoesDTO FaixasDePeso
        {
            get
            {
                try
                {
                    if (faixasDePeso != null)
                    {
                        return faixasDePeso;
                    }

                    viewServices.ShowWaitCursor();
                    faixasDePeso
                        = RestClient.Get<FaixasDePesoDeIngredientesParaRacoesDTO>("RacoesAPI/FaixasDePesoDeIngredientes");
                    viewServices.ShowDefaultCursor();
                }
                catch (Exception e)
                {
                    viewServices.ShowError(e);
                }
                finally
                {
                    viewServices.ShowDefaultCursor();
                }
                return faixasDePeso;
            }
        }

        /// <summary>
        /// Runs the same reload as a Workflow change, for the current workflow.
        /// </summary>
        public void Atualiza()
        {
            recuperaPesagens();
            carregaPesagens();
        }

        private void recuperaPesagens()
        {
            try
            {
                // An earlier day's weighings go first, so with no workflow or a failed request
                // carregaPesagens leaves the list empty.
                pesagens = null;
                if (Workflow == null)
                {
                    return;
                }
                viewServices.ShowWaitCursor();
                // The weighings are fetched for the workflow's production date.
                pesagens
                    = RestClient.Get<PesagensDeIngredientesParaRacaoDTO>("RacoesAPI/PesagensDeIngredientes", Workflow.DataDeProducao);
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        /// <summary>
        /// Rebuilds one BateladaVM per batch. The list is cleared before the null check, so missing
        /// data leaves an empty list rather than stale rows.
        /// </summary>
        private void carregaPesagens()
        {
            try
            {
                // Drops the cached ranges so that the first BateladaVM built below fetches them
                // again.
                faixasDePeso = null;
                viewServices.ShowWaitCursor();
                Bateladas.ClearAll();
                if (pesagens == null)
                {
                    return;
                }

                viewServices.ShowWaitCursor();
                foreach (BateladaDTO batelada in pesagens.Bateladas)
                {
                    var bateladaVM = new BateladaVM(this, batelada);
                    Bateladas.AddItem(bateladaVM);
                }
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }
    }
}
