/*
 * Drives a screen for daily feed production plans. A year/week tree loaded from a REST service
 * picks a week, that week's day summaries are listed, and choosing a summary fetches that day's
 * plan and shows its items followed by a computed total row. Selection cascades through setters:
 * NodeSelecionado reloads summaries and picks the last one, and SumarioSelecionado fetches, loads
 * and checks the plan. Adding, removing and reordering items changes the in-memory Plano and the
 * ItensDoPlano rows together, keeping their positions aligned, then renumbers sequences and
 * re-checks category transitions against a cached sensitivity grid. Saving posts the plan and
 * re-syncs the tree, and undo fetches the plan again.
 */
using DataTransfer.DTO;
using Presentation.Infra.Collections;
using Presentation.Infra.Tree;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WebserviceClients.Rest;
using Facilities.classes;
using ValdaRio.Interfaces;
using static DataTransfer.DTO.ArvoreDeProducoesDeRacoesDTO;
using static DataTransfer.DTO.GradeDeSensibilidadeDTO;
using static DataTransfer.DTO.ItensDePedidosDeRacaoAProgramarDTO;
using static DataTransfer.DTO.PlanoDiarioDeProducaoDeRacoesDTO;

namespace ValdaRio.ViewModels
{
  /// <summary>
  /// View model behind the plan screen. ISearchable is served by TextToSearch, which filters
  /// Sumarios.
  /// </summary>
  public class PlanosDiariosDeProducaoDeRacoesViewModel : VmBase, ISearchable
  {
    private readonly IViewServices viewServices = new ViewServices();
    /// <summary>
    /// User-control abstraction used for the dialogs this class needs: date entry, item pickers,
    /// log display and re-selecting moved rows.
    /// </summary>
    private readonly IPlanosDiariosDeProducaoDeRacoesUserControl view;

    /// <summary>
    /// One row per day plan of the selected week, built from the raw sumarios list in
    /// atualizaSumarios.
    /// </summary>
    public ExtendedObservableCollection<SumarioDaProducaoDiariaVM> Sumarios { get; } = new ExtendedObservableCollection<SumarioDaProducaoDiariaVM>();
    /// <summary>
    /// Rows of the loaded plan in Plano.Itens order, plus one SumarioDosItensDoPlanoVM total row
    /// appended last. Index i of this collection matches Plano.Itens[i] for every real item, which
    /// the reorder and delete commands rely on.
    /// </summary>
    public ExtendedObservableCollection<ItemDePlanoVM> ItensDoPlano { get; } = new ExtendedObservableCollection<ItemDePlanoVM>();

    #region Construtores

    public PlanosDiariosDeProducaoDeRacoesViewModel(IPlanosDiariosDeProducaoDeRacoesUserControl view)
    {
      // The tree is built first so selecionaUltimaSemana has nodes to pick from.
      this.view = view;
      AtualizaArvore();
      selecionaUltimaSemana();
    }
    #endregion

    #region Métodos públicos

