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

        public BasicPeriodoDTO()
        {
        }

        public BasicPeriodoDTO(DateTime dataInicial, DateTime dataFinal)
        {
            DataInicial = dataInicial;
            DataFinal = dataFinal;
        }

        /// <summary>
        /// O período por extenso, como "De 01/12/2026 a 31/12/2026".
        /// </summary>
        public string Descricao => $"De {DataInicial:dd/MM/yyyy} a {DataFinal:dd/MM/yyyy}";

        public BasicPeriodoDTO Clone() => new BasicPeriodoDTO(DataInicial, DataFinal);

        public static void Copy(BasicPeriodoDTO origem, BasicPeriodoDTO destino)
        {
            destino.DataInicial = origem.DataInicial;
            destino.DataFinal = origem.DataFinal;
        }
    }

    /// <summary>
    /// Período de datas editado numa tela.
    /// </summary>
    public class PeriodoDTO : BasicPeriodoDTO
    {
        public PeriodoDTO(DateTime dataInicial, DateTime dataFinal) : base(dataInicial, dataFinal)
        {
        }
    }
}
