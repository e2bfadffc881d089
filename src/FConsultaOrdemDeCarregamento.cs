using DataTransfer.DTO;
using ValdaRio.Views;

namespace ValdaRio
{
    /// <summary>
    /// Shows a loading order for consultation only.
    /// </summary>
    public class FConsultaOrdemDeCarregamento : OrdemDeCarregamentoDeRacaoView
    {
        public FConsultaOrdemDeCarregamento(OrdemDeCarregamentoDeRacaoDTO ordem) : base(ordem, true)
        {
        }
    }
}
