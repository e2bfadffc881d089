using System.Collections.Generic;
using DataTransfer.DTO;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura de uma tela de despacho de ordens de produção para as pesagens parciais.
    /// </summary>
    public interface IPlanoDiarioDeProducaoDeRacoesUserControl
    {
        /// <summary>
        /// Edita uma consulta a movimentação de pesagem de ordens de produção.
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
        /// Seleciona itens do plano.
        /// </summary>
        /// <param name="indices">Índices dos itens do plano.</param>
        void SelecionaItensDoPlano(IEnumerable<int> indices);
    }
}
