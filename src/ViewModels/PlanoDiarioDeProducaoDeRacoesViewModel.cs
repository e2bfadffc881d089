/*
 * Holds one production day's plan for the workflow control. The plan DTO comes from the REST
 * service and is mirrored row by row in ItensDoPlano, with a total row last, so position i in the
 * rows and in Plano.Itens refers to the same item. The host sets Workflow and Plano. Setting Plano
 * rebuilds the rows, checks the category order against the sensitivity grid, and hides the save
 * and undo buttons. Edits change the DTO in place and show those buttons: adding pending order
 * items, removing items, moving them, and changing quantities. Saving or undoing replaces Plano
 * with what the server returns.
 */
using DataTransfer.DTO;
using Presentation.Infra.Collections;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using WebserviceClients.Rest;
using Facilities.classes;
using ValdaRio.Builders;
using ValdaRio.Interfaces;
using static DataTransfer.DTO.GradeDeSensibilidadeDTO;
using static DataTransfer.DTO.ItensDePedidosDeRacaoAProgramarDTO;
using static DataTransfer.DTO.PlanoDiarioDeProducaoDeRacoesDTO;

namespace ValdaRio.ViewModels
{
  /// <summary>
  /// Edita os itens do plano de produção de um dia, na etapa de plano do workflow de produção.
  /// </summary>
  public class PlanoDiarioDeProducaoDeRacoesViewModel : VmBase
  {
    /// <summary>
    /// Cursors and error messages go through this instance. Dialogs go through the view.
    /// </summary>
    private readonly IViewServices viewServices = new ViewServices();
    private readonly IPlanoDiarioDeProducaoDeRacoesUserControl view;
    private WorkflowDeProducaoDeRacoesDTO workflow;
    private PlanoDiarioDeProducaoDeRacoesDTO plano;
    /// <summary>
    /// Fetched on first use and then kept for the lifetime of this view model.
    /// </summary>
    private GradeDeSensibilidadeDTO gradeDeSensibilidade;
    private bool isBotoesSalvarDesfazerVisiveis;

    /// <summary>
    /// Raised only after a save succeeds, because an exception skips the Invoke.
    /// </summary>
    public event EventHandler PlanoSalvo;

    public ExtendedObservableCollection<ItemDePlanoVM> ItensDoPlano { get; } = new ExtendedObservableCollection<ItemDePlanoVM>();

    /// <summary>
    /// Set by the view from the grid selection. It may include the total row, which the editing
    /// methods reject.
    /// </summary>
    public List<ItemDePlanoVM> ItensDePlanoSelecionados { get; set; }

    /// <summary>
    /// The control is built while the workflow's xaml loads: the plan arrives later, through Workflow and Plano.
    /// </summary>
    public PlanoDiarioDeProducaoDeRacoesViewModel(IPlanoDiarioDeProducaoDeRacoesUserControl view)
    {
      this.view = view;
    }

    public WorkflowDeProducaoDeRacoesDTO Workflow
    {
      get => workflow;
      set
      {
        workflow = value;
        // IsBotaoSalvarHabilitado reads the workflow's ingredient verification log, so it is
        // notified along with the workflow.
        notify(nameof(Workflow), nameof(IsBotaoSalvarHabilitado));
      }
    }

    public PlanoDiarioDeProducaoDeRacoesDTO Plano
    {
      get => plano;
      set
      {
        plano = value;
        // The rows must exist before the sensitivity check reads them. The buttons are hidden
        // because a freshly set plan has no unsaved edits.
        carregaPlano();
        verificaSensibilidades();
        IsBotoesSalvarDesfazerVisiveis = false;
        notify(nameof(Plano), nameof(DataDeProducao), nameof(IsBotaoSalvarHabilitado));
      }
    }

    public DateTime? DataDeProducao => Plano?.DataDeProducao;

