/*
 * Plays the part of the workflow screen for tests: the view models call back into it through the
 * four interfaces, and it answers each prompt from public fields that a test sets beforehand. Abre
 * builds the workflow view model and must run before any Edita* method, because each of those
 * reads ViewModel.Workflow and would throw on null. Each Edita* call records its stage name, hands
 * the workflow (and the plan or demand) to that stage's view model, and attaches the stage's save
 * event to the workflow view model's handler. A save made in a stage therefore reaches the
 * workflow, as the real control arranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using ValdaRio.ViewModels;

namespace ValdaRio.Tests.Infra
{
    /// <summary>
    /// The workflow screen as its WPF control answers its view model: each stage's control gets
    /// the workflow (and the plan or demand) and reports its saves back, as the control does.
    /// </summary>
    public class TelaDeWorkflow : Interfaces.IWorkflowDeProducaoDeRacoesUserControl, Interfaces.IPlanoDiarioDeProducaoDeRacoesUserControl,
        Interfaces.IPesagemDeMicroEMesoIngredientesUserControl, Interfaces.IMisturaEArmazenagemUserControl
    {
        /// <summary>
        /// Null until Abre runs; every Edita* method depends on it.
        /// </summary>
        public WorkflowDeProducaoDeRacoesViewModel ViewModel;
        /// <summary>
        /// Built in the constructor because it takes this screen as its callback target.
        /// </summary>
        public readonly PlanoDiarioDeProducaoDeRacoesViewModel Plano;
        public readonly VerificacaoDeIngredientesParaRacoesViewModel Verificacao = new VerificacaoDeIngredientesParaRacoesViewModel();
        public readonly DosagemDeMedicamentosViewModel Dosagem = new DosagemDeMedicamentosViewModel();
        public readonly PesagemDeMicroEMesoIngredientesViewModel MicroEMeso;
        public readonly ConferenciaDePesagemDeIngredientesViewModel Conferencia = new ConferenciaDePesagemDeIngredientesViewModel();
        public readonly MisturaEArmazenagemViewModel Mistura;
        /// <summary>
        /// The storage location name that SelecionaLocalDeArmazenagem looks for; a test changes it
        /// to pick another location.
        /// </summary>
        public string LocalDeArmazenagem = "Fábrica de rações";
        /// <summary>
        /// Stage names in the order the workflow opened them; a stage opened twice appears twice.
        /// </summary>
        public readonly List<string> EtapasEditadas = new List<string>();
        public DateTime? Data;
        /// <summary>
        /// By default any tolerance edit is declined; a test replaces it to inspect or accept the
        /// tolerances.
        /// </summary>
        public Func<ToleranciasPesagemIngredientesParaRacoesDTO, bool> Tolerancias = t => false;
        /// <summary>
        /// The identity default keeps every offered item, as if the user confirmed the whole list.
        /// </summary>
        public Func<List<ItensDePedidosDeRacaoAProgramarDTO.Item>, List<ItensDePedidosDeRacaoAProgramarDTO.Item>> SelecaoDeItens = itens => itens;
        /// <summary>
        /// Log and TituloDoLog hold the last log the workflow asked to show, so a test can inspect
        /// it afterwards.
        /// </summary>
        public TransacoesRealizadasDTO Log;
        public string TituloDoLog;

        public TelaDeWorkflow()
        {
            // Only these three view models take the screen as a callback; the others are created
            // with their fields.
            Plano = new PlanoDiarioDeProducaoDeRacoesViewModel(this);
            MicroEMeso = new PesagemDeMicroEMesoIngredientesViewModel(this);
            Mistura = new MisturaEArmazenagemViewModel(this);
        }

        // The user picks the first prescription offered.
        public Domain.selectable.SelectableItem SelecionaPrescricao(string titulo, Domain.selectable.ExtendedSelectableList opcoes) => opcoes.FirstOrDefault();

        /// <summary>
        /// Matched by exact name, so the result is null when no offered location carries
        /// LocalDeArmazenagem.
        /// </summary>
        public LocalDeArmazenagemDTO SelecionaLocalDeArmazenagem(List<LocalDeArmazenagemDTO> locais) => locais.FirstOrDefault(l => l.Nome == LocalDeArmazenagem);

        public WorkflowDeProducaoDeRacoesViewModel Abre()
        {
            ViewModel = new WorkflowDeProducaoDeRacoesViewModel(this);
            // The view model is returned with the last day already selected, so a test starts from
            // that day's workflow.
            ViewModel.SelecionaUltimoDia();
            return ViewModel;
        }

        public bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo)
        {
            Log = transacoes;
            TituloDoLog = titulo;
            // Returning true reports the log as shown to the user.
            return true;
        }

        /// <summary>
        /// Ignores the title and the suggested date; a null Data answers as if no date were given.
        /// </summary>
        public DateTime? EditaData(string titulo, DateTime dataSugerida) => Data;

        public bool EditaTolerancias(ToleranciasPesagemIngredientesParaRacoesDTO tolerancias) => Tolerancias(tolerancias);

        public void SelecionaItensDoPlano(IEnumerable<int> indices)
        {
        }

        public List<ItensDePedidosDeRacaoAProgramarDTO.Item> SelecionaItensDePedidos(List<ItensDePedidosDeRacaoAProgramarDTO.Item> itens) => SelecaoDeItens(itens);

        public void EditaPlanoDiarioDeProducao(PlanoDiarioDeProducaoDeRacoesDTO plano)
        {
            EtapasEditadas.Add("Plano");
            Plano.Workflow = ViewModel.Workflow;
            Plano.Plano = plano;
            // Detaching before attaching leaves a single subscription when the stage is opened
            // again. Without it, one save would run the workflow handler once for each earlier
            // opening.
            Plano.PlanoSalvo -= ViewModel.PlanoDiarioDeProducaoDeRacoesViewModel_PlanoSalvo;
            Plano.PlanoSalvo += ViewModel.PlanoDiarioDeProducaoDeRacoesViewModel_PlanoSalvo;
        }

        public void EditaVerificacaoDeIngredientes(DemandaDeIngredientesParaRacoesDTO demanda)
        {
            EtapasEditadas.Add("Verificacao");
            Verificacao.Workflow = ViewModel.Workflow;
            Verificacao.Demanda = demanda;
            Verificacao.VerificacaoSalva -= ViewModel.VerificacaoDeIngredientesParaRacoesViewModel_VerificacaoSalva;
            Verificacao.VerificacaoSalva += ViewModel.VerificacaoDeIngredientesParaRacoesViewModel_VerificacaoSalva;
        }

        public void EditaPesagemDeMedicamentos()
        {
            EtapasEditadas.Add("Medicamentos");
            Dosagem.Workflow = ViewModel.Workflow;
            // Medication dosing reports its save through the same workflow handler as
            // micro-ingredient weighing.
            Dosagem.PesagemSalva -= ViewModel.PesagemDeMicroIngredientesViewModel_PesagemSalva;
            Dosagem.PesagemSalva += ViewModel.PesagemDeMicroIngredientesViewModel_PesagemSalva;
        }

        public void EditaPesagemDeMicroIngredientes()
        {
            EtapasEditadas.Add("Micro");
            MicroEMeso.Workflow = ViewModel.Workflow;
            MicroEMeso.PesagemSalva -= ViewModel.PesagemDeMicroIngredientesViewModel_PesagemSalva;
            MicroEMeso.PesagemSalva += ViewModel.PesagemDeMicroIngredientesViewModel_PesagemSalva;
        }

        public void EditaConferenciaDePesagemDeIngredientes()
        {
            EtapasEditadas.Add("Conferencia");
            Conferencia.Workflow = ViewModel.Workflow;
            Conferencia.ConferenciaSalva -= ViewModel.ConferenciaDePesagemDeIngredientesViewModel_ConferenciaSalva;
            Conferencia.ConferenciaSalva += ViewModel.ConferenciaDePesagemDeIngredientesViewModel_ConferenciaSalva;
        }

        public void EditaMisturaEArmazenagem()
        {
            EtapasEditadas.Add("Mistura");
            Mistura.Workflow = ViewModel.Workflow;
            Mistura.MisturaEArmazenagemSalva -= ViewModel.MisturaEArmazenagemViewModel_MisturaEArmazenagemSalva;
            Mistura.MisturaEArmazenagemSalva += ViewModel.MisturaEArmazenagemViewModel_MisturaEArmazenagemSalva;
        }
    }
}
