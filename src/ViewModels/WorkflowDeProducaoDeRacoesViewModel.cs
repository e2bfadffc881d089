/*
 * Drives a daily feed production workflow screen: it loads a tree of weeks and days, fetches the
 * chosen day's workflow from the REST service, and shows one row per stage with its done log and
 * whether it may be opened. Selecting a day node, creating or deleting a workflow, and each save
 * reported by a stage control all end in carregaWorkflow. carregaWorkflow replaces Workflow,
 * refreshes every stage and reopens the selected stage's editor through the view. Each EtapaVM
 * reads the shared Workflow through its back reference, so its values change only after the parent
 * notifies it.
 */
using DataTransfer.DTO;
using Presentation.Infra.Collections;
using Presentation.Infra.Tree;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using WebserviceClients.Rest;
using ValdaRio.Interfaces;

namespace ValdaRio.ViewModels
{
  /// <summary>
  /// O workflow de produção de um dia: a árvore dos dias que têm workflow, as etapas do dia
  /// escolhido, em ordem, e a tela de cada etapa.
  /// </summary>
  public class WorkflowDeProducaoDeRacoesViewModel : VmBase
  {
    private readonly IViewServices viewServices = new ViewServices();
    private readonly IWorkflowDeProducaoDeRacoesUserControl view;
    private TreeItem nodeSelecionado;

    public ObservableCollection<TreeItem> Nodes { get; } = new ObservableCollection<TreeItem>();

    /// <summary>
    /// As etapas, na ordem em que são realizadas; cada uma abre quando a anterior está realizada.
    /// </summary>
    public ExtendedObservableCollection<EtapaVM> Etapas { get; } = new ExtendedObservableCollection<EtapaVM>();

    /// <summary>
    /// O workflow do dia escolhido, um objeto novo a cada carga, para que as telas das etapas recarreguem.
    /// </summary>
    public WorkflowDeProducaoDeRacoesDTO Workflow { get; private set; }

    /// <summary>
    /// Null when no stage is selected; SelecionaEtapa and carregaWorkflow keep at most one stage
    /// selected.
    /// </summary>
    public EtapaVM EtapaSelecionada => Etapas.FirstOrDefault(e => e.IsSelecionada);

    public WorkflowDeProducaoDeRacoesViewModel(IWorkflowDeProducaoDeRacoesUserControl view)
    {
      this.view = view;
      // Enum.GetValues returns the values sorted by number, so Etapas follows the declaration
      // order of TipoDeEtapa.
      foreach (TipoDeEtapa tipo in Enum.GetValues(typeof(TipoDeEtapa)))
        Etapas.AddItem(new EtapaVM(this, tipo));
      // Errors while loading the tree are shown inside AtualizaArvore, so construction does not
      // throw on a failed request.
      AtualizaArvore();
    }

    /// <summary>
    /// Selecting a day node loads its workflow; any other node leaves no workflow.
    /// </summary>
    public TreeItem NodeSelecionado
    {
      get => nodeSelecionado;
      set
      {
        // Picking the node that is already selected does not reload the workflow; a save handler
        // or AtualizaArvore must be used for that.
        if (Equals(nodeSelecionado, value))
          return;
        nodeSelecionado = value;
        notify(nameof(NodeSelecionado));
        // Runs on every real change, including null, which clears Workflow and disables every
        // stage.
        carregaWorkflow();
      }
    }

