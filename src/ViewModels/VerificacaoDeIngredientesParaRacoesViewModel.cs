/*
 * Shows, for the production day of a feed workflow, how much of each ingredient the planned
 * batches need against its stock and lots, and records that check. Workflow is set from outside,
 * and Demanda is set from outside or by AtualizaDemandas; setting Demanda rebuilds Ingredientes
 * through the applied filter. The filter fields can be edited freely and take effect only when
 * AplicaFiltro copies them to the applied pair, which CancelaFiltro copies back. Saving or
 * cancelling posts the workflow Id and raises VerificacaoSalva; Workflow itself is not changed
 * here, so Log and the button flags change only when Workflow is set again.
 */
using DataTransfer.DTO;
using Facilities.classes;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using Presentation.Infra.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using ValdaRio.Writers;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
  /// <summary>
  /// A verificação dos ingredientes de um dia: a demanda das bateladas planejadas frente ao
  /// estoque e aos lotes de cada ingrediente.
  /// </summary>
  public class VerificacaoDeIngredientesParaRacoesViewModel : VmBase
  {
    private readonly IViewServices viewServices = new ViewServices();
    private WorkflowDeProducaoDeRacoesDTO workflow;
    private DemandaDeIngredientesParaRacoesDTO demanda;
    private string filtro;
    private bool isSomenteEmFalta;
    // The filter last applied, which CancelaFiltro brings back.
    private string filtroAplicado;
    private bool isSomenteEmFaltaAplicado;

    /// <summary>
    /// Raised only after a successful save or cancel, never when the request fails.
    /// </summary>
    public event EventHandler VerificacaoSalva;

    public ExtendedObservableCollection<IngredienteVM> Ingredientes { get; } = new ExtendedObservableCollection<IngredienteVM>();

    public WorkflowDeProducaoDeRacoesDTO Workflow
    {
      get => workflow;
      set
      {
        workflow = value;
        // The derived properties read Workflow, so they are notified together with it.
        notify(nameof(Workflow), nameof(DataDeProducao), nameof(Log), nameof(IsBotaoSalvarVisivel), nameof(IsBotaoCancelarVisivel));
      }
    }

    public DemandaDeIngredientesParaRacoesDTO Demanda
    {
      get => demanda;
      set
      {
        demanda = value;
        // Rebuilds the list, but raises no notification for Demanda itself.
        carregaIngredientes();
      }
    }

    public DateTime? DataDeProducao => Workflow?.DataDeProducao;

    public string Log
    {
      get
      {
        WorkflowDeProducaoDeRacoesDTO.LogDTO log = Workflow?.EtapaDeVerificacaoDeIngredientes.Log;
        // Day/month/year with 24-hour time; null when there is no workflow or the step has no log.
        return log == null ? null : $"Verificado em {log.DataEHoraRealizacao:dd/MM/yyyy HH:mm} por {log.NomeDoUsuario}";
      }
    }

    /// <summary>
    /// The verification can be saved while it is not done, and cancelled until the weighings start.
    /// </summary>
    public bool IsBotaoSalvarVisivel => Workflow != null && Workflow.EtapaDeVerificacaoDeIngredientes.Log == null;

    public bool IsBotaoCancelarVisivel => Workflow?.EtapaDeVerificacaoDeIngredientes.Log != null && Workflow.EtapaDePesagemDeMedicamentos.Log == null;

    /// <summary>
    /// Parte do nome dos ingredientes a mostrar.
    /// </summary>
    public string Filtro
    {
      get => filtro;
      set
      {
        filtro = value;
        notify(nameof(Filtro));
      }
    }

    /// <summary>
    /// Mostra só os ingredientes cuja demanda passa do estoque.
    /// </summary>
    public bool IsSomenteEmFalta
    {
      get => isSomenteEmFalta;
      set
      {
        isSomenteEmFalta = value;
        notify(nameof(IsSomenteEmFalta));
      }
    }

    public void AplicaFiltro()
    {
      filtroAplicado = Filtro;
      isSomenteEmFaltaAplicado = IsSomenteEmFalta;
      // Rebuilds from Demanda with the new applied values; with Demanda null the list is left
      // empty.
      carregaIngredientes();
    }

    public void CancelaFiltro()
    {
      // Only the edit fields change; the list already matches the applied values.
      Filtro = filtroAplicado;
      IsSomenteEmFalta = isSomenteEmFaltaAplicado;
    }

    public void AtualizaDemandas()
    {
      try
      {
        viewServices.ShowWaitCursor();
        // Requests the demand for the workflow's production date, so Workflow must be set first.
        Demanda = RestClient.Get<DemandaDeIngredientesParaRacoesDTO>("RacoesAPI/DemandasDeIngredientes", Workflow.DataDeProducao);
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

    public void SalvaVerificacao()
    {
      try
      {
        viewServices.ShowWaitCursor();
        RestClient.Post("RacoesAPI/VerificacoesDeIngredientes/SalvaVerificacao", Workflow.Id);
        VerificacaoSalva?.Invoke(this, EventArgs.Empty);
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
    /// Desfaz a verificação gravada, o que fecha de novo as etapas seguintes.
    /// </summary>
    public void CancelaVerificacao()
    {
      try
      {
        if (!viewServices.Confirm("Confirma o cancelamento da verificação?"))
          return;
        viewServices.ShowWaitCursor();
        RestClient.Post("RacoesAPI/VerificacoesDeIngredientes/CancelaVerificacao", Workflow.Id);
        VerificacaoSalva?.Invoke(this, EventArgs.Empty);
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
    /// O caminho do PDF dos ingredientes mostrados, ou nulo quando não foi gerado.
    /// </summary>
    public string ExportaParaPdf()
    {
      try
      {
        if (DataDeProducao == null)
          return null;
        // Exports Ingredientes as shown, so the PDF holds only the ingredients that passed the
        // applied filter.
        return FileWriter.Write(DemandaDeIngredientesParaRacoesPdfWriter.GeraPdf(Ingredientes, DataDeProducao.Value));
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
        return null;
      }
    }

    private void carregaIngredientes()
    {
      Ingredientes.ClearAll();
      if (Demanda == null)
        return;
      foreach (DemandaDeIngredientesParaRacoesDTO.IngredienteDTO ingrediente in Demanda.Ingredientes)
      {
        IngredienteVM ingredienteVM = new IngredienteVM(ingrediente);
        // The name test is a case-insensitive substring match in the current culture, so "milho"
        // keeps "Farelo de Milho"; an empty filter keeps every name, and the shortage flag then
        // keeps only those with IsEstoqueInsuficiente.
        if ((string.IsNullOrEmpty(filtroAplicado) || ingredienteVM.NomeDoIngrediente.IndexOf(filtroAplicado, StringComparison.CurrentCultureIgnoreCase) >= 0)
            && (!isSomenteEmFaltaAplicado || ingredienteVM.IsEstoqueInsuficiente))
          Ingredientes.AddItem(ingredienteVM);
      }
    }

    public class IngredienteVM
    {
      public IngredienteVM(DemandaDeIngredientesParaRacoesDTO.IngredienteDTO ingrediente)
      {
        Ingrediente = ingrediente;
        // Itens and Lotes are built once here, so DemandaTotal re-sums the same list on each read.
        Itens = ingrediente.Itens.Select(i => new ItemVM(i)).ToList();
        Lotes = ingrediente.Lotes.Select(l => new LoteVM(l)).ToList();
      }

      public DemandaDeIngredientesParaRacoesDTO.IngredienteDTO Ingrediente { get; }

      public string NomeDoIngrediente => Ingrediente.NomeDoIngrediente;

      public decimal QuantidadeEmEstoque => Ingrediente.QuantidadeEmEstoque;

      public decimal DemandaTotal => Itens.Sum(i => i.DemandaTotal);

      /// <summary>
      /// Strictly greater: items of 50 × 3 and 20 × 2 give a demand of 190, short against a stock
      /// of 180, while stock exactly equal to demand is not short.
      /// </summary>
      public bool IsEstoqueInsuficiente => DemandaTotal > QuantidadeEmEstoque;

      public IEnumerable<ItemVM> Itens { get; }

      public IEnumerable<LoteVM> Lotes { get; }
    }

    public class ItemVM
    {
      private readonly DemandaDeIngredientesParaRacoesDTO.ItemDTO item;

      public ItemVM(DemandaDeIngredientesParaRacoesDTO.ItemDTO item)
      {
        this.item = item;
      }

      public string NomeDaRacao => item.NomeDaRacao;

      public string NomeDaGranja => item.NomeDaGranja;

      public int IdPedido => item.IdPedido;

      public DateTime DataDoPedido => item.DataDoPedido;

      public decimal DemandaPorBatelada => item.DemandaPorBatelada;

      public decimal NumeroDeBateladas => item.NumeroDeBateladas;

      /// <summary>
      /// Batch counts can be fractional: 25 per batch × 2.5 batches gives 62.5.
      /// </summary>
      public decimal DemandaTotal => DemandaPorBatelada * NumeroDeBateladas;
    }

    public class LoteVM
    {
      private readonly DemandaDeIngredientesParaRacoesDTO.LoteDTO lote;

      public LoteVM(DemandaDeIngredientesParaRacoesDTO.LoteDTO lote)
      {
        this.lote = lote;
      }

      public string DescricaoDoLote => lote.Descricao;

      public decimal SaldoEmEstoque => lote.SaldoEmEstoque;
    }
  }
}
