using System;
using DataTransfer.DTO;
using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura das telas para consulta do consumo de racões.
    /// </summary>
    public interface IConsumoDeRacoesView : IView
    {
        /// <summary>
        /// Edita ou consulta o consumo de uma ração em determinado centro de custo em um determinado dia.
        /// </summary>
        /// <param name="consumo">Os dados do consumo manual.</param>
        /// <param name="isModoConsulta">Indica se é um consulta.</param>
        /// <returns>verdadeiro se confirmou a edição</returns>
        bool EditaConsumo(ConsumoDeRacaoDTO consumo, bool isModoConsulta);

        /// <summary>
        /// Edita um menu de opções de consulta de consumos de um centro de custo em uma determinada data.
        /// </summary>
        /// <param name="idCentroDeCusto">Id do centro de custo desejado.</param>
        /// <param name="dataDeReferencia">Data de referência do consumo.</param>
        /// <returns>Verdadeiro se confirmou o diálogo.</returns>
        bool ConsultaLancamentos(int idCentroDeCusto, DateTime dataDeReferencia);
    }
}
