using DataTransfer.DTO;
using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela de ordens de carregamento de rações.
    /// </summary>
    public interface IOrdensDeCarregamentoDeRacoesView : IView
    {
        /// <summary>
        /// Edita uma ordem de carregamento.
        /// </summary>
        /// <param name="ordem">A ordem completa, com os itens.</param>
        /// <param name="isModoConsulta">Indica se é uma consulta ou uma alteração.</param>
        /// <returns>Verdadeiro se a edição foi gravada.</returns>
        bool EditaOrdem(OrdemDeCarregamentoDeRacaoDTO ordem, bool isModoConsulta);

        /// <summary>
        /// Registra o embarque de uma ordem; verdadeiro se foi gravado.
        /// </summary>
        bool EditaEmbarque(EmbarqueDeRacaoDTO embarque);

        /// <summary>
        /// Registra a entrega de uma ordem; verdadeiro se foi gravada.
        /// </summary>
        bool EditaEntrega(EntregaDeRacaoDTO entrega);

        /// <summary>
        /// Apresenta uma ordem de carregamento só para consulta.
        /// </summary>
        void ApresentaOrdem(OrdemDeCarregamentoDeRacaoDTO ordem);

        /// <summary>
        /// Escolhe os itens de pedidos e as quantidades a carregar.
        /// </summary>
        /// <returns>A escolha, ou nulo quando cancelada.</returns>
        PedidosDeRacaoACarregarDTO SelecionaPedidosParaCarregamento(PedidosComSaldoAEmbarcarDTO pedidos);
    }
}