    public void AtualizaArvore()
    {
      try
      {
        viewServices.ShowWaitCursor();
        ArvoreDeProducoesDeRacoesDTO arvore = RestClient.Get<ArvoreDeProducoesDeRacoesDTO>("RacoesAPI/WorkflowsDeProducao/ListaArvore");
        ArvoreDeSemanas.Carrega(Nodes, arvore);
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
    /// Day nodes are the third level of the tree. On an empty tree this passes null, which
    /// selecionaDia ignores.
    /// </summary>
    public void SelecionaUltimoDia() => selecionaDia(Nodes.SelectMany(a => a.Nodes).SelectMany(s => s.Nodes).LastOrDefault());

    public void IncluiWorkflow()
    {
      try
      {
        // A null result means the user cancelled. The finally block still restores the cursor,
        // which is harmless here.
        DateTime? data = view.EditaData("Informe a data de produção", DateTime.Today);
        if (data == null)
          return;
        viewServices.ShowWaitCursor();
        // The time part is dropped so the new node can be matched by its date. The response body
        // is not used.
        RestClient.Post<WorkflowDeProducaoDeRacoesDTO>("RacoesAPI/WorkflowsDeProducao/CriaWorkflow", data.Value.Date);
        AtualizaArvore();
        // Day nodes hold their date in Dados. If no node matches, FirstOrDefault yields null and
        // nothing is selected.
        selecionaDia(Nodes.SelectMany(a => a.Nodes).SelectMany(s => s.Nodes).FirstOrDefault(d => (DateTime)d.Dados == data.Value.Date));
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

    public void ExcluiWorkflow()
    {
      try
      {
        // Thrown inside the try, so it reaches the user through ShowError like a service failure.
        if (Workflow == null)
          throw new Exception("Nenhum workflow selecionado!");
        if (!viewServices.Confirm("Confirma a exclusão?"))
          return;
        viewServices.ShowWaitCursor();
        RestClient.Post("RacoesAPI/WorkflowsDeProducao/ExcluiWorkflow", Workflow.Id);
        // Clearing the selection before rebuilding the tree drops the deleted workflow and runs
        // carregaWorkflow with no day.
        NodeSelecionado = null;
        AtualizaArvore();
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
    /// Opens the stage in its control; a stage whose previous stage is not done stays closed.
    /// </summary>
    public void SelecionaEtapa(EtapaVM etapa)
    {
      // A closed stage keeps the current selection and editor unchanged.
      if (etapa == null || !etapa.IsHabilitada)
        return;
      foreach (EtapaVM e in Etapas)
        e.IsSelecionada = e == etapa;
      notify(nameof(EtapaSelecionada));
      editaEtapa();
    }

    public void AlteraTolerancias()
    {
      try
      {
        viewServices.ShowWaitCursor();
        ToleranciasPesagemIngredientesParaRacoesDTO tolerancias = RestClient.Get<ToleranciasPesagemIngredientesParaRacoesDTO>("RacoesAPI/ToleranciasPesagemIngredientes");
        // Restored before the editor opens so the cursor is normal while the user edits. The
        // finally block resets it again.
        viewServices.ShowDefaultCursor();
        view.EditaTolerancias(tolerancias);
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

    #region Saves reported by the stage controls

    /// <summary>
    /// Each save reloads the workflow, so the new log appears and the next stage can open.
    /// </summary>
    public void PlanoDiarioDeProducaoDeRacoesViewModel_PlanoSalvo(object sender, EventArgs e) => carregaWorkflow();

    public void VerificacaoDeIngredientesParaRacoesViewModel_VerificacaoSalva(object sender, EventArgs e) => carregaWorkflow();

    public void PesagemDeMicroIngredientesViewModel_PesagemSalva(object sender, EventArgs e) => carregaWorkflow();

    public void ConferenciaDePesagemDeIngredientesViewModel_ConferenciaSalva(object sender, EventArgs e) => carregaWorkflow();

    public void MisturaEArmazenagemViewModel_MisturaEArmazenagemSalva(object sender, EventArgs e) => carregaWorkflow();

    #endregion

    private void selecionaDia(TreeItem dia)
    {
      if (dia == null)
        return;
      // Expands both ancestors so the day is visible. This assumes the node has a parent and a
      // grandparent.
      dia.Parent.Parent.IsExpanded = true;
      dia.Parent.IsExpanded = true;
      // Setting the property loads the workflow. IsSelected then highlights the node in the tree.
      NodeSelecionado = dia;
      dia.IsSelected = true;
    }

    /// <summary>
    /// Loads a fresh workflow of the selected day, refreshes the stages and reopens the selected
    /// stage, which stays selected only while it is open.
    /// </summary>
    private void carregaWorkflow()
    {
      try
      {
        viewServices.ShowWaitCursor();
        // Only level 2 nodes, the days, load a workflow; week or higher nodes leave Workflow null.
        // Each load gets a new object.
        Workflow = NodeSelecionado?.Nivel == 2 ? RestClient.Get<WorkflowDeProducaoDeRacoesDTO>("RacoesAPI/WorkflowsDeProducao/Workflow", (DateTime)NodeSelecionado.Dados) : null;
        notify(nameof(Workflow));
        foreach (EtapaVM etapa in Etapas)
        {
          if (!etapa.IsHabilitada)
            etapa.IsSelecionada = false;
          // Log, IsRealizada and IsHabilitada are computed from Workflow, so every stage must be
          // told to refresh after it changes.
          etapa.NotifyAll();
        }
        notify(nameof(EtapaSelecionada));
        // Reopens the editor for the stage that is still selected; when none is, nothing opens.
        editaEtapa();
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

    private void editaEtapa()
    {
      try
      {
        // A null Tipo matches no case. A selected stage is always enabled, and an enabled stage
        // requires a non-null Workflow, so Workflow can be dereferenced here.
        switch (EtapaSelecionada?.Tipo)
        {
          case TipoDeEtapa.PlanoDeProducao:
            PlanoDiarioDeProducaoDeRacoesDTO plano = RestClient.Post<PlanoDiarioDeProducaoDeRacoesDTO>("RacoesAPI/PlanosDiariosDeProducao/ConsultaPlano", Workflow.DataDeProducao);
            // When the service returns no plan, the editor opens on an empty plan for the
            // production date.
            view.EditaPlanoDiarioDeProducao(plano ?? new PlanoDiarioDeProducaoDeRacoesDTO { DataDeProducao = Workflow.DataDeProducao });
            break;
          case TipoDeEtapa.VerificacaoDeIngredientes:
            view.EditaVerificacaoDeIngredientes(RestClient.Get<DemandaDeIngredientesParaRacoesDTO>("RacoesAPI/DemandasDeIngredientes", Workflow.DataDeProducao));
            break;
          case TipoDeEtapa.PesagemDeMedicamentos:
            view.EditaPesagemDeMedicamentos();
            break;
          case TipoDeEtapa.PesagemDeMicroIngredientes:
            view.EditaPesagemDeMicroIngredientes();
            break;
          case TipoDeEtapa.ConferenciaDaPesagem:
            view.EditaConferenciaDePesagemDeIngredientes();
            break;
          case TipoDeEtapa.MisturaEArmazenagem:
            view.EditaMisturaEArmazenagem();
            break;
        }
      }
      catch (Exception ex)
      {
        // Failures are reported but do not change the stage selection.
        viewServices.ShowError(ex);
      }
    }

    /// <summary>
    /// The order is significant: IsHabilitada uses Tipo - 1 as the prerequisite stage, and Etapas
    /// follows this order.
    /// </summary>
    public enum TipoDeEtapa
    {
      PlanoDeProducao,
      VerificacaoDeIngredientes,
      PesagemDeMedicamentos,
      PesagemDeMicroIngredientes,
      ConferenciaDaPesagem,
      MisturaEArmazenagem
    }

    /// <summary>
    /// Uma etapa do workflow, com o seu log quando realizada.
    /// </summary>
    public class EtapaVM : VmBase
    {
      /// <summary>
      /// Back reference used to read the parent's current Workflow on each access.
      /// </summary>
      private readonly WorkflowDeProducaoDeRacoesViewModel viewModel;
      private bool isSelecionada;

      public EtapaVM(WorkflowDeProducaoDeRacoesViewModel viewModel, TipoDeEtapa tipo)
      {
        this.viewModel = viewModel;
        Tipo = tipo;
      }

      public TipoDeEtapa Tipo { get; }

      public string Nome
      {
        get
        {
          switch (Tipo)
          {
            case TipoDeEtapa.PlanoDeProducao: return "Plano de produção";
            case TipoDeEtapa.VerificacaoDeIngredientes: return "Verificação de ingredientes";
            case TipoDeEtapa.PesagemDeMedicamentos: return "Dosagem de medicamentos";
            case TipoDeEtapa.PesagemDeMicroIngredientes: return "Pesagem de micro e meso ingredientes";
            case TipoDeEtapa.ConferenciaDaPesagem: return "Conferência da pesagem";
            // The default branch covers MisturaEArmazenagem, the only value not listed.
            default: return "Mistura e armazenagem";
          }
        }
      }

      /// <summary>
      /// Null both when there is no workflow and when the stage is not done yet.
      /// </summary>
      public WorkflowDeProducaoDeRacoesDTO.LogDTO Log => etapa(Tipo)?.Log;

      public bool IsRealizada => Log != null;

      /// <summary>
      /// Formats the date as day/month/year followed by 24-hour hours and minutes, then the user
      /// name.
      /// </summary>
      public string DescricaoDoLog => Log == null ? null : $"Realizada em {Log.DataEHoraRealizacao:dd/MM/yyyy HH:mm} por {Log.NomeDoUsuario}";

      /// <summary>
      /// A stage opens once the stage before it is done; the two weighings (medicines, micro and
      /// meso) both follow the verification, as their screens assume.
      /// </summary>
      public bool IsHabilitada => viewModel.Workflow != null
        && (Tipo == TipoDeEtapa.PlanoDeProducao || etapa(Tipo == TipoDeEtapa.PesagemDeMicroIngredientes ? TipoDeEtapa.VerificacaoDeIngredientes : Tipo - 1)?.Log != null);

      public bool IsSelecionada
      {
        get => isSelecionada;
        set
        {
          // Skips redundant notifications when carregaWorkflow or SelecionaEtapa assign the same
          // value.
          if (isSelecionada == value)
            return;
          isSelecionada = value;
          notify(nameof(IsSelecionada));
        }
      }

      /// <summary>
      /// Maps a stage type to its DTO part, returning null without a workflow. IsHabilitada calls
      /// it with the prerequisite type; for ConferenciaDaPesagem (4), 4 - 1 = 3 gives
      /// PesagemDeMicroIngredientes, so that stage needs the micro weighing log.
      /// </summary>
      private WorkflowDeProducaoDeRacoesDTO.EtapaDTO etapa(TipoDeEtapa tipo)
      {
        WorkflowDeProducaoDeRacoesDTO workflow = viewModel.Workflow;
        switch (tipo)
        {
          case TipoDeEtapa.PlanoDeProducao: return workflow?.EtapaDePlanoDeProducao;
          case TipoDeEtapa.VerificacaoDeIngredientes: return workflow?.EtapaDeVerificacaoDeIngredientes;
          case TipoDeEtapa.PesagemDeMedicamentos: return workflow?.EtapaDePesagemDeMedicamentos;
          case TipoDeEtapa.PesagemDeMicroIngredientes: return workflow?.EtapaDePesagemDeMicroIngredientes;
          case TipoDeEtapa.ConferenciaDaPesagem: return workflow?.EtapaDeConferenciaDaPesagem;
          default: return workflow?.EtapaDeMisturaArmazenagem;
        }
      }
    }
  }
}
