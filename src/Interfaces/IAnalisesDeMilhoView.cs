using DataTransfer.DTO;
using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura de uma tela de registro das analises de milho recebidos.
    /// </summary>
    public interface IAnalisesDeMilhoView : IView
    {
        /// <summary>
        /// Edita ou consulta uma análise de milho.
        /// </summary>
        /// <param name="analise">Uma analise detalhada.</param>
        /// <param name="isModoConsulta">Indica se é um consulta ou uma alteração.</param>
        /// <returns>Verdadeiro se a edição foi confirmada.</returns>
        bool EditaAnalise(AnaliseDeMilhoDTO analise, bool isModoConsulta);
    }
}