    public bool IsBotoesSalvarDesfazerVisiveis
    {
      get => isBotoesSalvarDesfazerVisiveis;
      set
      {
        if (isBotoesSalvarDesfazerVisiveis == value)
          return;
        isBotoesSalvarDesfazerVisiveis = value;
        notify(nameof(IsBotoesSalvarDesfazerVisiveis));
      }
    }

    /// <summary>
    /// A new plan needs inclusion permission and a saved one alteration permission, as in the
    /// plans screen; the plan stays open only until the ingredients are verified.
    /// </summary>
    public bool IsBotaoSalvarHabilitado => Workflow?.EtapaDeVerificacaoDeIngredientes.Log == null && Login.PodeAcessar((Plano?.Id ?? 0) != 0 ? 1158 : 1157);

    /// <summary>
    /// Null until a plan has been loaded, because the total row is the last row and exists only
    /// after carregaPlano.
    /// </summary>
    public SumarioDosItensDoPlanoVM SumarioDosItensDoPlano => ItensDoPlano.LastOrDefault() as SumarioDosItensDoPlanoVM;

    public GradeDeSensibilidadeDTO GradeDeSensibilidade
    {
      get
      {
        try
        {
          // A failed fetch is shown and null is returned, leaving the cache empty, so the next
          // read tries again.
          if (gradeDeSensibilidade == null)
            gradeDeSensibilidade = RestClient.Get<GradeDeSensibilidadeDTO>("RacoesAPI/GradesDeSensibilidade/GradeVigente");
        }
        catch (Exception ex)
        {
          viewServices.ShowError(ex);
        }
        return gradeDeSensibilidade;
      }
    }

    public void AtualizaPlano() => DesfazAlteracoesDoPlano();

