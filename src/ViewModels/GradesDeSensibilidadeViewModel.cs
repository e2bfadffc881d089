/*
 * Drives a list of sensitivity grids. Atualiza fetches summaries from the REST service into the
 * grades field and then rebuilds GradesVM from that field, so the fetch must come before the
 * rebuild. IncluiGrade asks the server for a new grid and lets the view edit it. It appends a
 * summary row only when EditaGrade returns true. ConsultaGrade loads the selected grid and opens
 * it read-only. Sorting and text search change GradesVM in place, and each action reports
 * exceptions through viewServices instead of rethrowing them.
 */
using DataTransfer.DTO;
using Domain.CustomExceptions;
using Facilities.classes;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using ValdaRio.Interfaces;
using ValdaRio.UserControls;
using Presentation.Infra.Collections;
using System;
using System.Linq;
using WebserviceClients.Rest;
using static DataTransfer.DTO.GradeDeSensibilidadeDTO;
using static DataTransfer.DTO.GradesDeSensibilidadeDTO;

namespace ValdaRio.ViewModels
{
	public class GradesDeSensibilidadeViewModel : VmBase, ISearchable
	{
		public ExtendedObservableCollection<GradeVM> GradesVM { get; } = new ExtendedObservableCollection<GradeVM>();
		/// <summary>
		/// Inclusion rights come from Login.PodeAcessar. IncluiGrade checks this before calling the
		/// server.
		/// </summary>
		public bool IsInclusaoDeGradePermitida => Login.PodeAcessar(1154);
		public GradeVM GradeSelecionada
		{
			get { return gradeSelecionada; }
			set
			{
				// Selecting the same row again raises no notification.
				if (Equals(gradeSelecionada, value)) return;
				gradeSelecionada = value;
				OnPropertyChanged();
			}
		}

		private readonly IGradesDeSensibilidadeUserControl view;
		private readonly IViewServices viewServices = new ViewServices();
		private GradesDeSensibilidadeDTO grades;
		private GradeVM gradeSelecionada;

		public GradesDeSensibilidadeViewModel(IGradesDeSensibilidadeUserControl view)
		{
			this.view = view;
		}

		public void Atualiza()
		{
			// carregaGrades reads the field filled here. If the fetch throws, grades keeps its
			// previous value. On a first call that value is null, and carregaGrades then reports
			// the failure through ShowError.
			recuperaGrades();
			carregaGrades();
		}

		public void Ordena(string nomeDaPropriedade)
		{
			try
			{
				viewServices.ShowWaitCursor();
				// The sort key is a property name such as "NumeroDaVersao". The collection does
				// the ordering.
				GradesVM.Sort(nomeDaPropriedade);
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

		public void IncluiGrade()
		{
			try
			{
				if (!IsInclusaoDeGradePermitida)
					throw new Exception("Sem permissão!");
				var grade = RestClient.Get<GradeDeSensibilidadeDTO>("RacoesAPI/GradesDeSensibilidade/CriaGrade");
				// If EditaGrade returns false, the list is left untouched.
				if (!view.EditaGrade(grade, false))
					return;
				// The summary is built locally from the edited DTO instead of refetching the list.
				// The new row is therefore appended at the end, whatever its creation time.
				var resumo = new GradeDTO { DataEHoraDeCriacao = grade.DataEHoraDeCriacao, Id = grade.Id, NomeDoUsuarioCriador = grade.NomeDoUsuarioCriador, NumeroDaVersao = grade.NumeroDaVersao, IsAtiva = grade.IsAtiva };
				GradesVM.AddItem(new GradeVM(resumo));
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

		public void ConsultaGrade()
		{
			try
			{
				if (GradeSelecionada == null)
					throw new Exception("Nenhuma grade selecionada!");
				viewServices.ShowWaitCursor();
				var grade = RestClient.Get<GradeDeSensibilidadeDTO>("RacoesAPI/GradesDeSensibilidade/Grade", GradeSelecionada.Id);
				// The cursor is restored before the read-only view opens, so it does not stay a
				// wait cursor while the user reads the grid. The finally block restores it on the
				// error path too.
				viewServices.ShowDefaultCursor();
				if (grade == null)
					throw new Exception("Grade não encontrada!");
				view.EditaGrade(grade, true);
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

		private void recuperaGrades()
		{
			try
			{
				viewServices.ShowWaitCursor();
				grades = RestClient.Get<GradesDeSensibilidadeDTO>("RacoesAPI/GradesDeSensibilidade");
				// Oldest first by creation time.
				grades.Grades = grades.Grades.OrderBy(g => g.DataEHoraDeCriacao).ToList();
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

		private void carregaGrades()
		{
			try
			{
				GradesVM.ClearAll();
				// Rebuilds from scratch, so a repeated Atualiza never duplicates rows.
				foreach (var grade in grades.Grades.OrderBy(g => g.DataEHoraDeCriacao))
					GradesVM.AddItem(new GradeVM(grade));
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

		#region ISearchable
		private string textToSearch;
		public string TextToSearch
		{
			get { return textToSearch; }
			set
			{
				// The comparison is ordinal, so changing only the case of a letter still runs a
				// new search.
				if (string.Equals(textToSearch, value, StringComparison.Ordinal)) return;
				textToSearch = value;
				OnPropertyChanged();
				try
				{
					viewServices.ShowWaitCursor();
					GradesVM.Search(textToSearch);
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
		}
		#endregion

		public class GradeVM : GRBase.viewModel.VmBase
		{
			/// <summary>
			/// This is a read-only projection of a GradeDTO summary. ConsultaGrade uses its Id to
			/// load the full grid.
			/// </summary>
			public GradeVM(GradeDTO grade) { Grade = grade; }
			public GradeDTO Grade { get; }
			public int Id => Grade.Id;
			public int NumeroDaVersao => Grade.NumeroDaVersao;
			public DateTime DataEHoraDeCriacao => Grade.DataEHoraDeCriacao;
			public string NomeDoUsuarioCriador => Grade.NomeDoUsuarioCriador;
		}
	}
}
