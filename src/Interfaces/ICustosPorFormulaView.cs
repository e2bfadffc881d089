using DataTransfer.DTO;
using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura de uma tela de filtro para os custos por fórmula.
    /// </summary>
    public interface ICustosPorFormulaView : IView
    {
        /// <summary>
        /// Edita um filtro para os custos por fórmula.
        /// </summary>
        /// <param name="filtro">Um filtro DTO.</param>
        /// <returns>Verdadeiro se a edição foi confirmada pelo usuário.</returns>
        bool EditaFiltro(FiltroCustosPorFormulaDTO filtro);

        /// <summary>
        /// Edita os custos atuais das fabris.
        /// </summary>
        /// <param name="idGranja">Id da granja.</param>
        /// <param name="ano">Ano dos custos.</param>
        /// <param name="isModoConsulta">Indica se é uma consulta.</param>
        /// <returns>Verdadeiro se a edição foi confirmada pelo usuário.</returns>
        bool EditaCustosFabris(int idGranja, int ano, bool isModoConsulta);
    }
}
