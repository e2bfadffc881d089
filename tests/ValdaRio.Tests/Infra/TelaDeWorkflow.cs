using System;
using System.Collections.Generic;
using DataTransfer.DTO;
using ValdaRio.ViewModels;

namespace ValdaRio.Tests.Infra
{
    /// <summary>
    /// The workflow screen as its WPF control answers its view model: each stage's control gets
    /// the workflow (and the plan or demand) and reports its saves back, as the control does.
    /// </summary>
    public class TelaDeWorkflow : Interfaces.IWorkflowDeProducaoDeRacoesUserControl, Interfaces.IPlanoDiarioDeProducaoDeRacoesUserControl
    {
        public WorkflowDeProducaoDeRacoesViewModel ViewModel;
        public readonly PlanoDiarioDeProducaoDeRacoesViewModel Plano;
        public readonly VerificacaoDeIngredientesParaRacoesViewModel Verificacao = new VerificacaoDeIngredientesParaRacoesViewModel();
        public readonly List<string> EtapasEditadas = new List<string>();
        public DateTime? Data;
        public Func<ToleranciasPesagemIngredientesParaRacoesDTO, bool> Tolerancias = t => false;
        public Func<List<ItensDePedidosDeRacaoAProgramarDTO.Item>, List<ItensDePedidosDeRacaoAProgramarDTO.Item>> SelecaoDeItens = itens => itens;
        public TransacoesRealizadasDTO Log;
        public string TituloDoLog;

        public TelaDeWorkflow()
        {
            Plano = new PlanoDiarioDeProducaoDeRacoesViewModel(this);
        }

        public WorkflowDeProducaoDeRacoesViewModel Abre()
        {
            ViewModel = new WorkflowDeProducaoDeRacoesViewModel(this);
            ViewModel.SelecionaUltimoDia();
            return ViewModel;
        }

        public bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo)
        {
            Log = transacoes;
            TituloDoLog = titulo;
            return true;
        }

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

        public void EditaPesagemDeMedicamentos() => EtapasEditadas.Add("Medicamentos");

        public void EditaPesagemDeMicroIngredientes() => EtapasEditadas.Add("Micro");

        public void EditaConferenciaDePesagemDeIngredientes() => EtapasEditadas.Add("Conferencia");

        public void EditaMisturaEArmazenagem() => EtapasEditadas.Add("Mistura");
    }
}
