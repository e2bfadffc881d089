using DataTransfer.DTO;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura de uma tela de cadastro de grades de sensibilidade.
    /// </summary>
    public interface IGradesDeSensibilidadeUserControl
    {
        /// <summary>
        /// Edita uma grade de sensibilidade.
        /// </summary>
        /// <param name="grade">Uma grade detalhada.</param>
        /// <param name="isModoConsulta">Indica se é um consulta ou uma alteração.</param>
        /// <returns>Verdadeiro se a edição foi confirmada.</returns>
        bool EditaGrade(GradeDeSensibilidadeDTO grade, bool isModoConsulta);
    }
}
