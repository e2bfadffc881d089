/*
 * Shows ingredient lots fetched over REST for a date range. The filter comes lazily from the
 * user's saved preference, or defaults to the last 30 days. It is edited through the date
 * properties, validated, saved back as JSON and used to refetch. A snapshot taken when the filter
 * loads, and again at each apply, lets CancelaFiltro roll back edits. Atualiza fetches the report
 * and rebuilds the rows; sorting, text search and the movement lookup then work on those rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Presentation.Infra.Collections;
using Cache = Facilities.Caches.Cache;
using DataTransfer.DTO;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using ValdaRio.Interfaces;
using Newtonsoft.Json;
using Infra.TypeExtension;
using WebserviceClients.Rest;
using Facilities.classes;

namespace ValdaRio.ViewModels
{
   public class RelatorioDeLotesIngredientesParaRacoesViewModel : VmBase, ISearchable
   {
      private readonly ValdaRio.Interfaces.IRelatorioDeLotesIngredientesParaRacoesView view;
      /// <summary>
      /// Cursors and error messages go through viewServices; view itself is used only for the
      /// movement lookup.
      /// </summary>
      private readonly IViewServices viewServices = new ViewServices();

      /// <summary>
      /// The last fetched report, replaced by an empty DTO when the fetch fails.
      /// </summary>
      private RelatorioDeLotesIngredientesParaRacoesDTO relatorio;

      private FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO filtro;
      /// <summary>
      /// Snapshot of the filter as last loaded or applied, which CancelaFiltro copies back.
      /// </summary>
      private FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO cloneDoFiltro;

      public Func<List<int>, DateTime, DateTime, bool> consultaMovimentacao;
      private bool _isFiltroAlterado;

      /// <summary>
      /// Set true by any date edit and reset by a successful AplicaFiltro or by CancelaFiltro.
      /// </summary>
      public bool IsFiltroAlterado
      {
         get => _isFiltroAlterado;
         private set
         {
            if (_isFiltroAlterado == value)
               return;

            _isFiltroAlterado = value;

            notify(nameof(IsFiltroAlterado));
         }
      }
      /// <summary>
      /// Lazy: the first read loads the filter and later reads return the cached object. The
      /// constructor's Atualiza reads the dates, so loading happens during construction.
      /// </summary>
      public FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO Filtro
      {
         get
         {
            if (filtro != null)
               return filtro;

            var serializado = Login.GetPreferencia("FiltroDoRelatorioDeLotesDeIngredientesParaRacoes", null);

            if (serializado == null)
            {
               filtro = new FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO()
               {
                  DataInicial = DateTime.Today.AddDays(-30),
                  DataFinal = DateTime.Today,
               };

               // A snapshot is taken here too, so cancelling works even before the first apply.
               cloneDoFiltro = filtro.Clona();
               
               return filtro;
            }

            filtro = JsonConvert.DeserializeObject<FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO>(serializado);
            cloneDoFiltro = filtro.Clona();
            
            return filtro;
         }
      }
      public string DataInicial
      {
         get => Filtro.DataInicial == DateTime.MinValue ? string.Empty : Filtro.DataInicial.ToString("dd/MM/yyyy");
         set
         {
            if (string.Equals(DataInicial, value, StringComparison.Ordinal))
               return;
            
            // Only the start date is revalidated here. The end date's "before start" error is
            // rechecked only when the end date changes or AplicaFiltro runs.
            Filtro.DataInicial = MyDate.FormatAndParse(value);

            IsFiltroAlterado = true;
            
            validaDataInicial();
            notify(nameof(DataInicial));
         }
      }
      public string DataFinal
      {
         get => Filtro.DataFinal == DateTime.MinValue ? string.Empty : Filtro.DataFinal.ToString("dd/MM/yyyy");
         set
         {
            if (string.Equals(DataFinal, value, StringComparison.Ordinal))
               return;
            
            Filtro.DataFinal = MyDate.FormatAndParse(value);

            IsFiltroAlterado = true;
            
            validaDataFinal();
            notify(nameof(DataFinal));
         }
      }
      public Dictionary<string, string> DescricoesDosFiltros => new Dictionary<string, string>()
      {
         {"Data inicial: ", $"{Filtro.DataInicial:dd/MM/yyyy}"},
         {"Data final: ", $"{Filtro.DataFinal:dd/MM/yyyy}"},
      };

      private ExtendedObservableCollection<ItemVM> _itens = new ExtendedObservableCollection<ItemVM>();
      public ExtendedObservableCollection<ItemVM> Itens
      {
         get => _itens;
         set
         {
            if (object.Equals(_itens, value))
               return;

            _itens = value;

            notify(nameof(Itens));
         }
      }

      private List<ItemVM> _itensSelecionados;
      public List<ItemVM> ItensSelecionados
      {
         get => _itensSelecionados;
         set
         {
            if (object.Equals(_itensSelecionados, value))
               return;

            _itensSelecionados = value;

            notify(nameof(ItensSelecionados));
         }
      }

      /// <summary>
      /// The report is fetched at once, with the saved or default filter.
      /// </summary>
      public RelatorioDeLotesIngredientesParaRacoesViewModel(ValdaRio.Interfaces.IRelatorioDeLotesIngredientesParaRacoesView view)
      {
         this.view = view;

         Atualiza();
      }

      public void Atualiza()
      {
         viewServices.ShowWaitCursor();

         // If the fetch fails, the error is shown and carregaRelatorio then leaves the list empty.
         recuperaRelatorio();

         carregaRelatorio();

         viewServices.ShowDefaultCursor();
      }

      public void Ordena(string nomeDaPropriedade)
      {
         try
         {
            viewServices.ShowWaitCursor();

            Itens.Sort(nomeDaPropriedade);
         }
         catch(Exception e)
         {
            viewServices.ShowError(e);
         }
         finally
         {
            viewServices.ShowDefaultCursor();
         }
      }

      /// <summary>
      /// Revalidates both dates from scratch and stops on any error, leaving the filter marked as
      /// edited. Otherwise it takes a fresh snapshot, saves the JSON under the same key that Filtro
      /// loads from, and refetches.
      /// </summary>
      public void AplicaFiltro()
      {
         validaFiltro();

         if (HasErrors)
            return;
            
         IsFiltroAlterado = false;
         
         cloneDoFiltro = Filtro.Clona();
         Login.SetPreferencia("FiltroDoRelatorioDeLotesDeIngredientesParaRacoes", JsonConvert.SerializeObject(Filtro));
            
         Atualiza();
      }

      public void CancelaFiltro()
      {
         IsFiltroAlterado = false;

         // The saved snapshot is copied back into the live filter object, so bindings to Filtro
         // stay valid. The errors of the discarded dates go, and both date fields are re-notified.
         FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO.Copia(cloneDoFiltro, filtro);
         errors.Clear();
         
         notify(nameof(DataInicial));
         notify(nameof(DataFinal));
      }

      /// <summary>
      /// Only the first selected lot is looked up; with no selection nothing happens.
      /// </summary>
      public void ConsultaMovimentacao()
      {
         if (ItensSelecionados == null || !ItensSelecionados.Any())
            return;
         
         view.ConsultaMovimentacao(ItensSelecionados.First().IdLote);
      }

      private void recuperaRelatorio()
      {
         try 
         {
            // The report is requested with the start and end dates of the current filter as
            // arguments.
            relatorio = RestClient.Get<RelatorioDeLotesIngredientesParaRacoesDTO>(@"RacoesAPI/RelatorioDeLotesDeIngredientes", Filtro.DataInicial, Filtro.DataFinal);
         }
         catch(Exception e)
         {
            relatorio = new RelatorioDeLotesIngredientesParaRacoesDTO();
            viewServices.ShowError(e);
         }
      }
      
      private void carregaRelatorio()
      {
         try
         {
            // The list is cleared first, so repeated Atualiza calls replace the rows instead of
            // appending to them.
            Itens.ClearAll();

            foreach (var item in relatorio.Itens)
               Itens.AddItem(new ItemVM(item));
         }
         catch (Exception e)
         {
            viewServices.ShowError(e);
         }
      }
      
      private void validaFiltro()
      {
         // Clears errors for every property before both dates are checked again.
         errors.Clear();
         
         validaDataInicial();
         validaDataFinal();
      }

      /// <summary>
      /// Rules apply in order and the first failure wins. Text that ToDateTime does not turn into a
      /// date after DateTime.MinValue counts as missing; a date more than 40 years before today is
      /// rejected.
      /// </summary>
      private void validaDataInicial()
      {
         base.RemoveErrors(nameof(DataInicial));
         var dataPermitida = DateTime.Today.AddYears(-40);
         
         if (!(DataInicial.ToDateTime() > DateTime.MinValue))
         {
            AddError(nameof(DataInicial), "Data não informada");
            RaiseErrorsChanged(nameof(DataInicial));
            return;
         }
         
         if (DataInicial.ToDateTime() < dataPermitida)
         {
            AddError(nameof(DataInicial), $"Data anterior a {dataPermitida:dd/MM/yyyy}");
            RaiseErrorsChanged(nameof(DataInicial));
            return;
         }
      }

      private void validaDataFinal()
      {
         base.RemoveErrors(nameof(DataFinal));
         var dataPermitida = DateTime.Today.AddYears(-40);

         if (!(DataFinal.ToDateTime() > DateTime.MinValue))
         {
            AddError(nameof(DataFinal), "Data não informada");
            RaiseErrorsChanged(nameof(DataFinal));
            return;
         }
         
         if (DataFinal.ToDateTime() < dataPermitida)
         {
            AddError(nameof(DataFinal), $"Data anterior a {dataPermitida:dd/MM/yyyy}");
            RaiseErrorsChanged(nameof(DataFinal));
            return;
         }
         
         // Checked only after both date rules pass; an end date one day before the start date
         // fails here.
         if (DataFinal.ToDateTime() < DataInicial.ToDateTime())
         {
            AddError(nameof(DataFinal), $"Data anterior à inicial");
            RaiseErrorsChanged(nameof(DataFinal));
         }
      }

      public class ItemVM
      {
         public RelatorioDeLotesIngredientesParaRacoesDTO.Item Item { get; }
         
         public int IdLote => Item.IdLote;
         public int IdItemDeEstoque => Item.IdItemDeEstoque;
         public DateTime? DataDeEntrada => Item.DataDeEntrada;
         public string NomeDoProduto => Item.NomeDoProduto;
         public string NumeroDoLote => Item.NumeroDoLote;
         /// <summary>
         /// Whole days from today to expiry: 3 when expiry is three days ahead, negative once
         /// expired, null without an expiry date.
         /// </summary>
         public int? DiasVidaUtil => Item.DataDeValidade == null ? (int?)null : (Item.DataDeValidade.Value - DateTime.Today).Days;
         public string NomeDoFornecedor => Item.NomeDoFornecedor;
         public int NumeroNotaFiscal => Item.NumeroNotaFiscal;
         public decimal VolumeRecebido => Item.QuantidadeRecebida;
         public DateTime? DataDeValidade => Item.DataDeValidade;
         public DateTime? PrimeiroUso => Item.PrimeiroUso;
         /// <summary>
         /// The last-use date is hidden while the lot still has stock; it shows only when the
         /// quantity in stock is zero or less.
         /// </summary>
         public DateTime? UltimoUso => Item.QuantidadeEmEstoque > 0 ? null : Item.UltimoUso;
         public decimal QuantidadeEmEstoque => Item.QuantidadeEmEstoque;
         
         public ItemVM()
         {
         }

         public ItemVM(RelatorioDeLotesIngredientesParaRacoesDTO.Item item)
         {
            Item = item;
         }
      }

      private string textToSearch;
      /// <summary>
      /// Each change of text re-runs the search over Itens at once, while identical text skips it.
      /// </summary>
      public string TextToSearch
      {
         get { return textToSearch; }
         set
         {
            if (string.Equals(textToSearch, value, StringComparison.Ordinal))
               return;

            textToSearch = value;

            notify(nameof(TextToSearch));

            try
            {
               viewServices.ShowWaitCursor();

               Itens.Search(textToSearch);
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
}
