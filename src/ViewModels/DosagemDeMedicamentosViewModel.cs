/*
 * Screen model for dosing medicines into the feed batches of one production day. Assigning
 * Workflow fetches that day's dosages from the REST API and rebuilds Bateladas. Each batch gets a
 * BateladaVM, with a DosagemVM when the batch has a dosage, and that holds one MedicamentoDosadoVM
 * per medicine. Medicine rows read the scale and check the weight against the planned inclusion
 * and a tolerance, both fetched lazily through the outer model and kept in fields. Dosage rows
 * save or delete over REST and raise PesagemSalva. Permission flags combine Login.PodeAcessar
 * codes with the workflow's stage logs.
 */
using DataTransfer.DTO;
using static Facilities.Caches.Cache;
using Facilities.classes;
using IxsaVan;
using IxsaVan.facilities;
using IxsaVan.Interfaces;
using IxsaVan.viewModel;
using ValdaRio.Builders;
using Presentation.Infra.Collections;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using WebserviceClients.Services;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
	public class DosagemDeMedicamentosViewModel : VmBase
	{
		/// <summary>
		/// Raised by a DosagemVM after a successful save or delete, with that DosagemVM as sender.
		/// </summary>
		public event EventHandler PesagemSalva;
		/// <summary>
		/// Shared by the nested row classes through Batelada.ViewModel for cursors, error messages
		/// and confirmations.
		/// </summary>
		private readonly IViewServices viewServices = new ViewServices();

		/// <summary>
		/// Holds the last API result for the workflow's production date. It stays null when there
		/// is no workflow or the fetch throws, and carregaDosagens then leaves Bateladas empty.
		/// </summary>
		private DosagensDeMedicamentosParaRacaoDTO dosagens;
		private WorkflowDeProducaoDeRacoesDTO workflow;
		private ToleranciasPesagemIngredientesParaRacoesDTO tolerancias;
		private BalancaDTO balanca;

		//-------------------------- UI -------------------------------

		public bool IsDosagemDeMedicamentosPermitida => Login.PodeAcessar(1170) && Workflow?.EtapaDeVerificacaoDeIngredientes?.Log != null && Workflow?.EtapaDeConferenciaDaPesagem?.Log == null;

		/// <summary>
		/// The stage window is open once the ingredient verification stage has a log and until the
		/// weighing conference stage gets one. With both logs null, the flag is false whatever the
		/// permission.
		/// </summary>
		public bool IsPesagemPermitida => Login.PodeAcessar(1242) && Workflow?.EtapaDeVerificacaoDeIngredientes?.Log != null && Workflow?.EtapaDeConferenciaDaPesagem?.Log == null;

		/// <summary>
		/// Manual entry needs the weighing flag plus its own permission code.
		/// </summary>
		public bool IsLancamentoManualHabilitado => IsPesagemPermitida && Login.PodeAcessar(1243);

		public WorkflowDeProducaoDeRacoesDTO Workflow
		{
			get => workflow;
			set
			{
				// Assigning the same workflow again skips the notifications and the two API round
				// trips below.
				if(Equals(workflow, value)) return;

				workflow = value;

				// The derived flags and the date all read Workflow, so the view has to be told
				// they changed too.
				Notify(() => IsDosagemDeMedicamentosPermitida);
				Notify(() => IsPesagemPermitida);
				Notify(() => IsLancamentoManualHabilitado);
				Notify(() => DataDeProducao);
				Notify(() => Workflow);

				// The order matters: carregaDosagens builds the rows from the dosagens field that
				// recuperaDosagens has just filled or cleared.
				recuperaDosagens();
				carregaDosagens();
			}
		}

		/// <summary>
		/// Rebuilt as a whole on each load, so rows held from an earlier load are no longer shown.
		/// </summary>
		public ExtendedObservableCollection<BateladaVM> Bateladas { get; } = new ExtendedObservableCollection<BateladaVM>();

		public DateTime? DataDeProducao => Workflow?.DataDeProducao;

		public ToleranciasPesagemIngredientesParaRacoesDTO Tolerancias
		{
			get
            {
	            try
	            {
		            // Only a non-null result is cached, so a failed fetch is retried on the next
		            // read. carregaDosagens sets the field back to null on every reload.
		            if (tolerancias != null) return tolerancias;

		            viewServices.ShowWaitCursor();

		            tolerancias = RestClient.Get<ToleranciasPesagemIngredientesParaRacoesDTO>("RacoesAPI/ToleranciasPesagemIngredientes");

		            viewServices.ShowDefaultCursor();
	            }
	            catch(Exception exception)
	            {
		            viewServices.ShowError(exception);
	            }
				finally
	            {
		            viewServices.ShowDefaultCursor();
	            }

				return tolerancias;
			}	
		}

		/// <summary>
		/// Read from the system parameter cache on every access and not stored here.
		/// </summary>
		public int IdBalanca => ParametroDeSistemaCache.ValorDeParametroAsInt("ID_BALANCA_MEDICAMENTOS_RACAO");

		public BalancaDTO Balanca
		{
			get
			{
				try
				{
					// Nothing else assigns balanca, so the scale is looked up once per view model
					// unless the lookup returns null.
					if (balanca != null) return balanca;

					viewServices.ShowWaitCursor();

					balanca = Estoques2.ConsultaBalanca(Login.SessionId, IdBalanca);

						return balanca;
				}
				catch (Exception exception)
				{
					viewServices.ShowError(exception);
					// The error has already been shown; CapturaPeso then turns the null into its
					// own message.
					return null;
				}
				finally
				{
					viewServices.ShowDefaultCursor();
				}
			}
		}

		//-------------------------- Ações -------------------------------

		public void Atualiza()
		{
			// Same two steps as the Workflow setter, for the current workflow, without the
			// property notifications.
			recuperaDosagens();
			carregaDosagens();
		}

		/// <summary>
		/// Each check throws into the catch below, which shows the message, so nothing is printed
		/// unless all of them pass. The PDF is built from the batch, its dosage DTO and the
		/// producing company's logo, then written to a file and sent to the printer.
		/// </summary>
		public void ImprimeEtiqueta(BateladaVM bateladaVM)
		{
			try
			{
				if (bateladaVM.Dosagem.Log == null) throw new Exception("Pesagem ainda não registrada!");

				if(bateladaVM.Dosagem.MedicamentosDosados == null || !bateladaVM.Dosagem.MedicamentosDosados.Any()) throw new Exception("Nenhum medicamento dosado!");

				var idEmpresaProdutoraDeRacoes = ParametroDeSistemaCache.ValorDeParametroAsInt("RACOES_ID_EMPRESA");

				// A parameter value of 0 is treated as not configured.
				if (idEmpresaProdutoraDeRacoes == 0) throw new Exception("Empresa produtora de rações não parametrizada!");

				var empresaProdutoraDeRacoes = EmpresaCache.Consulta(idEmpresaProdutoraDeRacoes);

				if (empresaProdutoraDeRacoes == null) throw new Exception($"Cadastro da empresa {idEmpresaProdutoraDeRacoes} não encontrado!");

				ImpressorDeArquivo.Imprime(Facilities.classes.FileWriter.Write(DosagemDeMedicamentosParaRacaoPdfBuilder.GeraPdf(bateladaVM.Batelada, bateladaVM.Dosagem.Dosagem, empresaProdutoraDeRacoes.Logotipo)));
			}
			catch (Exception exception)
			{
				viewServices.ShowError(exception);
			}
			finally
			{
				viewServices.ShowDefaultCursor();
			}
		}

		//-------------------------- Internos -------------------------------

		private void recuperaDosagens()
		{
			try
			{
				// An earlier day's dosages go first, so carregaDosagens lists none of them.
				dosagens = null;
				// With no workflow, dosagens stays null, so the next load shows no batches.
				if(Workflow == null) return;

				viewServices.ShowWaitCursor();

				// Dosages are requested by the workflow's production date.
				dosagens = RestClient.Get<DosagensDeMedicamentosParaRacaoDTO>("RacoesAPI/DosagensDeMedicamentos", Workflow.DataDeProducao);
			}
			catch (Exception exception)
			{
				viewServices.ShowError(exception);
			}
			finally
			{
				viewServices.ShowDefaultCursor();
			}
		}

		private void carregaDosagens()
		{
			try
			{
				// Clearing the tolerances makes the next validation fetch them again from the API.
				tolerancias = null;

				viewServices.ShowWaitCursor();

				// The list is cleared before the null check, so a missing or failed fetch shows an
				// empty list rather than the previous batches.
				Bateladas.ClearAll();

				if (dosagens == null) return;

				viewServices.ShowWaitCursor();

				foreach (var batelada in dosagens.Bateladas)
				{
					// The BateladaVM constructor builds the dosage row and its medicine rows right
					// away.
					var bateladaVM = new BateladaVM(this, batelada);

					Bateladas.AddItem(bateladaVM);
				}
			}
			catch (Exception exception)
			{
				viewServices.ShowError(exception);
			}
			finally
			{
				viewServices.ShowDefaultCursor();
			}
		}

		//-------------------------- Inner classes -------------------------------

		public class BateladaVM : VmBase
		{
			/// <summary>
			/// Back reference that the nested rows use to reach viewServices, the permission flags,
			/// Balanca, Tolerancias and PesagemSalva.
			/// </summary>
			public DosagemDeMedicamentosViewModel ViewModel { get; }
			public DosagensDeMedicamentosParaRacaoDTO.BateladaDTO Batelada { get; }
			public int NumeroDaBatelada => Batelada.Numero;
			public string NomeDaGranja => Batelada.Granja.Nome;
			public string NomeDaRacao => Batelada.Racao.Nome;
			public decimal QuantidadeDeRacaoDaBatelada => Batelada.QuantidadeDeRacao;
			public bool IsContemDosagemDeMedicamentos => Batelada.DosagemDeMedicamentos != null;
			public DosagemVM Dosagem { get; }

			public BateladaVM(DosagemDeMedicamentosViewModel viewModel, DosagensDeMedicamentosParaRacaoDTO.BateladaDTO batelada)
			{
				ViewModel = viewModel;
				Batelada = batelada;
				// Null when the batch has no medicine dosage.
				Dosagem = Batelada.DosagemDeMedicamentos == null ? null : new DosagemVM(Batelada.DosagemDeMedicamentos, this);
			}
		}

		public class DosagemVM : VmBase
		{
			/// <summary>
			/// Snapshot made with Clona when the dosage is loaded and again after each save.
			/// DesfazDosagem restores weights from it by medicine Id.
			/// </summary>
			private List<DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO> cloneDosMedicamentosDosados;
			private bool isBotaoSalvarDesfazerVisivel;
			public DosagemDeMedicamentosParaRacaoDTO Dosagem { get; }
			public BateladaVM Batelada { get; }
			/// <summary>
			/// Shows the user's name, the date as dd/MM/yyyy and the time as HH:mm. It is null
			/// before the first save and after a delete.
			/// </summary>
			public string Log => Dosagem.Log != null ? $"Realizado por {Dosagem.Log.NomeDoUsuario} em {Dosagem.Log.DataEHora:dd/MM/yyyy} às {Dosagem.Log.DataEHora:HH:mm}h" : null;
			public bool IsContemMedicamentosDosados => Dosagem.MedicamentosDosados.Any();
			public ExtendedObservableCollection<MedicamentoDosadoVM> MedicamentosDosados { get; } = new ExtendedObservableCollection<MedicamentoDosadoVM>();

			public bool IsBotaoSalvarDesfazerVisivel
			{
				get => isBotaoSalvarDesfazerVisivel;
				private set
				{
					if(isBotaoSalvarDesfazerVisivel == value) return;

					isBotaoSalvarDesfazerVisivel = value;
					Notify(() => IsBotaoSalvarDesfazerVisivel);
				}
			}

			/// <summary>
			/// An Id above zero marks a dosage stored on the server. ExcluiDosagem sets it back to
			/// 0, which hides this button.
			/// </summary>
			public bool IsBotaoImprimirVisivel => Batelada.ViewModel.IsDosagemDeMedicamentosPermitida && Dosagem.Id > 0;

			public bool IsBotaoExcluirVisivel => Batelada.ViewModel.IsDosagemDeMedicamentosPermitida && Dosagem.Id > 0;

			public bool IsLogVisivel => Dosagem.Log != null;

			public DosagemVM(DosagemDeMedicamentosParaRacaoDTO dosagem, BateladaVM batelada)
			{
				Dosagem = dosagem;
				Batelada = batelada;
				cloneDosMedicamentosDosados = Dosagem.MedicamentosDosados.Select(i => i.Clona()).ToList();

				CarregaMedicamentosDosados();
			}

			//-------------------------- Ações -------------------------------

			public void CarregaMedicamentosDosados()
			{
				// Each call creates new row objects and subscribes the handler on each of them.
				MedicamentosDosados.ClearAll();

				foreach (var medicamento in Dosagem.MedicamentosDosados)
				{
					var medicamentoVM = new MedicamentoDosadoVM(medicamento, Batelada);
					medicamentoVM.PropertyChanged += medicamentoDosadoVM_PropertyChanged;

					MedicamentosDosados.AddItem(medicamentoVM);
				}
			}

			public void DesfazDosagem()
			{
				try
				{
					foreach (var medicamentoVM in MedicamentosDosados)
					{
						// Rows are matched by medicine Id, and the first match wins. A row with no
						// match keeps its current weight.
						var dosagemOriginal = cloneDosMedicamentosDosados.FirstOrDefault(m => m.Medicamento.Id == medicamentoVM.MedicamentoDosado.Medicamento.Id);

						if (dosagemOriginal != null)
						{
							// The DTO is written directly, bypassing the row's setter and its
							// validation, so the notification and error removal are done by hand.
							medicamentoVM.MedicamentoDosado.InclusaoEfetivaKgTotal = dosagemOriginal.InclusaoEfetivaKgTotal;
							medicamentoVM.Notify(nameof(MedicamentoDosadoVM.InclusaoEfetivaKgTotal));
							medicamentoVM.RemoveErrors(nameof(MedicamentoDosadoVM.InclusaoEfetivaKgTotal));
							IsBotaoSalvarDesfazerVisivel = false;
						}
					}
				}
				catch (Exception exception)
				{
					Batelada.ViewModel.viewServices.ShowError(exception);
				}
			}

			public void SalvaDosagem()
			{
				try
				{
					// Clears this dosage's own errors and revalidates every row, so both this
					// object and the rows are checked before posting.
					validaFormulario();
					if (HasErrors || MedicamentosDosados.Any(m => m.HasErrors)) throw new Exception("O formulário contém erros!");

					Dosagem.Log = new DosagemDeMedicamentosParaRacaoDTO.LogDTO
					{
						DataEHora = DateTime.Now,
						IdUsuario = Login.Usuario.Id,
						NomeDoUsuario = Login.Usuario.Nome
					};

					Batelada.ViewModel.viewServices.ShowWaitCursor();

					// The returned Id and TimeStamp are copied back onto the DTO, so later prints
					// and deletes refer to the stored record.
					var retorno = RestClient.Post<IdentificadorDTO>("RacoesAPI/DosagensDeMedicamentos/SalvaDosagem", Dosagem);

					Dosagem.Id = retorno.Id;
					Dosagem.TimeStamp = retorno.TimeStamp;

					notify(nameof(Log));
					notify(nameof(IsLogVisivel));
					notify(nameof(IsBotaoImprimirVisivel));

					Batelada.ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);
					// Refreshing the snapshot makes undo return to the values just saved, not to
					// the ones first loaded.
					cloneDosMedicamentosDosados = Dosagem.MedicamentosDosados.Select(m => m.Clona()).ToList();
					IsBotaoSalvarDesfazerVisivel = false;

					notify(nameof(IsBotaoExcluirVisivel));
				}
				catch (Exception exception)
				{
					Batelada.ViewModel.viewServices.ShowError(exception);
				}
				finally
				{
					Batelada.ViewModel.viewServices.ShowDefaultCursor();
				}
			}

			public void ExcluiDosagem()
			{
				try
				{
					// Declining returns before any call; the finally block still resets the
					// cursor.
					if (!Batelada.ViewModel.viewServices.Confirm("Confirma a exclusão?")) return;

					Batelada.ViewModel.viewServices.ShowWaitCursor();

					RestClient.Post("RacoesAPI/DosagensDeMedicamentos/ExcluiDosagem", Dosagem.Id);

					foreach (MedicamentoDosadoVM medicamentoVM in MedicamentosDosados)
					{
						// Zeroing each medicine's Id and weight locally matches Dosagem.Id being
						// set to 0, which marks the whole dosage as unsaved.
						medicamentoVM.MedicamentoDosado.Id = 0;
						medicamentoVM.MedicamentoDosado.InclusaoEfetivaKgTotal = 0;
						medicamentoVM.Notify(nameof(MedicamentoDosadoVM.InclusaoEfetivaKgTotal));
					}

					Dosagem.Id = 0;
					Dosagem.Log = null;
					notify(nameof(Log));
					notify(nameof(IsLogVisivel), nameof(IsBotaoImprimirVisivel));
					notify(nameof(IsBotaoExcluirVisivel));

					Batelada.ViewModel.PesagemSalva?.Invoke(this, EventArgs.Empty);
					IsBotaoSalvarDesfazerVisivel = false;
				}
				catch (Exception exception)
				{
					Batelada.ViewModel.viewServices.ShowError(exception);
				}
				finally
				{
					Batelada.ViewModel.viewServices.ShowDefaultCursor();
				}
			}

			//-------------------------- Internos -------------------------------

			private void validaFormulario()
			{
				// Clears only this dosage's own errors; each row resets its own errors in
				// ValidaInclusaoEfetiva.
				errors.Clear();

				foreach (var medicamentoVM in MedicamentosDosados)
				{
					medicamentoVM.ValidaInclusaoEfetiva();
				}
			}

			private void medicamentoDosadoVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
				// The flag is set on every row property change. A weight change shows the buttons,
				// and a change to any other property hides them again.
				IsBotaoSalvarDesfazerVisivel = e.PropertyName == nameof(MedicamentoDosadoVM.InclusaoEfetivaKgTotal);
			}
		}

		public class MedicamentoDosadoVM : VmBase
		{
			public DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO MedicamentoDosado { get; }
			public BateladaVM Batelada { get; }
			public string NomeDoMedicamento => MedicamentoDosado.Medicamento.Nome;
			public decimal DoseMgPorKgPV => MedicamentoDosado.DoseMgPorKgPV;
			public decimal InclusaoKgPorTon => MedicamentoDosado.InclusaoKgPorTon;
			public decimal InclusaoKgTotal => MedicamentoDosado.InclusaoKgTotal;

			public decimal InclusaoEfetivaKgTotal
			{
				get => MedicamentoDosado.InclusaoEfetivaKgTotal;
				set
				{
					// The equality guard keeps an unchanged value from running validation and
					// notifying the view.
					if (InclusaoEfetivaKgTotal == value) return;

					MedicamentoDosado.InclusaoEfetivaKgTotal = value;
					// Validating before the notification means the view gets the new value and its
					// errors together.
					ValidaInclusaoEfetiva();
					Notify(() => InclusaoEfetivaKgTotal);
				}
			}

			public MedicamentoDosadoVM(DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO medicamentoDosado, BateladaVM batelada)
			{
				MedicamentoDosado = medicamentoDosado;
				Batelada = batelada;
			}

			//-------------------------- Ações -------------------------------

			public void CapturaPeso()
			{
				try
				{
					Batelada.ViewModel.viewServices.ShowWaitCursor();

					// On a lookup failure, Balanca shows its own error and returns null, so the
					// message below follows it.
					var balanca = Batelada.ViewModel.Balanca;
					if (balanca == null) throw new Exception("A balança para pesagem de medicamentos ainda não foi cadastrada!");

					// Serial scales use the serial reader and any other setting uses the TCP/IP
					// reader. The reading goes through Convert.ToInt32 before it is stored.
					MedicamentoDosado.InclusaoEfetivaKgTotal = balanca.Comunicacao == "Serial" ? Convert.ToInt32(new LeitorDeBalancaSerial().LePeso(balanca)) : Convert.ToInt32(new LeitorDeBalancaTcpIp().LePeso(balanca));
					// A coefficient of 0 or below leaves the reading unchanged. For example, a
					// reading of 50 with a coefficient of 2 is stored as 25.
					if (balanca.CoeficienteDeCorrecao > 0) MedicamentoDosado.InclusaoEfetivaKgTotal /= balanca.CoeficienteDeCorrecao;
					// The DTO is written directly rather than through the property setter, so the
					// reading is validated and the change notification is raised by hand.
					ValidaInclusaoEfetiva();
					notify(nameof(InclusaoEfetivaKgTotal));
				}
				catch (Exception exception)
				{
					Batelada.ViewModel.viewServices.ShowError(exception);
				}
				finally
				{
					Batelada.ViewModel.viewServices.ShowDefaultCursor();
				}
			}


			/// <summary>
			/// The rules run in order: zero, then negative, then tolerance. The early returns mean
			/// the row never holds more than one of these errors.
			/// </summary>
			public void ValidaInclusaoEfetiva()
			{
				RemoveErrors(nameof(InclusaoEfetivaKgTotal));

				if (MedicamentoDosado.InclusaoEfetivaKgTotal == 0)
				{
					AddError(nameof(InclusaoEfetivaKgTotal), "Qtde não informada");
					RaiseErrorsChanged(nameof(InclusaoEfetivaKgTotal));
					return;
				}

				if (MedicamentoDosado.InclusaoEfetivaKgTotal < 0)
				{
					AddError(nameof(InclusaoEfetivaKgTotal), "Qtde negativa");
					RaiseErrorsChanged(nameof(InclusaoEfetivaKgTotal));
					return;
				}

				var diferenca = Math.Abs(MedicamentoDosado.InclusaoEfetivaKgTotal - MedicamentoDosado.InclusaoKgTotal);
				// A planned total of 0 gives 0%, so it never fails the tolerance. Planned 10 with
				// effective 10.6 gives a difference of 0.6, which is 6%.
				var percentualDeDiferenca = MedicamentoDosado.InclusaoKgTotal == 0 ? 0M : diferenca / MedicamentoDosado.InclusaoKgTotal * 100;
				// Reading Tolerancias may trigger the API fetch. With a tolerance of 5, the 6%
				// from the example above is out of tolerance.
				if (percentualDeDiferenca > Batelada.ViewModel.Tolerancias.Medicamentos.Tolerancia)
				{
					AddError(nameof(InclusaoEfetivaKgTotal), "Fora da tolerância");
					RaiseErrorsChanged(nameof(InclusaoEfetivaKgTotal));
				}
			}
		}
	}
}
