using DataTransfer.DTO;
using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura de uma tela de cadastro de fórmulas.
    /// </summary>
    public interface IFormulasDeRacoesView : IView
    {
        /// <summary>
        /// Edita uma fórmula de rações.
        /// </summary>
        /// <param name="formula">Uma fórmula detalhada sem itens.</param>
        /// <param name="isModoConsulta">Indica se é um consulta ou uma alteração.</param>
        /// <returns>Verdadeiro se a edição foi confirmada.</returns>
        bool EditaFormula(FormulaDeRacaoDTO formula, bool isModoConsulta);
    }
}
