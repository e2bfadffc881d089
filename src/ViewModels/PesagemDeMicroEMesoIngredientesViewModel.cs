/*
 * Backs a screen where the micro- and meso-ingredient weighings and the medicine dosages of each
 * batch in one production workflow are recorded. Setting Workflow refreshes the permission flags,
 * fetches the weighings for its production date and rebuilds Bateladas with one BateladaVM per
 * batch. Each BateladaVM wraps its batch DTO with IngredienteVM rows for the two weighing kinds
 * and, when the batch has one, a DosagemVM with MedicamentoDosadoVM rows. Rows write edits
 * straight into the shared DTOs and validate them against the tolerance ranges held in
 * FaixasDePeso. The parent objects watch row notifications to show Save/Undo buttons and keep
 * cloned lists as undo snapshots. Save and delete post to the REST API, update ids and logs in
 * place and raise PesagemSalva.
 */
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.classes;
using IxsaVan.exceptions;
using IxsaVan.Interfaces;
using IxsaVan.viewModel;
using Infra;
using ValdaRio.Interfaces;
using Presentation.Infra.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// Top-level view model; the nested view models reach its permission flags, FaixasDePeso,
    /// viewServices and PesagemSalva through their ViewModel or Batelada.ViewModel references.
    /// </summary>
    public class PesagemDeMicroEMesoIngredientesViewModel : VmBase
    {
        /// <summary>
        /// Used only to show the prescription picker in SelecionaPrescricao.
        /// </summary>
        private readonly IPesagemDeMicroEMesoIngredientesUserControl view;

        #region Propriedades
        public bool IsDosagemDeMedicamentosPermitida
        {
            // Dosing is open only to users with this access code, after the ingredient check step
            // has been logged and before the weighing review step has been logged; with no
            // workflow or no verification step it is not allowed.
            get { return Login.PodeAcessar(1170) && Workflow?.EtapaDeVerificacaoDeIngredientes?.Log != null && Workflow?.EtapaDeConferenciaDaPesagem?.Log == null; }
        }

        /// <summary>
        /// Same workflow gating as dosing, but with its own access code; the meso flag below
        /// differs only in that code. Both feed the read-only flags and the delete-button
        /// visibility of each batch.
        /// </summary>
        public bool IsPesagemDeMicroIngredientesPermitida
        {
            get { return Login.PodeAcessar(1182) && Workflow?.EtapaDeVerificacaoDeIngredientes?.Log != null && Workflow?.EtapaDeConferenciaDaPesagem?.Log == null; }
        }

        public bool IsPesagemDeMesoIngredientesPermitida
        {
            get { return Login.PodeAcessar(1183) && Workflow?.EtapaDeVerificacaoDeIngredientes?.Log != null && Workflow?.EtapaDeConferenciaDaPesagem?.Log == null; }
        }

        /// <summary>
        /// Inverse of the permission, so the grid is locked whenever weighing is not allowed,
        /// including when there is no workflow.
        /// </summary>
        public bool IsMicroIngredientesReadOnly { get { return !IsPesagemDeMicroIngredientesPermitida; } }

        public bool IsMesoIngredientesReadOnly { get { return !IsPesagemDeMesoIngredientesPermitida; } }

        /// <summary>
        /// Backing field; the setter is the only place that moves the screen to a new workflow.
        /// </summary>
        private WorkflowDeProducaoDeRacoesDTO workflow;
        public WorkflowDeProducaoDeRacoesDTO Workflow
        {
            get { return workflow; }
            set
            {
                // Assigning the same workflow again returns here, so no refetch happens; call
                // Atualiza to force a reload.
                if (Equals(workflow, value)) return;
                workflow = value;
                Notify();
                Notify("IsDosagemDeMedicamentosPermitida");
                Notify("IsPesagemDeMicroIngredientesPermitida");
                Notify("IsMicroIngredientesReadOnly");
                Notify("IsPesagemDeMesoIngredientesPermitida");
                Notify("IsMesoIngredientesReadOnly");
                Notify("DataDeProducao");
                Notify("Workflow");
                // Order matters: recuperaPesagens fills the pesagens field that carregaPesagens
                // then turns into batch rows.
                recuperaPesagens();
                carregaPesagens();
            }
        }

        /// <summary>
        /// Null when no workflow is set; it is also the date sent to the prescription and weighing
        /// queries.
        /// </summary>
        public DateTime? DataDeProducao { get { return Workflow?.DataDeProducao; } }

        private FaixasDePesoDeIngredientesParaRacoesDTO faixasDePeso;
        /// <summary>
        /// Lazily fetched tolerance ranges, cached until carregaPesagens clears them. On a failed
        /// fetch the error is shown and null is returned, so the next read tries the request again.
        /// </summary>
        public FaixasDePesoDeIngredientesParaRacoesDTO FaixasDePeso
        {
            get
            {
                try
                {
                    // The cache hit skips both the request and the cursor changes.
                    if (faixasDePeso != null) return faixasDePeso;
                    viewServices.ShowWaitCursor();
                    faixasDePeso = RestClient.Get<FaixasDePesoDeIngredientesParaRacoesDTO>($"RacoesAPI/FaixasDePesoDeIngredientes");
                    viewServices.ShowDefaultCursor();
                    return faixasDePeso;
                }
                catch (Exception ex)
                {
                    viewServices.ShowError(ex);
                }
                finally
                {
                    viewServices.ShowDefaultCursor();
                }
                // Reached only after an exception, returning whatever the field held, which is
                // null on a first failed fetch.
                return faixasDePeso;
            }
        }
        #endregion

        /// <summary>
        /// Created here rather than injected; the nested classes use this same instance, which C#
        /// allows because they are nested types.
        /// </summary>
        private readonly IViewServices viewServices = new IxsaVan.ViewServices();

        /// <summary>
        /// Last fetched weighings; null when there is no workflow or the fetch failed, in which
        /// case the batch list stays empty.
        /// </summary>
        private PesagensDeIngredientesParaRacaoDTO pesagens;
        /// <summary>
        /// One BateladaVM per batch from pesagens, rebuilt in full on every load.
        /// </summary>
        public ExtendedObservableCollection<BateladaVM> Bateladas { get; } = new ExtendedObservableCollection<BateladaVM>();

        public PesagemDeMicroEMesoIngredientesViewModel(IPesagemDeMicroEMesoIngredientesUserControl view)
        {
            this.view = view;
        }

        /// <summary>
        /// Manual refresh for the current workflow; unlike assigning Workflow it always refetches,
        /// even when nothing changed.
        /// </summary>
        public void Atualiza()
        {
            recuperaPesagens();
            carregaPesagens();
        }

        /// <summary>
        /// Lets the user pick a prescription for a dosage and rebuilds its medicine lines from it.
        /// Nothing is saved here; SalvaDosagem must be called afterwards.
        /// </summary>
        public void SelecionaPrescricao(DosagemVM dosagemVM)
        {
            try
            {
                // Only prescriptions available for this dosage's ration, farm and the workflow's
                // production date are offered.
                List<PrescricaoDeMedicamentosParaRacaoDTO> prescricoes = RestClient.Get<List<PrescricaoDeMedicamentosParaRacaoDTO>>
                    ("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/PrescricoesDisponiveis/", dosagemVM.Dosagem.Racao.Id, dosagemVM.Dosagem.Granja.Id, DataDeProducao);

                // The second argument of Create is passed as null; the list shows the prescription
                // objects as they come.
                ExtendedSelectableList selectableList = new ExtendedSelectableListFactory()
                    .Create(prescricoes, null);

                // A null result means no item was chosen, and the dosage is left exactly as it
                // was.
                SelectableItem item = view.SelecionaPrescricao("Seleciona a prescrição", selectableList);
                if (item == null) return;

                // The picker returns the selected DTO in Objeto, so the cast relies on the list
                // having been built from prescricoes.
                PrescricaoDeMedicamentosParaRacaoDTO objeto = (PrescricaoDeMedicamentosParaRacaoDTO)item.Objeto;

                // Only the id, issue date and veterinarian are copied, which is what
                // IdentificacaoDaPrescricao needs to display.
                dosagemVM.Dosagem.Prescricao = new DosagemDeMedicamentosParaRacaoDTO.PrescricaoDTO
                {
                    DataDeEmissao = objeto.DataDeEmissao,
                    Id = objeto.Id,
                    Veterinario = new DosagemDeMedicamentosParaRacaoDTO.VeterinarioDTO
                    {
                        Id = objeto.Veterinario.Id,
                        Nome = objeto.Veterinario.Nome
                    }
                };

                // Any earlier medicine lines are replaced, not merged. The undo snapshot held by
                // the DosagemVM is not retaken here, so DesfazDosagem restores only medicines
                // whose ids also appear in it.
                dosagemVM.Dosagem.MedicamentosDosados = new List<DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO>();

                foreach (PrescricaoDeMedicamentosParaRacaoDTO.MedicamentoPrescritoDTO medicamentoPrescrito in objeto.MedicamentosPrescritos)
                {

                    // The planned total is rate × batch quantity / 1000, rounded to three
                    // decimals; for example 2.5 per ton with a quantity of 1200 gives 2.5 × 1200 /
                    // 1000 = 3.000.
                    DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO medicamentoDosado = new DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO
                    {
                        DoseMgPorKgPV = medicamentoPrescrito.DoseMgPorKgPV,
                        InclusaoKgPorTon = medicamentoPrescrito.InclusaoKgPorTon,
                        InclusaoKgTotal = Decimal.Round(medicamentoPrescrito.InclusaoKgPorTon * dosagemVM.Dosagem.Batelada.QuantidadeDeRacao / 1000, 3),
                        Medicamento = new DosagemDeMedicamentosParaRacaoDTO.ItemDeEstoqueDTO
                        {
                            Id = medicamentoPrescrito.Medicamento.Id,
                            Nome = medicamentoPrescrito.Medicamento.Nome
                        }
                    };
                    dosagemVM.Dosagem.MedicamentosDosados.Add(medicamentoDosado);
                }

                // Revalidating clears any earlier "prescription not informed" error, and reloading
                // builds fresh MedicamentoDosadoVM rows for the new list; the two notifications
                // refresh the header and the empty-list state.
                dosagemVM.ValidaPrescricao();
                dosagemVM.CarregaMedicamentosDosados();
                dosagemVM.Notify("IdentificacaoDaPrescricao");
                dosagemVM.Notify("IsContemMedicamentosDosados");
            }
            catch (Exception ex)
            {
                viewServices.ShowError(ex);
            }
        }

        /// <summary>
        /// Only loads data into pesagens; the rows are built separately by carregaPesagens.
        /// </summary>
        private void recuperaPesagens()
        {
            try
            {
                // An earlier day's weighings go first, so without a workflow or after a failed
                // fetch carregaPesagens leaves the list empty.
                pesagens = null;
                // Returning here leaves pesagens null, and the finally block still restores the
                // cursor.
                if (Workflow == null) return;
                viewServices.ShowWaitCursor();
                // The date is the only query argument, so every batch of that production day comes
                // back together.
                pesagens = RestClient.Get<PesagensDeIngredientesParaRacaoDTO>($"RacoesAPI/PesagensDeIngredientes", Workflow.DataDeProducao);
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

        /// <summary>
        /// Rebuilds Bateladas from pesagens. Clearing faixasDePeso first makes the first BateladaVM
        /// reload the tolerance ranges, so every reload validates against current ranges.
        /// </summary>
        private void carregaPesagens()
        {
            try
            {
                faixasDePeso = null;
                viewServices.ShowWaitCursor();
                Bateladas.ClearAll();

                // With nothing fetched the list is left cleared; the finally block resets the
                // cursor.
                if (pesagens == null) return;

                viewServices.ShowWaitCursor();
                // Each BateladaVM builds its own ingredient and dosage rows in its constructor, so
                // this loop also triggers the FaixasDePeso fetch.
                foreach (PesagensDeIngredientesParaRacaoDTO.BateladaDTO bateladaDTO in pesagens.Bateladas)
                {
                    BateladaVM bateladaVM = new BateladaVM(this, bateladaDTO);
                    Bateladas.AddItem(bateladaVM);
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

        /// <summary>
        /// Wraps one batch. The micro and meso rows wrap the same ingredient DTOs that the batch
        /// holds, so edits go straight into Batelada and are read back from it when saving.
        /// </summary>
        public class BateladaVM : VmBase
        {
            /// <summary>
            /// Undo snapshot of the micro weighing: copies taken at construction and after each
            /// successful save; the meso list below works the same way.
            /// </summary>
            private List<PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO> cloneDasMicroPesagens;
            public PesagemDeMicroEMesoIngredientesViewModel ViewModel { get; }
            public PesagensDeIngredientesParaRacaoDTO.BateladaDTO Batelada { get; }
            public int NumeroDaBatelada { get { return Batelada.Numero; } }
            public string NomeDaGranja { get { return Batelada.Granja.Nome; } }
            public string NomeDaRacao { get { return Batelada.Racao.Nome; } }
            public decimal QuantidadeDeRacaoDaBatelada { get { return Batelada.QuantidadeDeRacao; } }
            /// <summary>
            /// Builds text such as "Realizado por &lt;name&gt; em 05/03/2024 às 14:07h" from the
            /// saved log, or null when the weighing has not been saved.
            /// </summary>
            public string LogMicroIngredientes { get { return Batelada.MicroPesagem.Log != null ? $"Realizado por {Batelada.MicroPesagem.Log.NomeDoUsuario} em {Batelada.MicroPesagem.Log.DataEHora:dd/MM/yyyy} às {Batelada.MicroPesagem.Log.DataEHora:HH:mm}h" : null; } }
            public string LogMesoIngredientes { get { return Batelada.MesoPesagem.Log != null ? $"Realizado por {Batelada.MesoPesagem.Log.NomeDoUsuario} em {Batelada.MesoPesagem.Log.DataEHora:dd/MM/yyyy} às {Batelada.MesoPesagem.Log.DataEHora:HH:mm}h" : null; } }
            public bool IsLogDeMicroIngredientesVisivel { get { return Batelada.MicroPesagem.Log != null; } }
            public bool IsLogDeMesoIngredientesVisivel { get { return Batelada.MesoPesagem.Log != null; } }
            public bool IsContemDosagemDeMedicamentos { get { return Batelada.DosagemDeMedicamentos != null; } }
            /// <summary>
            /// Used to hide the micro or meso section for batches whose weighing has no
            /// ingredients.
            /// </summary>
            public bool IsContemMicroIngredientes { get { return Batelada.MicroPesagem.Ingredientes.Any(); } }
            public bool IsContemMesoIngredientes { get { return Batelada.MesoPesagem.Ingredientes.Any(); } }

            private bool isBotaoSalvarDesfazerMicroVisivel;
            /// <summary>
            /// Shown after a row reports a change to InclusaoEfetivaKgTotal and hidden again after
            /// save, undo or delete; the setter raises a notification only on a real change.
            /// </summary>
            public bool IsBotaoSalvarDesfazerMicroVisivel
            {
                get { return isBotaoSalvarDesfazerMicroVisivel; }
                private set { if (isBotaoSalvarDesfazerMicroVisivel == value) return; isBotaoSalvarDesfazerMicroVisivel = value; Notify(); }
            }

            private bool isBotaoSalvarDesfazerMesoVisivel;
            public bool IsBotaoSalvarDesfazerMesoVisivel
            {
                get { return isBotaoSalvarDesfazerMesoVisivel; }
                private set { if (isBotaoSalvarDesfazerMesoVisivel == value) return; isBotaoSalvarDesfazerMesoVisivel = value; Notify(); }
            }

            /// <summary>
            /// Delete shows only for a weighing that already has a server id, that is, one saved at
            /// least once, and only while weighing is permitted.
            /// </summary>
            public bool IsBotaoExcluirMicroVisivel { get { return ViewModel.IsPesagemDeMicroIngredientesPermitida && Batelada.MicroPesagem.Id > 0; } }
            public bool IsBotaoExcluirMesoVisivel { get { return ViewModel.IsPesagemDeMesoIngredientesPermitida && Batelada.MesoPesagem.Id > 0; } }

            List<PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO> cloneDasMesoPesagens;

            /// <summary>
            /// Null when the batch has no medicine dosage.
            /// </summary>
            public DosagemVM Dosagem { get; }
            public ExtendedObservableCollection<IngredienteVM> MicroIngredientes { get; } = new ExtendedObservableCollection<IngredienteVM>();
            public ExtendedObservableCollection<IngredienteVM> MesoIngredientes { get; } = new ExtendedObservableCollection<IngredienteVM>();

            /// <summary>
            /// The snapshots are taken before the rows are built, so they hold the values as loaded
            /// from the server.
            /// </summary>
            public BateladaVM(PesagemDeMicroEMesoIngredientesViewModel viewModel, PesagensDeIngredientesParaRacaoDTO.BateladaDTO batelada)
            {
                ViewModel = viewModel;
                Batelada = batelada;
                cloneDasMicroPesagens = Batelada.MicroPesagem.Ingredientes.Select(i => i.Clona()).ToList();
                cloneDasMesoPesagens = Batelada.MesoPesagem.Ingredientes.Select(i => i.Clona()).ToList();
                // DosagemVM is built only when the batch brings a dosage DTO; otherwise
                // IsContemDosagemDeMedicamentos is false.
                Dosagem = Batelada.DosagemDeMedicamentos == null ? null : new DosagemVM(Batelada.DosagemDeMedicamentos, this);
                CarregaIngredientes();
            }

            /// <summary>
            /// Clears and rebuilds both row lists from the batch DTO. Each row gets the
            /// FaixasDePeso read at that moment, which can fetch it on first use.
            /// </summary>
            public void CarregaIngredientes()
            {
                MicroIngredientes.ClearAll();
                foreach (PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO pesagem in Batelada.MicroPesagem.Ingredientes)
                {
                    IngredienteVM microIngredienteVM = new IngredienteVM(ViewModel.FaixasDePeso, pesagem);
                    // The handler drives the Save/Undo button of the micro section; handlers on
                    // rows dropped by ClearAll are not detached here.
                    microIngredienteVM.PropertyChanged += microIngredienteVM_PropertyChanged;
                    MicroIngredientes.AddItem(microIngredienteVM);
                }

                MesoIngredientes.ClearAll();
                foreach (PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO pesagem in Batelada.MesoPesagem.Ingredientes)
                {
                    IngredienteVM mesoIngredienteVM = new IngredienteVM(ViewModel.FaixasDePeso, pesagem);
                    mesoIngredienteVM.PropertyChanged += mesoIngredienteVM_PropertyChanged;
                    MesoIngredientes.AddItem(mesoIngredienteVM);
                }
            }

            /// <summary>
            /// Validates the micro rows, posts the whole micro weighing and, on success, takes the
            /// server id and timestamp and records the log locally.
            /// </summary>
            public void SalvaPesagemMicroIngredientes()
            {
                try
                {
                    // The form check runs first so every row shows its error before the save is
                    // refused.
                    validaFormularioMicroIngredientes();
                    // The exception is caught below and shown to the user like a server error, so
                    // nothing is posted.
                    if (MicroIngredientes.Any(i => i.HasErrors)) throw new Exception("O formulário contém erros!");

                    // An Id of 0 here means a weighing never saved; after the post the returned id
                    // is stored so later saves reuse it.
                    PesagemDeIngredientesParaRacaoDTO dto = new PesagemDeIngredientesParaRacaoDTO
                    {
                        DataEHora = DateTime.Now,
                        Id = Batelada.MicroPesagem.Id,
                        IdBatelada = Batelada.Id,
                        IdUsuario = Login.IdUsuario,
                        TipoDePesagem = "Micro",
                        Ingredientes = new List<PesagemDeIngredientesParaRacaoDTO.IngredientePesadoDTO>()
                    };

                    // Every micro ingredient is sent, including ones left unedited.
                    foreach (PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO pesagemDoIngrediente in Batelada.MicroPesagem.Ingredientes)
                    {
                        PesagemDeIngredientesParaRacaoDTO.IngredientePesadoDTO ingredientePesadoDTO =
                            new PesagemDeIngredientesParaRacaoDTO.IngredientePesadoDTO
                            {
                                Id = pesagemDoIngrediente.Id,
                                IdPesagem = Batelada.MicroPesagem.Id,
                                IdIngrediente = pesagemDoIngrediente.Ingrediente.Id,
                                InclusaoEfetivaKgTotal = pesagemDoIngrediente.InclusaoEfetivaKgTotal
                            };

                        dto.Ingredientes.Add(ingredientePesadoDTO);
                    }

                    ViewModel.viewServices.ShowWaitCursor();
                    // Same endpoint for both kinds; TipoDePesagem tells the two apart.
                    IdentificadorDTO identificadorDTO = RestClient.Post<IdentificadorDTO>($"RacoesAPI/PesagensDeIngredientes/SalvaPesagem", dto);

                    // The id and timestamp returned by the server are kept on the batch DTO, so
                    // the next save and any delete refer to this record.
                    Batelada.MicroPesagem.Id = identificadorDTO.Id;
                    Batelada.MicroPesagem.TimeStamp = identificadorDTO.TimeStamp;

                    // The log is built on the client from the time sent and the logged-in user's
                    // name, not read back from the server.
                    Batelada.MicroPesagem.Log = new PesagensDeIngredientesParaRacaoDTO.LogDTO
                    {
                        DataEHora = dto.DataEHora,
                        NomeDoUsuario = Login.Usuario.Nome
                    };

                    notify("LogMicroIngredientes");
                    notify("IsLogDeMicroIngredientesVisivel");
                    // Lets the owner of this view model react to any saved or deleted weighing or
                    // dosage; the sender is the BateladaVM or DosagemVM that changed.
                    ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);

                    // Retaking the snapshot makes Undo go back to the values just saved rather
                    // than those first loaded.
                    cloneDasMicroPesagens = Batelada.MicroPesagem.Ingredientes.Select(i => i.Clona()).ToList();
                    IsBotaoSalvarDesfazerMicroVisivel = false;
                    // The delete button depends on the id being positive, which is now the case.
                    notify("IsBotaoExcluirMicroVisivel");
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
            /// Meso counterpart of SalvaPesagemMicroIngredientes, with the same steps on the meso
            /// rows and the meso weighing DTO.
            /// </summary>
            public void SalvaPesagemMesoIngredientes()
            {
                try
                {
                    validaFormularioMesoIngredientes();
                    if (MesoIngredientes.Any(i => i.HasErrors)) throw new Exception("O formulário contém erros!");

                    PesagemDeIngredientesParaRacaoDTO dto = new PesagemDeIngredientesParaRacaoDTO
                    {
                        DataEHora = DateTime.Now,
                        Id = Batelada.MesoPesagem.Id,
                        IdBatelada = Batelada.Id,
                        IdUsuario = Login.IdUsuario,
                        TipoDePesagem = "Meso",
                        Ingredientes = new List<PesagemDeIngredientesParaRacaoDTO.IngredientePesadoDTO>()
                    };

                    foreach (PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO pesagemDoIngrediente in Batelada.MesoPesagem.Ingredientes)
                    {
                        PesagemDeIngredientesParaRacaoDTO.IngredientePesadoDTO ingredientePesadoDTO =
                            new PesagemDeIngredientesParaRacaoDTO.IngredientePesadoDTO
                            {
                                Id = pesagemDoIngrediente.Id,
                                IdPesagem = Batelada.MesoPesagem.Id,
                                IdIngrediente = pesagemDoIngrediente.Ingrediente.Id,
                                InclusaoEfetivaKgTotal = pesagemDoIngrediente.InclusaoEfetivaKgTotal
                            };

                        dto.Ingredientes.Add(ingredientePesadoDTO);
                    }

                    ViewModel.viewServices.ShowWaitCursor();
                    IdentificadorDTO identificadorDTO = RestClient.Post<IdentificadorDTO>($"RacoesAPI/PesagensDeIngredientes/SalvaPesagem", dto);

                    Batelada.MesoPesagem.Id = identificadorDTO.Id;
                    Batelada.MesoPesagem.TimeStamp = identificadorDTO.TimeStamp;

                    Batelada.MesoPesagem.Log = new PesagensDeIngredientesParaRacaoDTO.LogDTO
                    {
                        DataEHora = dto.DataEHora,
                        NomeDoUsuario = Login.Usuario.Nome
                    };

                    notify("LogMesoIngredientes");
                    notify("IsLogDeMesoIngredientesVisivel");
                    ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);

                    cloneDasMesoPesagens = Batelada.MesoPesagem.Ingredientes.Select(i => i.Clona()).ToList();
                    IsBotaoSalvarDesfazerMesoVisivel = false;
                    notify("IsBotaoExcluirMesoVisivel");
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
            /// Puts back the snapshot value of each micro row, matched by ingredient id. Rows with
            /// no snapshot entry keep their value.
            /// </summary>
            public void DesfazPesagemMicroIngredientes()
            {
                try
                {
                    foreach (IngredienteVM ingredienteVM in MicroIngredientes)
                    {
                        PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO pesagemDoIngrediente = cloneDasMicroPesagens.FirstOrDefault(m => m.Ingrediente.Id == ingredienteVM.Ingrediente.Ingrediente.Id);
                        if (pesagemDoIngrediente == null) continue;

                        // The DTO is written directly, bypassing the property setter; the errors of
                        // the value undone go with it.
                        ingredienteVM.Ingrediente.InclusaoEfetivaKgTotal = pesagemDoIngrediente.InclusaoEfetivaKgTotal;
                        ingredienteVM.RemoveErrors("InclusaoEfetivaKgTotal");
                        ingredienteVM.Notify("InclusaoEfetivaKgTotal");
                        // Set after the row's Notify, because that notification runs the row
                        // handler, which shows the buttons again; if no row matches, the buttons
                        // keep their current state.
                        IsBotaoSalvarDesfazerMicroVisivel = false;
                    }
                }
                catch (Exception ex)
                {
                    ViewModel.viewServices.ShowError(ex);
                }
            }

            /// <summary>
            /// Meso counterpart of the micro undo, with the same matching and ordering.
            /// </summary>
            public void DesfazPesagemMesoIngredientes()
            {
                try
                {
                    foreach (IngredienteVM ingredienteVM in MesoIngredientes)
                    {
                        PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO pesagemDoIngrediente = cloneDasMesoPesagens.FirstOrDefault(m => m.Ingrediente.Id == ingredienteVM.Ingrediente.Ingrediente.Id);
                        if (pesagemDoIngrediente == null) continue;

                        ingredienteVM.Ingrediente.InclusaoEfetivaKgTotal = pesagemDoIngrediente.InclusaoEfetivaKgTotal;
                        ingredienteVM.RemoveErrors("InclusaoEfetivaKgTotal");
                        ingredienteVM.Notify("InclusaoEfetivaKgTotal");
                        IsBotaoSalvarDesfazerMesoVisivel = false;
                    }
                }
                catch (Exception ex)
                {
                    ViewModel.viewServices.ShowError(ex);
                }
            }

            /// <summary>
            /// After confirmation it deletes the micro weighing on the server and resets the local
            /// rows and ids to the state of a weighing never saved.
            /// </summary>
            public void ExcluiPesagemMicroIngredientes()
            {
                try
                {
                    // Declining the prompt returns before the cursor changes; the finally block
                    // still runs.
                    if (!ViewModel.viewServices.Confirm("Confirma a exclusão dos dados da pesagem?")) return;

                    ViewModel.viewServices.ShowWaitCursor();
                    // If this post throws, the local state is left untouched and the error is
                    // shown.
                    RestClient.Post($"RacoesAPI/PesagensDeIngredientes/ExcluiPesagem", Batelada.MicroPesagem.Id);

                    // Each row's id and quantity are written to the DTO directly, so no validation
                    // runs; zeroing the id makes a later save post the lines as new.
                    foreach (IngredienteVM ingredienteVM in MicroIngredientes)
                    {
                        ingredienteVM.Ingrediente.Id = 0;
                        ingredienteVM.Ingrediente.InclusaoEfetivaKgTotal = 0;
                        ingredienteVM.Notify("InclusaoEfetivaKgTotal");
                    }

                    // An id of 0 hides the delete button and makes the next save send a new
                    // weighing.
                    Batelada.MicroPesagem.Id = 0;
                    Batelada.MicroPesagem.Log = null;
                    notify("LogMicroIngredientes");
                    notify("IsLogDeMicroIngredientesVisivel");
                    ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);
                    notify("IsBotaoExcluirMicroVisivel");
                    // Must come after the loop, whose notifications ran the row handler and showed
                    // Save/Undo again.
                    IsBotaoSalvarDesfazerMicroVisivel = false;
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
            /// Meso counterpart of ExcluiPesagemMicroIngredientes, with the same order of steps.
            /// </summary>
            public void ExcluiPesagemMesoIngredientes()
            {
                try
                {
                    if (!ViewModel.viewServices.Confirm("Confirma a exclusão dos dados da pesagem?")) return;

                    ViewModel.viewServices.ShowWaitCursor();
                    RestClient.Post($"RacoesAPI/PesagensDeIngredientes/ExcluiPesagem", Batelada.MesoPesagem.Id);

                    foreach (IngredienteVM ingredienteVM in MesoIngredientes)
                    {
                        ingredienteVM.Ingrediente.Id = 0;
                        ingredienteVM.Ingrediente.InclusaoEfetivaKgTotal = 0;
                        ingredienteVM.Notify("InclusaoEfetivaKgTotal");
                    }

                    Batelada.MesoPesagem.Id = 0;
                    Batelada.MesoPesagem.Log = null;
                    notify("LogMesoIngredientes");
                    notify("IsLogDeMesoIngredientesVisivel");
                    ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);
                    notify("IsBotaoExcluirMesoVisivel");
                    IsBotaoSalvarDesfazerMesoVisivel = false;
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
            /// Clears the batch-level errors, then revalidates every micro row; each row keeps its
            /// own errors, which the save checks through HasErrors.
            /// </summary>
            private void validaFormularioMicroIngredientes()
            {
                errors.Clear();
                foreach (IngredienteVM ingredienteVM in MicroIngredientes)
                {
                    ingredienteVM.ValidaInclusaoEfetiva();
                }
            }

            private void validaFormularioMesoIngredientes()
            {
                errors.Clear();
                foreach (IngredienteVM ingredienteVM in MesoIngredientes)
                {
                    ingredienteVM.ValidaInclusaoEfetiva();
                }
            }

            /// <summary>
            /// Shows Save/Undo when the change is to the quantity; a notification for any other
            /// property hides them again.
            /// </summary>
            private void microIngredienteVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                IsBotaoSalvarDesfazerMicroVisivel = e.PropertyName == "InclusaoEfetivaKgTotal";
            }

            private void mesoIngredienteVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                IsBotaoSalvarDesfazerMesoVisivel = e.PropertyName == "InclusaoEfetivaKgTotal";
            }
        }

        /// <summary>
        /// Wraps one weighed ingredient DTO shared with the batch; edits through
        /// InclusaoEfetivaKgTotal are written into it and validated at once.
        /// </summary>
        public class IngredienteVM : VmBase
        {
            /// <summary>
            /// Tolerance ranges captured when the row was built; a reload builds new rows with
            /// fresh ranges.
            /// </summary>
            private readonly FaixasDePesoDeIngredientesParaRacoesDTO faixasDePeso;

            public PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO Ingrediente { get; }
            public string NomeDoIngrediente { get { return Ingrediente.Ingrediente.Nome; } }
            public decimal InclusaoKgPorTon { get { return Ingrediente.InclusaoKgPorTon; } }
            public decimal InclusaoKgTotal { get { return Ingrediente.InclusaoKgTotal; } }

            /// <summary>
            /// Entered quantity; the read-only properties above show the planned values it is
            /// checked against.
            /// </summary>
            public decimal InclusaoEfetivaKgTotal
            {
                get { return Ingrediente.InclusaoEfetivaKgTotal; }
                set
                {
                    // Equal values return early, so no validation or notification runs and the
                    // batch buttons do not change.
                    if (Equals(InclusaoEfetivaKgTotal, value)) return;
                    Ingrediente.InclusaoEfetivaKgTotal = value;
                    // Validation runs before Notify, so errors are already up to date when the
                    // batch handler and the bindings react.
                    ValidaInclusaoEfetiva();
                    Notify();
                }
            }

            /// <summary>
            /// Replaces this row's quantity errors with at most one new error. The checks run in
            /// order and the first failure wins: zero, then negative, then distance from the
            /// planned total.
            /// </summary>
            public void ValidaInclusaoEfetiva()
            {
                RemoveErrors("InclusaoEfetivaKgTotal");

                // Zero is reported as missing, so a blank field cannot be saved as a real
                // weighing.
                if (Ingrediente.InclusaoEfetivaKgTotal == 0)
                {
                    AddError("InclusaoEfetivaKgTotal", "Quantidade não informada");
                    RaiseErrorsChanged("InclusaoEfetivaKgTotal");
                    return;
                }

                if (Ingrediente.InclusaoEfetivaKgTotal < 0)
                {
                    AddError("InclusaoEfetivaKgTotal", "Quantidade negativa");
                    RaiseErrorsChanged("InclusaoEfetivaKgTotal");
                    return;
                }

                // The difference is measured against the planned total, in either direction.
                decimal diferencaAbsoluta = Math.Abs(Ingrediente.InclusaoEfetivaKgTotal - Ingrediente.InclusaoKgTotal);
                // A planned total of zero gives 0% here, so only the zero and negative checks can
                // fail; it also avoids dividing by zero.
                decimal diferencaPercentual = Ingrediente.InclusaoKgTotal == 0 ? 0 : (diferencaAbsoluta / Ingrediente.InclusaoKgTotal) * 100;
                // The tolerance depends on the planned total, not on which list the row is in:
                // within the inclusive micro weight range the micro tolerance applies, otherwise
                // the meso one.
                decimal tolerancia = Ingrediente.InclusaoKgTotal >= faixasDePeso.MicroIngredientes.PesoMinimo && Ingrediente.InclusaoKgTotal <= faixasDePeso.MicroIngredientes.PesoMaximo
                    ? faixasDePeso.MicroIngredientes.Tolerancia
                    : faixasDePeso.MesoIngredientes.Tolerancia;

                // Example: planned 2.000, entered 2.100, difference 0.1, which is 5%; with a
                // tolerance of 3 this adds the error, and with 5 it does not, since the test is
                // strictly greater.
                if (diferencaPercentual > tolerancia)
                {
                    AddError("InclusaoEfetivaKgTotal", "Diferença acima do limite de tolerância");
                    RaiseErrorsChanged("InclusaoEfetivaKgTotal");
                }
            }

            public IngredienteVM(FaixasDePesoDeIngredientesParaRacoesDTO faixasDePeso, PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO ingrediente)
            {
                this.faixasDePeso = faixasDePeso;
                Ingrediente = ingrediente;
            }
        }

        /// <summary>
        /// Wraps a batch's medicine dosage: the prescription, the MedicamentoDosadoVM rows that
        /// edit the shared medicine DTOs, an undo snapshot and the save and delete calls.
        /// </summary>
        public class DosagemVM : VmBase
        {
            /// <summary>
            /// Copies of the medicine lines taken at construction and after each successful save;
            /// DesfazDosagem restores from them by medicine id.
            /// </summary>
            private List<DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO> cloneDosMedicamentosDosados;

            public DosagemDeMedicamentosParaRacaoDTO Dosagem { get; }
            public BateladaVM Batelada { get; }

            /// <summary>
            /// Example: prescription id 42 shows as "0042 - &lt;issue date dd/MM/yyyy&gt; -
            /// &lt;veterinarian&gt;"; null when no prescription is set.
            /// </summary>
            public string IdentificacaoDaPrescricao
            {
                get
                {
                    return Dosagem.Prescricao != null
                        ? $"{Dosagem.Prescricao.Id:0000} - {Dosagem.Prescricao.DataDeEmissao:dd/MM/yyyy} - {Dosagem.Prescricao.Veterinario.Nome}"
                        : null;
                }
            }

            public string Log { get { return Dosagem.Log != null ? $"Realizado por {Dosagem.Log.NomeDoUsuario} em {Dosagem.Log.DataEHora:dd/MM/yyyy} às {Dosagem.Log.DataEHora:HH:mm}h" : null; } }
            /// <summary>
            /// Changing the prescription is enabled only while every entered quantity is zero, and
            /// also when there are no medicine lines, since All is true for an empty list.
            /// </summary>
            public bool IsPrescricaoHabilitada { get { return Dosagem.MedicamentosDosados.All(m => m.InclusaoEfetivaKgTotal == 0); } }
            public bool IsContemMedicamentosDosados { get { return Dosagem.MedicamentosDosados.Any(); } }

            private bool isBotaoSalvarDesfazerVisivel;
            /// <summary>
            /// Shown after a medicine row reports a quantity change and hidden again after save,
            /// undo or delete.
            /// </summary>
            public bool IsBotaoSalvarDesfazerVisivel
            {
                get { return isBotaoSalvarDesfazerVisivel; }
                private set { if (isBotaoSalvarDesfazerVisivel == value) return; isBotaoSalvarDesfazerVisivel = value; Notify(); }
            }
            
            /// <summary>
            /// Delete shows only for a dosage that already has a server id, and only while dosing
            /// is permitted.
            /// </summary>
            public bool IsBotaoExcluirVisivel { get { return Batelada.ViewModel.IsDosagemDeMedicamentosPermitida && Dosagem.Id > 0; } }
            public bool IsLogVisivel { get { return Dosagem.Log != null; } }
            public ExtendedObservableCollection<MedicamentoDosadoVM> MedicamentosDosados { get; } = new ExtendedObservableCollection<MedicamentoDosadoVM>();

            /// <summary>
            /// The snapshot is taken before the rows are built, from the lines as loaded.
            /// </summary>
            public DosagemVM(DosagemDeMedicamentosParaRacaoDTO dosagem, BateladaVM batelada)
            {
                Dosagem = dosagem;
                Batelada = batelada;
                cloneDosMedicamentosDosados = Dosagem.MedicamentosDosados.Select(i => i.Clona()).ToList();
                CarregaMedicamentosDosados();
            }

            /// <summary>
            /// Sets or clears the single "not informed" error on IdentificacaoDaPrescricao, which
            /// counts in this object's HasErrors when saving.
            /// </summary>
            public void ValidaPrescricao()
            {
                RemoveErrors(nameof(IdentificacaoDaPrescricao));

                if (Dosagem.Prescricao == null)
                {
                    AddError(nameof(IdentificacaoDaPrescricao), "Prescrição não informada");
                    RaiseErrorsChanged(nameof(IdentificacaoDaPrescricao));
                }
            }

            /// <summary>
            /// Clears and rebuilds the rows from Dosagem.MedicamentosDosados; SelecionaPrescricao
            /// calls it after replacing that list.
            /// </summary>
            public void CarregaMedicamentosDosados()
            {
                MedicamentosDosados.ClearAll();
                foreach (DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO medicamentoDosado in Dosagem.MedicamentosDosados)
                {
                    MedicamentoDosadoVM medicamentoDosadoVM = new MedicamentoDosadoVM(medicamentoDosado, Batelada);
                    // Handlers on rows dropped by ClearAll are not detached here.
                    medicamentoDosadoVM.PropertyChanged += medicamentoDosadoVM_PropertyChanged;
                    MedicamentosDosados.AddItem(medicamentoDosadoVM);
                }
            }

            /// <summary>
            /// Puts back the snapshot quantity of each row, matched by medicine id; rows without a
            /// match keep their value.
            /// </summary>
            public void DesfazDosagem()
            {
                try
                {
                    foreach (MedicamentoDosadoVM medicamentoVM in MedicamentosDosados)
                    {
                        DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO medicamentoDosado = cloneDosMedicamentosDosados.FirstOrDefault(m => m.Medicamento.Id == medicamentoVM.MedicamentoDosado.Medicamento.Id);
                        if (medicamentoDosado == null) continue;

                        // Written to the DTO directly, bypassing the row setter, so no validation
                        // runs and the row's quantity errors are removed instead.
                        medicamentoVM.MedicamentoDosado.InclusaoEfetivaKgTotal = medicamentoDosado.InclusaoEfetivaKgTotal;
                        medicamentoVM.RemoveErrors("InclusaoEfetivaKgTotal");
                        medicamentoVM.Notify("InclusaoEfetivaKgTotal");
                        IsBotaoSalvarDesfazerVisivel = false;
                    }
                }
                catch (Exception ex)
                {
                    Batelada.ViewModel.viewServices.ShowError(ex);
                }
            }

            /// <summary>
            /// Posts the whole dosage DTO after validation and stores the id and timestamp the
            /// server returns.
            /// </summary>
            public void SalvaDosagem()
            {
                try
                {
                    // Clears this object's errors before revalidating the prescription and each
                    // row, so HasErrors reflects only this pass.
                    validaFormulario();
                    // Both the prescription error on this object and the errors on each row block
                    // the save.
                    if (HasErrors || MedicamentosDosados.Any(m => m.HasErrors)) throw new Exception("O formulário contém erros!");

                    // The log is set before the post so it travels with the dosage.
                    Dosagem.Log = new DosagemDeMedicamentosParaRacaoDTO.LogDTO
                    {
                        DataEHora = DateTime.Now,
                        IdUsuario = Login.Usuario.Id,
                        NomeDoUsuario = Login.Usuario.Nome
                    };

                    Batelada.ViewModel.viewServices.ShowWaitCursor();
                    IdentificadorDTO identificadorDTO = RestClient.Post<IdentificadorDTO>($"RacoesAPI/DosagensDeMedicamentos/SalvaDosagem", Dosagem);
                    Dosagem.Id = identificadorDTO.Id;
                    Dosagem.TimeStamp = identificadorDTO.TimeStamp;

                    notify("Log");
                    notify("IsLogVisivel");
                    Batelada.ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);

                    // Retaking the snapshot makes Undo go back to the values just saved.
                    cloneDosMedicamentosDosados = Dosagem.MedicamentosDosados.Select(m => m.Clona()).ToList();
                    IsBotaoSalvarDesfazerVisivel = false;
                    notify("IsBotaoExcluirVisivel");
                }
                catch (Exception ex)
                {
                    Batelada.ViewModel.viewServices.ShowError(ex);
                }
                finally
                {
                    Batelada.ViewModel.viewServices.ShowDefaultCursor();
                }
            }

            /// <summary>
            /// After confirmation it deletes the dosage on the server, then empties the local
            /// dosage so a new prescription can be picked.
            /// </summary>
            public void ExcluiDosagem()
            {
                try
                {
                    if (!Batelada.ViewModel.viewServices.Confirm("Confirma a exclusão?")) return;

                    Batelada.ViewModel.viewServices.ShowWaitCursor();
                    RestClient.Post($"RacoesAPI/DosagensDeMedicamentos/ExcluiDosagem", Dosagem.Id);

                    // The DTO list and the row collection are both cleared, so the dosage shows no
                    // medicines and IsPrescricaoHabilitada becomes true.
                    Dosagem.Id = 0;
                    Dosagem.Prescricao = null;
                    Dosagem.Log = null;
                    Dosagem.MedicamentosDosados.Clear();
                    MedicamentosDosados.ClearAll();
                    notify("IdentificacaoDaPrescricao");
                    notify("Log");
                    notify("IsLogVisivel", "IsContemMedicamentosDosados");
                    notify("IsBotaoExcluirVisivel");
                    Batelada.ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);
                    // Hides Save/Undo last, after the other notifications, leaving the emptied
                    // dosage with no pending edit.
                    IsBotaoSalvarDesfazerVisivel = false;
                }
                catch (Exception ex)
                {
                    Batelada.ViewModel.viewServices.ShowError(ex);
                }
                finally
                {
                    Batelada.ViewModel.viewServices.ShowDefaultCursor();
                }
            }

            /// <summary>
            /// Clears the dosage-level errors, then revalidates the prescription and every medicine
            /// row.
            /// </summary>
            private void validaFormulario()
            {
                errors.Clear();

                ValidaPrescricao();

                foreach (MedicamentoDosadoVM medicamentoVM in MedicamentosDosados)
                {
                    medicamentoVM.ValidaInclusaoEfetiva();
                }
            }

            /// <summary>
            /// Shows Save/Undo when the change is to the quantity; a notification for any other
            /// property hides them again.
            /// </summary>
            private void medicamentoDosadoVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                IsBotaoSalvarDesfazerVisivel = e.PropertyName == "InclusaoEfetivaKgTotal";
            }
        }

        /// <summary>
        /// Wraps one dosed medicine DTO shared with the dosage; it reaches the tolerance ranges
        /// through the parent batch's view model.
        /// </summary>
        public class MedicamentoDosadoVM : VmBase
        {
            public DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO MedicamentoDosado { get; }
            public BateladaVM Batelada { get; }

            public string NomeDoMedicamento { get { return MedicamentoDosado.Medicamento.Nome; } }
            public decimal DoseMgPorKgPV { get { return MedicamentoDosado.DoseMgPorKgPV; } }
            public decimal InclusaoKgPorTon { get { return MedicamentoDosado.InclusaoKgPorTon; } }
            public decimal InclusaoKgTotal { get { return MedicamentoDosado.InclusaoKgTotal; } }
            /// <summary>
            /// Same guard and order as the ingredient row: equal values return early, and
            /// validation runs before Notify.
            /// </summary>
            public decimal InclusaoEfetivaKgTotal
            {
                get { return MedicamentoDosado.InclusaoEfetivaKgTotal; }
                set
                {
                    if (Equals(InclusaoEfetivaKgTotal, value)) return;
                    MedicamentoDosado.InclusaoEfetivaKgTotal = value;
                    ValidaInclusaoEfetiva();
                    Notify();
                }
            }

            /// <summary>
            /// Same checks in the same order as IngredienteVM.ValidaInclusaoEfetiva: zero, then
            /// negative, then distance from the planned total.
            /// </summary>
            public void ValidaInclusaoEfetiva()
            {
                RemoveErrors("InclusaoEfetivaKgTotal");

                if (MedicamentoDosado.InclusaoEfetivaKgTotal == 0)
                {
                    AddError("InclusaoEfetivaKgTotal", "Quantidade não informada");
                    RaiseErrorsChanged("InclusaoEfetivaKgTotal");
                    return;
                }

                if (MedicamentoDosado.InclusaoEfetivaKgTotal < 0)
                {
                    AddError("InclusaoEfetivaKgTotal", "Quantidade negativa");
                    RaiseErrorsChanged("InclusaoEfetivaKgTotal");
                    return;
                }

                decimal diferencaAbsoluta = Math.Abs(MedicamentoDosado.InclusaoEfetivaKgTotal - MedicamentoDosado.InclusaoKgTotal);
                // A planned total of zero gives 0%, so neither a tolerance error nor a division by
                // zero can occur.
                decimal diferencaPercentual = MedicamentoDosado.InclusaoKgTotal == 0 ? 0 : (diferencaAbsoluta / MedicamentoDosado.InclusaoKgTotal) * 100;

                // Medicines are always checked against the micro tolerance, read through
                // FaixasDePeso, which fetches the ranges if they are not cached.
                if (diferencaPercentual > Batelada.ViewModel.FaixasDePeso.MicroIngredientes.Tolerancia)
                {
                    AddError("InclusaoEfetivaKgTotal", "Diferença acima do limite de tolerância");
                    RaiseErrorsChanged("InclusaoEfetivaKgTotal");
                }
            }

            public MedicamentoDosadoVM(DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO medicamentoDosado, BateladaVM batelada)
            {
                MedicamentoDosado = medicamentoDosado;
                Batelada = batelada;
            }
        }

        /// <summary>
        /// Raised after a weighing or dosage is saved or deleted; the sender is the BateladaVM or
        /// DosagemVM involved.
        /// </summary>
        public event EventHandler PesagemSalva;
    }
}
