/*
 * Drives a screen that lists feed formulas fetched from the RacoesAPI REST service and lets the
 * user add, version, edit, view, delete, activate and deactivate them. recuperaFormulas downloads
 * the set selected by the active/inactive flags into a DTO, and carregaFormulas rebuilds the bound
 * list from it through the shared FilterManager, so reloads keep column filters. Each action reads
 * a row by its index in the bound list, asks the view to edit or confirm, calls the service, then
 * patches the row locally instead of reloading. Most errors are shown by the view.
 */
using Domain.extensoes;
using Domain.selectable;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using Facilities.extensoes;
using GRBase.viewModel;
using GRBase.viewModel.collections;
using ValdaRio.Interfaces;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.Linq;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
	/// <summary>
	/// Talks to the UI only through IFormulasDeRacoesView, which owns dialogs, messages and the
	/// cursor.
	/// </summary>
	public class FormulasDeRacoesViewModel : VmBase
	{
		private readonly IFormulasDeRacoesView view;
		/// <summary>
		/// Last downloaded set; carregaFormulas rebuilds the bound list from it.
		/// </summary>
		private DataTransfer.DTO.FormulasDeRacoesDTO formulas;
		private string argumentoBusca;

		/// <summary>
		/// Bound list holding only the rows that pass the current filters.
		/// </summary>
		public ExtendedBindingList<FormulaVM> Formulas { get; } = new ExtendedBindingList<FormulaVM>();

		/// <summary>
		/// Each permission flag asks Login.PodeAcessar with its own fixed code on every read, and
		/// the matching action returns early when it is false.
		/// </summary>
		public bool IsInclusaoPermitida { get => Login.PodeAcessar(1322); }
		public bool IsAlteracaoPermitida { get => Login.PodeAcessar(1323); }
		public bool IsCriarVersaoPermitida { get => Login.PodeAcessar(1324); }
		public bool IsAtivacaoPermitida { get => Login.PodeAcessar(1325); }
		public bool IsInativacaoPermitida { get => Login.PodeAcessar(1326); }
		public bool IsExclusaoPermitida { get => Login.PodeAcessar(1327); }

		/// <summary>
		/// Holds the full loaded list and the column filters; Formulas shows its FilteredData.
		/// </summary>
		readonly FilterManager<FormulaVM> filterManager = new FilterManager<FormulaVM>();

		public string ArgumentoBusca
		{
			get => argumentoBusca;
			set
			{
				// Ordinal comparison, so a search differing only in letter case still counts as a
				// change and runs again.
				if (String.Equals(argumentoBusca, value, StringComparison.Ordinal))
					return;
				argumentoBusca = value;	Notify(nameof(ArgumentoBusca));
				// Searches the rows already loaded; nothing is fetched from the server.
				procuraFormulas();
			}
		}

		bool isListarFormulasAtivas = true;
		public bool IsListarFormulasAtivas
		{
			get => isListarFormulasAtivas;
			set
			{
				if (isListarFormulasAtivas == value)
					return;
				isListarFormulasAtivas = value; Notify(nameof(IsListarFormulasAtivas));
				// The server selects by these flags, so a toggle fetches again rather than
				// filtering locally.
				recuperaFormulas();
				carregaFormulas();
			}
		}

		bool isListarFormulasInativas;
		public bool IsListarFormulasInativas
		{
			get => isListarFormulasInativas;
			set
			{
				if (isListarFormulasInativas == value)
					return;
				isListarFormulasInativas = value; Notify(nameof(IsListarFormulasInativas));
				recuperaFormulas();
				carregaFormulas();
			}
		}

		public FormulasDeRacoesViewModel(IFormulasDeRacoesView view)
		{
			this.view = view;
			// The first fetch happens at construction, so the view must be ready to show cursors
			// and messages here.
			Atualiza();
		}

		public void Filtra(string nomeDaPropriedade)
		{
			try
			{
				// Filter options are changed on a clone so that cancelling the dialog leaves the
				// active filters untouched; only on confirmation is the clone copied back.
				var tempFilterManager = filterManager.Clone();
				var options = tempFilterManager.GetOptions(nomeDaPropriedade);

				if (!view.SelecionaOpcoesDeAutoFiltro(options))
					return;

				FilterManager<FormulaVM>.Copy(tempFilterManager, filterManager);
				filterManager.ApplyFilters();
				// Events are suppressed while the list is swapped and then one ResetBindings
				// refreshes the grid once.
				Formulas.RaiseListChangedEvents = false;
				Formulas.Replace(filterManager.FilteredData.ToList());
				Formulas.RaiseListChangedEvents = true;
				Formulas.ResetBindings();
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

		/// <summary>
		/// True only when a column already has a filter applied.
		/// </summary>
		public bool FiltroAtivado(string nomeDaPropriedade) => filterManager != null && filterManager.IsFiltered(nomeDaPropriedade);

		public void Ordena(string nomeDaPropriedade)
		{
			try
			{
				view.showWaitCursor();
				Formulas.Sort(nomeDaPropriedade);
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

		public void Atualiza()
		{
			// Refreshes the unit, stock group and stock item caches before reloading, which
			// AplicaFiltro skips.
			Cache.Atualiza(new List<CacheBase>() { Cache.UnidadeDeMedidaCache, Cache.GrupoDeEstoqueCache, Cache.ItemDeEstoqueCache }); 
			recuperaFormulas();
			carregaFormulas();
		}

		public void AplicaFiltro()
		{
			recuperaFormulas();
			carregaFormulas();
		}

		public bool IncluiFormula()
		{
			try
			{
				if (!IsInclusaoPermitida)
					return false;
				// A new formula starts at version 1, dated today, owned by the logged user and
				// with no items.
				var dtoFormula = new DataTransfer.DTO.FormulaDeRacaoDTO();
				dtoFormula.DataDaImplantacao = DateTime.Today;
				dtoFormula.IdUsuario = Login.Usuario.Id;
				dtoFormula.NomeDoUsuario = Login.Usuario.Nome;
				dtoFormula.Versao = 1;
				dtoFormula.Itens = new List<DataTransfer.DTO.FormulaDeRacaoDTO.Item>();

				if (!view.EditaFormula(dtoFormula, false))
					return false;
				// The row is built on an empty FormulaDTO and filled from the edited DTO by
				// Atualiza.
				var formulaVM = new FormulaVM(new DataTransfer.DTO.FormulasDeRacoesDTO.FormulaDTO());
				formulaVM.Atualiza(dtoFormula);
				Formulas.AddItem(formulaVM);
				// Adding to filterManager as well keeps the new row when filters are reapplied
				// later.
				filterManager.Add(formulaVM);
				return true;
			}
			catch (Exception ex)
			{
				view.showMessage(ex);
				return false;
			}
		}

		public bool CriaVersao(int indice)
		{
			try
			{
				if (!IsCriarVersaoPermitida)
					return false;
				// An index outside the list throws ArgumentOutOfRangeException, which the matching
				// catch turns into a quiet false.
				var formulaVM = Formulas[indice];
				view.showWaitCursor();
				var fr = RestClient.Get<DataTransfer.DTO.FormulaDeRacaoDTO>("RacoesAPI/FormulasDeRacoes/Formula", formulaVM.Id);
				view.showDefaultCursor();
				// The new version copies the product, corn percentages and items of the stored
				// formula but clears both activation dates and takes today and the current user.
				// Versao is not set here.
				var dtoFormula = new DataTransfer.DTO.FormulaDeRacaoDTO()
				{
					DataDaInativacao = null,
					DataDaAtivacao = null,
					DataDaImplantacao = DateTime.Today,
					IdProduto = fr.IdProduto,
					IdUsuario = Login.Usuario.Id,
					NomeDoProduto = fr.NomeDoProduto,
					NomeDoUsuario = Login.Usuario.Nome,
					PercentagemMilhoSeco = fr.PercentagemMilhoSeco,
					PercentagemMilhoUmido = fr.PercentagemMilhoUmido,
					Itens = new List<DataTransfer.DTO.FormulaDeRacaoDTO.Item>()
				};
				// Items are copied one by one so edits to the new version do not touch the fetched
				// formula's list.
				foreach (var i in fr.Itens)
				{
					var item = new DataTransfer.DTO.FormulaDeRacaoDTO.Item()
					{
						CustoUnitario = i.CustoUnitario,
						CustoDoIngrediente = i.CustoDoIngrediente,
						IdProduto = i.IdProduto,
						NomeDoProduto = i.NomeDoProduto,
						Quantidade = i.Quantidade,
						Tolerancia = i.Tolerancia
					};
					dtoFormula.Itens.Add(item);
				}
				if (!view.EditaFormula(dtoFormula, false))
					return false;
				formulaVM = new FormulaVM(new DataTransfer.DTO.FormulasDeRacoesDTO.FormulaDTO());
				formulaVM.Atualiza(dtoFormula);
				Formulas.AddItem(formulaVM);
				filterManager.Add(formulaVM);
				return true;
			}
			catch (ArgumentOutOfRangeException)
			{
				return false;
			}
			catch (Exception ex)
			{
				view.showMessage(ex);
				return false;
			}
			finally
			{
				view.showDefaultCursor();
			}
		}

		public void AlteraFormula(int indice)
		{
			try
			{
				if (!IsAlteracaoPermitida)
					return;
				var formulaVM = Formulas[indice];
				view.showWaitCursor();
				var fr = RestClient.Get<DataTransfer.DTO.FormulaDeRacaoDTO>("RacoesAPI/FormulasDeRacoes/Formula", formulaVM.Id);
				view.showDefaultCursor();
				// A null reply means the service did not return the formula; it is reported as a
				// message.
				if (fr == null)
					throw new Exception("Fórmula não encontrada!");
				if (!view.EditaFormula(fr, false))
					return;
				// Only the visible summary is refreshed; the edited DTO is not sent by this class.
				formulaVM.Atualiza(fr);
			}
			catch (ArgumentOutOfRangeException)
			{
			}
			catch (Exception ex)
			{
				view.showMessage(ex);
			}
		}

		public void ConsultaFormula(int indice)
		{
			try
			{
				var formulaVM = Formulas[indice];
				view.showWaitCursor();
				var fr = RestClient.Get<DataTransfer.DTO.FormulaDeRacaoDTO>("RacoesAPI/FormulasDeRacoes/Formula", formulaVM.Id);
				view.showDefaultCursor();
				if (fr == null)
					throw new Exception("Fórmula não encontrada!");
				// True asks the view for a read-only dialog, so the result is ignored.
				view.EditaFormula(fr, true);
			}
			catch (ArgumentOutOfRangeException)
			{
			}
			catch (Exception ex)
			{
				view.showMessage(ex);
			}
		}

		public void ExcluiFormula(int indice)
		{
			try
			{
				if (!IsExclusaoPermitida)
					return;
				var formulaVM = Formulas[indice];
				// Only formulas never activated or deactivated may be deleted, for example a new
				// version still in draft.
				if (formulaVM.Formula.DataDaAtivacao.HasValue || formulaVM.Formula.DataDaInativacao.HasValue)
					throw new Exception("Não é permitido excluir fórmulas já ativadas/desativadas!");
				if (!view.Confirma("Confirma exclusão?"))
					return;
				view.showWaitCursor();
				RestClient.Post("RacoesAPI/FormulasDeRacoes/ExcluiFormula", formulaVM.Formula.Id);
				view.showDefaultCursor();
				// The row is removed from the filter manager and from the bound list.
				filterManager.Remove(formulaVM);
				Formulas.RemoveItem(formulaVM);
			}
			catch (ArgumentOutOfRangeException)
			{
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

		public void AtivaFormula(int indice)
		{
			try
			{
				if (!IsAtivacaoPermitida)
					return;
				var formulaVM = Formulas[indice];
				// Active means activated and not inactivated; a formula that was activated and
				// later deactivated may be activated again.
				if (formulaVM.DataDaAtivacao != null && formulaVM.DataDaInativacao == null)
					throw new Exception("A fórmula já está ativa!");
				if (!view.Confirma("Confirma ativação?"))
					return;
				view.showWaitCursor();
				RestClient.Post("RacoesAPI/FormulasDeRacoes/AtivaFormula", formulaVM.Id);
				// The row is patched locally after the post succeeds, and each Notify refreshes
				// its cell.
				formulaVM.Formula.DataDaAtivacao = DateTime.Today;
				formulaVM.Formula.DataDaInativacao = null;
				formulaVM.Notify("DataDaAtivacao");
				formulaVM.Notify("DataDaInativacao");
				view.showDefaultCursor();

				// Other active formulas of the same product in the bound list are marked inactive
				// today, so at most one stays active per product among those rows. Rows hidden by
				// filters are not touched. The query is materialized first.
				foreach (var f in Formulas.Where(f => f.IdProduto == formulaVM.IdProduto && f.DataDaAtivacao != null && f.DataDaInativacao == null && f.Id != formulaVM.Id).ToList())
				{
					f.Formula.DataDaInativacao = DateTime.Today;
					f.Notify("DataDaInativacao");
				}
			}
			catch (ArgumentOutOfRangeException)
			{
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

		public void InativaFormula(int indice)
		{
			try
			{
				if (!IsInativacaoPermitida)
					return;
				var formulaVM = Formulas[indice];
				// Only a formula that is active now can be deactivated.
				if (formulaVM.DataDaAtivacao == null)
					throw new Exception("A fórmula ainda não foi ativada!");
				if (formulaVM.DataDaInativacao != null)
					throw new Exception("A fórmula já está inativa!");
				if (!view.Confirma("Confirma inativação?"))
					return;
				view.showWaitCursor();
				RestClient.Post("RacoesAPI/FormulasDeRacoes/InativaFormula", formulaVM.Id);
				formulaVM.Formula.DataDaInativacao = DateTime.Today;
				formulaVM.Notify("DataDaInativacao");
			}
			catch (ArgumentOutOfRangeException)
			{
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

		private void recuperaFormulas()
		{
			try
			{
				view.showWaitCursor();
				// Both flags go to the service as arguments. If the call fails, formulas keeps its
				// previous value, or stays null before any successful load, and carregaFormulas
				// then throws and shows that error.
				formulas = RestClient.Get<DataTransfer.DTO.FormulasDeRacoesDTO>("RacoesAPI/FormulasDeRacoes", IsListarFormulasAtivas, IsListarFormulasInativas);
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

		private void carregaFormulas()
		{
			try
			{
				Formulas.RaiseListChangedEvents = false;
				// The full list is rebuilt first and handed to filterManager as original data,
				// then replaced by the filtered subset, so current filters still apply after a
				// reload.
				Formulas.ClearAll();
				foreach (var o in formulas.Formulas)
					Formulas.AddItem(new FormulaVM(o));
				filterManager.ReplaceOriginalData(Formulas.ToList());
				Formulas.Replace(filterManager.FilteredData.ToList());
				Formulas.RaiseListChangedEvents = true;
				Formulas.ResetBindings();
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

		private void procuraFormulas()
		{
			try
			{
				view.showWaitCursor();
				Formulas.Search(argumentoBusca);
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

		/// <summary>
		/// Wraps one summary DTO for binding; every property reads straight through to Formula, so
		/// changes made on the DTO appear only after a Notify.
		/// </summary>
		public class FormulaVM : VmBase
		{
			/// <summary>
			/// With this constructor Formula stays null, and any property read throws.
			/// </summary>
			public FormulaVM()
			{ }

			public FormulaVM(DataTransfer.DTO.FormulasDeRacoesDTO.FormulaDTO formula)
			{
				Formula = formula;
			}

			public DataTransfer.DTO.FormulasDeRacoesDTO.FormulaDTO Formula { get; }
			public int Id { get => Formula.Id; }
			public int IdProduto { get => Formula.IdProduto; }
			public int Versao { get => Formula.Versao; }
			public DateTime? DataDaAtivacao { get => Formula.DataDaAtivacao; }
			public DateTime? DataDaInativacao { get => Formula.DataDaInativacao; }
			public string NomeDoProduto { get => Formula.NomeDoProduto; }
			public string NomeDoUsuario { get => Formula.NomeDoUsuario; }

			/// <summary>
			/// Copies the edited formula into the summary, but the user name comes from the logged
			/// user, not from the DTO. NotifyAll then refreshes all bound cells.
			/// </summary>
			public void Atualiza(DataTransfer.DTO.FormulaDeRacaoDTO formula)
			{
				Formula.DataDaAtivacao = formula.DataDaAtivacao;
				Formula.DataDaInativacao = formula.DataDaInativacao;
				Formula.Id = formula.Id;
				Formula.IdProduto = formula.IdProduto;
				Formula.NomeDoProduto = formula.NomeDoProduto;
				Formula.NomeDoUsuario = Login.Usuario.Nome;
				Formula.Versao = formula.Versao;
				NotifyAll();
			}
		}
	}
}
