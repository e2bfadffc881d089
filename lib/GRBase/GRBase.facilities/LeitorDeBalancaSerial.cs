using System.Globalization;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace GRBase.facilities
{
    /// <summary>
    /// Stand-in for the scale device: it reads the weight that the stand-in server's scale holds,
    /// as the device would send it (before the scale's correction coefficient).
    /// </summary>
    public class LeitorDeBalancaSerial
    {
        public decimal LePeso(BalancaDTO balanca) => RestClient.Get<decimal>("EstoquesAPI/Balancas/Leitura", balanca.Id);

        /// <summary>
        /// A leitura como texto, com ponto decimal.
        /// </summary>
        public string LePesoAsString(BalancaDTO balanca) => LePeso(balanca).ToString(CultureInfo.InvariantCulture);
    }
}
