/*
 * Drives a screen for veterinary prescriptions of medications added to feed. Loading runs as a
 * chain of property setters: AtualizaArvore fetches the week tree and selects its last week.
 * Setting NodeSelecionado then reloads Sumarios for that week and picks the last one, and setting
 * SumarioSelecionado fetches that prescription into Prescricao. Edits go through PrescricaoVM and
 * its nested view models, which write straight into the DTO that SalvaPrescricao posts, so
 * reloading the prescription is also how unsaved changes are dropped. Server calls go through
 * RestClient inside try blocks, and failures are shown with viewServices.ShowError instead of
 * reaching the caller.
 */
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.Caches;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using PdfUtility;
using Presentation.Infra.Collections;
using Presentation.Infra.Tree;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ValdaRio.Interfaces;
using WebserviceClients.Rest;
using static DataTransfer.DTO.ArvoreDeProducoesDeRacoesDTO;

namespace ValdaRio.ViewModels
{
  /// <summary>
  /// As prescrições veterinárias de medicamentos para rações: a árvore das semanas que têm
  /// prescrições, as prescrições da semana escolhida e a edição de uma delas.
  /// </summary>
  public class PrescricoesDeMedicamentosParaRacoesViewModel : VmBase, ISearchable
  {
    /// <summary>
    /// Origin key shared by the transaction-log query in ConsultaLogDaPrescricao and the
    /// shared-document import in IncluiAnexo.
    /// </summary>
    private const string Origem = "PRESCRIÇÕES DE MEDICAMENTOS PARA RAÇÕES";
    private readonly IViewServices viewServices = new ViewServices();
    private readonly IPrescricoesDeMedicamentosParaRacoesUserControl view;
    private TreeItem nodeSelecionado;
    private SumarioVM sumarioSelecionado;
    private PrescricaoVM prescricao;
    private string textToSearch;

    /// <summary>
    /// Top-level tree items whose children are the week nodes; AtualizaArvore and SalvaPrescricao
    /// look only at that second level.
    /// </summary>
    public ObservableCollection<TreeItem> Nodes { get; } = new ObservableCollection<TreeItem>();

    /// <summary>
    /// Summaries of the selected week, rebuilt by atualizaSumarios and passed the current search
    /// text after each rebuild.
    /// </summary>
    public ExtendedObservableCollection<SumarioVM> Sumarios { get; } = new ExtendedObservableCollection<SumarioVM>();

    public PrescricoesDeMedicamentosParaRacoesViewModel(IPrescricoesDeMedicamentosParaRacoesUserControl view)
    {
      this.view = view;
      // Loading happens at construction; if the request fails, the error is shown and the tree,
      // summaries and prescription stay empty.
      AtualizaArvore();
    }

    /// <summary>
    /// Selecting a week loads its prescriptions and the last of them.
    /// </summary>
    public TreeItem NodeSelecionado
    {
      get => nodeSelecionado;
      set
      {
        // If the new node equals the current one, nothing reloads, so reselecting the same week
        // does not refresh its summaries.
        if (Equals(nodeSelecionado, value))
          return;
        nodeSelecionado = value;
        notify(nameof(NodeSelecionado));
        atualizaSumarios();
        // Null for an empty week or a node that isn't a week, which clears Prescricao through the
        // setter; when the selection is already null the setter returns early and Prescricao is
        // left as it is.
        SumarioSelecionado = Sumarios.LastOrDefault();
      }
    }

    /// <summary>
    /// Each selection loads the prescription and discards unsaved edits.
    /// </summary>
    public SumarioVM SumarioSelecionado
    {
      get => sumarioSelecionado;
      set
      {
        if (Equals(sumarioSelecionado, value))
          return;
        sumarioSelecionado = value;
        notify(nameof(SumarioSelecionado));
        // Runs even when value is null, in which case Prescricao becomes null without a request.
        recuperaPrescricao();
      }
    }

    public PrescricaoVM Prescricao
    {
      get => prescricao;
      private set
      {
        prescricao = value;
        notify(nameof(Prescricao));
      }
    }

    public string TextToSearch
    {
      get => textToSearch;
      set
      {
        if (string.Equals(textToSearch, value, StringComparison.Ordinal))
          return;
        textToSearch = value;
        notify(nameof(TextToSearch));
        // Filters the summaries already loaded; atualizaSumarios applies the same text again after
        // each reload.
        Sumarios.Search(textToSearch);
      }
    }

