using DataTransfer.DTO;
using System.Collections.Generic;
using DataTransfer.Proxy;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// Serviço de estoques; cada chamada leva a sessão do usuário.
    /// </summary>
    public static class Estoques2
    {
        /// <summary>
        /// As pesagens de milho que ainda não têm análise de qualidade.
        /// </summary>
        public static PesagemProxy[] ListaPesagensDeMilhoSemAnaliseDeQualidade(string sessionId) =>
            RestClient.Get<List<PesagemProxy>>("EstoquesAPI/Pesagens/MilhoSemAnaliseDeQualidade").ToArray();

        /// <summary>
        /// Uma balança pelo seu identificador, ou nulo.
        /// </summary>
        public static BalancaDTO ConsultaBalanca(string sessionId, int idBalanca) =>
            RestClient.Get<BalancaDTO>("EstoquesAPI/Balancas/Balanca", idBalanca);
    }
}
