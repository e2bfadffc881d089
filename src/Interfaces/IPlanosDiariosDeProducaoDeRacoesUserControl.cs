using System;
using System.Collections.Generic;
using DataTransfer.DTO;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela de coordenação dos planos diários de produção de rações.
    /// </summary>
    public interface IPlanosDiariosDeProducaoDeRacoesUserControl
    {
        /// <summary>
        /// Edita uma consulta a movimentação dos planos de produção.
        /// </summary>
        /// <param name="transacoes">A transação que desejo consultar.</param>
        /// <param name="titulo">O título da tela.</param>
        /// <returns>Verdadeiro se a edição foi confirmada.</returns>
        bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo);

        /// <summary>
        /// Seleciona itens do pedido.
        /// </summary>
        /// <param name="itens">Itens do pedido.</param>
        /// <returns>Itens desejados ou nada.</returns>
        List<ItensDePedidosDeRacaoAProgramarDTO.Item> SelecionaItensDePedidos(List<ItensDePedidosDeRacaoAProgramarDTO.Item> itens);

        /// <summary>
        /// Edita uma data de plano.
        /// </summary>
        /// <param name="titulo">Título da caixa de diálogo.</param>
        /// <param name="dataSugerida">Uma data de referência inicial.</param>
        /// <returns>A data desejada ou nada.</returns>
        DateTime? EditaData(string titulo, DateTime dataSugerida);

        /// <summary>
        /// Confirma exclusão de itens do plano.
        /// </summary>
        /// <param name="indices">Índices dos itens do plano.</param>
        void SelecionaItensDoPlano(IEnumerable<int> indices);
    }
}
