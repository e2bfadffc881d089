using System.Collections.Generic;
using DataTransfer.DTO;
using Domain.entity;
using WebserviceClients.Rest;

namespace Facilities.Caches
{
    /// <summary>
    /// Cadastros do módulo guardados na estação; um valor nulo é lido de novo no próximo uso.
    /// </summary>
    public static class CacheLocal
    {
        private static List<Granja> granjas;
        private static List<BalancaDTO> balancas;
        private static List<Granja> granjasAutorizadas;
        private static string sessaoDasGranjasAutorizadas;

        public static IEnumerable<BalancaDTO> Balancas => balancas ?? (balancas = RestClient.Get<List<BalancaDTO>>("RacoesAPI/Balancas"));

        public static List<Granja> Granjas
        {
            get => granjas ?? (granjas = RestClient.Get<List<Granja>>("RacoesAPI/Granjas"));
            set => granjas = value;
        }

        /// <summary>
        /// As granjas em que o usuário da sessão pode lançar.
        /// </summary>
        public static List<Granja> GranjasAutorizadasAoUsuario
        {
            get
            {
                if (granjasAutorizadas == null || sessaoDasGranjasAutorizadas != RestClient.SessionId)
                {
                    granjasAutorizadas = RestClient.Get<List<Granja>>("RacoesAPI/Granjas/AutorizadasAoUsuario");
                    sessaoDasGranjasAutorizadas = RestClient.SessionId;
                }
                return granjasAutorizadas;
            }
        }
    }
}
