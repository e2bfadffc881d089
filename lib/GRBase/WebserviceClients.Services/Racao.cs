using DataTransfer.DTO;
using Domain.entity;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// Serviço de rações; cada chamada leva a sessão do usuário.
    /// </summary>
    public static class Racao
    {
        public static PedidoDeRacao ConsultaPedido(string sessionId, int idPedidoDeRacao) =>
            RestClient.Get<PedidoDeRacao>("RacoesAPI/Pedidos/Pedido", idPedidoDeRacao);

        /// <summary>
        /// Grava o pedido, novo ou alterado, e devolve o seu identificador.
        /// </summary>
        public static IdentificadorDTO SalvaPedido(string sessionId, PedidoDeRacao pedido) =>
            RestClient.Post<IdentificadorDTO>("RacoesAPI/Pedidos/SalvaPedido", pedido);

        /// <summary>
        /// Grava a análise de qualidade de milho, nova ou alterada.
        /// </summary>
        public static IdentificadorDTO SalvaAnaliseDeQualidadeDeMilho(string sessionId, AnaliseDeMilhoDTO analise) =>
            RestClient.Post<IdentificadorDTO>("RacoesAPI/AnalisesDeMilho/Salva", analise);

        public static void ExcluiPedido(string sessionId, PedidoDeRacao pedido) =>
            RestClient.Post("RacoesAPI/Pedidos/ExcluiPedido", pedido.Id);
    }
}