    public void AtualizaArvore()
    {
      try
      {
        viewServices.ShowWaitCursor();
        // The response is kept in arvore; the tree nodes below are rebuilt from it.
        arvore = RestClient.Get<ArvoreDeProducoesDeRacoesDTO>("RacoesAPI/PlanosDiariosDeProducao/ListaArvore");

        // Clearing the existing collection rather than replacing it keeps the instance the view is
        // bound to.
        Nodes.Clear();
        foreach (NodeAno anoFromDb in arvore.Anos)
        {
          TreeItem node = criaNodeAno(anoFromDb);
          Nodes.Add(node);
          foreach (NodeSemana semanaFromDb in anoFromDb.Semanas)
          {
            TreeItem child = criaNodeSemana(semanaFromDb);
            // Parent is set so SalvaPlano can later expand the year above a selected week.
            child.Parent = node;
            node.Nodes.Add(child);
          }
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

    public void AtualizaPlano()
    {
      try
      {
        // Fetches the selected day's plan again and rebuilds the rows, dropping any edits held in
        // memory.
        recuperaPlano();
        carregaPlano();
        verificaSensibilidades();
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

    public void Ordena(string nomeDaPropriedade)
    {
      try
      {
        viewServices.ShowWaitCursor();
        // Sorting happens in place on the bound collection.
        Sumarios.Sort(nomeDaPropriedade);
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

    public void IncluiPlano()
    {
      try
      {
        // Checked on each call because the permission properties are not cached.
        if (!IsInclusaoDePlanoHabilitada)
          throw new Exception("Sem permissão!");
        DateTime? data = view.EditaData("Informe a data de produção", DateTime.Today);

        if (data == null)
          return;

        viewServices.ShowWaitCursor();
        // A non-null answer means a plan already exists for that date, so the date is refused
        // below.
        PlanoDiarioDeProducaoDeRacoesDTO consulta = RestClient.Post<PlanoDiarioDeProducaoDeRacoesDTO>("RacoesAPI/PlanosDiariosDeProducao/ConsultaPlano", data);
        viewServices.ShowDefaultCursor();

        if (consulta != null)
          throw new Exception("Data já utilizada!");

        // The new plan is no listed day's, so no summary stays selected under it.
        SumarioSelecionado = null;
        Plano = new PlanoDiarioDeProducaoDeRacoesDTO
        {
          DataDeProducao = (DateTime)data,
          Itens = new List<ItemDTO>()
        };

        // With no items yet, this leaves only the total row, which gives IncluiItensNoPlano a
        // LastIndex to insert before.
        carregaPlano();
        // Opens the item picker straight away. If the user cancels, the empty plan stays loaded
        // and is not saved until SalvaPlano.
        IncluiItensNoPlano();

        // Runs again here because IncluiItensNoPlano returns without checking when nothing is
        // picked.
        verificaSensibilidades();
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

    public void ExcluiPlano()
    {
      try
      {
        if (!IsExclusaoDePlanoHabilitada)
          throw new Exception("Sem permissão!");

        if (SumarioSelecionado == null)
          throw new Exception("Nenhum plano selecionado!");

        if (!viewServices.Confirm("Confirma a exclusão?"))
          return;

        viewServices.ShowWaitCursor();
        // Deletion is by the loaded plan's Id. Plano matches SumarioSelecionado because the
        // summary setter loads it.
        RestClient.Post("RacoesAPI/PlanosDiariosDeProducao/ExcluiPlano", Plano.Id);
        viewServices.ShowDefaultCursor();

        Sumarios.RemoveItem(SumarioSelecionado);
        // Clearing the selection runs the setter, which sets Plano to null and empties the item
        // rows.
        SumarioSelecionado = null;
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
        // Nothing to show before a plan is loaded.
        if (Plano == null)
          return;

        // Transactions are filtered by origin label plus the plan Id.
        List<FiltroDeOrigemDeTransacaoRealizadaDTO> filtro = new List<FiltroDeOrigemDeTransacaoRealizadaDTO> {
          new FiltroDeOrigemDeTransacaoRealizadaDTO("PLANOS DIÁRIOS DE PRODUÇÃO DE RAÇÕES", new List<int>{ Plano.Id })
        };

        viewServices.ShowWaitCursor();
        // This method has no catch, so a failed call reaches the caller; the finally only restores
        // the cursor.
        TransacoesRealizadasDTO transacoes = RestClient.Post<TransacoesRealizadasDTO>("AdministracaoAPI/TransacoesRealizadas/ListaPorOrigens", filtro);
        viewServices.ShowDefaultCursor();
        view.ConsultaLog(transacoes, string.Format("Log do plano de produção de rações de {0:dd/MM/yyyy}", Plano.DataDeProducao));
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
        viewServices.ShowWaitCursor();
        // The server's answer replaces Plano, so an Id assigned to a new plan is picked up here,
        // which also switches IsBotaoSalvarHabilitado to the alteration permission.
        Plano = RestClient.Post<PlanoDiarioDeProducaoDeRacoesDTO>("RacoesAPI/PlanosDiariosDeProducao/SalvaPlano", Plano);
        carregaPlano();
        verificaSensibilidades();
        IsBotoesSalvarDesfazerVisiveis = false;
        // Selects the tree week containing the saved date, adding year and week nodes when the
        // date falls outside the loaded tree, reloads its summaries and selects the saved day.
        DateTime dataSalva = Plano.DataDeProducao;
        TreeItem semana = localizaNode(dataSalva) ?? criaNodeSemana(dataSalva);
        // The NodeSelecionado setter ignores an equal value, so when the week is already selected
        // its summaries are refreshed explicitly to include the saved day.
        if (Equals(NodeSelecionado, semana))
          atualizaSumarios();
        else
          NodeSelecionado = semana;
        // A week node from the tree always has Parent set, whether it was loaded or created by
        // criaNodeSemana.
        NodeSelecionado.Parent.IsExpanded = true;
        NodeSelecionado.IsExpanded = true;
        NodeSelecionado.IsSelected = true;
        // Summary VMs were rebuilt, so this is a new instance and the setter fetches the saved
        // plan again. It resolves to null if the server listed no summary for that date.
        SumarioSelecionado = Sumarios.FirstOrDefault(s => s.DataDeProducao == dataSalva);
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
    /// Discards in-memory edits by fetching the selected day's plan again. For a new plan never
    /// saved, SumarioSelecionado is null, so Plano becomes null and the grid empties.
    /// </summary>
    public void DesfazAlteracoesDoPlano()
    {
      recuperaPlano();
      carregaPlano();
      verificaSensibilidades();
      IsBotoesSalvarDesfazerVisiveis = false;
    }

    public void IncluiItensNoPlano()
    {
      try
      {
        viewServices.ShowWaitCursor();
        // Pending order items are listed alphabetically by stock item name before the user picks
        // from them.
        List<Item> itensAProgramar = RestClient.Get<ItensDePedidosDeRacaoAProgramarDTO>("RacoesAPI/Pedidos/ItensAProgramar").Itens.OrderBy(i => i.NomeDoItemDeEstoque).ToList();
        viewServices.ShowDefaultCursor();
        List<Item> itensSelecionados = view.SelecionaItensDePedidos(itensAProgramar);

        if (itensSelecionados == null || !itensSelecionados.Any())
          return;

        // New items continue after the highest existing sequence. For example, with a maximum of 5
        // and two picked items, they get 6 and 7; an empty plan starts them at 1.
        int sequencia = Plano.Itens.Any() ? Plano.Itens.Max(i => i.Sequencia) : 0;

        foreach (Item item in itensSelecionados)
        {
          sequencia++;
          ItemDTO itemDoPlano = new ItemDTO
          {
            Granja = new GranjaDTO
            {
              Id = item.IdGranja,
              Nome = item.NomeDaGranja
            },
            IdItemDePedido = item.IdItemDePedido,
            IdPedido = item.IdPedido,
            IdPlano = Plano.Id,
            ItemDeEstoque = new ItemDeEstoqueDTO
            {
              Id = item.IdItemDeEstoque,
              Nome = item.NomeDoItemDeEstoque,
              Categoria = new CategoriaDeRacao
              {
                Id = item.IdCategoriaDeRacao,
                Nome = item.NomeDaCategoriaDeRacao
              }
            },
            QuantidadeAProduzir = item.SaldoAProduzir,
            QuantidadeProduzida = 0,
            Sequencia = sequencia
          };
          Plano.Itens.Add(itemDoPlano);
          ItemDePlanoVM itemVM = new ItemDePlanoVM(itemDoPlano);
          itemVM.QuantidadeAProduzirChanged += itemVM_QuantidadeAProduzirChanged;
          // Inserting at LastIndex places the row before the total row, matching the Add to the
          // end of Plano.Itens above.
          ItensDoPlano.InsertNewItem(ItensDoPlano.LastIndex, itemVM);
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
    /// Removes the selected real rows from both Plano.Itens and ItensDoPlano, then renumbers,
    /// re-checks transitions, refreshes the total and updates the selected day's summary counts.
    /// </summary>
    public void ExcluiItensDoPlano()
    {
      try
      {
        if (ItensDePlanoSelecionados == null || !ItensDePlanoSelecionados.Any())
          return;

        // Descending order lets each removal leave the lower positions still to be removed
        // unchanged. For positions 1 and 3, removing 1 first would shift the row at 3 to 2.
        List<int> selecionados = ItensDePlanoSelecionados.Select(i => ItensDoPlano.IndexOf(i)).OrderByDescending(i => i).ToList();

        if (selecionados.Any(i => i >= ItensDoPlano.LastIndex)) // Não permite excluir o sumário
          throw new Exception("Seleção inválida!");

        // Checked before any removal, so a refusal leaves the plan whole.
        if (selecionados.Any(i => ItensDoPlano[i].Item.QuantidadeProduzida > 0))
          throw new Exception("Operação não permitida para itens já produzidos!");

        foreach (int posicao in selecionados)
        {
          ItemDePlanoVM itemVM = ItensDoPlano[posicao];

          Plano.Itens.Remove(itemVM.Item);
          ItensDoPlano.RemoveItem(itemVM);
        }

        // Closes the gaps. For example, sequences 1 to 5 with 2 removed become 1 to 4.
        renumeraItensDoPlano();
        verificaSensibilidades();
        // Reused to refresh the total row and show the save and undo buttons.
        itemVM_QuantidadeAProduzirChanged();
        atualizaSumarioSelecionado();
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
    }

    /// <summary>
    /// Moves each selected item up one position. It swaps the DTO contents with the neighbour
    /// instead of moving objects, so each row VM keeps its own DTO and position.
    /// </summary>
    public void DecrementaSequencia()
    {
      try
      {
        if (ItensDePlanoSelecionados == null || !ItensDePlanoSelecionados.Any())
          return;

        // Ascending order makes a contiguous block move together. For positions 2 and 3, swapping
        // 2 with 1 and then 3 with 2 gives the old rows 2, 3 at 1, 2 with old row 1 at 3.
        // Descending order would leave the block's top row two places up and its other row back
        // where it began.
        List<int> selecionados = ItensDePlanoSelecionados.Select(i => ItensDoPlano.IndexOf(i)).OrderBy(i => i).ToList();

        // Position 0 has no upper neighbour. An index of -1 from a row not found by IndexOf also
        // fails this test.
        if (selecionados.Any(i => i == ItensDoPlano.LastIndex || i <= 0)) // Não permite incluir na primeira posição e nem mover o sumário
          throw new Exception("Seleção inválida!");

        foreach (int posicao in selecionados)
        {
          // The neighbour is cloned first because the next Copia overwrites it.
          ItemDTO vizinho = Plano.Itens[posicao - 1].Clona();
          ItemDTO.Copia(Plano.Itens[posicao], Plano.Itens[posicao - 1]);
          ItemDTO.Copia(vizinho, Plano.Itens[posicao]);
          // The row VMs read through to their DTOs, so both must re-notify to show the swapped
          // data.
          ItensDoPlano[posicao].NotifyAll();
          ItensDoPlano[posicao - 1].NotifyAll();
        }

        renumeraItensDoPlano();
        verificaSensibilidades();

        List<int> posicoesMovimentadas = new List<int>();
        foreach (int posicao in selecionados)
        {
          posicoesMovimentadas.Add(posicao - 1);
        }
        // Moves the view selection along with the moved items.
        view.SelecionaItensDoPlano(posicoesMovimentadas);

        IsBotoesSalvarDesfazerVisiveis = true;
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
    }

    /// <summary>
    /// Mirror of DecrementaSequencia that moves each selected item down one position by swapping
    /// DTO contents with the next one.
    /// </summary>
    public void IncrementaSequencia()
    {
      try
      {
        if (ItensDePlanoSelecionados == null || !ItensDePlanoSelecionados.Any())
          return;

        // Descending order keeps a contiguous block together. For positions 3 and 4, 4 swaps with
        // 5 first, then 3 with 4, so the block ends at 4 and 5.
        List<int> selecionados = ItensDePlanoSelecionados.Select(i => ItensDoPlano.IndexOf(i)).OrderByDescending(i => i).ToList();

        // LastIndex - 1 is the last real item, which has no lower real neighbour, and LastIndex is
        // the total row.
        if (selecionados.Any(i => i >= ItensDoPlano.LastIndex - 1)) // Não permite incluir na última posição e nem mover o sumário
          throw new Exception("Seleção inválida!");

        foreach (int posicao in selecionados)
        {
          ItemDTO vizinho = Plano.Itens[posicao + 1].Clona();
          ItemDTO.Copia(Plano.Itens[posicao], Plano.Itens[posicao + 1]);
          ItemDTO.Copia(vizinho, Plano.Itens[posicao]);
          ItensDoPlano[posicao].NotifyAll();
          ItensDoPlano[posicao + 1].NotifyAll();
        }

        renumeraItensDoPlano();
        verificaSensibilidades();

        List<int> posicoesMovimentadas = new List<int>();
        foreach (int posicao in selecionados)
        {
          posicoesMovimentadas.Add(posicao + 1);
        }
        view.SelecionaItensDoPlano(posicoesMovimentadas);

        IsBotoesSalvarDesfazerVisiveis = true;
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
    }

    #endregion

    #region Métodos privados
    /// <summary>
    /// Rebuilds Sumarios for the selected node. A year node or no node gives an empty list, and a
    /// week node fetches the summaries for its date range.
    /// </summary>
    private void atualizaSumarios()
    {
      try
      {
        if (NodeSelecionado == null || NodeSelecionado.Nivel == 0)
        {
          sumarios = new List<SumarioDePlanoDiarioDeProducaoDeRacoesDTO>();
        }
        else if (nodeSelecionado.Nivel == 1)
        {
          NodeSemana semana = NodeSelecionado.Dados as NodeSemana;
          viewServices.ShowWaitCursor();
          BasicPeriodoDTO periodo = new BasicPeriodoDTO(semana.DataInicial, semana.DataFinal);
          sumarios = RestClient.Post<List<SumarioDePlanoDiarioDeProducaoDeRacoesDTO>>("RacoesAPI/PlanosDiariosDeProducao/ListaSumarios", periodo);
        }

        // The filter text is set aside and cleared so the refill is not searched row by row, then
        // restored to search the new rows once. The equal-value guard in TextToSearch makes the
        // restore search only when the text is not null.
        string textoAPesquisar = textToSearch;
        Sumarios.ClearAll();
        TextToSearch = null;
        foreach (SumarioDePlanoDiarioDeProducaoDeRacoesDTO sumarioFromDb in sumarios)
        {
          SumarioDaProducaoDiariaVM sumarioVM = new SumarioDaProducaoDiariaVM(sumarioFromDb);
          Sumarios.AddItem(sumarioVM);
        }
        TextToSearch = textoAPesquisar;

        // IsSumariosVisiveis is computed from sumarios, so it must be notified when the list is
        // replaced.
        notify(nameof(IsSumariosVisiveis));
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
    /// Recomputes the selected day's summary from the in-memory plan, writing into its DTO because
    /// the summary VM only reads through. For example, items from orders 10, 10 and 11 give a
    /// ContagemDePedidos of 2.
    /// </summary>
    private void atualizaSumarioSelecionado()
    {
      if (SumarioSelecionado == null)
        return;
      SumarioSelecionado.SumarioDePlanoDiarioDeProducao.ContagemDePedidos = Plano.Itens.Select(i => i.IdPedido).Distinct().Count();
      SumarioSelecionado.SumarioDePlanoDiarioDeProducao.ContagemDeProdutos = Plano.Itens.Select(i => i.ItemDeEstoque.Id).Distinct().Count();
      SumarioSelecionado.SumarioDePlanoDiarioDeProducao.QuantidadeAProduzir =  Plano.Itens.Sum(i => i.QuantidadeAProduzir);
      SumarioSelecionado.SumarioDePlanoDiarioDeProducao.QuantidadeProduzida = Plano.Itens.Sum(i => i.QuantidadeProduzida);
      SumarioSelecionado.NotifyAll();
    }

    private void recuperaPlano()
    {
      try
      {
        viewServices.ShowWaitCursor();
        // Plans are fetched by production date, not by Id. No selected summary gives a null Plano.
        Plano = SumarioSelecionado == null ? null : RestClient.Post<PlanoDiarioDeProducaoDeRacoesDTO>("RacoesAPI/PlanosDiariosDeProducao/ConsultaPlano", SumarioSelecionado.DataDeProducao);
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

    private void carregaPlano()
    {
      // Handlers are detached from the old rows before they are dropped, so they no longer call
      // back into this view model.
      foreach (ItemDePlanoVM itemVM in ItensDoPlano)
      {
        itemVM.QuantidadeAProduzirChanged -= itemVM_QuantidadeAProduzirChanged;
      }

      ItensDoPlano.ClearAll();
      // Without a plan the collection stays empty, with no total row, so SumarioDosItensDoPlano
      // returns null.
      if (Plano == null)
        return;

      notify(nameof(DataDeProducao));

      foreach (ItemDTO item in Plano.Itens)
      {
        ItemDePlanoVM itemVM = new ItemDePlanoVM(item);
        itemVM.QuantidadeAProduzirChanged += itemVM_QuantidadeAProduzirChanged;
        ItensDoPlano.AddItem(itemVM);
      }

      // The total row must come last: LastIndex bounds and SumarioDosItensDoPlano both depend on
      // it.
      ItensDoPlano.AddItem(new SumarioDosItensDoPlanoVM(Plano));
    }

    private void renumeraItensDoPlano()
    {
      // Stops before LastIndex so the total row, whose Item is null, is never touched.
      for (int i = 0; i < ItensDoPlano.LastIndex; i++)
      {
        ItensDoPlano[i].Item.Sequencia = i + 1; // A sequência começa em 1
        ItensDoPlano[i].NotifyAll();
      }
    }

    /// <summary>
    /// Marks each item valid or invalid by the category change from the item above it, using the
    /// current grid. If the grid could not be fetched, the flags are left unchanged.
    /// </summary>
    private void verificaSensibilidades()
    {
      if (GradeDeSensibilidade == null)
        return;

      for (int i = 0; i < ItensDoPlano.LastIndex; i++)
      {
        ItemDePlanoVM itemVM = ItensDoPlano[i];
        if (i == 0)
        {
          // The first item has no predecessor, so it is always valid.
          itemVM.Item.IsSequenciaValidaQuantoASensibilidade = true;
          itemVM.Notify(nameof(ItemDePlanoVM.IsSequenciaValidaQuantoASensibilidade));
          itemVM.Notify(nameof(ItemDePlanoVM.IsSequenciaInvalidaQuantoASensibilidade));
          continue;
        }

        ItemDePlanoVM itemVMAnterior = ItensDoPlano[i - 1];
        // Looks up the rule for the previous category followed by this one. For example, with
        // categories A then B and an A→B rule that requires line cleaning, the B item is flagged
        // invalid. With no rule, or a rule without that requirement, the item is valid.
        SensibilidadeDTO sensibilidadeUtilizada = GradeDeSensibilidade.Sensibilidades.Where(s => s.CategoriaAnterior.Id == itemVMAnterior.Item.ItemDeEstoque.Categoria.Id && s.CategoriaSeguinte.Id == itemVM.Item.ItemDeEstoque.Categoria.Id).FirstOrDefault();
        if (sensibilidadeUtilizada == null)
        {
          itemVM.Item.IsSequenciaValidaQuantoASensibilidade = true;
        }
        else
        {
          itemVM.Item.IsSequenciaValidaQuantoASensibilidade = !sensibilidadeUtilizada.IsExigeLimpezaDeLinha;
        }
        itemVM.Notify(nameof(ItemDePlanoVM.IsSequenciaValidaQuantoASensibilidade));
        itemVM.Notify(nameof(ItemDePlanoVM.IsSequenciaInvalidaQuantoASensibilidade));
      }
    }

    /// <summary>
    /// Year nodes get an empty child list that is filled with week nodes.
    /// </summary>
    private TreeItem criaNodeAno(NodeAno ano)
    {
      return new TreeItem
      {
        Nodes = new ObservableCollection<TreeItem>(),
        Nivel = 0, // 0 = Ano
        Dados = ano,
        Texto = ano.Ano.ToString(),
        FontSize = "12"
      };
    }

    private TreeItem criaNodeSemana(NodeSemana semana)
    {
      return new TreeItem
      {
        Nivel = 1, // 1 = semana
        Dados = semana,
        Texto = string.Format("Semana {0:00} - {1:dd/MM} a {2:dd/MM}", semana.Numero, semana.DataInicial, semana.DataFinal),
        FontSize = "12"
      };
    }

    /// <summary>
    /// Creates the year and week nodes for a date that no loaded week covers. The year is taken
    /// from the week's end date, so a week spanning two years goes under the later one.
    /// </summary>
    private TreeItem criaNodeSemana(DateTime data)
    {
      Semana semana = Semana.CalculaSemana(data);

      int ano = semana.DataFinal.Year;
      // The year node is found by its display text, which criaNodeAno sets to the year number.
      TreeItem node = Nodes.FirstOrDefault(n => n.Texto == ano.ToString());
      if (node == null)
      {
        NodeAno noAno = new NodeAno
        {
          Ano = ano,
          Semanas = new List<NodeSemana>()
        };
        node = criaNodeAno(noAno);
        // Inserting at the count of earlier years keeps the order ascending. With two years loaded
        // and a new year between them, it goes to index 1.
        Nodes.Insert(Nodes.Count(n => ((NodeAno)n.Dados).Ano < ano), node);
      }

      NodeSemana noSemana = new NodeSemana
      {
        DataFinal = semana.DataFinal,
        DataInicial = semana.DataInicial,
        Numero = semana.Numero
      };
      // Years and weeks are inserted in ascending order, which localizaNode relies on.
      List<NodeSemana> semanas = (node.Dados as NodeAno).Semanas;
      semanas.Insert(semanas.Count(s => s.DataFinal < noSemana.DataFinal), noSemana);

      TreeItem filho = criaNodeSemana(noSemana);
      filho.Parent = node;
      // The same ordered position is used for the child nodes as for the data list, keeping both
      // aligned.
      node.Nodes.Insert(node.Nodes.Count(n => ((NodeSemana)n.Dados).DataFinal < noSemana.DataFinal), filho);

      return filho;
    }

    /// <summary>
    /// Returns the week that holds the given date. This assumes years and weeks are in ascending
    /// order. It returns null when no loaded week holds the date.
    /// </summary>
    private TreeItem localizaNode(DateTime data)
    {
      foreach (TreeItem no in Nodes)
      {
        // Skips years whose last week ends before the date, so the search starts at the first year
        // that could hold it.
        if (no.Nodes == null || ((NodeAno)no.Dados).Semanas.Last().DataFinal < data)
          continue;
        foreach (TreeItem filho in no.Nodes)
        {
          if (((NodeSemana)filho.Dados).DataFinal < data)
            continue;
          // The first week ending on or after the date is the only candidate. If it starts after
          // the date, the date falls in a gap and no week is returned.
          return ((NodeSemana)filho.Dados).DataInicial <= data ? filho : null;
        }
      }

      return null;
    }

    /// <summary>
    /// Expands the most recent year and selects its most recent week.
    /// </summary>
    private void selecionaUltimaSemana()
    {
      if (!Nodes.Any())
        return;
      TreeItem ultimoAno = Nodes.Last();
      ultimoAno.IsExpanded = true;
      if (!ultimoAno.Nodes.Any())
        return;
      ultimoAno.Nodes.Last().IsSelected = true;
    }

    /// <summary>
    /// Fired by any row's quantity change. The total row computes its sums on each read, so it only
    /// needs to re-notify.
    /// </summary>
    private void itemVM_QuantidadeAProduzirChanged()
    {
      SumarioDosItensDoPlano?.NotifyAll();
      IsBotoesSalvarDesfazerVisiveis = true;
    }
    #endregion

    #region Propriedades públicas

    public string TextToSearch
    {
      get => textToSearch;
      set
      {
        // The guard stops repeated searches and lets atualizaSumarios restore the filter cheaply.
        if (string.Equals(textToSearch, value)) return;
        textToSearch = value;

        notify(nameof(TextToSearch));

        try
        {
          viewServices.ShowWaitCursor();
          Sumarios.Search(textToSearch, 1);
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

    /// <summary>
    /// False before any week is loaded, when sumarios is null, and for a week without plans.
    /// </summary>
    public bool IsSumariosVisiveis => sumarios != null && sumarios.Any();

    public bool IsItensDoPlanoVisiveis => SumarioSelecionado != null;

    /// <summary>
    /// Each permission is checked again on every read.
    /// </summary>
    public bool IsInclusaoDePlanoHabilitada => Login.PodeAcessar(1157);

    public bool IsAlteracaoDePlanoHabilitada => Login.PodeAcessar(1158);

    public bool IsExclusaoDePlanoHabilitada => Login.PodeAcessar(1159);

    public bool IsBotoesSalvarDesfazerVisiveis
    {
      get { return isBotoesSalvarDesfazerVisiveis; }
      set
      {
        if (isBotoesSalvarDesfazerVisiveis == value)
          return;

        isBotoesSalvarDesfazerVisiveis = value;
        notify(nameof(IsBotoesSalvarDesfazerVisiveis));
      }
    }

    /// <summary>
    /// An Id of 0, as on a plan built by IncluiPlano, or no plan at all, needs the inclusion
    /// permission; a stored plan needs the alteration permission.
    /// </summary>
    public bool IsBotaoSalvarHabilitado => (Plano?.Id ?? 0) != 0 ? IsAlteracaoDePlanoHabilitada : IsInclusaoDePlanoHabilitada;

    public SumarioDosItensDoPlanoVM SumarioDosItensDoPlano
    {
      get
      {
        if (!ItensDoPlano.Any())
          return null;

        ItemDePlanoVM itemVM = ItensDoPlano.Last();
        // An exact type check, so a plain item row is never taken for the total row.
        if (itemVM.GetType() != typeof(SumarioDosItensDoPlanoVM))
          return null;

        return itemVM as SumarioDosItensDoPlanoVM;
      }
    }
    public ObservableCollection<TreeItem> Nodes
    {
      get => nodes;
      set
      {
        if (Equals(nodes, value))
          return;
        nodes = value;
        notify(nameof(Nodes));
      }
    }

    public TreeItem NodeSelecionado
    {
      get => nodeSelecionado;
      set
      {
        if (Equals(nodeSelecionado, value))
          return;
        nodeSelecionado = value;
        notify(nameof(NodeSelecionado));
        // Changing the week reloads its summaries and selects the last day, whose setter then
        // loads that plan.
        atualizaSumarios();
        SumarioSelecionado = Sumarios.Any() ? Sumarios.Last() : null;
      }
    }

    public SumarioDaProducaoDiariaVM SumarioSelecionado
    {
      get => sumarioSelecionado;
      set
      {
        if (Equals(sumarioSelecionado, value))
          return;
        sumarioSelecionado = value;
        notify(nameof(IsItensDoPlanoVisiveis));
        notify(nameof(SumarioSelecionado));
        // Order matters: the plan is fetched, then rows are built from it, then the transitions
        // are checked on those rows.
        recuperaPlano();
        carregaPlano();
        verificaSensibilidades();
      }
    }

    public PlanoDiarioDeProducaoDeRacoesDTO Plano
    {
      get => plano;
      // Only this class replaces the plan. The notifications refresh the save permission and the
      // date header.
      private set
      {
        if (Equals(plano, value))
          return;
        plano = value;
        notify(nameof(IsBotaoSalvarHabilitado));
        notify(nameof(DataDeProducao));
        notify(nameof(Plano));
      }
    }

    public DateTime? DataDeProducao => Plano?.DataDeProducao;

    public List<ItemDePlanoVM> ItensDePlanoSelecionados
    {
      get => itensDePlanoSelecionados;
      set
      {
        if (Equals(itensDePlanoSelecionados, value))
          return;
        itensDePlanoSelecionados = value;
        notify(nameof(ItensDePlanoSelecionados));
      }
    }

    /// <summary>
    /// Fetched on first use and cached. A failed fetch shows the error and returns null, and the
    /// next read tries again.
    /// </summary>
    public GradeDeSensibilidadeDTO GradeDeSensibilidade
    {
      get
      {
        try
        {
          if (gradeDeSensibilidade != null)
            return gradeDeSensibilidade;

          viewServices.ShowWaitCursor();
          gradeDeSensibilidade = RestClient.Get<GradeDeSensibilidadeDTO>("RacoesAPI/GradesDeSensibilidade/GradeVigente");
        }
        catch (Exception ex)
        {
          viewServices.ShowError(ex);
        }
        finally
        {
          viewServices.ShowDefaultCursor();
        }

        return gradeDeSensibilidade;
      }
    }
    #endregion

    #region Variáveis privadas
    /// <summary>
    /// Last tree response, kept after AtualizaArvore.
    /// </summary>
    private DataTransfer.DTO.ArvoreDeProducoesDeRacoesDTO arvore;

    private ObservableCollection<TreeItem> nodes = new ObservableCollection<TreeItem>();
    private TreeItem nodeSelecionado;

    /// <summary>
    /// Raw summaries of the selected week; Sumarios holds their view models.
    /// </summary>
    private List<SumarioDePlanoDiarioDeProducaoDeRacoesDTO> sumarios;

    private SumarioDaProducaoDiariaVM sumarioSelecionado;

    private GradeDeSensibilidadeDTO gradeDeSensibilidade;

    private string textToSearch;

    private bool isBotoesSalvarDesfazerVisiveis;

    private PlanoDiarioDeProducaoDeRacoesDTO plano;

    private List<ItemDePlanoVM> itensDePlanoSelecionados;
    #endregion
    /// <summary>
    /// Read-only row for one day plan. Every value reads through the DTO, so a change to the DTO
    /// needs NotifyAll to show.
    /// </summary>
    public class SumarioDaProducaoDiariaVM : VmBase
    {
      #region Construtores

      public SumarioDaProducaoDiariaVM(SumarioDePlanoDiarioDeProducaoDeRacoesDTO sumario)
      {
        SumarioDePlanoDiarioDeProducao = sumario;
      }
      #endregion

      #region Propriedades públicas
      public SumarioDePlanoDiarioDeProducaoDeRacoesDTO SumarioDePlanoDiarioDeProducao
      {
        get;
      }

      public DateTime DataDeProducao => SumarioDePlanoDiarioDeProducao.DataDeProducao;

      public int ContagemDeProdutos => SumarioDePlanoDiarioDeProducao.ContagemDeProdutos;

      public int ContagemDePedidos => SumarioDePlanoDiarioDeProducao.ContagemDePedidos;

      public decimal QuantidadeAProduzir => SumarioDePlanoDiarioDeProducao.QuantidadeAProduzir;

      public decimal QuantidadeProduzida => SumarioDePlanoDiarioDeProducao.QuantidadeProduzida;
      #endregion
    }

    /// <summary>
    /// Row for one plan item that reads through to its ItemDTO, apart from the quantity setter. The
    /// parameterless constructor leaves Item null and is used only by the total row, which
    /// overrides all of the virtual properties.
    /// </summary>
    public class ItemDePlanoVM : VmBase
    {
      #region Declarações

      /// <summary>
      /// Parameterless delegate that hides System.EventHandler inside this class.
      /// </summary>
      public delegate void EventHandler();
      #endregion

      #region Eventos

      public event EventHandler QuantidadeAProduzirChanged;
      #endregion

      #region Construtores

      public ItemDePlanoVM()
      {
      }

      public ItemDePlanoVM(ItemDTO item)
      {
        Item = item;
      }
      #endregion

      #region Propriedades públicas
      public ItemDTO Item
      {
        get;
      }

      public virtual bool IsBotoesVisiveis => true;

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
          if (Item.QuantidadeAProduzir == value)
            return;
          Item.QuantidadeAProduzir = value;
          notify(nameof(QuantidadeAProduzir));
          // Raised after the change is stored, so the listener's total reads the new value.
          QuantidadeAProduzirChanged?.Invoke();
        }
      }

      public virtual decimal QuantidadeProduzida => Item.QuantidadeProduzida;
      #endregion
    }

    /// <summary>
    /// Total row appended after the items. Its quantities are summed from the plan's items on each
    /// read, so they stay current as long as NotifyAll is called after changes.
    /// </summary>
    public class SumarioDosItensDoPlanoVM : ItemDePlanoVM
    {
      #region Construtores

      public SumarioDosItensDoPlanoVM(PlanoDiarioDeProducaoDeRacoesDTO plano)
      {
        this.plano = plano;
      }
      #endregion

      #region Propriedades públicas

      public override bool IsBotoesVisiveis => false;

      /// <summary>
      /// Both flags are false, so the total row shows neither the valid nor the invalid state.
      /// </summary>
      public override bool IsSequenciaValidaQuantoASensibilidade => false;

      public override bool IsSequenciaInvalidaQuantoASensibilidade => false;

      public override int? Sequencia => null;

      public override int? IdPedido => null;

      public override string NomeDoItemDeEstoque => "TOTAL";

      public override string NomeDaCategoria => null;

      public override string NomeDaGranja => null;

      public override decimal QuantidadeAProduzir => plano.Itens.Sum(p => p.QuantidadeAProduzir);

      public override decimal QuantidadeProduzida => plano.Itens.Sum(p => p.QuantidadeProduzida);
      #endregion

      #region Variáveis e propriedades privadas

      /// <summary>
      /// Same instance as the view model's Plano when built. A new plan gets a new total row from
      /// carregaPlano.
      /// </summary>
      private readonly PlanoDiarioDeProducaoDeRacoesDTO plano;
      #endregion
    }
  }
}
