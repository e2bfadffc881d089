using DataTransfer.DTO;
using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura de uma tela de lançamento de consumo de uma ração em determinado centro de custo em um
    /// determinado dia.
    /// </summary>
    public interface IConsumoDeRacoesPorDataView : IView
    {
        /// <summary>
        /// Edita ou consulta um registro de consumo de uma ração em determinado centro de custo em um determinado dia.
        /// </summary>
        /// <param name="consumo">Os dados do consumo manual.</param>
        /// <param name="isModoConsulta">Indica se é um consulta.</param>
        /// <returns>verdadeiro se confirmou a edição</returns>
        bool EditaConsumo(ConsumoDeRacaoDTO consumo, bool isModoConsulta);
    }
}