    public void AtualizaArvore()
    {
      try
      {
        viewServices.ShowWaitCursor();
        ArvoreDeProducoesDeRacoesDTO arvore = RestClient.Get<ArvoreDeProducoesDeRacoesDTO>("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/ListaArvore");
        ArvoreDeSemanas.Carrega(Nodes, arvore);
        // The last week of the last top-level item; null when the tree or that item has no
        // children.
        TreeItem ultima = Nodes.LastOrDefault()?.Nodes.LastOrDefault();
        if (ultima != null)
        {
          // Parent is dereferenced, so a week node must have a parent item.
          ultima.Parent.IsExpanded = true;
          ultima.IsSelected = true;
        }
        // Set even when null, so an empty tree also clears the selection through the setter.
        NodeSelecionado = ultima;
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

    public void Ordena(string nomeDaPropriedade) => Sumarios.Sort(nomeDaPropriedade);

    /// <summary>
    /// A new prescription, issued today, in the form; it belongs to no listed summary.
    /// </summary>
    public void IncluiPrescricao()
    {
      // The order matters: clearing the selection sets Prescricao to null through
      // recuperaPrescricao, so doing it after the next line would wipe the new form.
      SumarioSelecionado = null;
      // The new DTO carries only today's date; IncluiAnexo refuses to attach while its Id is 0.
      Prescricao = new PrescricaoVM(new PrescricaoDeMedicamentosParaRacaoDTO { DataDeEmissao = DateTime.Today });
    }

    public void ExcluiPrescricao()
    {
      try
      {
        if (SumarioSelecionado == null)
          throw new Exception("Nenhuma prescrição selecionada!");
        if (!viewServices.Confirm("Confirma a exclusão?"))
          return;
        viewServices.ShowWaitCursor();
        // The server deletes first, so a failed request leaves the summary listed.
        RestClient.Post("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/ExcluiPrescricao", SumarioSelecionado.Id);
        Sumarios.RemoveItem(SumarioSelecionado);
        // Also clears Prescricao, via recuperaPrescricao.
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

    /// <summary>
    /// Re-reads the prescription from the server; since edits live in the DTO, this drops any
    /// unsaved change, and with no summary selected it clears the form.
    /// </summary>
    public void AtualizaPrescricao() => recuperaPrescricao();

    /// <summary>
    /// Same reload as AtualizaPrescricao; a new, never-saved prescription has no summary, so
    /// undoing clears it from the form instead of restoring it.
    /// </summary>
    public void DesfazAlteracoesDaPrescricao() => recuperaPrescricao();

    /// <summary>
    /// Saves the prescription, then shows it under its week, selected.
    /// </summary>
    public void SalvaPrescricao()
    {
      try
      {
        if (Prescricao == null)
          return;
        viewServices.ShowWaitCursor();
        // The server returns the saved Id, which is what a new prescription lacked until now.
        int id = RestClient.Post<IdentificadorDTO>("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/SalvaPrescricao", Prescricao.Prescricao).Id;
        // Read before AtualizaArvore, because the reload reselects the last week and replaces
        // Prescricao with that week's last prescription.
        DateTime data = Prescricao.Prescricao.DataDeEmissao;
        AtualizaArvore();
        // The week containing the issue date, with DataInicial and DataFinal both inclusive; every
        // week node must carry a NodeSemana. If no week matches, First throws and the error is
        // shown, leaving the tree as AtualizaArvore selected it.
        TreeItem semana = Nodes.SelectMany(a => a.Nodes).First(n => ((NodeSemana)n.Dados).DataInicial <= data && ((NodeSemana)n.Dados).DataFinal >= data);
        semana.Parent.IsExpanded = true;
        semana.IsSelected = true;
        // Reloads the summaries unless this week equals the one AtualizaArvore just selected,
        // whose summaries were loaded after the save anyway.
        NodeSelecionado = semana;
        // Selecting the saved summary fetches the prescription again, so the form shows the
        // server's version.
        SumarioSelecionado = Sumarios.First(s => s.Id == id);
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

    public void ConsultaLogDaPrescricao()
    {
      try
      {
        if (Prescricao == null)
          return;
        // The log query filters by this screen's origin and the single prescription Id.
        List<FiltroDeOrigemDeTransacaoRealizadaDTO> filtro = new List<FiltroDeOrigemDeTransacaoRealizadaDTO> {
          new FiltroDeOrigemDeTransacaoRealizadaDTO(Origem, new List<int> { Prescricao.Prescricao.Id })
        };
        viewServices.ShowWaitCursor();
        TransacoesRealizadasDTO transacoes = RestClient.Post<TransacoesRealizadasDTO>("AdministracaoAPI/TransacoesRealizadas/ListaPorOrigens", filtro);
        // Restores the cursor before the log window opens; the finally repeats it for the error
        // path.
        viewServices.ShowDefaultCursor();
        // The Id is padded to four digits, so Id 7 gives "Log da prescrição 0007".
        view.ConsultaLog(transacoes, $"Log da prescrição {Prescricao.Prescricao.Id:0000}");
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

    public void SelecionaVeterinario()
    {
      // Active veterinarians from the cache, sorted by name; a null return means the choice was
      // cancelled and the prescription is untouched.
      ClienteFornecedorDTO veterinario = view.SelecionaVeterinario(Cache.ClienteFornecedorCache.VeterinariosAtivos.OrderBy(v => v.Nome).ToList());
      if (veterinario != null)
        Prescricao.DefineVeterinario(new ReferenciaDTO { Id = veterinario.Id, Nome = veterinario.Nome });
    }

    public void SelecionaRacao()
    {
      // Only active stock items flagged as feed.
      ReferenciaDTO racao = selecionaItemDeEstoque("Selecione a ração", Cache.ItemDeEstoqueCache.ItensAtivos.Where(i => i.IsRacao));
      if (racao != null)
        Prescricao.DefineRacao(racao);
    }

    public void SelecionaGranja()
    {
      // Farms come from the local cache sorted by name; the chosen item's Id and Caption become
      // the reference.
      SelectableItem item = view.SelecionaGranja("Selecione a granja", new ExtendedSelectableListFactory().Create(CacheLocal.Granjas.OrderBy(g => g.Nome)));
      if (item != null)
        Prescricao.DefineGranja(new ReferenciaDTO { Id = item.Id, Nome = item.Caption });
    }

    public void IncluiMedicamentoPrescrito()
    {
      ReferenciaDTO medicamento = selecionaMedicamento();
      // The new row has only the medication set; dose and inclusion start at the DTO's defaults.
      if (medicamento != null)
        Prescricao.IncluiMedicamento(new PrescricaoDeMedicamentosParaRacaoDTO.MedicamentoPrescritoDTO { Medicamento = medicamento });
    }

    public void ExcluiMedicamentoPrescrito(MedicamentoPrescritoVM medicamento)
    {
      if (medicamento != null)
        Prescricao.ExcluiMedicamento(medicamento);
    }

    /// <summary>
    /// Troca o medicamento da linha, mantendo a dose e a inclusão.
    /// </summary>
    public void AlteraMedicamentoPrescrito(MedicamentoPrescritoVM medicamentoPrescrito)
    {
      // With no row the dialog is not opened, and a cancelled dialog leaves the row unchanged.
      ReferenciaDTO medicamento = medicamentoPrescrito == null ? null : selecionaMedicamento();
      if (medicamento != null)
        medicamentoPrescrito.DefineMedicamento(medicamento);
    }

    /// <summary>
    /// Attaches documents to a saved prescription.
    /// </summary>
    public void IncluiAnexo()
    {
      try
      {
        // No prescription, or one with Id 0, means nothing has been saved yet to attach to.
        if ((Prescricao?.Prescricao.Id ?? 0) == 0)
          throw new Exception("Salve a prescrição antes de anexar documentos!");
        // On a true return the prescription is re-read to list the new attachments, which also
        // drops unsaved edits in the form.
        if (view.ImportaDocumentosCompartilhados(Origem, Prescricao.Prescricao.Id))
          recuperaPrescricao();
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
    }

    public void ExcluiAnexo(AnexoVM anexo)
    {
      try
      {
        if (anexo == null || !viewServices.Confirm("Confirma a exclusão do anexo?"))
          return;
        // Deleted on the server first; the row leaves the list only if the request succeeds.
        RestClient.Post("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/ExcluiAnexo", anexo.Anexo.Id);
        Prescricao.Anexos.Remove(anexo);
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
    }

    /// <summary>
    /// Opens the attachment with the system's viewer, from a copy in the temporary folder.
    /// </summary>
    public void VisualizaAnexo(AnexoVM anexo)
    {
      try
      {
        if (anexo == null)
          return;
        // The file name is the attachment's name plus its extension, so viewing the same
        // attachment twice writes over the earlier copy.
        string caminho = Path.Combine(Path.GetTempPath(), anexo.Anexo.Nome + anexo.Anexo.Extensao);
        BaixaAnexo(anexo, caminho);
        PdfViewer.View(caminho);
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
    }

    public void BaixaAnexo(AnexoVM anexo, string caminho)
    {
      try
      {
        DocumentoCompartilhadoDTO documento = RestClient.Get<DocumentoCompartilhadoDTO>("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/Anexo", anexo.Anexo.Id);
        // WriteAllBytes creates the file or replaces an existing one at that path.
        File.WriteAllBytes(caminho, documento.Conteudo);
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
    }

    /// <summary>
    /// Only active stock items flagged as veterinary medication; shared by adding and by changing a
    /// row.
    /// </summary>
    private ReferenciaDTO selecionaMedicamento() => selecionaItemDeEstoque("Selecione o medicamento", Cache.ItemDeEstoqueCache.ItensAtivos.Where(i => i.IsMedicamentoVeterinario));

    private ReferenciaDTO selecionaItemDeEstoque(string titulo, IEnumerable<ItemDeEstoque> itens)
    {
      // Items are shown sorted by name; a cancelled dialog returns null, which every caller checks
      // before changing the prescription.
      SelectableItem item = view.SelecionaItemDeEstoque(titulo, new ExtendedSelectableListFactory().Create(itens.OrderBy(i => i.Nome)));
      return item == null ? null : new ReferenciaDTO { Id = item.Id, Nome = item.Caption };
    }

    private void atualizaSumarios()
    {
      try
      {
        // Cleared before the type check, so selecting a node that isn't a week leaves an empty
        // list.
        Sumarios.ClearAll();
        if (!(NodeSelecionado?.Dados is NodeSemana semana))
          return;
        viewServices.ShowWaitCursor();
        // The week's first and last dates are sent as the period.
        foreach (SumarioDePrescricaoDeMedicamentosParaRacaoDTO sumario in RestClient.Post<List<SumarioDePrescricaoDeMedicamentosParaRacaoDTO>>(
          "RacoesAPI/PrescricoesDeMedicamentosParaRacoes/ListaSumarios", new BasicPeriodoDTO(semana.DataInicial, semana.DataFinal)))
          Sumarios.AddItem(new SumarioVM(sumario));
        // Re-applies the current search text so the filter survives the reload.
        Sumarios.Search(textToSearch);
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

    private void recuperaPrescricao()
    {
      try
      {
        viewServices.ShowWaitCursor();
        // If the request fails, Prescricao keeps its previous value and the error is shown.
        Prescricao = SumarioSelecionado == null ? null
          : new PrescricaoVM(RestClient.Get<PrescricaoDeMedicamentosParaRacaoDTO>("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/Prescricao", SumarioSelecionado.Id));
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
    /// Read-only row of the summary grid; every value comes straight from the DTO.
    /// </summary>
    public class SumarioVM
    {
      public SumarioVM(SumarioDePrescricaoDeMedicamentosParaRacaoDTO sumario)
      {
        Sumario = sumario;
      }

      public SumarioDePrescricaoDeMedicamentosParaRacaoDTO Sumario { get; }

      public int Id => Sumario.Id;

      public DateTime DataDeEmissao => Sumario.DataDeEmissao;

      public string NomeDoVeterinario => Sumario.NomeDoVeterinario;

      public string NomeDaRacao => Sumario.NomeDaRacao;

      public string NomeDaGranja => Sumario.NomeDaGranja;

      public decimal QuantidadeDeRacao => Sumario.QuantidadeDeRacao;

      public int DiasDeValidade => Sumario.DiasDeValidade;
    }

    /// <summary>
    /// A prescrição em edição; os campos escrevem direto no DTO que é salvo.
    /// </summary>
    public class PrescricaoVM : VmBase
    {
      public PrescricaoVM(PrescricaoDeMedicamentosParaRacaoDTO prescricao)
      {
        Prescricao = prescricao;
        // The view-model lists are built once here and must then be kept in step with the DTO
        // lists, as IncluiMedicamento and ExcluiMedicamento do.
        foreach (PrescricaoDeMedicamentosParaRacaoDTO.MedicamentoPrescritoDTO medicamento in prescricao.MedicamentosPrescritos)
          MedicamentosPrescritos.Add(new MedicamentoPrescritoVM(medicamento));
        foreach (PrescricaoDeMedicamentosParaRacaoDTO.AnexoDTO anexo in prescricao.Anexos)
          Anexos.Add(new AnexoVM(anexo));
      }

      public PrescricaoDeMedicamentosParaRacaoDTO Prescricao { get; }

      public DateTime? DataDeEmissao
      {
        get => Prescricao.DataDeEmissao;
        set
        {
          // The DTO date is not nullable, so clearing the field stores DateTime.MinValue, which
          // the getter then returns as a date rather than null.
          Prescricao.DataDeEmissao = value ?? DateTime.MinValue;
          notify(nameof(DataDeEmissao));
        }
      }

      /// <summary>
      /// Veterinario, Racao and Granja are read-only here; they change only through the Define
      /// methods, which raise the notification.
      /// </summary>
      public string Veterinario => Prescricao.Veterinario?.Nome;

      public int DiasDeValidade
      {
        get => Prescricao.DiasDeValidade;
        set
        {
          Prescricao.DiasDeValidade = value;
          notify(nameof(DiasDeValidade));
        }
      }

      public string Racao => Prescricao.Racao?.Nome;

      public decimal QuantidadeDeRacao
      {
        get => Prescricao.QuantidadeDeRacao;
        set
        {
          Prescricao.QuantidadeDeRacao = value;
          notify(nameof(QuantidadeDeRacao));
        }
      }

      public string Granja => Prescricao.Granja?.Nome;

      public ObservableCollection<MedicamentoPrescritoVM> MedicamentosPrescritos { get; } = new ObservableCollection<MedicamentoPrescritoVM>();

      public ObservableCollection<AnexoVM> Anexos { get; } = new ObservableCollection<AnexoVM>();

      public void DefineVeterinario(ReferenciaDTO veterinario)
      {
        Prescricao.Veterinario = veterinario;
        notify(nameof(Veterinario));
      }

      public void DefineRacao(ReferenciaDTO racao)
      {
        Prescricao.Racao = racao;
        notify(nameof(Racao));
      }

      public void DefineGranja(ReferenciaDTO granja)
      {
        Prescricao.Granja = granja;
        notify(nameof(Granja));
      }

      public void IncluiMedicamento(PrescricaoDeMedicamentosParaRacaoDTO.MedicamentoPrescritoDTO medicamento)
      {
        // Added both to the DTO list that gets saved and to the displayed list, keeping the two in
        // the same order.
        Prescricao.MedicamentosPrescritos.Add(medicamento);
        MedicamentosPrescritos.Add(new MedicamentoPrescritoVM(medicamento));
      }

      public void ExcluiMedicamento(MedicamentoPrescritoVM medicamento)
      {
        // Removes the wrapped DTO from the saved list by reference, then the wrapper from the
        // displayed one.
        Prescricao.MedicamentosPrescritos.Remove(medicamento.MedicamentoPrescrito);
        MedicamentosPrescritos.Remove(medicamento);
      }
    }

    public class MedicamentoPrescritoVM : VmBase
    {
      public MedicamentoPrescritoVM(PrescricaoDeMedicamentosParaRacaoDTO.MedicamentoPrescritoDTO medicamentoPrescrito)
      {
        MedicamentoPrescrito = medicamentoPrescrito;
      }

      public PrescricaoDeMedicamentosParaRacaoDTO.MedicamentoPrescritoDTO MedicamentoPrescrito { get; }

      /// <summary>
      /// Needs Medicamento to be set; rows added through IncluiMedicamentoPrescrito always have
      /// one.
      /// </summary>
      public string NomeDoMedicamento => MedicamentoPrescrito.Medicamento.Nome;

      public decimal DoseMgPorKgPV
      {
        get => MedicamentoPrescrito.DoseMgPorKgPV;
        set
        {
          MedicamentoPrescrito.DoseMgPorKgPV = value;
          notify(nameof(DoseMgPorKgPV));
        }
      }

      public decimal InclusaoKgPorTon
      {
        get => MedicamentoPrescrito.InclusaoKgPorTon;
        set
        {
          MedicamentoPrescrito.InclusaoKgPorTon = value;
          notify(nameof(InclusaoKgPorTon));
        }
      }

      /// <summary>
      /// The DTO's own list, not an observable copy, so changes made through it raise no
      /// notification.
      /// </summary>
      public List<PrescricaoDeMedicamentosParaRacaoDTO.DosagemDTO> Dosagens => MedicamentoPrescrito.Dosagens;

      public void DefineMedicamento(ReferenciaDTO medicamento)
      {
        MedicamentoPrescrito.Medicamento = medicamento;
        // Only the displayed name is notified; dose and inclusion keep their values.
        notify(nameof(NomeDoMedicamento));
      }
    }

    public class AnexoVM
    {
      public AnexoVM(PrescricaoDeMedicamentosParaRacaoDTO.AnexoDTO anexo)
      {
        Anexo = anexo;
      }

      public PrescricaoDeMedicamentosParaRacaoDTO.AnexoDTO Anexo { get; }
    }
  }
}
