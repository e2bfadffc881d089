using System;
using System.Collections.Generic;
using DataTransfer.DTO;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura de uma tela dos itens do workflow de produção de rações.
    /// </summary>
    public interface IWorkflowDeProducaoDeRacoesUserControl
    {
        /// <summary>
        /// Edita uma consulta a movimentação da produção de rações.
        /// </summary>
        /// <param name="transacoes">A transação que desejo consultar.</param>
        /// <param name="titulo">O título da tela.</param>
        /// <returns>Verdadeiro se a edição foi confirmada.</returns>
        bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo);

        /// <summary>
        /// Edita uma data de plano.
        /// </summary>
        /// <param name="titulo">Título da caixa de diálogo.</param>
        /// <param name="dataSugerida">Uma data de referência inicial.</param>
        /// <returns>A data desejada ou nada.</returns>
        DateTime? EditaData(string titulo, DateTime dataSugerida);

        /// <summary>
        /// Edita tolerâncias de pesagem de ingredientes.
        /// </summary>
        /// <param name="faixas">Faixas de tolerâncias.</param>
        /// <returns>Verdadeiro se salvou as edições.</returns>
        bool EditaTolerancias(ToleranciasPesagemIngredientesParaRacoesDTO faixas);

        /// <summary>
        /// Confirma exclusão de itens do plano.
        /// </summary>
        /// <param name="indices">Índices dos itens do plano.</param>
        void SelecionaItensDoPlano(IEnumerable<int> indices);

        /// <summary>
        /// Edita um plano diário de produção.
        /// </summary>
        /// <param name="plano">Plano diário e seus itens.</param>
        void EditaPlanoDiarioDeProducao(PlanoDiarioDeProducaoDeRacoesDTO plano);

        /// <summary>
        /// Edita a lista de verificação de ingredientes de uma ou mais ordens de produção.
        /// </summary>
        /// <param name="demanda">Demanda de um ou mais pedidos.</param>
        void EditaVerificacaoDeIngredientes(DemandaDeIngredientesParaRacoesDTO demanda);

        /// <summary>
        /// Edita os medicamentos pesados das ordens de produção.
        /// </summary>
        void EditaPesagemDeMedicamentos();

        /// <summary>
        /// Edita os microingredientes pesados das ordens de produção.
        /// </summary>
        void EditaPesagemDeMicroIngredientes();

        /// <summary>
        /// Edita a conferência do pesado de ingredientes.
        /// </summary>
        void EditaConferenciaDePesagemDeIngredientes();

        /// <summary>
        /// Edita as misturas e as armazenagens das ordens de produção.
        /// </summary>
        void EditaMisturaEArmazenagem();
    }
}
