/*
 * Weighing record of one truck at a scale, identified by scale prefix and ticket number, with
 * entry weight and optional net weight.
 */
using System;

namespace DataTransfer.Proxy
{
    /// <summary>
    /// Pesagem de um caminhão numa balança.
    /// </summary>
    public class PesagemProxy
    {
        public int Id { get; set; }
        public string PrefixoDaBalanca { get; set; }
        public int NumeroDoTicket { get; set; }
        public DateTime? DataEHoraDaEntrada { get; set; }
        public string PrimeiraPlaca { get; set; }
        public decimal PesoNaEntrada { get; set; }
        public decimal? PesoLiquido { get; set; }
    }
}
