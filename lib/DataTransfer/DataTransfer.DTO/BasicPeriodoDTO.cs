using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Período de datas de uma consulta.
    /// </summary>
    public class BasicPeriodoDTO
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
    }
}