    public void DesfazAlteracoesDoPlano()
    {
      try
      {
        viewServices.ShowWaitCursor();
        // Uses the loaded plan's date, or the workflow's date when no plan has been loaded yet.
        DateTime data = Plano?.DataDeProducao ?? Workflow.DataDeProducao;
        // When the server has no plan for that day, an empty plan for the date is used instead.
        // Either way, setting Plano rebuilds the rows and hides the buttons.
        Plano = RestClient.Post<PlanoDiarioDeProducaoDeRacoesDTO>("RacoesAPI/PlanosDiariosDeProducao/ConsultaPlano", data)
          ?? new PlanoDiarioDeProducaoDeRacoesDTO { DataDeProducao = data };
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

    public void SalvaPlano()
    {
      try
      {
        if (!IsBotaoSalvarHabilitado)
          throw new Exception("Sem permissão!");
        viewServices.ShowWaitCursor();
        // The server's copy replaces the local plan. After the first save it carries an Id, which
        // moves the permission check from 1157 to 1158.
        Plano = RestClient.Post<PlanoDiarioDeProducaoDeRacoesDTO>("RacoesAPI/PlanosDiariosDeProducao/SalvaPlano", Plano);
        PlanoSalvo?.Invoke(this, EventArgs.Empty);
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

    public void ConsultaLogDoPlano()
    {
      try
      {
        if (Plano == null)
          return;
        List<FiltroDeOrigemDeTransacaoRealizadaDTO> filtro = new List<FiltroDeOrigemDeTransacaoRealizadaDTO> {
          new FiltroDeOrigemDeTransacaoRealizadaDTO("PLANOS DIÁRIOS DE PRODUÇÃO DE RAÇÕES", new List<int> { Plano.Id })
        };
        viewServices.ShowWaitCursor();
        TransacoesRealizadasDTO transacoes = RestClient.Post<TransacoesRealizadasDTO>("AdministracaoAPI/TransacoesRealizadas/ListaPorOrigens", filtro);
        // The cursor is restored before the log dialog opens. The finally block restores it again
        // on the error path.
        viewServices.ShowDefaultCursor();
        view.ConsultaLog(transacoes, string.Format("Log do plano de produção de rações de {0:dd/MM/yyyy}", Plano.DataDeProducao));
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
    /// O caminho do PDF do plano, ou nulo quando não foi gerado.
    /// </summary>
    public string ExportaPdf()
    {
      try
      {
        if (Plano == null)
          throw new Exception("Nenhum plano selecionado!");
        return FileWriter.Write(PlanoDiarioPdfBuilder.Write(Plano));
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
        return null;
      }
    }

    public void IncluiItensNoPlano()
    {
      try
      {
        viewServices.ShowWaitCursor();
        // Pending order items are offered sorted by stock item name. A null or empty selection
        // means the user cancelled.
        List<Item> itensAProgramar = RestClient.Get<ItensDePedidosDeRacaoAProgramarDTO>("RacoesAPI/Pedidos/ItensAProgramar").Itens.OrderBy(i => i.NomeDoItemDeEstoque).ToList();
        viewServices.ShowDefaultCursor();
        List<Item> itensSelecionados = view.SelecionaItensDePedidos(itensAProgramar);
        if (itensSelecionados == null || !itensSelecionados.Any())
          return;

        // Numbering continues from the highest sequence. With a maximum of 5, two new items get 6
        // and 7, and an empty plan starts at 1.
        int sequencia = Plano.Itens.Any() ? Plano.Itens.Max(i => i.Sequencia) : 0;
        foreach (Item item in itensSelecionados)
        {
          ItemDTO itemDoPlano = new ItemDTO
          {
            Granja = new GranjaDTO { Id = item.IdGranja, Nome = item.NomeDaGranja },
            IdItemDePedido = item.IdItemDePedido,
            IdPedido = item.IdPedido,
            IdPlano = Plano.Id,
            ItemDeEstoque = new ItemDeEstoqueDTO
            {
              Id = item.IdItemDeEstoque,
              Nome = item.NomeDoItemDeEstoque,
              Categoria = new CategoriaDeRacao { Id = item.IdCategoriaDeRacao, Nome = item.NomeDaCategoriaDeRacao }
            },
            QuantidadeAProduzir = item.SaldoAProduzir,
            Sequencia = ++sequencia
          };
          // Each item goes into both the DTO list and the rows, just before the total row, so the
          // two lists keep matching positions.
          Plano.Itens.Add(itemDoPlano);
          ItensDoPlano.InsertNewItem(ItensDoPlano.LastIndex, criaItemVM(itemDoPlano));
        }
        verificaSensibilidades();
        IsBotoesSalvarDesfazerVisiveis = true;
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
    /// Removes the selected items; the total row and produced items are refused before anything is removed.
    /// </summary>
    public void ExcluiItensDoPlano()
    {
      try
      {
        if (ItensDePlanoSelecionados == null || !ItensDePlanoSelecionados.Any())
          return;
        // Every position is checked before anything is removed. An item missing from the rows (-1)
        // or the total row at LastIndex makes the whole removal fail.
        List<int> selecionados = ItensDePlanoSelecionados.Select(i => ItensDoPlano.IndexOf(i)).ToList();
        if (selecionados.Any(i => i < 0 || i >= ItensDoPlano.LastIndex))
          throw new Exception("Seleção inválida!");
        if (selecionados.Any(i => ItensDoPlano[i].Item.QuantidadeProduzida > 0))
          throw new Exception("Operação não permitida para itens já produzidos!");

        foreach (ItemDePlanoVM itemVM in ItensDePlanoSelecionados)
        {
          Plano.Itens.Remove(itemVM.Item);
          ItensDoPlano.RemoveItem(itemVM);
        }
        // Afterwards the sequences are renumbered from 1 and the category order is checked again.
        // The quantity handler then refreshes the total row and shows the save and undo buttons.
        renumeraItensDoPlano();
        verificaSensibilidades();
        itemVM_QuantidadeAProduzirChanged();
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
    }

    public void DecrementaSequencia() => moveItensSelecionados(-1);

    public void IncrementaSequencia() => moveItensSelecionados(1);

    /// <summary>
    /// Moves each selected item one position up (-1) or down (1) by swapping the DTO contents with
    /// its neighbour, so each view model stays bound to the same DTO; the selection follows.
    /// </summary>
    private void moveItensSelecionados(int deslocamento)
    {
      try
      {
        if (ItensDePlanoSelecionados == null || !ItensDePlanoSelecionados.Any())
          return;
        // The item nearest the destination moves first, so a block of adjacent items moves together.
        List<int> selecionados = ItensDePlanoSelecionados.Select(i => ItensDoPlano.IndexOf(i)).OrderBy(i => i * -deslocamento).ToList();
        // Neither the total row nor a move past either end is allowed. For example, moving the
        // first item up or the item just above the total down fails the whole move.
        if (selecionados.Any(i => i < 0 || i >= ItensDoPlano.LastIndex || i + deslocamento < 0 || i + deslocamento >= ItensDoPlano.LastIndex))
          throw new Exception("Seleção inválida!");

        foreach (int posicao in selecionados)
        {
          // The neighbour is cloned before the two copies so that its values survive the exchange.
          ItemDTO vizinho = Plano.Itens[posicao + deslocamento].Clona();
          ItemDTO.Copia(Plano.Itens[posicao], Plano.Itens[posicao + deslocamento]);
          ItemDTO.Copia(vizinho, Plano.Itens[posicao]);
          ItensDoPlano[posicao].NotifyAll();
          ItensDoPlano[posicao + deslocamento].NotifyAll();
        }
        renumeraItensDoPlano();
        verificaSensibilidades();
        view.SelecionaItensDoPlano(selecionados.Select(i => i + deslocamento).ToList());
        IsBotoesSalvarDesfazerVisiveis = true;
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
    }

    private ItemDePlanoVM criaItemVM(ItemDTO item)
    {
      ItemDePlanoVM itemVM = new ItemDePlanoVM(item);
      // Each row reports quantity edits so the total row can refresh and the save and undo buttons
      // can appear.
      itemVM.QuantidadeAProduzirChanged += itemVM_QuantidadeAProduzirChanged;
      return itemVM;
    }

    /// <summary>
    /// Rebuilds the rows from Plano.Itens, in the same order, with the total row last.
    /// </summary>
    private void carregaPlano()
    {
      // Handlers are detached before the rows are dropped, so discarded rows can no longer raise
      // the save and undo buttons.
      foreach (ItemDePlanoVM itemVM in ItensDoPlano)
        itemVM.QuantidadeAProduzirChanged -= itemVM_QuantidadeAProduzirChanged;
      ItensDoPlano.ClearAll();
      if (Plano == null)
        return;
      foreach (ItemDTO item in Plano.Itens)
        ItensDoPlano.AddItem(criaItemVM(item));
      ItensDoPlano.AddItem(new SumarioDosItensDoPlanoVM(Plano));
    }

    private void renumeraItensDoPlano()
    {
      for (int i = 0; i < ItensDoPlano.LastIndex; i++)
      {
        // Sequences follow the row order, 1 to n, skipping the total row.
        ItensDoPlano[i].Item.Sequencia = i + 1;
        ItensDoPlano[i].NotifyAll();
      }
    }

    /// <summary>
    /// Flags each item whose category follows the previous item's under a rule of the grid in
    /// force that requires line cleaning.
    /// </summary>
    private void verificaSensibilidades()
    {
      if (GradeDeSensibilidade == null)
        return;
      for (int i = 0; i < ItensDoPlano.LastIndex; i++)
      {
        ItemDePlanoVM itemVM = ItensDoPlano[i];
        // The first item has no predecessor, so it always counts as valid. If an item of category
        // A follows one of category B and the grid has a B→A rule that requires line cleaning, the
        // item is flagged invalid.
        SensibilidadeDTO regra = i == 0 ? null : GradeDeSensibilidade.Sensibilidades.FirstOrDefault(s =>
          s.CategoriaAnterior.Id == ItensDoPlano[i - 1].Item.ItemDeEstoque.Categoria.Id && s.CategoriaSeguinte.Id == itemVM.Item.ItemDeEstoque.Categoria.Id);
        itemVM.Item.IsSequenciaValidaQuantoASensibilidade = regra == null || !regra.IsExigeLimpezaDeLinha;
        // Both flags are notified because the negated one is derived from the same field.
        itemVM.Notify(nameof(ItemDePlanoVM.IsSequenciaValidaQuantoASensibilidade));
        itemVM.Notify(nameof(ItemDePlanoVM.IsSequenciaInvalidaQuantoASensibilidade));
      }
    }

    private void itemVM_QuantidadeAProduzirChanged()
    {
      SumarioDosItensDoPlano?.NotifyAll();
      IsBotoesSalvarDesfazerVisiveis = true;
    }

    /// <summary>
    /// Linha de um item do plano; a alteração da quantidade a produzir atualiza os totais.
    /// </summary>
    public class ItemDePlanoVM : VmBase
    {
      public event Action QuantidadeAProduzirChanged;

      /// <summary>
      /// Used only by the total row, which has no item. The total row overrides each getter that
      /// would read Item.
      /// </summary>
      public ItemDePlanoVM()
      {
      }

      public ItemDePlanoVM(ItemDTO item)
      {
        Item = item;
      }

      public ItemDTO Item { get; }

      public virtual bool IsSequenciaValidaQuantoASensibilidade => Item.IsSequenciaValidaQuantoASensibilidade;

      public virtual bool IsSequenciaInvalidaQuantoASensibilidade => !Item.IsSequenciaValidaQuantoASensibilidade;

      public virtual int? Sequencia => Item.Sequencia;

      public virtual int? IdPedido => Item.IdPedido;

      public virtual string NomeDoItemDeEstoque => Item.ItemDeEstoque.Nome;

      public virtual string NomeDaCategoria => Item.ItemDeEstoque.Categoria.Nome;

      public virtual string NomeDaGranja => Item.Granja?.Nome;

      public virtual decimal QuantidadeAProduzir
      {
        get => Item.QuantidadeAProduzir;
        set
        {
          // Writing the same value again changes nothing and raises no event, so the buttons are
          // not shown without a real change.
          if (Item.QuantidadeAProduzir == value)
            return;
          Item.QuantidadeAProduzir = value;
          notify(nameof(QuantidadeAProduzir));
          QuantidadeAProduzirChanged?.Invoke();
        }
      }

      public virtual decimal QuantidadeProduzida => Item.QuantidadeProduzida;
    }

    /// <summary>
    /// A linha de total, que soma todos os itens do plano.
    /// </summary>
    public class SumarioDosItensDoPlanoVM : ItemDePlanoVM
    {
      private readonly PlanoDiarioDeProducaoDeRacoesDTO plano;

      public SumarioDosItensDoPlanoVM(PlanoDiarioDeProducaoDeRacoesDTO plano)
      {
        this.plano = plano;
      }

      public override bool IsSequenciaValidaQuantoASensibilidade => false;

      public override bool IsSequenciaInvalidaQuantoASensibilidade => false;

      public override int? Sequencia => null;

      public override int? IdPedido => null;

      public override string NomeDoItemDeEstoque => "TOTAL";

      public override string NomeDaCategoria => null;

      public override string NomeDaGranja => null;

      /// <summary>
      /// The sums read Plano.Itens live, so a NotifyAll on this row is all it takes to refresh the
      /// totals after an edit.
      /// </summary>
      public override decimal QuantidadeAProduzir => plano.Itens.Sum(p => p.QuantidadeAProduzir);

      public override decimal QuantidadeProduzida => plano.Itens.Sum(p => p.QuantidadeProduzida);
    }
  }
}
