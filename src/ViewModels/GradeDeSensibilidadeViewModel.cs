/*
 * Wraps one sensitivity grid DTO for a dialog that edits it or only shows it. The constructor
 * copies the grid's sensitivities into SensibilidadeVM rows. Edits on those rows change the same
 * objects the DTO holds. Salva posts the whole DTO and stores the returned Id back on it.
 * IsModoConsulta, fixed at construction, decides which buttons are visible.
 */
using Domain.CustomExceptions;
using GRBase;
using GRBase.viewModel;
using Presentation.Infra.Collections;
using System;
using WebserviceClients.Rest;
using static DataTransfer.DTO.GradeDeSensibilidadeDTO;
using static DataTransfer.DTO.GradesDeSensibilidadeDTO;

namespace ValdaRio.ViewModels
{
	public class GradeDeSensibilidadeViewModel : VmBase
	{
		public GradeDeSensibilidadeViewModel(DataTransfer.DTO.GradeDeSensibilidadeDTO grade, bool isModoConsulta)
		{
			this.grade = grade;
			IsModoConsulta = isModoConsulta;
			// Rows are built in the constructor. If building them throws, the list keeps the rows
			// added so far and no message is shown.
			carregaSensibilidades();
		}

		public bool Salva()
		{
			try
			{
				viewServices.ShowWaitCursor();
				// The posted grade carries every change made through SensibilidadeVM. The returned
				// Id is written onto the same DTO instance the caller passed in. On error the
				// message is shown and Salva returns false.
				grade.Id = RestClient.Post<DataTransfer.DTO.IdentificadorDTO>("RacoesAPI/GradesDeSensibilidade/SalvaGrade", grade).Id;
				return true;
			}
			catch (Exception ex)
			{
				viewServices.ShowError(ex);
				return false;
			}
			finally
			{
				viewServices.ShowDefaultCursor();
			}
		}

		public bool IsModoConsulta { get; }
		public bool IsBotaoSalvarVisivel => !IsModoConsulta;
		public bool IsBotaoCancelarVisivel => !IsModoConsulta;
		public bool IsBotaoFecharVisivel => IsModoConsulta;
		public int NumeroDaVersao => grade.NumeroDaVersao;
		public DateTime DataEHoraDeCriacao => grade.DataEHoraDeCriacao;
		public string NomeDoUsuarioCriador => grade.NomeDoUsuarioCriador;
		private readonly DataTransfer.DTO.GradeDeSensibilidadeDTO grade;
		private readonly ViewServices viewServices = new ViewServices();
		public ExtendedObservableCollection<SensibilidadeVM> Sensibilidades { get; } = new ExtendedObservableCollection<SensibilidadeVM>();

		private void carregaSensibilidades()
		{
			try
			{
				// Clears the list first so that reloading never duplicates rows.
				Sensibilidades.ClearAll();
				foreach (var sensibilidade in grade.Sensibilidades)
					Sensibilidades.AddItem(new SensibilidadeVM(sensibilidade));
			}
			catch { }
		}

		public class SensibilidadeVM : VmBase
		{
			public SensibilidadeVM(DataTransfer.DTO.GradeDeSensibilidadeDTO.SensibilidadeDTO sensibilidade) { Sensibilidade = sensibilidade; }
			public DataTransfer.DTO.GradeDeSensibilidadeDTO.SensibilidadeDTO Sensibilidade { get; }
			public string NomeDaCategoriaAnterior => Sensibilidade.CategoriaAnterior.Nome;
			public string NomeDaCategoriaSeguinte => Sensibilidade.CategoriaSeguinte.Nome;
			public bool IsExigeLimpezaDeLinha
			{
				get { return Sensibilidade.IsExigeLimpezaDeLinha; }
				set
				{
					// Unchanged values return early, so PropertyChanged fires only on a real
					// change.
					if (IsExigeLimpezaDeLinha == value) return;
					Sensibilidade.IsExigeLimpezaDeLinha = value;
					OnPropertyChanged();
				}
			}
		}
	}
}
